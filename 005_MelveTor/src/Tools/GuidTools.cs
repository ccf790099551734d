using System;

namespace MelveTor.Tools
{
    public static class GuidTools
    {
        public static Guid Empty
        {
            get { return Guid.Empty; }
        }

        public static Guid NewGuid()
        {
            return NewGuid(Guid.NewGuid(), DateTime.Now);
        }

        /// <summary>
        /// Builds a COMB GUID whose last six bytes come from the date, so values made later sort
        /// later in SQL Server.
        /// </summary>
        public static Guid NewGuid(Guid originalGuid, DateTime dateTime)
        {
            //get the guid as bytes
            var guidBytes = originalGuid.ToByteArray();

            //The BaseDate is the date for our date/time portion to start from
            //we're using the standard null date for SQL Server
            var baseDate = new DateTime(1900, 1, 1);

            //The difference between the DateTime shead to our baseDate
            var daysDiff = new TimeSpan(dateTime.Ticks - baseDate.Ticks);

            //Get the TimeSpan for the time of day and the number of days
            var timeOfDay = dateTime.TimeOfDay;

            //we're going to get back a total number of milliseconds
            //since we're does now have 100 nanosecond accuracy
            //The DateTime only has 3 digits past the decimal point for
            //millisecond accuracy which translates to about 3.33 milliseconds of
            //accuracy for this comb so we need to devide by 3.33333
            var timeOfDayBytes = BitConverter.GetBytes(daysDiff.Days);
            var daysBytes = BitConverter.GetBytes((long)(timeOfDay.TotalMilliseconds / 3.333333d));

            //Reverse the bytes to match SQL Servers ordering
            Array.Reverse(timeOfDayBytes);
            // BitConverter is little-endian on x86, so reversing makes the arrays big-endian
            // before their tails are taken.
            Array.Reverse(daysBytes);

            //Copy the bytes into the guid at the appropriate locations
            Array.Copy(timeOfDayBytes, timeOfDayBytes.Length - 2, guidBytes, guidBytes.Length - 6, 2);
            // The low 4 bytes of the time of day, in units of about 3.33 ms, go into bytes 12-15.
            // For example, noon is 43,200,000 ms / 3.333333, which gives 12,960,001.
            Array.Copy(daysBytes, daysBytes.Length - 4, guidBytes, guidBytes.Length - 4, 4);

            return new Guid(guidBytes);
        }
    }
}
