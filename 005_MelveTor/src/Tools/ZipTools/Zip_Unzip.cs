/*
 * Zip result states, progress and finish callback types, and three compression levels.
 */
namespace MelveTor.Tools.ZipTools
{
    public enum ZipResult
    {
        Failure,
        Unverified,
        Success
    }

    public delegate void ZipProgessTick(ZipEventArgs args);
    public delegate void FinishedZipping();

    public enum ZipCompressionLevel
    {
        /// <summary>
        /// Low, Moderate and High map to levels 1, 5 and 9, and each Description gives its display
        /// label.
        /// </summary>
        [System.ComponentModel.Description("Low Compression")]
        Low = 1,

        [System.ComponentModel.Description("Default Compression")]
        Moderate = 5,

        [System.ComponentModel.Description("High Compression")]
        High = 9
    }
}
