/*
 * Converts between CreditCardType values and their short codes or full names. It does this by
 * using the enum's integer value as an index into two parallel arrays, so the enum's values must
 * line up with array positions 0 to 3.
 */
using System;

namespace MelveTor.Tools.CreditCard
{
    public static class CreditCardTypeStrings
    {
        private static string[] Values = { "VI", "MC", "AX", "DC" };
        private static string[] LongValues = { "Visa", "MasterCard", "American Express", "Discover" };

        public static string GetString(CreditCardType enumValue)
        {
            return Values[(int)enumValue];
        }
        public static string GetLongString(CreditCardType enumValue)
        {
            return LongValues[(int)enumValue];
        }
        /// <summary>
        /// Matching ignores case and tries full names before codes. Null, empty or unmatched text
        /// falls back to Visa; for example, "ax" gives (CreditCardType)2.
        /// </summary>
        public static CreditCardType GetEnum(string type)
        {
            if (string.IsNullOrEmpty(type))
                return CreditCardType.Visa;

            for (int i = 0; i < LongValues.Length; i++)
                if (type.ToLower() == LongValues[i].ToLower())
                    return (CreditCardType)i;

            for (int i = 0; i < Values.Length; i++)
                if (type.ToLower() == Values[i].ToLower())
                    return (CreditCardType)i;

            return CreditCardType.Visa;


        }
        /// <summary>
        /// Returns the internal array itself, so writing into it changes later lookups.
        /// </summary>
        public static string[] GetArray()
        {
            return Values;
        }
        public static string[] GetLongArray()
        {
            return LongValues;
        }
    }
}
