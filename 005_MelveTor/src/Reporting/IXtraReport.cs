using System.ComponentModel;
using System.Drawing.Printing;

namespace MelveTor.Reporting
{
    /// <summary>
    /// Our specific extension of the DevExpress XtraReports class
    /// that implements all the methods required to interface with
    /// the BRALANOR V7 Report processing event handler delegates.
    /// </summary>
    public interface IXtraReport
    {
        /// <summary>
        /// When set, click handlers on report controls are ignored.
        /// </summary>
        bool IgnoreClickHandlers { get; set; }
        bool ReportIsForWeb { get; set; }
        /// <summary>
        /// Page count of the generated document.
        /// </summary>
        int PagesInReport { get; }
        /// <summary>
        /// DevExpress BeforePrint handler the report wires to its controls.
        /// </summary>
        DevExpress.XtraReports.UI.OnBeforePrintHandler PrintEventHandler { get; }

        #region METHODS

        /// <summary>
        /// Builds the document and returns an error code, not an exception; e can cancel.
        /// </summary>
        ErrorCode CreateDocument(CancelEventArgs e);
        /// <summary>
        /// Every export overload takes CancelEventArgs so a handler can cancel the export.
        /// </summary>
        void ExportToPdf(string path, CancelEventArgs e);
        void ExportToPdf(System.IO.Stream stream, CancelEventArgs e);
        void ExportToHtml(System.IO.Stream stream, CancelEventArgs e);
        void ExportToImage(System.IO.Stream stream, System.Drawing.Imaging.ImageFormat format, CancelEventArgs e);
        void ExportToImage(string path, System.Drawing.Imaging.ImageFormat format, CancelEventArgs e);

        #endregion METHODS
    }
}
