/*
 * Converts payroll leave display column types to display text and data column names and back. Both
 * lookups index by the enum's numeric value. GetEnum does a trimmed, case-insensitive search, and
 * LeftAlignColumns uses it to pick the three identifier and description columns.
 */
using System;
using System.Collections.Generic;
using MelveTor.Tools;

namespace MelveTor
{
	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
	/// for the PayrollLeaveDisplayColumnType fields.
	/// </summary>
	public static class PayrollLeaveColumnTypeStrings
	{
        /// <summary>
        /// Built from StringTools.GetEnumDescriptions; the search casts an index back to the enum,
        /// so the description order must follow the enum's numeric values.
        /// </summary>
        private static string[] Values = StringTools.GetEnumDescriptions(typeof(PayrollLeaveDisplayColumnType)).ToArray();

        /// <summary>
        /// Parallel to the enum by numeric value; sixteen entries, so larger values throw in
        /// GetColumnNameString.
        /// </summary>
        private static string[] ColumnNames = new string[]{
                                "leaveBankCode",
                                "leaveCode",
                                "priorYtdBalance",
                                "hoursAccrued",
                                "leaveUsed",
                                "leaveLost",
                                "leaveBoughtOut",
                                "leaveAdjusted",
                                "netLeaveChange",
                                "newYtdBalance",
                                "leaveBankDescription",
                                "ytdLeaveAccrued",
                                "ytdLeaveUsed",
                                "ytdLeaveBoughtOut",
                                "ytdLeaveLost",
                                "ytdLeaveAdjusted",
                                    };

        public static string GetColumnNameString(PayrollLeaveDisplayColumnType type)
        {
            return ColumnNames[(int)type];
        }

        public static string GetString(PayrollLeaveDisplayColumnType type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

		/// <summary>
		/// Collects display strings, in Values order, for the accrual id, bank id and bank
		/// description columns.
		/// </summary>
		public static System.Collections.Generic.List<string> LeftAlignColumns()
		{
			System.Collections.Generic.List<string> returnList = new System.Collections.Generic.List<string>();

			foreach ( string value in Values )
			{
				PayrollLeaveDisplayColumnType columnType = PayrollLeaveColumnTypeStrings.GetEnum( value );

				if ( columnType == PayrollLeaveDisplayColumnType.LeaveAccrualId )
					returnList.Add( value );

				if ( columnType == PayrollLeaveDisplayColumnType.LeaveBankId )
					returnList.Add( value );

				if ( columnType == PayrollLeaveDisplayColumnType.LeaveBankDesc )
					returnList.Add( value );
			}

			return returnList;
		}


        /// <summary>
        /// No exception handling, so a null argument throws NullReferenceException.
        /// </summary>
        public static PayrollLeaveDisplayColumnType GetEnum(string enumString)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                if (enumString.Trim().Equals(Values[i].Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return (PayrollLeaveDisplayColumnType)i;
                }
            }

            // Unmatched text falls back to LeaveBankId.
            return PayrollLeaveDisplayColumnType.LeaveBankId;
        }
	}
}
