/*
 * Returns a printed report as raw PDF bytes together with its report name.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconPrintReceiptOutputModel : IFalconPrintReceiptOutputModel
    {
        public byte[] PdfBytes { get; set; }
        public string ReportName { get; set; }
    }
}
