/*
 * Converts CreditPaymentType to display text by ordinal index into Values, and back by removing
 * spaces and parsing the enum name.
 */
using System;

namespace MelveTor.Tools.CreditCard
{
	public static class CreditPaymentTypeStrings
	{
		static string[] Values = new string[] { "Credit Card", "Debit Card" };

		public static string GetString(CreditPaymentType enumValue)
		{
			return Values[(int)enumValue];
		}

		public static CreditPaymentType GetEnum(string type)
		{
			return (CreditPaymentType)Enum.Parse(typeof(CreditPaymentType), type.Replace(" ", ""));
		}

		public static string[] GetArray()
		{
			// Returns the shared array itself, so a caller that changes it also changes what
			// GetString returns.
			return Values;
		}
	}
}
