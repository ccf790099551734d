using System;

namespace MelveTor.Tools.LegacyTools
{
    /// <summary>
    /// The legacy programs' 4-byte dates: day, month, then a two-byte little-endian year, so
    /// { 15, 6, 0xD0, 0x07 } is 15 June 2000.
    /// </summary>
    public static class FourByteDateTools
    {
        /// <summary>
        /// Null for an empty (all zero) or invalid date. With tryRollBack a day past the end of its
        /// month is rolled back to the month's last day, so 31 April gives 30 April.
        /// </summary>
        public static DateTime? Convert4ByteDateToDateTime(byte[] bytes, bool tryRollBack)
        {
            int day = bytes[0];
            int month = bytes[1];
            int year = bytes[3] * 256 + bytes[2];
            if (year < 1 || year > 9999 || month < 1 || month > 12 || day < 1)
            {
                return null;
            }
            int daysInMonth = DateTime.DaysInMonth(year, month);
            if (day > daysInMonth)
            {
                if (!tryRollBack)
                {
                    return null;
                }
                day = daysInMonth;
            }
            return new DateTime(year, month, day);
        }
    }
}
