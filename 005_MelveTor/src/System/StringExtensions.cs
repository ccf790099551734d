using System.Globalization;

namespace System
{
    /// <summary>
    /// Null-safe string tests and edits.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool HasValue(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool HasNonWhiteSpaceValue(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool EqualsIgnoreCase(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// False when either string is null.
        /// </summary>
        public static bool ContainsCaseInsensitive(this string value, string part)
        {
            return value != null && part != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Trims, giving null for null.
        /// </summary>
        public static string SafeTrim(this string value)
        {
            return value == null ? null : value.Trim();
        }

        /// <summary>
        /// Removes one leading occurrence of prefix, giving the string unchanged when it does not start with it.
        /// </summary>
        public static string TrimStart(this string value, string prefix)
        {
            return value != null && value.StartsWith(prefix, StringComparison.Ordinal) ? value.Substring(prefix.Length) : value;
        }

        /// <summary>
        /// Removes one trailing occurrence of suffix, giving the string unchanged when it does not end with it.
        /// </summary>
        public static string TrimEnd(this string value, string suffix)
        {
            return value != null && value.EndsWith(suffix, StringComparison.Ordinal) ? value.Substring(0, value.Length - suffix.Length) : value;
        }

        /// <summary>
        /// Replaces every occurrence of oldValue, found with the given comparison, by newValue.
        /// </summary>
        public static string Replace(this string value, string oldValue, string newValue, StringComparison comparison)
        {
            if (value == null || string.IsNullOrEmpty(oldValue))
                return value;
            var result = new Text.StringBuilder();
            int start = 0, index;
            while ((index = value.IndexOf(oldValue, start, comparison)) >= 0)
            {
                result.Append(value, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }
            return result.Append(value, start, value.Length - start).ToString();
        }

        /// <summary>
        /// How many times part occurs, without overlaps; 0 for a null or empty part.
        /// </summary>
        public static int CountOf(this string value, string part)
        {
            if (value == null || string.IsNullOrEmpty(part))
                return 0;
            int count = 0, index = 0;
            while ((index = value.IndexOf(part, index, StringComparison.Ordinal)) >= 0)
            {
                count++;
                index += part.Length;
            }
            return count;
        }

        /// <summary>
        /// True for a whole number such as "12".
        /// </summary>
        public static bool IsInt(this string value)
        {
            int number;
            return int.TryParse(value, out number);
        }

        /// <summary>
        /// True for digits followed by an ordinal suffix (ST, ND, RD, TH), such as "1ST" or "22nd".
        /// </summary>
        public static bool IsOrdinalNumber(this string value)
        {
            return value != null && Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]+(ST|ND|RD|TH)$", Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// The first length characters, or the whole string when it is shorter.
        /// </summary>
        public static string SafeSubstring(this string value, int length)
        {
            return value.SafeSubstring(0, length);
        }

        /// <summary>
        /// Substring that clips start and length to the string instead of throwing.
        /// </summary>
        public static string SafeSubstring(this string value, int startIndex, int length)
        {
            if (value == null)
            {
                return null;
            }
            startIndex = Math.Max(0, Math.Min(startIndex, value.Length));
            length = Math.Max(0, Math.Min(length, value.Length - startIndex));
            return value.Substring(startIndex, length);
        }

        public static string SpaceString(this string value)
        {
            return MelveTor.Tools.StringTools.SpaceString(value);
        }

        /// <summary>
        /// Escapes the text for a quoted literal of a DataTable.Select filter.
        /// </summary>
        public static string Escape(this string value)
        {
            return MelveTor.Tools.DataTools.EscapeSelectClauseValue(value);
        }

        public static string ToTitleCase(this string value)
        {
            return MelveTor.Tools.StringTools.ToTitleCase(value);
        }

        /// <summary>
        /// The number of single-character inserts, deletes and substitutions that turn source into target.
        /// </summary>
        public static int LevenshteinDistance(this string source, string target)
        {
            source = source ?? string.Empty;
            target = target ?? string.Empty;
            int[] previous = new int[target.Length + 1];
            int[] current = new int[target.Length + 1];
            for (int j = 0; j <= target.Length; j++)
            {
                previous[j] = j;
            }
            for (int i = 1; i <= source.Length; i++)
            {
                current[0] = i;
                for (int j = 1; j <= target.Length; j++)
                {
                    int cost = source[i - 1] == target[j - 1] ? 0 : 1;
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                }
                int[] swap = previous;
                previous = current;
                current = swap;
            }
            return previous[target.Length];
        }
    }
}
