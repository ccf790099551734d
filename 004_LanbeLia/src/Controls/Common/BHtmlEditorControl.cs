using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Forms.Common;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// The HTML Editor Control is a user control that contains a text area, a live preview of the HTML content, 
    /// and several buttons to assist users in adding HTML content.
    /// </summary>
    public partial class BHtmlEditorControl : BRALANORUserControl
    {
        #region Fields

        /// <summary>
        /// Holds the selection captured just before an edit command rewrites the text.
        /// </summary>
        private SelectedTextModel _selectedText;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BHtmlEditorControl" /> class.
        /// </summary>
        public BHtmlEditorControl()
        {
            this.InitializeComponent();

            this.Initialize();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the entire HTML string in the control.
        /// </summary>
        public string HtmlText
        {
            get
            {
                return this.rtbMarkup.Text;
            }
        }

        /// <summary>
        /// Gets the rich text box used for the editor.
        /// </summary>
        public BHtmlRichTextBox HtmlTextBox
        {
            get
            {
                return this.rtbMarkup;
            }
        }

        /// <summary>
        /// Gets the tool strip used for editor commands.
        /// </summary>
        public BToolStrip ToolStrip
        {
            get
            {
                return this.bToolStrip;
            }
        }

        /// <summary>
        /// Gets the selected text model for tracking state of text selections.
        /// </summary>
        private SelectedTextModel SelectedText
        {
            get
            {
                // Created lazily, so callers never see null.
                if (this._selectedText == null)
                {
                    this._selectedText = new SelectedTextModel();
                }

                return this._selectedText;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds the specified tool strip item to the tool strip.
        /// </summary>
        /// <param name="toolStripItem">The tool strip item.</param>
        public void AddItemToToolStrip(ToolStripItem toolStripItem)
        {
            this.bToolStrip.Items.Add(toolStripItem);
        }

        /// <summary>
        /// Applies bold styles to the selected text.
        /// </summary>
        private void DoBold()
        {
            // The selection is captured first because assigning Text below resets the box's
            // selection. The saved Start and Length are what place the tag and reselect the text
            // afterwards.
            this.SaveSelectedText();

            // Replaces the selection with the wrapped text. With an empty selection this inserts
            // an empty "<b></b>" at the caret.
            this.rtbMarkup.Text = this.rtbMarkup.Text
                .Remove(this.SelectedText.Start, this.SelectedText.Length)
                .Insert(this.SelectedText.Start, HtmlTag.B(this.SelectedText.Text));

            // 3 is the length of "<b>". For example, selecting "word" at Start 10 gives
            // "<b>word</b>" and reselects 4 characters from 13, the original word inside the tags.
            this.FocusAndSelect(3);
        }

        /// <summary>
        /// Applies an hyper link style to the selected text.
        /// </summary>
        private void DoHyperLink()
        {
            this.SaveSelectedText();

            string address = string.Empty;

            using (GetValue getValue = new GetValue("Enter Web Address", typeof(string)))
            {
                var textBox = (getValue.ValueControl as BTextBox);
                textBox.IgnoreForceCaps = true;
                // Cancelling either dialog leaves the markup untouched. Nothing is written until
                // both the address and the display text are in.
                if (getValue.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                address = getValue.Value.ToType<string>();
            }

            if (!address.StartsWith("http://") && !address.StartsWith("https://"))
            {
                address = "http://" + address;
            }

            string displayText = string.Empty;

            using (GetValue getValue = new GetValue("Enter Display Text", typeof(string)))
            {
                var textBox = (getValue.ValueControl as BTextBox);
                textBox.IgnoreForceCaps = true;
                // The dialog is prefilled with the selection, so wrapping existing words needs
                // only OK. An empty selection starts with empty display text.
                getValue.Value = this.SelectedText.Text;
                if (getValue.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                displayText = getValue.Value.ToType<string>();
            }

            var anchor = HtmlTag.A(address, displayText);
            // The anchor replaces the whole selection. Its text is whatever was entered in the
            // dialog, not the original selection.
            this.rtbMarkup.Text = this.rtbMarkup.Text
                .Remove(this.SelectedText.Start, this.SelectedText.Length)
                .Insert(this.SelectedText.Start, anchor);

            this.FocusAndSelect(anchor.IndexOf(">"));
        }

        /// <summary>
        /// Applies italic styles to the selected text.
        /// </summary>
        private void DoItalics()
        {
            this.SaveSelectedText();

            // Same edit and reselection as bold, with the 3 characters of "<i>".
            this.rtbMarkup.Text = this.rtbMarkup.Text
                .Remove(this.SelectedText.Start, this.SelectedText.Length)
                .Insert(this.SelectedText.Start, HtmlTag.I(this.SelectedText.Text));

            this.FocusAndSelect(3);
        }

        /// <summary>
        /// Applies ordered list styles to the selected text.
        /// </summary>
        private void DoOrderedList()
        {
            this.SaveSelectedText();

            // A non-empty selection is handed to the list form for editing, so it must be exactly
            // one whole list element. An empty selection means a new list is inserted at the
            // caret.
            if (!string.IsNullOrEmpty(this.SelectedText.Text))
            {
                // Both the opening and closing tags are checked. Leading or trailing whitespace in
                // the selection fails the check.
                if (!this.SelectedText.Text.EndsWith("</ol>") || !this.SelectedText.Text.StartsWith("<ol>"))
                {
                    BalloonTip.Show(this.tsbOrderedList, "Error", "You must select the entire Ordered list element in the text ( <ol> to </ol>).");
                    return;
                }
            }

            // true asks for an ordered list; the unordered path passes false.
            using (BHtmlListForm listForm = new BHtmlListForm(true, this.SelectedText.Text))
            {
                if (listForm.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(this.SelectedText.Text))
                    {
                        this.rtbMarkup.Text = this.rtbMarkup.Text.Replace(this.SelectedText.Text, listForm.GetHtml());
                    }
                    else
                    {
                        // With an empty selection Length is 0, so this inserts at the caret.
                        this.rtbMarkup.Text = this.rtbMarkup.Text.Insert(this.SelectedText.Start + this.SelectedText.Length, listForm.GetHtml());
                    }
                }
            }
        }

        /// <summary>
        /// Applies underline styles to the selected text.
        /// </summary>
        private void DoUnderline()
        {
            this.SaveSelectedText();

            // Same edit and reselection as bold, with the 3 characters of "<u>".
            this.rtbMarkup.Text = this.rtbMarkup.Text
                .Remove(this.SelectedText.Start, this.SelectedText.Length)
                .Insert(this.SelectedText.Start, HtmlTag.U(this.SelectedText.Text));

            this.FocusAndSelect(3);
        }

        /// <summary>
        /// Applies unordered list styles to the selected text.
        /// </summary>
        private void DoUnorderedList()
        {
            this.SaveSelectedText();

            // Same rules as the ordered list, with the <ul> and </ul> tags.
            if (!string.IsNullOrEmpty(this.SelectedText.Text))
            {
                if (!this.SelectedText.Text.EndsWith("</ul>") || !this.SelectedText.Text.StartsWith("<ul>"))
                {
                    BalloonTip.Show(this.tsbUnorderedList, "Error", "You must select the entire Unordered list element in the text (<ul> to </ul>).");
                    return;
                }
            }

            using (BHtmlListForm listForm = new BHtmlListForm(false, this.SelectedText.Text))
            {
                if (listForm.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(this.SelectedText.Text))
                    {
                        this.rtbMarkup.Text = this.rtbMarkup.Text.Replace(this.SelectedText.Text, listForm.GetHtml());
                    }
                    else
                    {
                        this.rtbMarkup.Text = this.rtbMarkup.Text.Insert(this.SelectedText.Start + this.SelectedText.Length, listForm.GetHtml());
                    }
                }
            }
        }

        /// <summary>
        /// Focus on the rich text box control and selects the text.
        /// </summary>
        private void FocusAndSelect(int tagLength)
        {
            // tagLength is the offset from the saved Start to where the original text now begins.
            // The saved Length is reused, so the original text is reselected when it sits
            // unchanged right after the opening tag.
            this.rtbMarkup.Focus();
            this.rtbMarkup.EnterEditMode();
            this.rtbMarkup.Select(this.SelectedText.Start + tagLength, this.SelectedText.Length);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            this.InitializeControls();

            this.SetupEventHandlers();
        }


        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            // Navigating once at startup gives the browser a Document, which UpdateBrowser later
            // writes into.
            this.wbPreview.Navigate("about:blank");
        }

        /// <summary>
        /// Saves the selected text.
        /// </summary>
        private void SaveSelectedText()
        {
            // This is the mouse pointer's screen position, not the caret.
            this.SelectedText.Cursor = System.Windows.Forms.Cursor.Position;
            this.SelectedText.Start = this.rtbMarkup.SelectionStart;
            this.SelectedText.Length = this.rtbMarkup.SelectionLength;
            this.SelectedText.Text = this.rtbMarkup.SelectedText;
        }

        /// <summary>
        /// Setups the event handlers.
        /// </summary>
        private void SetupEventHandlers()
        {
            this.rtbMarkup.PreviewKeyDown += this.rtbMarkup_PreviewKeyDown;
            this.tabControlHtmlEditor.SelectedIndexChanged += this.tabControlHtmlEditor_SelectedIndexChanged;
            this.tsbBold.Click += this.tsbBold_Click;
            this.tsbHyperlink.Click += this.tsbHyperlink_Click;
            this.tsbItalics.Click += this.tsbItalics_Click;
            this.tsbOrderedList.Click += this.tsbOrderedList_Click;
            this.tsbUnderline.Click += this.tsbUnderline_Click;
            this.tsbUnorderedList.Click += this.tsbUnorderedList_Click;
        }

        /// <summary>
        /// Updates the browser.
        /// </summary>
        private void UpdateBrowser()
        {
            // The markup is written as is inside <html>. For example, "<b>Hi</b>" becomes
            // "<html><b>Hi</b></html>".
            var html = string.Format("<html>{0}</html>", this.HtmlText);

            // Reset to a blank page, then open and write a new document, so each preview shows
            // only the current markup and nothing from the previous one.
            this.wbPreview.Navigate("about:blank");
            this.wbPreview.Document.OpenNew(false);
            this.wbPreview.Document.Write(html);
            // A UriFormatException from Refresh is ignored so the written preview stays on screen.
            try
            {
                this.wbPreview.Refresh();
            }
            catch (UriFormatException) {}
            
        }

        /// <summary>
        /// Setups the binding.
        /// </summary>
        public void SetupBinding<T, TProperty>(T dataSource, System.Linq.Expressions.Expression<Func<T, TProperty>> textProperty)
            where T : class
        {
            // Binds the markup box's text to the given property of dataSource. HtmlText reads the
            // box, so it follows the bound value.
            this.rtbMarkup.BindToProperty(dataSource, textProperty);
        }

        #region EventHandlers

        /// <summary>
        /// Handles the PreviewKeyDown event of the rtbMarkup control.
        /// </summary>
        /// Inserts the br tag when a line break (return) is entered into the text.
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PreviewKeyDownEventArgs"/> instance containing the event data.</param>
        private void rtbMarkup_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only Return is handled. The key is not cancelled, so the box still adds its own line
            // break after the tag inserted here.
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            this.SaveSelectedText();

            int start = this.rtbMarkup.SelectionStart;
            this.rtbMarkup.Text = this.rtbMarkup.Text.Insert(start, "<br/>");

            this.rtbMarkup.Focus();
            this.rtbMarkup.EnterEditMode();
            // The caret is placed after the tag so the key's newline lands after it. For example,
            // caret at 2 in "abc" gives "ab<br/>c" with the caret at 7.
            this.rtbMarkup.Select(start + "<br/>".Length, 0);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the tabControlHtmlEditor control.
        /// </summary>
        /// The preview browser is updated when the preview tab is made visible.
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tabControlHtmlEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview is only rebuilt when its tab is shown, so it reflects the markup as of
            // that moment.
            if (this.tabControlHtmlEditor.SelectedTab == this.tabPreview)
            {
                this.UpdateBrowser();
            }
        }

        /// <summary>
        /// Handles the Click event of the tsbBold control.
        /// </summary>
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbBold_Click(object sender, EventArgs e)
        {
            this.DoBold();
        }

        /// <summary>
        /// Handles the Click event of the tsbHyperlink control.
        /// </summary>
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbHyperlink_Click(object sender, EventArgs e)
        {
            this.DoHyperLink();
        }

        /// <summary>
        /// Handles the Click event of the tsbItalics control.
        /// </summary>
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbItalics_Click(object sender, EventArgs e)
        {
            this.DoItalics();
        }

        /// <summary>
        /// Handles the Click event of the tsbOrderedList control.
        /// </summary>
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbOrderedList_Click(object sender, EventArgs e)
        {
            this.DoOrderedList();
        }

        /// <summary>
        /// Handles the Click event of the tsbUnderline control.
        /// </summary>
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbUnderline_Click(object sender, EventArgs e)
        {
            this.DoUnderline();
        }

        /// <summary>
        /// Handles the Click event of the tsbUnorderedList control.
        /// </summary>
        /// 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbUnorderedList_Click(object sender, EventArgs e)
        {
            this.DoUnorderedList();
        }

        #endregion EventHandlers

        #endregion Methods

        #region Classes

        /// <summary>
        /// Model for determining the selected text in the HTML editor.
        /// </summary>
        public class SelectedTextModel
        {
            #region Fields

            private Point _cursor;
            private int _length;
            private int _start;
            private string _text;

            #endregion Fields

            #region Properties

            /// <summary>
            /// Gets or sets the cursor.
            /// </summary>
            public Point Cursor
            {
                get
                {
                    return this._cursor;
                }
                set
                {
                    this._cursor = value;
                }
            }

            /// <summary>
            /// Gets or sets the length.
            /// </summary>
            public int Length
            {
                get
                {
                    return this._length;
                }
                set
                {
                    this._length = value;
                }
            }

            /// <summary>
            /// Gets or sets the start.
            /// </summary>
            public int Start
            {
                get
                {
                    return this._start;
                }
                set
                {
                    this._start = value;
                }
            }

            /// <summary>
            /// Gets or sets the text.
            /// </summary>
            public string Text
            {
                get
                {
                    // Never returns null, so callers can use string methods on it without checks.
                    if (this._text == null)
                    {
                        this._text = string.Empty;
                    }
                    return this._text;
                }
                set
                {
                    this._text = value;
                }
            }

            #endregion Properties
        }

        #endregion Classes

        /// <summary>
        /// Builds HTML tag strings.
        /// </summary>
        public static class HtmlTag
        {
            #region Methods

            /// <summary>
            /// Return the string representation of the address and the display in an HTML anchor tag.
            /// </summary>
            /// <param name="address">The address</param>
            /// <param name="display">The display text</param>
            public static string A(string address, string display)
            {
                return string.Format("<a href=\"{0}\">{1}</a>", address, display);
            }
                        
            /// <summary>
            /// Return the string representation of the text with an HTML bold tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string B(string text)
            {
                // Arguments are placed as given, and markup in them stays markup, so tags can
                // nest. For example, B(I("x")) gives "<b><i>x</i></b>".
                return "<b>" + text + "</b>";
            }

            /// <summary>
            /// Return the string representation of the text with an HTML italic tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string I(string text)
            {
                return "<i>" + text + "</i>";
            }

            /// <summary>
            /// Return the string representation of the text with an HTML list item tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string LI(string text)
            {
                return "<li>" + text + "</li>";
            }

            /// <summary>
            /// Return the string representation of the text with an HTML ordered list tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string OL(params string[] text)
            {
                // With no items this returns "<ol></ol>". For example, OL("a", "b") gives
                // "<ol><li>a</li><li>b</li></ol>".
                string list = "<ol>";
                foreach (string item in text)
                {
                    list += LI(item);
                }
                list += "</ol>";

                return list;
            }

            /// <summary>
            /// Return the string representation of the text with an HTML paragraph tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string P(string text)
            {
                return "<p>" + text + "</p>";
            }

            /// <summary>
            /// Return the string representation of the text with an HTML underlined tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string U(string text)
            {
                return "<u>" + text + "</u>";
            }

            /// <summary>
            /// Return the string representation of the text with an HTML unordered list tag.
            /// </summary>
            /// <param name="text">The text</param>
            public static string UL(params string[] text)
            {
                // Same shape as OL, with the <ul> and </ul> tags.
                string list = "<ul>";
                foreach (string item in text)
                {
                    list += LI(item);
                }
                list += "</ul>";

                return list;
            }
            #endregion Methods
        }
    }
}
