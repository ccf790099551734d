/*
 * Holds a display string and an identifier-style text derived from it once in the constructor;
 * later DisplayText changes leave EnumText as first built.
 */
namespace LanbeLia.Dialog.Common
{
    public class EnumStringValue
    {
        private string _DisplayText;
        private string _EnumText;

        public string DisplayText
        {
            get { return _DisplayText; }
            set {
                if (_DisplayText == value) return;
                _DisplayText = value;
            }
        }

        public string EnumText
        {
            get { return _EnumText; }
        }

        public EnumStringValue(string displayText)
        {
            _DisplayText = displayText;
            _EnumText = MelveTor.Tools.StringTools.StripSpecialCharacters(displayText).Trim();
            // Remaining symbols are spelled out, turned into underscores or dropped.
            _EnumText = _EnumText.Replace("&", "And");
            _EnumText = _EnumText.Replace(",", "_");
            _EnumText = _EnumText.Replace("%", "Percent");
            _EnumText = _EnumText.Replace("'", string.Empty);
            // The "None" fallback also keeps the index check below from failing on an empty
            // string.
            if (string.IsNullOrEmpty(_EnumText)) _EnumText = "None";
            // A leading digit gets an underscore, so "50Percent" becomes "_50Percent".
            if (_EnumText[0] >= '0' && _EnumText[0] <= '9')
                _EnumText = "_" + _EnumText;
        }
    }
}
