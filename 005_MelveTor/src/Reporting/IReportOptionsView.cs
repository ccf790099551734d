/*
 * Gives the report view, its viewer, and controls found by name.
 */
namespace MelveTor.Reporting
{
	public interface IReportOptionsView
	{
		IReportView ReportView { get; }
		ReportOptionsViewerBase GetReportOptionsViewer();
		T GetControl<T>(string controlName);
	}
}
