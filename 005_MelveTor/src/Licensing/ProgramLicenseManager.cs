using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace MelveTor.Licensing
{
	/// <summary>
	/// Loads a program license file (the application abbreviation followed by "_License.DAT"), a
	/// ProgramLicense serialized by the BinaryFormatter.
	/// A file that is missing or does not load gives no license: the reason is kept in
	/// loadLicenseExceptionStr and InvalidLicense is raised.
	/// </summary>
	public static class ProgramLicenseManager
	{
		/// <summary>
		/// The reason the last load failed; empty after a load that succeeded.
		/// </summary>
		public static string loadLicenseExceptionStr = string.Empty;

		/// <summary>
		/// Raised when a license file is missing or does not load.
		/// </summary>
		public static event EventHandler InvalidLicense;

		/// <summary>
		/// Loads the license of the application, which is set on it along with the file path.
		/// </summary>
		public static ProgramLicense LoadLicense(string filePath, ApplicationType applicationType)
		{
			ProgramLicense license = LoadLicense(filePath, false);

			if (license != null)
				license.ApplicationType = applicationType;

			return license;
		}

		/// <summary>
		/// Loads a license file. With suppressInvalidLicenseEvent, as for the shared program folder's
		/// license that is only compared, a failed load raises no InvalidLicense.
		/// </summary>
		public static ProgramLicense LoadLicense(string filePath, bool suppressInvalidLicenseEvent)
		{
			try
			{
				ProgramLicense license;
				using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				{
					BinaryFormatter formatter = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple };
					license = (ProgramLicense)formatter.Deserialize(stream);
				}

				license.FilePath = filePath;
				loadLicenseExceptionStr = string.Empty;
				return license;
			}
			catch (Exception ex)
			{
				loadLicenseExceptionStr = ex.Message;

				if (!suppressInvalidLicenseEvent && InvalidLicense != null)
					InvalidLicense(null, EventArgs.Empty);

				return null;
			}
		}
	}
}
