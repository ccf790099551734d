/*
 * Declares web report overrides: a flag and value for font size, and a flag with four double
 * margin values.
 */
namespace MelveTor.Reporting
{
    public interface IWebReport
    {
        bool UseCustomReportFontSize { get; }
        ReportOptionsBase.ReportFontSizeEnum CustomReportFontSize { get; }

        bool UseCustomReportMargins { get; }
        double CustomTopMargin { get; }
        double CustomBottomMargin { get; }
        double CustomLeftMargin { get; }
        double CustomRightMargin { get; }
    }
}
