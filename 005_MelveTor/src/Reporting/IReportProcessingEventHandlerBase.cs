/*
 * Declares the handler a report run passes through. It exposes the report view, options, and
 * generator and run objects, plus before and after hooks for printing, preview and dataset
 * disposal. OnReportBeforePreview takes the view by ref, so the handler may substitute another
 * view.
 */
namespace MelveTor.Reporting
{
    public interface IReportProcessingEventHandlerBase
    {
        IReportView ReportView { get; }
        ReportOptionsBase ReportOptions { get; }

        object ReportGeneratorObject { get; }
        object ReportToRunObject { get; }
        bool ReplaceReportViewIfNecessary { get; set; }
        bool? ShowProgress { get; set; }
        ReportDestination? ReportDestination { get; set; }

        void InitializeForReportProfiles(object reportGenerator, object reportToRunObject);
        bool OnReportBeforePrint();
        void OnReportAfterPrint();
        void OnBeforeReportDataSetDisposed();
        void OnReportBeforePreview(ref IReportView reportView);
        void OnReportPreviewLinkClicked(ReportPreviewLinkClickedArgs args);
        void Dispose();
    }
}
