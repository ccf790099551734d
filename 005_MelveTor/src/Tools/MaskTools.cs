using System;
using System.ComponentModel;
using System.Text;

namespace MelveTor.Tools
{
    /// <summary>
    /// Summary description for MaskObject.
    /// </summary>
    public static class MaskTools
    {
        [Obsolete("This functionality can now be found in GLObjects", true)]
        public static string GetMaskFromGLNumber(string glNumber)
        {
            // Returns null, not an empty string, for a missing GL number.
            if (string.IsNullOrEmpty(glNumber))
                return null;

            var mask = new StringBuilder();
            var glChars = glNumber.ToCharArray();
            foreach (var glChar in glChars)
            {
                // Each F, D or A becomes a '#' slot. For example, "FF-DDD" becomes "##-###".
                if (glChar == 'F' || glChar == 'D' || glChar == 'A')
                {
                    mask.Append('#');
                }
                else
                {
                    mask.Append(glChar);
                }
            }
            return mask.ToString();
        }

        public static string GetCodeFromMask(string number, string mask, char code)
        {
            if (string.IsNullOrEmpty(mask) || string.IsNullOrEmpty(number))
                return null;

            // The code character's slots are assumed to form one run, from its first to its last
            // occurrence in the mask.
            int startIndex = mask.IndexOf(code);
            if (startIndex < 0)
                return null;

            // Example: mask "AA-###", number "AB-123", code '#' gives start 3 and length 3, so the
            // result is "123". The number must be at least as long as the mask up to the last code
            // character.
            int length = mask.LastIndexOf(code) - startIndex + 1;
            return number.Substring(startIndex, length);
        }

        /// <summary>
        /// Converts the old-style mask from BRALANOR to the mask defined in .net
        /// </summary>
        public static string ConvertOldMaskToDotNetMask(string oldMask)
        {
            if (string.IsNullOrEmpty(oldMask))
                return string.Empty;

            char[] maskChars = oldMask.ToCharArray();
            string mask = string.Empty;
            foreach (char maskChar in maskChars)
            {
                // This maps old-style mask characters onto MaskedTextBox mask characters.
                switch (maskChar)
                {
                    case 'U':
                    case 'X':
                    case 'a':
                    case 'u':
                        // All four old letter placeholders become 'A' (alphanumeric required), so
                        // case and the distinctions between them are lost.
                        mask += "A";
                        break;

                    case '0':
                    case '9':
                        // A literal 0 or 9 must be escaped, because MaskedTextBox reads bare 0 and
                        // 9 as digit placeholders.
                        mask += @"\";
                        mask += maskChar.ToString();
                        break;

                    case '-':
                    case '/':
                    case ' ':
                        mask += maskChar.ToString();
                        break;

                    // Every other character, including '-', '/' and space, is copied unchanged.
                    default:
                        mask += maskChar.ToString();
                        break;
                }
            }
            return mask;
        }

