/*
 * Converts payroll check column types to display text and data column names, and parses display
 * text back to a column type. Both tables are indexed by the enum's numeric value. GetEnum
 * normalises older "Distribution ..." labels before a case-insensitive search, and
 * LeftAlignColumns runs each display string back through GetEnum to select the text columns.
 */
using System;
using System.Collections.Generic;
using MelveTor.Tools;

namespace MelveTor
{
	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
	/// for the PayrollCheckColumnType fields.
	/// </summary>
	public static class PayrollCheckColumnTypeStrings
	{
        /// <summary>
        /// Built once from StringTools.GetEnumDescriptions; each entry's index is cast back to the
        /// enum, so the helper's order must match the enum's numeric values.
        /// </summary>
        private static string[] Values = StringTools.GetEnumDescriptions(typeof(PayrollCheckColumnType)).ToArray();

        /// <summary>
        /// Parallel to the enum by numeric value; the names mix lower case and mixed case, so
        /// callers matching them against data columns must allow for that.
        /// </summary>
        private static string[] ColumnNames = new string[]{
                                "paycodecode",
                                "hours",
                                "othours",
                                "totalhours",
                                "amount",
                                "ytdamount",
                                "ytdhours",
                                "leave",
                                "deductioncode",
                                "dedamount",
                                "dedytdamount",
                                "rate",
                                "dedexpdesc",
                                "dirdepaccounttype",
                                "dirdepbankcode",
                                "glnumber",
                                "regamount",
                                "otamount",
                                "ytdregamount",
                                "ytdreghours",
                                "ytdotamount",
                                "ytdothours",
                                "OTMult1Amount",
                                "OTMult2Amount",
                                "OTMult3Amount",
                                "OTMultOtherAmount",
                                "OTMult1Hours",
                                "OTMult2Hours",
                                "OTMult3Hours",
                                "OTMultOtherHours",
                                    };

        /// <summary>
        /// Gives the data column name for a type; a value beyond the 30 entries throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetColumnNameString(PayrollCheckColumnType type)
        {
            return ColumnNames[(int)type];
        }

        public static string GetString(PayrollCheckColumnType type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

		/// <summary>
		/// Returns the display strings, in Values order, of the six text-like columns such as
		/// codes, descriptions and GL number.
		/// </summary>
		public static System.Collections.Generic.List<string> LeftAlignColumns()
		{
			System.Collections.Generic.List<string> returnList = new System.Collections.Generic.List<string>();

			foreach ( string value in Values )
			{
				// The type is recovered through GetEnum rather than the loop index, so it relies
				// on each description matching itself first in the search.
				PayrollCheckColumnType columnType = PayrollCheckColumnTypeStrings.GetEnum( value );

				if ( columnType == PayrollCheckColumnType.DeductionCode
					|| columnType == PayrollCheckColumnType.DistPaycodeCode
					|| columnType == PayrollCheckColumnType.DirDepAccountType
					|| columnType == PayrollCheckColumnType.DedExpDescription
					|| columnType == PayrollCheckColumnType.DirDepBankCode
					|| columnType == PayrollCheckColumnType.DistGeneralLedgerNum )
				{
					returnList.Add( value );
				}
			}

			return returnList;
		}

        public static PayrollCheckColumnType GetEnum(string enumString)
        {
            try
            {
                // The older label "Distribution Hours" is rewritten to "Distribution Regular
                // Hours" first, so it also passes the prefix check below.
                if (enumString.Equals("Distribution Hours", StringComparison.InvariantCultureIgnoreCase))
                    enumString = "Distribution Regular Hours"; 

                if ( enumString.Equals( "Distribution Payment Code", StringComparison.InvariantCultureIgnoreCase )
                    || enumString.Equals( "Distribution Regular Hours", StringComparison.InvariantCultureIgnoreCase )
                    || enumString.Equals( "Distribution OT Hours", StringComparison.InvariantCultureIgnoreCase )
                    || enumString.Equals( "Distribution Total Hours", StringComparison.InvariantCultureIgnoreCase ) 
                    || enumString.Equals( "Distribution Amount", StringComparison.InvariantCultureIgnoreCase )
                    || enumString.Equals( "Distribution YTD Amount", StringComparison.InvariantCultureIgnoreCase )
                    || enumString.Equals( "Distribution YTD Hours", StringComparison.InvariantCultureIgnoreCase )
                    || enumString.Equals( "Distribution Leave Amount", StringComparison.InvariantCultureIgnoreCase )
                    )
                {
                    // Removes the 13-character "Distribution " prefix, so "Distribution YTD
                    // Amount" is searched as "YTD Amount".
                    enumString = enumString.Substring( 13 );
                }

                for (int i = 0; i < Values.Length; i++)
                {
                    // Comparison ignores case and surrounding whitespace on both sides.
                    if (enumString.Trim().Equals(Values[i].Trim(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return (PayrollCheckColumnType)i;
                    }
                }
            }
            catch { }

            // Reached both when nothing matches and when an exception, such as a null argument, is
            // swallowed, so every failure yields DistPaycodeCode.
            return PayrollCheckColumnType.DistPaycodeCode;
        }
	}
}
