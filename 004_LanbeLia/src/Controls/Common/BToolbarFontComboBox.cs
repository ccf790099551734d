using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using LanbeLia.Controls.Base;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A ToolStrip ComboBox that lets you select fonts directly, with autocomplete.
    /// </summary>
    public class BToolbarFontComboBox : ToolStripComboBox
    {
        // The font to preview in; could also use tooltips for a more immediate answer, but I don't like it as much.

        private const int DEFAULT_SIZE = 10;
        private Font _arial = new Font("Arial", DEFAULT_SIZE);
        /// <summary>
        /// Widest measured item in pixels. It only ever grows, and OnDropDown adds 30 to it for the
        /// drop-down width.
        /// </summary>
        private int _maxWidth;
        // A Graphics object for string measuring.
        private Graphics graphicsForStringMeasure;
        private bool _controlKey;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BToolbarFontComboBox()
        {
            // Set up the ComboBox, most of this is default but I needed the image show, and I want to make the drop down resizable....  But decided not to after all.
            this.ComboBox.MaxDropDownItems = 20;
            // IntegralHeight is off so the list height is not rounded to whole items, since each
            // item can have a different height.
            this.ComboBox.IntegralHeight = false;
            this.ComboBox.Sorted = false;
            this.ComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            // OwnerDrawVariable is what makes MeasureItem fire for each item, so every font name
            // gets its own height.
            this.ComboBox.DrawMode = DrawMode.OwnerDrawVariable;

            this.ComboBox.MeasureItem += ComboBox_MeasureItem;
            this.ComboBox.DrawItem += ComboBox_DrawItem;
            // Kept for the control's lifetime because MeasureItem can fire for items long after
            // construction.
            graphicsForStringMeasure = this.ComboBox.CreateGraphics();

            // Runs after the handlers are attached, so the items added here go through this
            // control's measuring and drawing.
            PopulateFonts();
        }

        private void PopulateFonts()
        {
            this.BeginUpdate();
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                // Families without a regular style are skipped because MeasureItem and DrawItem
                // build a regular-style Font from the name, and that would throw for such a
                // family.
                if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                    Items.Add(fontFamily.Name);
            }
            // With no families added, the selection stays at -1.
            if (Items.Count > 0)
                SelectedIndex = 0;
            EndUpdate();
        }

        private const int WM_SETREDRAW = 0x000B;

        private int paintFrozen;
        /// <summary>
        /// Nesting counter. Only the first counted freeze turns parent redraw off, and only the
        /// matching last unfreeze turns it back on, so every counted freeze must be paired with an
        /// unfreeze.
        /// </summary>
        public void FreezePainting(bool freeze)
        {
            // Without a parent the call does nothing and the count is left untouched.
            if (Parent == null) { return; }
            if (freeze && Parent.IsHandleCreated && Visible)
            {
                // WM_SETREDRAW with 0 stops the parent from repainting until the count drops back
                // to zero.
                if (paintFrozen++ == 0)
                    LanbeLia.Controls.Base.BRALANORUserControl.SendMessage(Parent.Handle, WM_SETREDRAW, 0, 0);
            }
            if (!freeze)
            {
                // An unfreeze with nothing counted is ignored. This happens when the freeze was
                // skipped because the parent had no handle or this control was hidden.
                if (paintFrozen == 0) return;
                if (--paintFrozen == 0)
                {
                    LanbeLia.Controls.Base.BRALANORUserControl.SendMessage(Parent.Handle, WM_SETREDRAW, 1, 0);
                    // Turning redraw back on does not repaint by itself, so the parent and its
                    // children are invalidated.
                    if (Visible)
                        Parent.Invalidate(true);
                }
            }
        }

        #region Control methods & properties

        // Handle the MeasureItem event to resize the drawn item as appropriate.
        private void ComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Don't do for the text box part.
            if (e.Index > -1)
            {
                int width = 0;
                string toMeasure;

                // Set the height and width accordingly.
                toMeasure = Items[e.Index].ToString();
                // The item text is a family name, so it doubles as the font to measure it in, at
                // DEFAULT_SIZE points.
                using (Font f = new Font(toMeasure, DEFAULT_SIZE))
                {
                    SizeF bounds = graphicsForStringMeasure.MeasureString(toMeasure, f);

                    e.ItemHeight = (int)bounds.Height;
                    width = (int)bounds.Width;

                    // Find out which is the maximum, so that we can set the drop down width.
                    _maxWidth = Math.Max(_maxWidth, width);

                    // Restrict to 20 for not messing up with the bounds...
                    e.ItemHeight = Math.Min(e.ItemHeight, 20);
                }
            }
        }

        // Handle the DrawItem event to draw the items.
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Only for non-edit part.
            if (e.Index > -1)
            {
                // Create a string out of the comboBox item.
                string toDraw = Items[e.Index].ToString();

                // Create a font instance for which style to use when drawing the current item.
                using (Font f = new Font(toDraw, DEFAULT_SIZE))
                {
                    // Change drawing depending on whether the background is selected or not.
                    if ((e.State & DrawItemState.Focus) == 0)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds);

                        e.Graphics.DrawString(toDraw, f, new SolidBrush(SystemColors.WindowText), e.Bounds.X * 2, e.Bounds.Y);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds);
                        e.Graphics.DrawString(toDraw, f, new SolidBrush(SystemColors.HighlightText), e.Bounds.X * 2, e.Bounds.Y);
                    }
                }
            }
        }

        // Handle the DropDown event, as the resizing can only be done when the ComboBox has been initialized...
        protected override void OnDropDown(EventArgs e)
        {
            // Set the drop down menus width to the widest item in the list.
            DropDownWidth = _maxWidth + 30;
            base.OnDropDown(e);
        }

        /// <summary>
        /// Remembers whether the last key was a control character so that OnTextChanged skips
        /// autocompletion. Backspace then shortens the text instead of the completion being added
        /// again.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Make the autocomplete feature work properly with the backspace key.
            if (e.KeyChar == (char)27)
            {
                // Key 27 clears both the selection and the text.
                SelectedIndex = -1;
                Text = string.Empty;

                _controlKey = true;
            }
            else if (char.IsControl(e.KeyChar))
                _controlKey = true;
            else
                _controlKey = false;
        }

        private bool textChanging;

        protected override void OnTextChanged(EventArgs e)
        {
            // Stops the nested TextChanged raised when Text is set below, so that change is
            // neither completed again nor passed on to subscribers.
            if (textChanging) return;
            
            base.OnTextChanged(e);
            
            // Find the index of the item that starts with the input given.
            if (Text != string.Empty && !_controlKey)
            {
                //save beginning of text in case user is typing
                var txt = Text;
                // FindString returns the first item starting with the text, ignoring case, or -1.
                int foundIndex = FindString(txt);

                // If we found a match...
                if (foundIndex != -1)
                {
                    // Parent painting is frozen so the in-between text and selection changes are
                    // not drawn. It is released at the end of this block.
                    FreezePainting(true);
                    // Set the SelectedIndex to it, as that will change the text to the complete string:
                    if (SelectedIndex != foundIndex)
                    {
                        textChanging = true;
                        // Keeps the prefix as typed and appends the rest of the match. For
                        // example, "ari" against "Arial" becomes "arial", with "al" selected
                        // afterwards.
                        Text = string.Concat(txt, Items[foundIndex].ToString().Remove(0, txt.Length));
                        textChanging = false;
                    }
                    // And then select the extra text:
                    Select(txt.Length, Text.Length - txt.Length);

                    FreezePainting(false);
                }
            }
        }

        #endregion
    }
}
