using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;


namespace MelveTor.Tools
{
    public class StringTools
    {
        /// <summary>
        /// Names come from Enum.GetNames, which orders them by value rather than by declaration.
        /// </summary>
        public static List<string> GetSpacedStringsFromEnum(Type enumType)
        {
            List<string> retVal = new List<string>();

            foreach (string enumValue in Enum.GetNames (enumType))
            {
                string enumString = SpaceString(enumValue);
                retVal.Add(enumString);
            }
            return retVal;
        }


        /// <summary>
        /// Each string's array index equals the enum's integer value. Gaps are filled with empty
        /// strings and negative values are skipped. For values 0, 1 and 3 the result is [s0, s1,
        /// "", s3].
        /// </summary>
        public static string[] GetIndexableStringArrayOfApplications()
        {
            List<string> appStrings = new List<string>();
            foreach (ApplicationType application in Enum.GetValues(typeof(ApplicationType)))
            {
                if ((int)application >= 0)
                {
                    // GetValues returns non-negative values in ascending order, so after padding
                    // each Insert lands at the end of the list.
                    while (appStrings.Count < (int)application)
                    {
                        appStrings.Add(string.Empty);
                    }
                    appStrings.Insert((int)application, ApplicationTypeStrings.GetString(application));
                }
            }
            return appStrings.ToArray();
        }

        /// <summary>
        /// Returns the dropdown values for an enumerated parameter type (e.g. string Operation in TransferParameters).
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static List<string> GetEnumDescriptions(Type enumType)
        {
            List<string> retVal = new List<string>();
            // Order follows Enum.GetValues, so a dropdown position matches that order, not the
            // numeric value.
            foreach (object enumValue in Enum.GetValues(enumType))
            {
                retVal.Add(GetEnumDescription(enumValue));
            }
            return retVal;
        }

