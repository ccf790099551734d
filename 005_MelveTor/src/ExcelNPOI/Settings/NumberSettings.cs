/*
 * Holds numeric display options and turns them into either an Excel number format or a .NET
 * composite format string for reports. Only the comma, decimal-place, dollar-sign and percent
 * options are read by BuildFormat.
 */
using System;
using MelveTor.ExcelNPOI.Interfaces;
using MelveTor.Data;
using MelveTor.Tools;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;

namespace MelveTor.ExcelNPOI.Settings
{
    public class NumberSettings : INumberSettings
    {
        /// <summary>
        /// Example: comma on, 2 decimal places, dollar sign on gives "$#,0.00", which this method
        /// returns as "$#,0.00;($#,0.00)", so negative values appear in parentheses.
        /// </summary>
        public static string BuildFormat(INumberSettings numberSettings, bool forReporting = false)
        {
            var numberFormat = "#,0";
            if (!numberSettings.UseComma)
            {
                numberFormat = "0";
            }
            for (int x = 0; x < numberSettings.DecimalPlaces; x++)
            {
                if (!numberFormat.Contains("."))
                {
                    numberFormat += ".";
                }
                numberFormat += "0";
            }
            if (numberSettings.UseDollarSign)
            {
                numberFormat = "$" + numberFormat;
            }
            // For reporting, the same pattern is wrapped as "{0:...}" and the positive section
            // gets a quoted trailing space, which keeps positive values aligned with negative
            // values in parentheses.
            if (forReporting)
            {
                // In percent mode the comma and dollar options are ignored. Two decimal places are
                // taken away, with zero as the floor, so 4 decimal places give P2 and 1 gives P0.
                return numberSettings.IsPercent
                           ? string.Format(@"{{0:P{0}}}", Math.Max(0, numberSettings.DecimalPlaces - 2))
                           : string.Format(@"{{0:{0}"+'"'+@" "+'"'+@";("+@"{0})}}", numberFormat);
            }
            return numberSettings.IsPercent
                       ? string.Format(@"P{0}", Math.Max(0, numberSettings.DecimalPlaces - 2))
                       : string.Format(@"{0};("+@"{0})", numberFormat);
        }

        public int DecimalPlaces { get; set; }

        public bool UseComma { get; set; }

        public bool SuppressZeros { get; set; }

        public bool UseDollarSign { get; set; }

        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        public string Format
        {
            get { return BuildFormat(this); }
        }

        public bool IsPercent { get; set; }

        public NumberSettings()
        {
            UseComma = true;
            DecimalPlaces = 0;
            UseDollarSign = false;
            SuppressZeros = false;
            IsPercent = false;
        }
    }
}
