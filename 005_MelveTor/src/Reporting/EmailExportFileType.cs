/*
 * File formats a report can be exported to for email.
 */
namespace MelveTor.Reporting
{
	public enum EmailExportFileType
	{
		PDF,
		CSV,
		RTF,
		TEXT,
		IMAGE
	}
}