        ///<summary>
        /// Adds extra characters to a mask to escape special characters that have multiple meanings.
        ///</summary>
        public static string AddEscapeCharacters(string mask)
        {
            return AddEscapeCharacters(mask, true);
        }
        ///<summary>
        /// Adds extra characters to a mask to escape special characters that have multiple meanings.
        ///</summary>
        ///<param name="assumeCIsLiteral">If true, C is considered a literal character to be escaped. If false, C is not treated as a literal character.</param>
        public static string AddEscapeCharacters(string mask, bool assumeCIsLiteral)
        {
            string output = string.Empty;
            foreach (char curChar in mask)
            {
                //adds escape characters to 0 or 9 when the user wants escape characters added to the output string.
                //if 0 or 9 is escaped in the input string it is required to be output onto the screen.
                int result = -1;
                // Only 0 and 9 are escaped among the digits. For example, "L09" becomes "\L\0\9".
                bool isNumeric = int.TryParse(curChar.ToString(), out result);
                if (isNumeric)
                {
                    if (result == 0 || result == 9)
                    {
                        output += '\\';
                    }
                }
                // L is always escaped here. C is escaped only when assumeCIsLiteral is true.
                if ((curChar == 'L') || ((curChar == 'C') && assumeCIsLiteral))
                {
                    output += '\\';
                }
                output += curChar;
            }

            return output;
        }
        ///<summary>
        /// Strips escape characters from a mask.  This will break any masks in which actual escape characters were intended.
        ///</summary>
        public static string StripEscapeCharacter(string mask)
        {
            if (mask == null)
            {
                return string.Empty;
            }
            string output = string.Empty;
            // Every backslash is removed, including any that were meant as literal characters.
            output = mask.Replace(@"\", "");

            return output;
        }

        /// <summary>
		/// Creates a new mask for the lastID by checking the previous Mask and setting all the values above the lastID with the characters of the previous mask
		/// Note that number sections of the mask are handled by using 0's
        /// Grid addresses for CA+5 can exceed the current mask - example: E08N56W180300SF
		/// </summary>
		public static string GetModifiedParcelMask(string originalMaskFormat, string lastParcelNumber, int numberOfCharactersToExtract)
        {
            try
            {

                // The plain form without escapes is used both for the length checks and for
                // copying non-literal positions below.
                var maskCode = originalMaskFormat.Replace(@"\", string.Empty);
                if (string.IsNullOrEmpty(maskCode))
                    return string.Empty;

                //If the maskCode contains less characters then the number of characters we are going to extract why exteact anything.
                if (maskCode.Length < numberOfCharactersToExtract)
                    return originalMaskFormat;

                if (String.IsNullOrEmpty(lastParcelNumber) || lastParcelNumber.Length < numberOfCharactersToExtract)
                    return originalMaskFormat;

                string modifiedMask = String.Empty;
                // The provider fills the mask with the leading characters of the last parcel
                // number. Positions it fills are then copied from that number instead of from the
                // mask placeholders.
                var maskprovider = new MaskedTextProvider(originalMaskFormat);
                // SkipLiterals lets the extracted characters flow past literal positions.
                // ResetOnSpace set to false keeps spaces from clearing positions.
                maskprovider.SkipLiterals = true;
                maskprovider.ResetOnSpace = false;
                int maskPosition = -1;
                MaskedTextResultHint resultHint = MaskedTextResultHint.InvalidInput;

                string identifierString = lastParcelNumber.Substring(0, numberOfCharactersToExtract);
                maskprovider.Set(identifierString, out maskPosition, out resultHint);
                // The display string has the extracted characters in filled positions, the mask
                // literals in literal positions, and prompts elsewhere.
                string partialMask = maskprovider.ToDisplayString();

                var maskChars = new System.Collections.Generic.List<Char>();
                for (int i = 0; i < partialMask.Length; i++)
                {
                    //This character is an escape character.  So we need to add one since the Masked Text Provider
                    //will strip it out.
                    if (!maskprovider.IsAvailablePosition(i))
                    {
                        //do we need to unescape it since the MaskedTextProvider has already escaped it?
                        if (partialMask[i] == '0' || partialMask[i] == '9' || partialMask[i] == 'A' || partialMask[i] == 'a' || partialMask[i] == 'C' || partialMask[i] == 'L')
                        {
                            //We're escaping it because it's a special character
                            maskChars.Add('\\');
                        }

                        maskChars.Add(partialMask[i]);
                        continue;
                    }
                    else
                    {
                        //an unfilled position keeps its placeholder unescaped, so the user still enters it
                        maskChars.Add(maskCode[i]);
                    }
                }
                return new string(maskChars.ToArray());
            }
            catch
            {
                // Any failure while building falls back to the original mask, so callers always
                // get a usable mask.
                return originalMaskFormat;
            }
        }
    }
}
