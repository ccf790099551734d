/*
 * Carries the outcome of comparing the local license with the one in the shared program folder,
 * and turns that outcome into a message for display. The result enum chooses the message text. The
 * optional error text is appended to the exception-related messages, and the two licenses are
 * described only when they do not match.
 */
namespace MelveTor.Licensing
{
	public class LicenseVeficiationResultWrapper
	{
		public LicenseComparisonResult _licenseCompareResultEnum { get; private set; }
		public ProgramLicense _localProgramLicense { get; private set; }
		public ProgramLicense _sharedProgarmFolderLicense { get; private set; }
		/// <summary>
		/// Public field so that callers can set the error after construction, as the exception path
		/// in LicenseVerificationTools does. A null value simply leaves the message ending in
		/// "Exception: ".
		/// </summary>
		public string _exceptionMsg;

		public LicenseVeficiationResultWrapper(LicenseComparisonResult result)
		{
			_licenseCompareResultEnum = result;
		}

		public LicenseVeficiationResultWrapper(LicenseComparisonResult result, string errorMsg)
			: this(result)
		{
			_exceptionMsg = errorMsg;
		}

		public LicenseVeficiationResultWrapper(LicenseComparisonResult result, ProgramLicense localLicense, ProgramLicense sharedProgramFolderLicence):this(result)
		{
			_localProgramLicense = localLicense;
			_sharedProgarmFolderLicense = sharedProgramFolderLicence;
		}

		public string GetResultMessage()
		{
			// Returned unchanged for any enum value that the switch does not list.
			string rtnValue = "Unknown Message";

			switch (_licenseCompareResultEnum)
			{
				case LicenseComparisonResult.exceptionEncountered:
					rtnValue = "Error: An exception was encountered while comparing licenses.  Exception: " + _exceptionMsg;
					break;
				case LicenseComparisonResult.invalidSharedProgramFolder:
					rtnValue = "Error:  The shared program folder is blank or invalid";
					break;
				case LicenseComparisonResult.invalidSharedProgramFolderLicense:
					rtnValue = "Error:  The license file in the shared program folder is missing or invalid.  Exception: " + _exceptionMsg;
					break;
				case LicenseComparisonResult.licensesMatch:
					rtnValue = "Success:  Licenses match";
					break;
				case LicenseComparisonResult.licensesDoNotMatch:
					// Either license may be null here; GetLicenseString prints "Null" for a
					// missing one.
					rtnValue = string.Format("Warning:  Licenses do not match. \r\n\r\nLocal license: {0} \r\n\r\nShared progam license: {1}", GetLicenseString(_localProgramLicense), GetLicenseString(_sharedProgarmFolderLicense));
					break;
			}

			return rtnValue;
		}

		private string GetLicenseString(ProgramLicense license)
		{
			// For a Workstation license, for example, this returns the license's LicensedTo text
			// followed by ".  Type: Workstation".
			string rtnValue = "Null";
			if(license != null)
			{
				rtnValue = license.LicensedTo + ".  Type: " + license.LicenseType.ToString();
			}

			return rtnValue;
		}
	}

}
