using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Provides a ToolStripSplitButton, but also adds the ability to prevent the ToolTip display when the drop down is opened/closed.
    /// </summary>
    public class BToolStripSplitButton : ToolStripSplitButton
    {
        /// <summary>
        /// When all items in the drop down are disabled, I don't want to bother showing the drop down button unless it is interacted with.
        /// </summary>
        public bool OnlyShowDropDownWhenClicked { get; set; }

        private bool savedAutoToolTip;
        /// <summary>
        /// Starts empty, and savedAutoToolTip starts false, so a close without an earlier open
        /// restores an empty tooltip with AutoToolTip off.
        /// </summary>
        private string savedToolText = string.Empty;

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton() : base() { }

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton(Image image) : base(image) { }

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton(string text) : base(text) { }

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton(string text, Image image) : base(text, image) { }

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton(string text, Image image, EventHandler onClick) : base(text, image, onClick) { }

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton(string text, Image image, params ToolStripItem[] dropDownItems) : base(text, image, dropDownItems) { }

        /// <summary>
        /// Constructor - just passes on the necessary objects to the parent object.
        /// </summary>
        public BToolStripSplitButton(string text, Image image, EventHandler onClick, string name)
            : base(text, image, onClick, name) { }

        /// <summary>
        /// Clears the tooltip up while the drop down is open to prevent the two from showing at the same time.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);

            // Captured before clearing so the close can put back whatever was set, including an
            // empty text.
            savedAutoToolTip = AutoToolTip;
            savedToolText = ToolTipText;

            // Both are cleared because with AutoToolTip on, an empty ToolTipText would still show
            // the item's Text.
            AutoToolTip = false;
            ToolTipText = string.Empty;

        }

        /// <summary>
        /// Restores the tooltip after the drop down is closed.
        /// </summary>
        /// <param name="e">The event paramters.</param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);

            // Restores the values saved on open. Any tooltip change made by code while the
            // drop-down was open is overwritten here.
            AutoToolTip = savedAutoToolTip;
            ToolTipText = savedToolText;
        }
    }
}
