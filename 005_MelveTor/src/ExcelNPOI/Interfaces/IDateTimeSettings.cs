/*
 * Read-only display options for date-time columns: whether time is shown, whether year or day are
 * hidden, and a format string.
 */
namespace MelveTor.ExcelNPOI.Interfaces
{
    public interface IDateTimeSettings
    {
        #region Properties

        bool ShowTime { get; }
        bool HideYear { get; }
        bool HideDay { get; }
        string Format { get; }

        #endregion
    }
}
