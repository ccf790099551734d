/*
 * Exposes the tabular Excel exporter a report supplies.
 */
namespace MelveTor.Reporting
{
	public interface IExcelReportExport
	{
		TabularReportExcelExporter ExcelExporter { get; }
	}
}
