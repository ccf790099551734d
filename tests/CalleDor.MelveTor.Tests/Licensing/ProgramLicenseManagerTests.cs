using System;
using System.IO;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Licensing;
using MelveTor.Settings;
using Xunit;

namespace CalleDor.MelveTor.Tests.Licensing
{
	/// <summary>
	/// The refusal path of the license load. These tests share the static InvalidLicense event, so
	/// they stay in one class and never run side by side.
	/// </summary>
	public class ProgramLicenseManagerTests : IDisposable
	{
		/// <summary>
		/// A GUID folder per test instance keeps runs from sharing license files.
		/// </summary>
		readonly string _folder = Path.Combine(Path.GetTempPath(), "MelveTorLicenseTests_" + Guid.NewGuid().ToString("N"));
		int _invalidLicenseCount;

		public ProgramLicenseManagerTests()
		{
			Directory.CreateDirectory(_folder);
			// The handler is added per test and removed in Dispose, so each test counts only its
			// own raises.
			ProgramLicenseManager.InvalidLicense += OnInvalidLicense;
		}

		public void Dispose()
		{
			ProgramLicenseManager.InvalidLicense -= OnInvalidLicense;
			Directory.Delete(_folder, true);
		}

		void OnInvalidLicense(object sender, EventArgs e)
		{
			_invalidLicenseCount++;
		}

		[Fact]
		public void MissingLicenseFileGivesNoLicenseAndRaisesInvalidLicense()
		{
			// The file does not exist. The load returns null instead of throwing and fills the
			// static error text.
			ProgramLicense license = ProgramLicenseManager.LoadLicense(Path.Combine(_folder, "AS_License.DAT"), ApplicationType.Assessing);

			Assert.Null(license);
			Assert.False(string.IsNullOrEmpty(ProgramLicenseManager.loadLicenseExceptionStr));
			Assert.Equal(1, _invalidLicenseCount);
		}

		[Fact]
		public void BrokenLicenseFileGivesNoLicenseAndRaisesInvalidLicense()
		{
			string path = Path.Combine(_folder, "AS_License.DAT");
			// A file whose text is no license must fail the same way as a missing file.
			File.WriteAllText(path, "not a license");

			ProgramLicense license = ProgramLicenseManager.LoadLicense(path, false);

			Assert.Null(license);
			Assert.False(string.IsNullOrEmpty(ProgramLicenseManager.loadLicenseExceptionStr));
			Assert.Equal(1, _invalidLicenseCount);
		}

		[Fact]
		public void SuppressedLoadGivesNoLicenseWithoutInvalidLicense()
		{
			// true suppresses the event, but the error text is still set.
			ProgramLicense license = ProgramLicenseManager.LoadLicense(Path.Combine(_folder, "AS_License.DAT"), true);

			Assert.Null(license);
			Assert.False(string.IsNullOrEmpty(ProgramLicenseManager.loadLicenseExceptionStr));
			Assert.Equal(0, _invalidLicenseCount);
		}

		[Fact]
		public void SharedFolderComparisonReportsBlankFolderAndExceptions()
		{
			LicenseVerificationTools tools = new LicenseVerificationTools();
			DatabaseConnectionInformation dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.Assessing, "127.0.0.1", "Assessing", "user", "password", string.Empty);
			ProgramLicense local = new ProgramLicense { State = "MI", County = "Bay", Unit = "Bay City", UnitType = UnitType.City, LicenseType = LicenseType.Workstation };

			// Default settings give invalidSharedProgramFolder. Null settings are reported as
			// exceptionEncountered instead of throwing out of the call.
			LicenseVeficiationResultWrapper blank = tools.CompareSharedProgramFolderLicenseToLocalLicense(new ApplicationSettings(), dbInfo, local);
			LicenseVeficiationResultWrapper error = tools.CompareSharedProgramFolderLicenseToLocalLicense(null, dbInfo, local);

			Assert.Equal(LicenseComparisonResult.invalidSharedProgramFolder, blank._licenseCompareResultEnum);
			Assert.Equal(LicenseComparisonResult.exceptionEncountered, error._licenseCompareResultEnum);
			Assert.StartsWith("Error: An exception was encountered", error.GetResultMessage());
		}
	}
}
