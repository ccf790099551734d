/*
 * Hosts a Retry and a Cancel button and keeps them laid out across the control's width. ShowRetry,
 * ShowCancel, HorizontalAlignment, EnableAutoSizing and the Resize handler each call AlignButtons.
 * AlignButtons chooses a centred or right-aligned layout from _HorizontalAlignment and the two
 * show flags. Clicks are re-raised as RetryClicked and CancelClicked, with the clicked button as
 * sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls
{
    public partial class RetryCancel : Base.BRALANORUserControl
    {
        /// <summary>
        /// Read by AlignButtons, where only Center and Right produce a layout; any other value
        /// leaves positions unchanged.
        /// </summary>
        private ButtonAlignment _HorizontalAlignment = ButtonAlignment.Right;
        /// <summary>
        /// Requested visibility flags, used by the layout methods instead of the buttons' Visible
        /// property.
        /// </summary>
        private bool _ShowRetry = true;
        private bool _ShowCancel = true;

        public Common.BButton RetryButton
        {
            get { return buttonRetry; }
        }

        public Common.BButton CancelButton
        {
            get { return buttonCancel; }
        }

        #region Button Alignment

        public ButtonAlignment HorizontalAlignment
        {
            get { return _HorizontalAlignment; }
            set
            {
                // Avoids a relayout when the mode is unchanged.
                if (_HorizontalAlignment == value) { return; }
                _HorizontalAlignment = value;
                AlignButtons();
            }
        }

        #endregion

        #region Show Retry Cancel

        public bool ShowRetry
        {
            get { return _ShowRetry; }
            set
            {
                // Every assignment reapplies visibility, enabled state and tab stop and realigns,
                // even for the same value; showing again re-enables the button.
                _ShowRetry = value;
                buttonRetry.Visible = _ShowRetry;
                buttonRetry.Enabled = _ShowRetry;
                buttonRetry.TabStop = _ShowRetry;
                AlignButtons();
            }
        }

        public bool ShowCancel
        {
            get { return _ShowCancel; }
            set
            {
                _ShowCancel = value;
                buttonCancel.Visible = _ShowCancel;
                buttonCancel.Enabled = _ShowCancel;
                buttonCancel.TabStop = _ShowCancel;
                AlignButtons();
            }
        }

        #endregion

        public Color ButtonColor
        {
            // The getter reports the Cancel button's color, while the setter paints both buttons.
            get { return buttonCancel.BackColor; }
            set
            {
                buttonCancel.BackColor = value;
                buttonRetry.BackColor = value;
            }
        }

        #region Auto Size

        /// <summary>
        /// Not shown in the property grid or serialized, so it is set only from code.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool EnableAutoSizing
        {
            get { return _EnableAutoSizing; }
            set
            {
                if (_EnableAutoSizing == value) { return; }
                _EnableAutoSizing = value;
                RetryButton.AutoSize = CancelButton.AutoSize = value;
                // Height is the taller button plus 2, so 23-pixel buttons give 25. The tops are
                // then clamped to at least 1.
                Height = Math.Max(CancelButton.Height + 2, RetryButton.Height + 2);
                if (RetryButton.Top < 1) { RetryButton.Top = 1; }
                if (CancelButton.Top < 1) { CancelButton.Top = 1; }
                AlignButtons();
            }
        }

        private bool _EnableAutoSizing;

        #endregion

        public event EventHandler RetryClicked;
        public event EventHandler CancelClicked;

        #region Constructor

        public RetryCancel()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void buttonRetry_Click(object sender, System.EventArgs e)
        {
            this.OnRetryClicked(sender, e);
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.OnCancelClicked(sender, e);
        }

        /// <summary>
        /// Positions are absolute Left values, so every width change recomputes them.
        /// </summary>
        private void RetryCancel_Resize(object sender, EventArgs e)
        {
            AlignButtons();
        }

        protected void OnRetryClicked(object sender, EventArgs e)
        {
            // Raised only when there are subscribers.
            if (RetryClicked != null) { RetryClicked(sender, e); }
        }

        protected void OnCancelClicked(object sender, EventArgs e)
        {
            if (CancelClicked != null) { CancelClicked(sender, e); }
        }

        #endregion

        private void AlignButtons()
        {
            switch (HorizontalAlignment)
            {
                case ButtonAlignment.Center:
                    this.CenterAlignButtons();
                    break;
                case ButtonAlignment.Right:
                    this.RightAlignButtons();
                    break;
            }
        }

        private void CenterAlignButtons()
        {
            // Both positions use the Retry button's width. With Width 176 and 78-pixel buttons,
            // center is 88 and aLeft is 49, so Retry goes to 0 and Cancel to 98. A single shown
            // button lands at aLeft.
            int center = this.Width / 2;
            int aLeft = center - (buttonRetry.Width / 2);
            int retryLeft = aLeft - (buttonRetry.Width / 2) - 10;
            int cancelLeft = aLeft + (buttonRetry.Width / 2) + 10;
            if (this._ShowRetry && this._ShowCancel) { buttonRetry.Left = retryLeft; buttonCancel.Left = cancelLeft; }
            else
            {
                buttonRetry.Left = aLeft;
                buttonCancel.Left = aLeft;
            }
            // Disabled controls are nudged one pixel right. The buttons' Left was just reset, so
            // the nudge stays at one pixel across repeated calls.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Enabled == false) { ctrl.Left = ctrl.Left + 1; }
            }
        }

        private void RightAlignButtons()
        {
            int width = buttonRetry.Width;
            if (this._ShowRetry && this._ShowCancel)
            {
                // The gap here is 20 pixels: with Width 176 and 78-pixel buttons, Retry goes to
                // 176-156-20 = 0 and Cancel to 98.
                buttonRetry.Left = (this.Width - (width * 2)) - 20;
                buttonCancel.Left = this.Width - width;
            }
            else
            {
                // With one button shown, both go flush right, so the visible one sits at the edge.
                buttonRetry.Left = this.Width - width;
                buttonCancel.Left = this.Width - width;
            }
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Enabled == false) { ctrl.Left = ctrl.Left + 1; }
            }
        }

        /// <summary>
        /// Only forwards to the base implementation, so loading behaves as in the base control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
