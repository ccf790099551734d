using System.Globalization;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// Turns text into proper case: each word starts with a capital and goes on in lower case.
    /// </summary>
    public class ProperCase
    {
        public ProperCase()
        {
        }

        /// <summary>
        /// Lowers the whole sentence first, so that words written in capitals are recased too.
        /// </summary>
        public string ProperSentence(string sentence)
        {
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;

            return textInfo.ToTitleCase(textInfo.ToLower(sentence));
        }
    }
}