        /// <summary>
        /// Returns the dropdown value for the enumerated parameter type with the specified value.
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static string GetEnumDescription(object enumItem)
        {
            string retVal = string.Empty;
            // GetField returns null when ToString is not a single member name, for example a
            // number or a combined flags value. Those get an empty string.
            FieldInfo fi = enumItem.GetType().GetField(enumItem.ToString());
            if (fi == null)
            {
                return string.Empty;
            }

            // first, check for an attached Description
            object[] attrib = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attrib.Length > 0)
            {
                DescriptionAttribute currentDescriptionAttribute = (DescriptionAttribute)attrib[0];
                retVal = currentDescriptionAttribute.Description;
            }
            else
            {
                // if the is no description, take the string as the enumerated text
                retVal = SpaceString(enumItem.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Inserts a space before every uppercase letter after the first, and wherever the text
        /// switches between digits and non-digits. "Tax2020Amount" becomes "Tax 2020 Amount" and
        /// "ABC" becomes "A B C".
        /// </summary>
        public static string SpaceString(string originalString)
        {
            StringBuilder newString = new StringBuilder();
            for (int i = 0; i < originalString.Length; i++)
            {
                if (i > 0)
                {
                    bool containsCapital = Char.IsUpper(originalString[i]);
                    bool containsNumber = Char.IsDigit(originalString[i]);
                    bool containsPreviousNumber = Char.IsDigit(originalString[i - 1]);
                    if (containsCapital || containsNumber != containsPreviousNumber)
                    {
                        newString.Append(" ");
                    }
                }
                newString.Append(originalString[i]);
            }

            return newString.ToString();
        }

        /// <summary>
        /// Only these seven characters are removed and other punctuation stays. "(555) 123-4567"
        /// becomes "5551234567".
        /// </summary>
        public static string StripSpecialCharacters(string originalString)
        {
            string retVal = originalString;
            retVal = retVal.Replace(" ", "");
            retVal = retVal.Replace(":", "");
            retVal = retVal.Replace("/", "");
            retVal = retVal.Replace("-", "");
            retVal = retVal.Replace("(", "");
            retVal = retVal.Replace(")", "");
            retVal = retVal.Replace(".", "");
            return retVal;
        }

        /// <summary>
        /// Counts the number of times the specified character is used
        /// in the string.
        /// </summary>
        /// <param name="str">string to examine</param>
        /// <param name="character">character to look for in the string</param>
        /// <returns>0 if no characters match, otherwise the count</returns>
        public static int Count(string str, char character)
        {
            // str must not be null. The comparison is ordinal.
            int retVal = 0;

            // Convert string to character array.
            char[] chars = str.ToCharArray();

            foreach (char c in chars)
            {
                if (c == character)
                {
                    retVal++;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Will take one string - extract all text that is wrapped in the
        /// specified tag and return it in a separate string
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="inputString">Input string</param>
        /// <returns>String[]</returns>
        public static string[] GetTagElements(string tagName, string inputString)
        {
            if (inputString == null || tagName == null) return null;
            List<string> groupElements = new List<string>();

            // tagName goes into the pattern unescaped, so it is read as regex syntax. The opening
            // tag must be exactly <name> with no attributes, while the closing tag allows
            // whitespace after the slash.
            string pat = @"<{0}>(?<text>.*?)</\s*{0}>";
            // Instantiate the regular expression object.
            pat = string.Format(pat, tagName);
            // Without RegexOptions.Singleline '.' does not match a newline, so content spanning
            // lines is not returned. The lazy .*? ends each match at the first closing tag, so
            // nested tags of the same name are not paired.
            Regex r = new Regex(pat);

            MatchCollection hits = r.Matches(inputString);

            foreach (Match match in hits)
            {
                groupElements.Add(match.Groups["text"].Value);
            }

            return groupElements.ToArray();
        }

        /// <summary>
        /// Checks whether the string contains the opening tag
        /// of the specified tag name
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="inputString">Input string</param>
        /// <returns>true if the opening tag is found</returns>
        public static bool ContainsSingleTagElement(string tagName, string inputString)
        {
            if (inputString == null || tagName == null) return false;
            string pat = "<{0}>";
            pat = string.Format(pat, tagName);
            // Literal, case-sensitive match on the exact opening tag only.
            return inputString.Contains(pat);
        }

        /// <summary>
        /// Suffix checks ignore case, and the rest of the word keeps its case. Words ending in
        /// "sis" are left alone. "Companies" becomes "Company", "Boxes" becomes "Box" and "Buses"
        /// becomes "Bus". "Class" and "Status" stay unchanged.
        /// </summary>
        public static string MakeSingular(string noun)
        {
            if (noun.IsNullOrEmpty())
            {
                return string.Empty;
            }
            if (!noun.ToLower().EndsWith("sis"))
            {
                if (noun.ToLower().EndsWith("ies"))
                {
                    noun = noun.Remove(noun.Length - 3, 3) + "y";
                }
                else if (noun.ToLower().EndsWith("zes") || noun.ToLower().EndsWith("xes") || noun.ToLower().EndsWith("ches") || noun.ToLower().EndsWith("uses") || noun.ToLower().EndsWith("shes"))
                {
                    noun = noun.Remove(noun.Length - 2, 2);
                }
                else if (noun.ToLower().EndsWith("s") && !noun.ToLower().EndsWith("ss") && !noun.ToLower().EndsWith("us"))
                {
                    noun = noun.Remove(noun.Length - 1, 1);
                }
            }

            return noun.ToString();
        }

        /// <summary>
        /// Singularizes first so already-plural input is not pluralized twice. "Boxes" goes to
        /// "Box" and back to "Boxes".
        /// </summary>
        public static string MakePlural(string noun)
        {
            if (noun.IsNullOrEmpty())
            {
                return string.Empty;
            }
            if (!noun.ToLower().EndsWith("sis"))
            {
                noun = MakeSingular(noun);

                if (noun.ToLower().EndsWith("y"))
                {
                    // A lowercase vowel before the final y keeps the y ("Key" becomes "Keys").
                    // Otherwise y becomes "ies" ("Company" becomes "Companies").
                    if ("aeiou".IndexOf(noun.Substring(noun.Length - 2, 1)) > -1)
                    {
                        noun += "s";
                    }
                    else
                    {
                        noun = noun.Remove(noun.Length - 1, 1) + "ies";
                    }
                }
                else
                {
                    // These two words are returned without a plural ending.
                    if (noun.ToLower() == "ea" || noun.ToLower() == "each")
                    {
                        return noun;
                    }

                    // This is a big tricky so we have to use different logic here.
                    if (noun.ToLower().EndsWith("s")
                        || noun.ToLower().EndsWith("z")
                        || noun.ToLower().EndsWith("x")
                        || noun.ToLower().EndsWith("ch")
                        || noun.ToLower().EndsWith("sh"))
                    {
                        // The check stops a word already ending in "es" from getting a second
                        // "es".
                        if (!noun.ToLower().EndsWith("es"))
                        {
                            noun += "es";
                        }
                    }
                    else
                    {
                        noun += "s";
                    }
                }
            }

            return noun.ToString();
        }

        /// <summary>
        /// Only a count of exactly 1 is singular. Zero and negative counts take the plural.
        /// </summary>
        public static string InflectForCount(string noun, int count)
        {
            if (count == 1)
            {
                return MakeSingular(noun);
            }
            else
            {
                return MakePlural(noun);
            }
        }

        /// <summary>
		/// Converts the specified string to title case. The string is lowered first, so the first
		/// letter of each word is capitalized and the rest is lower case.
		/// Thus "B  MCC" will become "B  Mcc" and "each" will become "Each".
		/// </summary>
		public static string ToTitleCase(string str)
		{
			if (str == null) return string.Empty;
            // TextInfo.ToTitleCase leaves all-uppercase words unchanged, so lowering first makes
            // "MCC" come out as "Mcc". Both steps use the current thread culture.
            return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(str.ToLower());
		}


        /// <summary>
        /// Take a string and trim it the specified length.  If length is larger than the
        /// string just return the string
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MaxStringLength(string str, int length)
        {
            // Checked before the null test, so a negative length returns even a null input as is.
            if (length < 0)
            {
                return str;
            }

            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            if (str.Length < length)
            {
                return str;
            }

            // A length of 0 yields an empty string.
            return str.Substring(0, length);
        }

        /// <summary>
        /// Take a string and make it exactly the specified length.  If the string
        /// is too short pad it with spaces.  If it is too long, trim it to the specified
        /// length.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MakeExactLength(string str, int length)
        {
            return MakeExactLength(str, length, PadType.Right);
        }

        /// <summary>
        /// Take a string and turn it into the specified length.If the string is too long
        /// trim it to length. If it is too short pad it either left or right with the specified
        /// padding  character
        /// </summary>
        public static string MakeExactLength(string str, int length, PadType padType)
        {
            return MakeExactLength(str, length, padType, null);
        }

        /// <summary>
        /// Take a string and turn it into the specified length.If the string is too long
        /// trim it to length. If it is too short pad it either left or right with the specified
        /// padding  character
        /// </summary>
        public static string MakeExactLength(string str, int length, char? padChar)
        {
            return MakeExactLength(str, length, PadType.Right, padChar);
        }

        /// <summary>
        /// Take a string and turn it into the specified length.If the string is too long
        /// trim it to length. If it is too short pad it either left or right with the specified
        /// padding  character
        /// </summary>
        public static string MakeExactLength(string str, int length, PadType padType, char? padChar)
        {
            // Padding defaults to spaces, and any PadType other than Right pads on the left. A
            // length of 0 returns the input unchanged, and a negative length returns an empty
            // string.
            if (str == null)
            {
                str = string.Empty;
            }

            if (str.Length < length)
            {
                if (padType == PadType.Right)
                {
                    if (padChar != null)
                    {
                        str = str.PadRight(length, (char)padChar);
                    }
                    else
                    {
                        str = str.PadRight(length);
                    }
                }
                else
                {
                    if (padChar != null)
                    {
                        str = str.PadLeft(length, (char)padChar);
                    }
                    else
                    {
                        str = str.PadLeft(length);
                    }
                }
            }
            else if (str.Length > length && length > 0)
            {
                str = str.Substring(0, length);
            }
            else if (length < 0)
            {
                return string.Empty;
            }

            return str;
        }

        /// <summary>
        /// Takes the last two digits of a four-digit year. March 5, 2024 gives "240305".
        /// </summary>
        public static string GetDateStringYYMMDD(DateTime date)
        {
            string retVal =
                date.Year.ToString().Substring(2) +
                date.Month.ToString().PadLeft(2, '0') +
                date.Day.ToString().PadLeft(2, '0');

            return retVal;
        }

        /// <summary>
        /// Takes the input date and converts it to a 8 character
        /// string of format YYYYMMDD.  Pads January through September
        /// and Day 1 through Day 9 with 0
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetDateStringYYYYMMDD(DateTime date)
        {
            string retVal =
                date.Year.ToString() +
                date.Month.ToString().PadLeft(2, '0') +
                date.Day.ToString().PadLeft(2, '0');

            return retVal;
        }

        /// <summary>
        /// Takes the input date and converts it to a 4 character
        /// string of format HHMM.  Pads 01 through 09 with 0
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetDateStringHHMM(DateTime date)
        {
            // Uses the 24-hour clock, so 2:07 PM gives "1407".
            string retVal =
                date.Hour.ToString().PadLeft(2, '0') +
                date.Minute.ToString().PadLeft(2, '0');

            return retVal;
        }

        public static string GetDateStringMMDDYY(DateTime date)
        {
            return GetDateStringMMDDYY(date, string.Empty);
        }

        /// <summary>
        /// With "/" as the separator, March 5, 2024 gives "03/05/24".
        /// </summary>
        public static string GetDateStringMMDDYY(DateTime date, string seperator)
        {
            string retVal =
                date.Month.ToString().PadLeft(2, '0') + seperator +
                date.Day.ToString().PadLeft(2, '0') + seperator +
                date.Year.ToString().Substring(2);

            return retVal;
        }

        public static string GetDateStringMMDDYYYY(DateTime date)
        {
            return GetDateStringMMDDYYYY(date, string.Empty);
        }

        public static string GetDateStringMMDDYYYY(DateTime date, string seperator)
        {
            string retVal =
                date.Month.ToString().PadLeft(2, '0') + seperator +
                date.Day.ToString().PadLeft(2, '0') + seperator +
                date.Year.ToString();

            return retVal;
        }

        /// <summary>
        /// Searches a string for a sub-string and replaces that specified (0 based)
        /// instance of the specified sub-string with the replacement string.  Supports
        /// user specification of case-sensitive comparisons.
        /// </summary>
        /// <param name="originalString"></param>
        /// <param name="subString"></param>
        /// <param name="occurenceIndex"></param>
        /// <param name="replacementString"></param>
        /// <param name="caseSensitive"></param>
        /// <returns></returns>
        /// <remarks>
        /// If the specified instance of subString is not found, the original string
        /// is returned unchanged.
        /// </remarks>
        public static string ReplaceSubstring(string originalString, string subString, string replacementString, int occurenceIndex, bool caseSensitive)
        {
            int indexOfSubString = -1;
            for (int i = 0; i <= occurenceIndex; i++)
            {
                if (caseSensitive)
                {
                    indexOfSubString = originalString.IndexOf(subString, indexOfSubString + 1);
                }
                else
                {
                    indexOfSubString = originalString.IndexOf(subString, indexOfSubString + 1, StringComparison.InvariantCultureIgnoreCase);
                }

                if (indexOfSubString == -1 || indexOfSubString == originalString.Length)
                {
                    return originalString;
                }
            }

            return originalString.Remove(indexOfSubString, subString.Length).Insert(indexOfSubString, replacementString);
        }


        public static string GetFormattedSocialSecurityNumber(string ssn)
        {
            if (ssn.IsNullOrWhiteSpace())
            {
                return string.Empty;
            }
            else if (ssn.Length < 7)
            {
                return "XXX-XX";
            }

            // Expects the dashed form and keeps everything from index 7 onward. "000-00-1234"
            // gives "XXX-XX-1234". Inputs shorter than 7 characters get no trailing part.
            return "XXX-XX-" + ssn.Substring(7);
        }

        public static string RenderNumberText(double value, bool useSetDecimalCount, int decimalPlaces, bool useComma, bool usePrefix, bool useSuffix, bool negative, string prefix, string suffix = "")
        {
            // Formats with the current culture. The sign is stripped here and added back below, so
            // a negative value or the negative flag yields exactly one sign marker. Dashes inside
            // prefix or suffix survive because they are added afterwards.
            string newValue = useComma ? value.ToString("N" + decimalPlaces.ToString()) : value.ToString("F" + decimalPlaces.ToString());
            newValue = newValue.Replace("-", ""); //get around problems if negative is already included or if negative is redundant        

            if (usePrefix)
            {
                newValue = prefix + newValue;
            }

            if (useSuffix)
            {
                newValue += suffix;
            }

            // The negative flag forces negative rendering even for a positive value. A negative
            // -1234.5 with 2 decimals, commas and prefix "$" gives "($1,234.50)".
            if ((value < 0) | negative)
            {
                if (usePrefix | useSuffix)
                {
                    newValue = "(" + newValue + ")";
                }
                else
                {
                    newValue = "-" + newValue;
                }
            }

            return newValue;
        }

        /// <summary>
        /// Same rendering with no suffix.
        /// </summary>
        public static string RenderNumberText(double value, bool useSetDecimalCount, int decimalPlaces, bool useComma, bool usePrefix, bool negative, string prefix = "$")
        {
            return RenderNumberText(value, useSetDecimalCount, decimalPlaces, useComma, usePrefix, false, negative, prefix, string.Empty);
        }

        #region "NumberToString Functions"
        /// <summary>
        /// Whole dollars from 1 to 999,999,999 are spelled out in millions, thousands and units,
        /// each chunk under 1000. 1234567.89 gives "***One Million Two Hundred Thirty-Four Thousand
        /// Five Hundred Sixty-Seven and 89/100 Dollars", followed by asterisk fill.
        /// </summary>
        public static string NumberToDollarString(double origValue, bool addDollars, int maxWidth, Font textFont)
        {
            //Maximum automatic translated value is 999,999,999.00
            string wordValue = "***";
            if ((origValue >= ((double)1000000000)))
            {
                //if more than 999,999,999.00, no translation
                if (addDollars)
                {
                    return "***" + origValue + " Dollars***";
                }
                else
                {
                    return "***" + origValue + "***";
                }
            }

            long y = 0L;
            long iWholeNum = (Int64)(Math.Floor(origValue));
            // Values below 1 get no words and no " and". 0.5 gives "*** 50/100 Dollars".
            if (iWholeNum > 0)
            {
                bool bPlacedItem = false;
                y = (iWholeNum / 1000000);
                if (y > 0)
                {
                    wordValue += NumberToWordString((int)y);
                    wordValue += " Million";
                    iWholeNum -= y * 1000000;
                    bPlacedItem = true;
                }

                y = iWholeNum / 1000;
                if (y > 0)
                {
                    if (bPlacedItem)
                    {
                        wordValue += " ";
                    }
                    wordValue += NumberToWordString((int)y);
                    wordValue += " Thousand";
                    iWholeNum -= y * 1000;
                    bPlacedItem = true;
                }

                y = iWholeNum;
                if (y > 0)
                {
                    if (bPlacedItem)
                    {
                        wordValue += " ";
                    }
                    wordValue += NumberToWordString((int)y);
                }

                wordValue += " and";
            }

            Int64 iWholeNum2 = (Int64)(Math.Floor((Double)origValue));
            Double fFracNum = (Double)(origValue - iWholeNum2);
            decimal hundred = new decimal(100);
            // The fraction is rounded to cents away from zero, then scaled to a whole number of
            // cents.
            int iFracNum = (int)((decimal)System.Math.Round(fFracNum, 2, System.MidpointRounding.AwayFromZero) * hundred);
            if (iFracNum > 0)
            {
                wordValue = wordValue + " " + iFracNum + "/100 ";
            }
            else
            {
                wordValue += " NO/100 ";
            }

            if (addDollars)
            {
                wordValue += "Dollars";
            }

            //Add asterisks
            if (maxWidth == 0) maxWidth = 725;
            // A maxWidth of 0 means 725 pixels. The text is measured on a bitmap that is maxWidth
            // wide.
            if (textFont == null) textFont = new Font("Courier New", 10f);

            using (Bitmap b = new Bitmap(maxWidth, 50))
            using (Graphics g = Graphics.FromImage(b))
            {
                SizeF stringSize = g.MeasureString(wordValue, textFont);

                if (stringSize.Width < maxWidth)
                {
                    // Add asterisks to end of string to fill the page
                    String extraAsterisks = "";
                    SizeF oneAsteriskWidth = g.MeasureString(extraAsterisks, textFont);
                    // Stops while there is still room for three more characters. Text exactly
                    // maxWidth wide matches neither branch and gets no fill.
                    while (g.MeasureString(wordValue + extraAsterisks + "***", textFont).Width < maxWidth)
                    {
                        extraAsterisks += "*";
                    }

                    wordValue += extraAsterisks;
                }
                else if (stringSize.Width > maxWidth)
                {
                    iWholeNum = (int)Math.Floor((Double)origValue);
                    String withCommas;

                    // Dropping the last three characters removes the decimal separator and the two
                    // decimals that "n" adds, leaving "1,234,567".
                    withCommas = iWholeNum.ToString("n").Substring(0, iWholeNum.ToString("n").Length - 3);

                    withCommas += " and";
                    if (iFracNum > 0)
                    {
                        withCommas = withCommas + " " + iFracNum + "/100 ";
                    }
                    else
                    {
                        withCommas += " NO/100 ";
                    }

                    String backup = withCommas;

                    if (addDollars)
                    {
                        withCommas += "Dollars";
                    }


                    stringSize = g.MeasureString(withCommas, textFont);

                    if (stringSize.Width < maxWidth)
                    {
                        if (g.MeasureString("***" + withCommas + "***", textFont).Width < maxWidth)
                        {
                            wordValue = "***" + withCommas + "***";
                            String extraAsterisks = "";
                            while (g.MeasureString(wordValue + extraAsterisks + "***", textFont).Width < maxWidth)
                            {
                                extraAsterisks += "*";
                            }

                            wordValue += extraAsterisks;
                        }
                        else
                        {
                            // Tries 1 to 3 asterisks on each side. Each size that fits overwrites
                            // the previous one, so the widest that fits wins.
                            for (int i = 1; i < 4; i++)
                            {
                                String asterisks = new String('*', i);
                                if (g.MeasureString(asterisks + " " + withCommas + " " + asterisks, textFont).Width < maxWidth)
                                {
                                    wordValue = asterisks + " " + withCommas + asterisks;
                                }
                            }
                        }

                    }
                    else
                    {
                        // The digit form without "Dollars" is used when even the digit form with
                        // "Dollars" does not fit.
                        wordValue = backup;
                    }
                }
            }

            return wordValue;
        }

        /// <summary>
        /// Expects 1 to 999, and 0 gives an empty string. 105 gives "One Hundred Five" and 45 gives
        /// "Forty-Five".
        /// </summary>
        private static string NumberToWordString(int value)
        {
            string[] wordOnes = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
            string[] wordTens = { "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
            string strValue = string.Empty;
            bool bFirstPass = false;
            if (value > 99)
            {
                int x = value / 100;
                strValue += wordOnes[x - 1];
                value -= x * 100;
                strValue += " Hundred";
                if (value > 0)
                {
                    bFirstPass = true;
                }
            }
            if (value > 19)
            {
                // For 20 to 99 this with the x - 1 below gives value / 10 - 2, which is index 0 to
                // 7 of wordTens. 45 gives index 2, "Forty".
                int x = value / 10 - 1;
                if (bFirstPass)
                {
                    strValue += " ";
                    bFirstPass = false;
                }
                strValue += wordTens[x - 1];
                x = value / 10 * 10;
                value -= x;
                if (value > 0)
                {
                    strValue += "-";
                    bFirstPass = false;
                }
            }
            if (value > 0)
            {
                if (bFirstPass)
                {
                    strValue += " " + wordOnes[value - 1];
                }
                else
                {
                    strValue += wordOnes[value - 1];
                }
            }

            return strValue;
        }
        #endregion

        /// <summary>
        /// Each occurrence of c takes the next character of subString in order. Once subString runs
        /// out, the remaining c are kept. ("(###) ###", '#', "12345") gives "(123) 45#".
        /// </summary>
        public static string ReplaceCharactersWithSubstring(string originalString, char c, string subString)
        {
            StringBuilder sb = new StringBuilder();

            int substringCharter = 0;
            for (int index = 0; index < originalString.Length; index++)
            {
                char original = originalString[index];
                if (original == c && substringCharter < subString.Length)
                {
                    sb.Append(subString[substringCharter]);
                    substringCharter++;
                }
                else
                {
                    sb.Append(original);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// CaseInsensativeReplace - Replaces instances within a string in a case insensitive manor
        /// </summary>
        /// <param name="original"></param>
        /// <param name="pattern"></param>
        /// <param name="replacement"></param>
        /// <returns></returns>
        public static string CaseInsensativeReplace(string original, string pattern, string replacement)
        {
            // An empty pattern returns original as is, even when it is null.
            if (string.IsNullOrEmpty(pattern))
            {
                return original;
            }

            if (original.IsNullOrEmpty())
            {
                return string.Empty;
            }

            int count, position0, position1;
            count = position0 = position1 = 0;
            // Matching uses uppercased copies of both strings but copies characters from the
            // original, so it relies on ToUpper keeping the length.
            string upperString = original.ToUpper();
            string upperPattern = pattern.ToUpper();
            // Room for the largest possible number of matches times each match's growth. "abAB"
            // with "ab" replaced by "xyz" has 2 possible matches growing by 1 each, so the buffer
            // is 4 + 2 = 6.
            int inc = (original.Length / pattern.Length) *
                      (replacement.Length - pattern.Length);
            char[] chars = new char[original.Length + Math.Max(0, inc)];
            while ((position1 = upperString.IndexOf(upperPattern,
                                              position0)) != -1)
            {
                for (int i = position0; i < position1; ++i)
                    chars[count++] = original[i];
                for (int i = 0; i < replacement.Length; ++i)
                    chars[count++] = replacement[i];
                position0 = position1 + pattern.Length;
            }
            // position0 stays 0 only when nothing matched.
            if (position0 == 0) return original;
            for (int i = position0; i < original.Length; ++i)
                chars[count++] = original[i];
            return new string(chars, 0, count);
        }

        #region "Masking Methods"

        /// <summary>
        /// Format with mask.
        /// </summary>
        /// <param name="mask">The mask.</param>
        /// <param name="text">The text.</param>
        /// <param name="includeLiterals">if set to <c>true</c> [include literals].</param>
        /// <returns></returns>
        public static string FormatWithMask(string mask, string text, bool includeLiterals, out MaskedTextResultHint hint, out int hintPosition)
        {
            if (text == null)
                text = String.Empty;

            // The mask is read with the current culture. Set reports through hint and hintPosition
            // where input was rejected or stopped.
            MaskedTextProvider mtp = new
                MaskedTextProvider(mask, Thread.CurrentThread.CurrentCulture);
            mtp.IncludeLiterals = includeLiterals;

            mtp.Set(text, out hintPosition, out hint);

            return mtp.ToString();
        }

        #endregion

        /// <summary>
        /// Gets the indefinite article such that words beginning with a vowel (with three exceptions) will be preceeded by "an", otherwise "a"
        /// </summary>
        /// <param name="noun"> may be any word or phrase </param>
        /// <returns></returns>
        public static string GetIndefiniteArticle(string noun)
        {
            char FirstLetter;
            // noun must be non-null and non-empty. Only the first letter and a whole-word
            // exception list decide the article, so "units" gets "an".
            FirstLetter = noun.ToUpper()[0];

            switch (FirstLetter)
            {
                case 'A':
                case 'E':
                case 'I':
                case 'O':
                case 'U':
                    if (noun.Equals("unit", StringComparison.InvariantCultureIgnoreCase) || noun.Equals("university", StringComparison.InvariantCultureIgnoreCase) || noun.Equals("european", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return "a";
                    }
                    else
                    {
                        return "an";
                    }
                case 'H':
                    if (noun.Equals("hour", StringComparison.InvariantCultureIgnoreCase) || noun.Equals("honor", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return "an";
                    }
                    else
                    {
                        return "a";
                    }
                default:
                    return "a";

            }
        }


        /// <summary>
        /// Used for downstream processing.  Maintains legacy functionality.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string TrimString(string value, int maxLength)
        {
            if (value == null)
            {
                return null;
            }

            // The string is cut before trimming, so the result can be shorter than maxLength.
            // maxLength must not be negative.
            if (value.Length > maxLength)
            {
                value = value.Substring(0, maxLength);
            }

            return value.Trim();
        }

        public static bool IsEmpty(object value)
        {
            string stringValue = DataTools.ToType<string>(value);

            return String.IsNullOrEmpty(stringValue);
        }

        public static string GetString(object value)
        {
            return DataTools.ToType<string>(value);
        }

        /// <summary>
        /// Pads the specified value on both sides with spaces given the total
        /// output length.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string CenterString(object value, int length)
        {
            string stringValue = StringTools.GetString(value);
            if (stringValue.Length >= length)
            {
                return stringValue;
            }

            // An odd leftover space goes on the right, so "ab" centered in 5 gives " ab  ". A
            // value at least as long as length is returned untrimmed.
            int leftSpaces = (length - stringValue.Length) / 2;
            int rightSpaces = (length - stringValue.Length) / 2 + (length - stringValue.Length) % 2;
            return string.Empty.PadLeft(leftSpaces) + stringValue + string.Empty.PadRight(rightSpaces);
        }

        public static string RemoveMnemonic(string str)
        {
            // Removes a lone & before a character and collapses "&&" to "&". "&Save" gives "Save"
            // and "Save && Exit" gives "Save & Exit".
            return Regex.Replace(str, "\\&{1}([^\\&])", "$1");
        }
    }
}
