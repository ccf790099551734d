using System.Text;
using MelveTor.Validation;

namespace System
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Takes an input string and formats it using the array of args passed in and appends a NewLine to the end of the string.
        /// </summary>
        /// <param name="sb">The StringBuilder being appended to.</param>
        /// <param name="format">The string to be formatted with the given args; cannot be null, empty or white space.</param>
        /// <param name="args">Optional arguments to format the input string with; it should be noted that if no arguments are given,
        /// and an argument is present in the format string, it will error.</param>
        public static void AppendLine(this StringBuilder sb, string format, params object[] args)
        {
            Guard.IsNotNull(sb, "sb");
            Guard.IsNotNullOrWhiteSpace(format, "format");

            sb.AppendFormat(format, args);
            // Environment.NewLine is added after the formatted text, so the line ending follows
            // the platform.
            sb.Append(Environment.NewLine);
        }
    }
}
