/*
 * Hides this drop-down button's tooltip while its drop-down list is open. Opening saves the
 * current AutoToolTip and ToolTipText and then blanks them, and closing writes the saved pair
 * back. The two overrides share the saved fields, so each close restores whatever the latest open
 * captured.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Summary description for BToolStripDropDownButton.
    /// </summary>
    public class BToolStripDropDownButton : System.Windows.Forms.ToolStripDropDownButton
    {
        public BToolStripDropDownButton()
            : base()
        {
        }

        public BToolStripDropDownButton(Image image)
            : base(image)
        {
        }

        public BToolStripDropDownButton(String text)
            : base(text)
        {
        }

        public BToolStripDropDownButton(String text, Image image)
            : base(text, image)
        {
        }

        public BToolStripDropDownButton(String text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
        }

        public BToolStripDropDownButton(String text, Image image, params ToolStripItem[] dropDownItems)
            : base(text, image, dropDownItems)
        {
        }

        public BToolStripDropDownButton(String text, Image image, EventHandler onClick, string name)
            : base(text, image, onClick, name)
        {
        }

        // Suppress the tooltip while the drop-down is open and restore it once the drop-down closes.
        private bool savedAutoToolTip;
        private string savedToolText = String.Empty;

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // If the drop-down closes before any open has run, this restores false and an empty
            // string, which are the fields' initial values.
            this.AutoToolTip = savedAutoToolTip;
            this.ToolTipText = savedToolText;
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            // The values must be saved before they are cleared below; reversing the order would
            // store the blanked values and lose the tooltip after closing.
            savedAutoToolTip = this.AutoToolTip;
            savedToolText = this.ToolTipText;
            this.AutoToolTip = false;
            this.ToolTipText = string.Empty;
        }
    }
}
