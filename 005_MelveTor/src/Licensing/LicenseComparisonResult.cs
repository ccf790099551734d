/*
 * Outcomes of comparing licenses, including invalid shared folder cases and an exception case.
 */
namespace MelveTor.Licensing
{
	public enum LicenseComparisonResult
	{
		invalidSharedProgramFolder,
		invalidSharedProgramFolderLicense,
		licensesMatch,
		licensesDoNotMatch,
		exceptionEncountered
	}
}
