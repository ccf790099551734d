namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// The handler a report hands out for its bands' before-print event (IXtraReport.PrintEventHandler).
    /// It sits beside the part's own BeforePrintEventArgs, which it carries.
    /// </summary>
    public delegate void OnBeforePrintHandler(object sender, BeforePrintEventArgs e);
}
