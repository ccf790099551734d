/*
 * Supplies the text a report uses as its watermark.
 */
namespace MelveTor.Reporting
{
    public interface IWatermarkReport
    {
        string GetWatermarkString();
    }
}
