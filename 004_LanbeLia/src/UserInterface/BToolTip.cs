/*
 * Holds the display settings for a tool tip on a WinForms control and turns them into an HTML
 * string. Nothing is cached: each read of HTMLText calls FormatHTMLText, so setter changes show up
 * on the next read. FormatHTMLText picks a background color from TitleIcon unless BackgroundColor
 * overrides it, then adds the title and the wrapped body. WrappedText splits the body at newlines
 * or <br> tags, then at spaces near WrapLength, and rejoins the pieces with <br>.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Rich tool tip
    /// </summary>
    public class BToolTip
    {
        #region Variables and properties
        /// <summary>
        /// Maximum characters per line before WrappedText breaks at a space; text shorter than this
        /// is returned unwrapped.
        /// </summary>
        private int _WrapLength = 80;
        public int WrapLength
        {
            get { return _WrapLength; }
            set
            {
                if (_WrapLength == value) return;
                _WrapLength = value;
            }
        }

        BalloonTipIcon _TitleIcon;
        public BalloonTipIcon TitleIcon
        {
            get { return _TitleIcon; }
            set
            {
                if (_TitleIcon == value) return;
                _TitleIcon = value;
            }
        }

        Control _Control;
        public Control Control
        {
            get { return _Control; }
            set
            {
                if (_Control == value) return;
                _Control = value;
            }
        }
        string _Title;
        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title == value) return;
                _Title = value;
            }
        }
        string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text == value) return;
                _Text = value;
            }
        }
        public string HTMLText { get { return FormatHTMLText();  } }

        private string _TitleColor = "white";
        public string TitleColor
        {
            get { return _TitleColor; }
            set
            {
                if (_TitleColor == value) return;
                _TitleColor = value;
            }
        }
        /// <summary>
        /// An empty value means the color follows TitleIcon in FormatHTMLText; any non-empty value
        /// replaces that choice.
        /// </summary>
        private string _BackgroundColor = string.Empty;
        public string BackgroundColor
        {
            get { return _BackgroundColor; }
            set
            {
                if (_BackgroundColor == value) return;
                _BackgroundColor = value;
            }
        }

        private string _BackgroundGradientColor = "white";
        public string BackgroundGradientColor
        {
            get { return _BackgroundGradientColor; }
            set
            {
                if (_BackgroundGradientColor == value) return;
                _BackgroundGradientColor = value;
            }
        }
        #endregion
        /// <summary>
        /// Construct with the basic values
        /// </summary>
        /// <param name="control">Control to assign it to</param>
        /// <param name="title">Tile of message, use string.Empty if no title desired</param>
        /// <param name="text">Your text</param>
        public BToolTip(Control control, string title, string text)
        {
            // These assignments go through the property setters, which only store the value.
            Control = control;
            Title = title;
            Text = text;
        }
        /// <summary>
        /// Build HTML to be used in tool tip
        /// </summary>
        /// <returns>HTML text</returns>
        private string FormatHTMLText()
        {
            string TitleString = string.Empty;

            // This local hides the BackgroundColor property, so the property is reached as
            // this.BackgroundColor below.
            string BackgroundColor = string.Empty;
            switch (TitleIcon)
            {
                // None, Info and any unlisted icon all get the same color; only Warning and Error
                // differ.
                case BalloonTipIcon.None:
                    BackgroundColor = "#6495ED";
                    break;
                case BalloonTipIcon.Info:
                    BackgroundColor = "#6495ED";
                    break;
                case BalloonTipIcon.Warning:
                    BackgroundColor = "salmon";
                    break;
                case BalloonTipIcon.Error:
                    BackgroundColor = "LightCoral";
                    break;
                default:
                    BackgroundColor = "#6495ED";
                    break;
            }

            if (!string.IsNullOrEmpty(this.BackgroundColor)) BackgroundColor = this.BackgroundColor;


            // With a title, it is shown bold in TitleColor above the body; the gfc attribute
            // carries BackgroundGradientColor in both branches.
            if (Title != string.Empty)
            {
                TitleString = "<body bgcolor=" + BackgroundColor + " gfc=" + this.BackgroundGradientColor + "><font color=" + this.TitleColor + "><b>" + Title + "</b></font><br>" + WrappedText(Text) + "</font>";
            }
            else
            {
                TitleString = "<body bgcolor=" + BackgroundColor + " gfc=" + this.BackgroundGradientColor + ">" + WrappedText(Text) + "</font>";
            }

            return TitleString;
        }
        /// <summary>
        /// Method to automatically wrap text a little nicer...not perfect
        /// </summary>
        /// <param name="wrappedText">Text to wrap</param>
        /// <returns>Newly wrapped text or orginal text if no changes are needed to it</returns>
        string WrappedText(string wrappedText)
        {
            // Text must not be null, since its Length is read below.
            string text = wrappedText;
            // Basic variables
            int lengthToWrap = WrapLength;

            // No reason to try more if this condition is met.
            if (text.Length < lengthToWrap) return text;

            List<string> WrappedByCR = new List<string>();

            // Find carriage returns and split the lines       
            bool IsHTMLBreak = false;

            // Newlines are searched first, and <BR> in any letter case only when no newline is
            // left; IsHTMLBreak records which kind was found so the right number of characters is
            // skipped.
            int Location = text.IndexOf("\n");

            if (Location == -1)
            {
                IsHTMLBreak = true;
                Location = text.ToUpper().IndexOf("<BR>");
            }

            // Splitting continues only while a break lies past index 0. For example, "a\nb<br>c"
            // yields "a", then "b", then "c" is added after the loop.
            while (Location > 0)
            {
                WrappedByCR.Add(text.Substring(0, Location));
                // Skips 4 characters for a <br> tag or 1 for a newline, so the separator itself is
                // dropped.
                text = text.Substring(Location + Convert.ToInt32(IsHTMLBreak ? 4 : 1));
                Location = text.IndexOf("\n");
                // Reset before the next search so that a newline found next is skipped by one
                // character.
                IsHTMLBreak = false;
                if (Location == -1)
                {
                    Location = text.ToUpper().IndexOf("<BR>");
                    IsHTMLBreak = true;
                }
            }
            // get that last bit
            if (text.Length > 0) WrappedByCR.Add(text);

            // Create a new list for the next step
            List<string> WrappedByLength = new List<string>();

            // Properly wrap based on length
            foreach (string item in WrappedByCR)
            {
                string itemString = item;
                while (itemString.Length > WrapLength)
                {
                    // Start at first space
                    int SpaceIndex = itemString.IndexOf(' ');
                    int FinalSpace = 0;
                    // Wrap until the desired length is reached
                    while ((SpaceIndex < lengthToWrap) && (SpaceIndex >= 0))
                    {
                        FinalSpace = SpaceIndex;
                        SpaceIndex = itemString.IndexOf(' ', FinalSpace + 1);
                    }

                    // A usable space splits the line there and drops the space. With no space
                    // before the limit, or only one at index 0, the whole remainder is kept as one
                    // long line.
                    if (FinalSpace > 0)
                    {
                        WrappedByLength.Add(itemString.Substring(0, FinalSpace));
                        itemString = itemString.Substring(FinalSpace + 1);
                    }
                    else
                    {
                        WrappedByLength.Add(itemString);
                        itemString = string.Empty;
                    }
                }

                if (itemString.Length > 0)
                {
                    WrappedByLength.Add(itemString);
                    itemString = string.Empty;
                }
            }

            string ReturnValue = string.Empty;
            foreach (string item in WrappedByLength)
            {
                // Puts <br> between pieces but not before the first, so the example above becomes
                // "aaa<br>bbb<br>ccc".
                if (ReturnValue.Length > 0) ReturnValue = ReturnValue + "<br>";
                ReturnValue = ReturnValue + item;
            }

            return ReturnValue;
        }
    }

}
