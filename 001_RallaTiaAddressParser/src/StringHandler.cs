using System;
using System.Collections.Generic;
using System.Text;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// String helpers shared by the address and delivery line parsers. Words are separated by
    /// whitespace.
    /// </summary>
    internal static class StringHandler
    {
        /// <summary>
        /// A piece counts as a number when it starts with a digit, or when one leading character
        /// comes before a digit: "12", "2ND", "123A", "#4", "N123" and "-12" are numbers, "APT12"
        /// and "MAIN" are not.
        /// </summary>
        public static bool IsNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return char.IsDigit(value[0]) || (value.Length > 1 && char.IsDigit(value[1]));
        }

        public static bool IsAllDigits(string value)
        {
            return AllCharacters(value, char.IsDigit);
        }

        /// <summary>
        /// Digits with dashes between them, such as "15213-1234", are all numeric.
        /// </summary>
        public static bool IsAllNumeric(string value)
        {
            return !string.IsNullOrEmpty(value) && char.IsDigit(value[0]) && AllCharacters(value, c => char.IsDigit(c) || c == '-');
        }

        public static bool IsAllAlpha(string value)
        {
            return AllCharacters(value, char.IsLetter);
        }

        /// <summary>
        /// An empty or null value passes no test.
        /// </summary>
        private static bool AllCharacters(string value, Func<char, bool> test)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            foreach (char c in value)
            {
                if (!test(c))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs of whitespace count as one separator, so no word is empty.
        /// </summary>
        public static string[] GetWords(string value)
        {
            return value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Returns an empty string when the value holds no word.
        /// </summary>
        public static string GetFirstWord(string value)
        {
            string[] words = GetWords(value);

            return words.Length > 0 ? words[0] : string.Empty;
        }

        /// <summary>
        /// Joins the words from startIndex to the end; past the end gives an empty string.
        /// </summary>
        public static string ConcatWords(string[] words, int startIndex)
        {
            return startIndex < words.Length ? string.Join(" ", words, startIndex, words.Length - startIndex) : string.Empty;
        }

        /// <summary>
        /// Joins the last wordCount words, so ("NEW", "YORK", "NY"), 2 gives "YORK NY".
        /// </summary>
        public static string ConcatWordsFromEnd(string[] words, int wordCount)
        {
            return ConcatWords(words, words.Length - wordCount);
        }

        /// <summary>
        /// Keeps only the digits, so "#12B" gives "12".
        /// </summary>
        public static string GetNumericPortion(string value)
        {
            StringBuilder digits = new StringBuilder();

            foreach (char c in value)
            {
                if (char.IsDigit(c))
                {
                    digits.Append(c);
                }
            }

            return digits.ToString();
        }

        /// <summary>
        /// "007" gives "7"; a value made only of zeros keeps one, so "00" gives "0".
        /// </summary>
        public static string TrimLeadingZeros(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            string trimmed = value.TrimStart('0');

            return trimmed.Length > 0 ? trimmed : "0";
        }

        public static string TrimStartEndCharacter(string value, char character)
        {
            return value == null ? null : value.Trim(character);
        }

        /// <summary>
        /// Splits where digits meet other characters, so "123A" gives "123" and "A", and "123-A"
        /// gives "123" and "-A".
        /// </summary>
        public static string[] SplitAlphaNumericString(string value)
        {
            List<string> pieces = new List<string>();
            int start = 0;

            for (int i = 1; i <= value.Length; i++)
            {
                if (i == value.Length || char.IsDigit(value[i]) != char.IsDigit(value[i - 1]))
                {
                    pieces.Add(value.Substring(start, i - start));
                    start = i;
                }
            }

            return pieces.ToArray();
        }

        /// <summary>
        /// Drops every character that is not a letter, digit, '-', '/' or '.', so "(12)" gives
        /// "12" and "#" gives an empty string.
        /// </summary>
        public static string CleanString(string value)
        {
            return Clean(value, false);
        }

        /// <summary>
        /// Same as CleanString but keeps '#', so "12-#4" stays whole.
        /// </summary>
        public static string CleanString2(string value)
        {
            return Clean(value, true);
        }

        private static string Clean(string value, bool keepNumberSign)
        {
            StringBuilder cleaned = new StringBuilder();

            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == '-' || c == '/' || c == '.' || (keepNumberSign && c == '#'))
                {
                    cleaned.Append(c);
                }
            }

            return cleaned.ToString();
        }

        public static bool EndsWith(string value, string[] endings)
        {
            foreach (string ending in endings)
            {
                if (value.EndsWith(ending, StringComparison.CurrentCulture))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Splits list[index] before word splitAt: the words before it are inserted at index and
        /// the words from splitAt on stay at index + 1, where they are returned. For example,
        /// "123 MAIN ST PITTSBURGH" split at 3 gives "123 MAIN ST" and "PITTSBURGH". With nothing
        /// before splitAt, the list is left as it is.
        /// </summary>
        public static string BreakApartListItem(List<string> list, int index, int splitAt)
        {
            return BreakApartListItem(list, index, splitAt, GetWords(list[index]).Length - splitAt);
        }

        /// <summary>
        /// As above, but the item at index + 1 keeps only wordCount words from splitAt; the words
        /// after them are dropped.
        /// </summary>
        public static string BreakApartListItem(List<string> list, int index, int splitAt, int wordCount)
        {
            string[] words = GetWords(list[index]);

            if (splitAt <= 0)
            {
                return list[index];
            }

            string item = string.Join(" ", words, splitAt, Math.Min(wordCount, words.Length - splitAt));
            list[index] = item;
            list.Insert(index, string.Join(" ", words, 0, splitAt));

            return item;
        }
    }
}
