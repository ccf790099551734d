/*
 * Carries the report, the clicked record's id, field, table, binding and band, and whether to
 * close the preview afterwards.
 */
namespace MelveTor.Reporting
{
    public class ReportPreviewLinkClickedArgs
    {
        public MelveTor.Reporting.IReportView report;
        public object clickEventObjectID;
        public string clickedEventIDFieldName;
        public string clickedEventTableName;
        public string sendingControlDataBinding;
        public string clickEventControlBandName;
        public bool CloseReportPreviewAfterClick;

    }
}
