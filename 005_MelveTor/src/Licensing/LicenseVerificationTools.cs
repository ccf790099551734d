/*
 * Checks whether the license file in the shared program folder matches the local license, and can
 * copy that file over the local one and load it again.
 * CompareSharedProgramFolderLicenseToLocalLicense must run first. It fills the file name, shared
 * path and application type fields that CopyLicenseFromSharedProgramFolderToLocalFolder and
 * ReloadProgramLicense read. Failures come back as result objects or error codes rather than as
 * thrown exceptions.
 */
using System;
using MelveTor.Data;
using MelveTor.Settings;

namespace MelveTor.Licensing
{
	public class LicenseVerificationTools
	{
		/// <summary>
		/// Empty until a comparison runs, so copying before comparing fails inside File.Copy and is
		/// returned as an error code.
		/// </summary>
		string _sharedProgramLicenseFileAndPath = "";
		/// <summary>
		/// A bare file name, so the local license is read and written relative to the process's
		/// current directory.
		/// </summary>
		string _licenseFileName = "";
		ApplicationType _applicationType;
		

		public LicenseVerificationTools()
		{
		}

		public LicenseVeficiationResultWrapper CompareSharedProgramFolderLicenseToLocalLicense(ApplicationSettings appSettings, DatabaseConnectionInformation dbInfo, ProgramLicense localLicense)
		{
			try
			{
				LicenseVeficiationResultWrapper result;

				string sharedProgramFolder = appSettings.CommonApplicationFolder;
				_applicationType = dbInfo.ApplicationType;
				// If the abbreviation is X, for example, the file name becomes X_License.DAT.
				_licenseFileName = ApplicationTypeStrings.GetAbbreviationString(dbInfo.ApplicationType) + "_License.DAT";
				// The fields are set before the blank-folder check, so a later copy or reload uses
				// them even when the comparison stopped early.
				_sharedProgramLicenseFileAndPath = sharedProgramFolder + "\\" + _licenseFileName;

				if (string.IsNullOrEmpty(sharedProgramFolder))
				{
					result = new LicenseVeficiationResultWrapper(LicenseComparisonResult.invalidSharedProgramFolder);
					return result;
				}

				//Load the license from the shared program folder.
				ProgramLicense sharedFolderLicense = ProgramLicenseManager.LoadLicense(_sharedProgramLicenseFileAndPath, true);

				if (sharedFolderLicense == null)
				{
					// The load error text is read from a static field on the manager, so it
					// describes the most recent LoadLicense call.
					result = new LicenseVeficiationResultWrapper(LicenseComparisonResult.invalidSharedProgramFolderLicense, ProgramLicenseManager.loadLicenseExceptionStr);
					return result;
				}

				//Compare the two licenses
				if (!localLicense.LicensedTo.EqualsIgnoreCase(sharedFolderLicense.LicensedTo) || localLicense.LicenseType != sharedFolderLicense.LicenseType)
					result = new LicenseVeficiationResultWrapper(LicenseComparisonResult.licensesDoNotMatch, localLicense, sharedFolderLicense);
				else
					result = new LicenseVeficiationResultWrapper(LicenseComparisonResult.licensesMatch, localLicense, sharedFolderLicense);

				return result;
			}
			catch (Exception ex)
			{
				LicenseVeficiationResultWrapper errorResult = new LicenseVeficiationResultWrapper(LicenseComparisonResult.exceptionEncountered);
				// Set directly on the field because the constructor used here takes no message.
				errorResult._exceptionMsg = ex.Message;

				return errorResult;
			}
		}

		public ErrorCode CopyLicenseFromSharedProgramFolderToLocalFolder()
		{
			ErrorCode result = new ErrorCode();

			try
			{
				//Overwrite the local license with the license in the shared folder
				System.IO.File.Copy(_sharedProgramLicenseFileAndPath, _licenseFileName, true);
			}
			catch (Exception ex)
			{
				result.Success = false;
				result.Message = "Exception: " + ex.Message;
			}

			return result;
		}

		public ProgramLicense ReloadProgramLicense()
		{
			// Reads the local file name, so it picks up a license that was just copied from the
			// shared folder.
			return ProgramLicenseManager.LoadLicense(_licenseFileName, _applicationType);
		}
	}
}
