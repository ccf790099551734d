namespace System
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date as MM/dd/yyyy.
        /// </summary>
        public static string ToDateString(this DateTime value)
        {
            return value.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// An empty string when there is no date.
        /// </summary>
        public static string ToDateString(this DateTime? value)
        {
            return value.HasValue ? value.Value.ToDateString() : string.Empty;
        }
    }
}
