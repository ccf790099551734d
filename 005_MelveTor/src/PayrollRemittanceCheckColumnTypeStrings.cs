/*
 * Converts payroll remittance check column types to display text and data column names and back.
 * Both tables are indexed by the enum's numeric value. GetEnum does a trimmed, case-insensitive
 * search, and LeftAlignColumns uses it to choose the code, description and account number columns.
 */
using System;
using System.Collections.Generic;
using MelveTor.Tools;

namespace MelveTor
{
	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
	/// for the PayrollRemittanceCheckColumnType fields.
	/// </summary>
	public static class PayrollRemittanceCheckColumnTypeStrings
	{
        /// <summary>
        /// Index order must follow the enum's numeric values, because GetEnum casts the matching
        /// index directly.
        /// </summary>
        private static string[] Values = StringTools.GetEnumDescriptions(typeof(PayrollRemittanceCheckColumnType)).ToArray();

        /// <summary>
        /// Five entries, parallel to the enum by numeric value.
        /// </summary>
        private static string[] ColumnNames = new string[]{
                                "dedexpcode",
                                "balance",
                                "glnumber",
                                "dedExpDesc",
                                "accountNumber"
                                    };

        public static string GetColumnNameString(PayrollRemittanceCheckColumnType type)
        {
            return ColumnNames[(int)type];
        }

        public static string GetString(PayrollRemittanceCheckColumnType type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

		/// <summary>
		/// Returns, in Values order, the display strings of the three text columns.
		/// </summary>
		public static System.Collections.Generic.List<string> LeftAlignColumns()
		{
			System.Collections.Generic.List<string> returnList = new System.Collections.Generic.List<string>();

			foreach ( string value in Values )
			{
				PayrollRemittanceCheckColumnType columnType = PayrollRemittanceCheckColumnTypeStrings.GetEnum( value );

				if ( columnType == PayrollRemittanceCheckColumnType.DeductionExpenseCode
					|| columnType == PayrollRemittanceCheckColumnType.DeductionExpenseDesc
					|| columnType == PayrollRemittanceCheckColumnType.AccountNumber )
				{
					returnList.Add( value );
				}
			}

			return returnList;
		}

        /// <summary>
        /// A null argument throws because nothing catches it.
        /// </summary>
        public static PayrollRemittanceCheckColumnType GetEnum(string enumString)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                if (enumString.Trim().Equals(Values[i].Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return (PayrollRemittanceCheckColumnType)i;
                }
            }

            // Unmatched text falls back to DeductionExpenseCode.
            return PayrollRemittanceCheckColumnType.DeductionExpenseCode;
        }
	}
}
