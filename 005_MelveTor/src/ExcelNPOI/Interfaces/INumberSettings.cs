/*
 * Numeric formatting and range options for a column; MinValue and MaxValue are nullable decimals,
 * and Format is read-only while every other member is settable.
 */
namespace MelveTor.ExcelNPOI.Interfaces
{
    public interface INumberSettings
    {
        #region Properties

        int DecimalPlaces { get; set; }
        bool UseComma { get; set; }
        bool SuppressZeros { get; set; }
        bool UseDollarSign { get; set; }
        decimal? MinValue { get; set; }
        decimal? MaxValue { get; set; }
        string Format { get; }
        bool IsPercent { get; set; }

        #endregion
    }
}
