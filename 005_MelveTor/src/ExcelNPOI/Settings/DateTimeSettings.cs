/*
 * Holds date display options for a spreadsheet column and turns them into an Excel date format
 * string through BuildFormat.
 */
using MelveTor.Data;
using MelveTor.ExcelNPOI.Interfaces;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace MelveTor.ExcelNPOI.Settings
{
    public class DateTimeSettings : IDateTimeSettings
    {
        /// <summary>
        /// The checks run in order and the first match wins. HideYear beats HideDay, which beats
        /// ShowTime, so HideYear with ShowTime gives "d-mmm" with no time part.
        /// </summary>
        public static string BuildFormat(IDateTimeSettings dateTimeSettings)
        {
            if (dateTimeSettings.HideYear)
                return "d-mmm";
            if (dateTimeSettings.HideDay)
                return "mmm-yy";
            if (dateTimeSettings.ShowTime)
                return "m/d/yy h:mm";
            return "m/d/yy";
        }

        public bool ShowTime { get; set; }

        public bool HideYear { get; set; }

        public bool HideDay { get; set; }

        public string Format
        {
            get { return BuildFormat(this); }
        }

        public DateTimeSettings()
        {
            ShowTime = false;
        }
    }
}
