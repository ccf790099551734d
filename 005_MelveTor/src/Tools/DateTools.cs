/*
 * Static date helpers that keep no state: a fixed list of month names, month arithmetic that keeps
 * month-end dates on the last day of the month, and the next due date for a recurring frequency.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Tools
{
    public static class DateTools
    {
        public static List<string> GetMonthNames()
        {
            List<string> monthNames = new List<string>();
            // A new DateTimeFormatInfo is culture-independent, so these are the invariant English
            // names whatever the current culture; its MonthNames array ends with a thirteenth,
            // empty entry, which Remove drops to leave 12.
            string[] names = new System.Globalization.DateTimeFormatInfo().MonthNames;
            monthNames.AddRange(names);
            monthNames.Remove(string.Empty);
            return monthNames;
        }

        public static DateTime AddMonths(DateTime date, int months)
        {
            int oldMonthRange = DateTime.DaysInMonth(date.Year, date.Month);
            // A date before month end takes the framework's result unchanged, which clamps 30
            // January 2023 plus one month to 28 February.
            if (date.Day != oldMonthRange)
            {
                return date.AddMonths(months);
            }
            DateTime newDate = date.AddMonths(months);
            int newMonthRange = DateTime.DaysInMonth(newDate.Year, newDate.Month);
            // A last-day date stays on the last day: 28 February 2023 plus one month gives 28
            // March, and 31 - 28 = 3 days are added to reach 31 March.
            if (newMonthRange != newDate.Day)
            {
                newDate = newDate.AddDays(newMonthRange - newDate.Day);
            }
            return newDate;
        }

        public static DateTime? GetNextRecurringDate(DateTime? date, RecurringFrequency frequency)
        {
            // Manual gives null even when a date is given; any other frequency starts from today
            // when the date is null, and an unlisted frequency returns the date unchanged.
            if (frequency == RecurringFrequency.Manual)
            {
                return null;
            }

            if (date == null)
            {
                return DateTime.Today;
            }

            switch (frequency)
            {
                case RecurringFrequency.Weekly:
                    return date.Value.AddDays(7);
                case RecurringFrequency.BiWeekly:
                case RecurringFrequency.SemiMonthly:
                    return date.Value.AddDays(14);
                case RecurringFrequency.Monthly:
                    return date.Value.AddMonths(1);
                case RecurringFrequency.Quarterly:
                    return date.Value.AddMonths(3);
                case RecurringFrequency.SemiAnnually:
                    return date.Value.AddMonths(6);
                case RecurringFrequency.Annually:
                    return date.Value.AddYears(1);
            }

            return date;
        }
    }
}
