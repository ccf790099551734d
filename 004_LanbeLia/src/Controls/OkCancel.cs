/*
 * Hosts an OK and a Cancel button side by side and keeps them positioned inside the control's
 * width. The ShowOk, ShowCancel, HorizontalAlignment and EnableAutoSizing setters and the Resize
 * handler all end in AlignButtons, which picks a centred or right-aligned layout from
 * _HorizontalAlignment and the two show flags. Button clicks are re-raised as OkClicked and
 * CancelClicked. SetAcceptCancelButtons lets a hosting form map Enter and Escape to the same two
 * buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls
{
    public partial class OkCancel : Base.BRALANORUserControl
    {
        /// <summary>
        /// Layout mode read by AlignButtons; Right until changed through HorizontalAlignment.
        /// </summary>
        private ButtonAlignment _HorizontalAlignment = ButtonAlignment.Right;
        /// <summary>
        /// Requested visibility of each button; the layout methods read these flags rather than the
        /// buttons' Visible property.
        /// </summary>
        private bool _ShowOk = true;
        private bool _ShowCancel = true;

        public Common.BButton OKButton
        {
            get { return buttonOk; }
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
                // Skips the relayout when the mode is unchanged.
                if (_HorizontalAlignment == value) { return; }
                _HorizontalAlignment = value;
                AlignButtons();
            }
        }

        #endregion

        /// <summary>
        /// ShowOk also writes the OK button's Enabled, so setting ShowOk after OkEnabled overrides
        /// it.
        /// </summary>
        public bool OkEnabled
        {
            set { this.buttonOk.Enabled = value; }
            get { return this.buttonOk.Enabled; }
        }
        public bool CanceledEnabled
        {
            set { this.buttonCancel.Enabled = value; }
            get { return this.buttonCancel.Enabled; }
        }
        #region Show Ok Cancel

        public bool ShowOk
        {
            get { return _ShowOk; }
            // There is no equality check here, so every assignment reapplies Visible, Enabled and
            // TabStop and realigns; showing the button again also re-enables it.
            set
            {
                _ShowOk = value;
                buttonOk.Visible = _ShowOk;
                buttonOk.Enabled = _ShowOk;
                buttonOk.TabStop = _ShowOk;
                AlignButtons();
            }
        }

        public string OkButtonText
        {
            get { return buttonOk.Text; }
            set
            {
                if (value == buttonOk.Text) { return; }
                buttonOk.Text = value;
            }
        }

        public string CancelButtonText
        {
            get { return buttonCancel.Text; }
            set
            {
                if (value == buttonCancel.Text) { return; }
                buttonCancel.Text = value;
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
            // Reads back only the OK button's color, although the setter paints both buttons.
            get { return buttonOk.BackColor; }
            set
            {
                buttonOk.BackColor = value;
                buttonCancel.BackColor = value;
            }
        }

        #region Auto Size

        /// <summary>
        /// Hidden from the property grid and not serialized, so only code changes it.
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
                OKButton.AutoSize = CancelButton.AutoSize = value;
                // Height becomes the taller button plus 2 pixels; two 23-pixel buttons give 25.
                // The tops are then clamped to at least 1, leaving a one-pixel margin above.
                Height = Math.Max(CancelButton.Height + 2, OKButton.Height + 2);
                if (OKButton.Top < 1) { OKButton.Top = 1; }
                if (CancelButton.Top < 1) { CancelButton.Top = 1; }
                AlignButtons();
            }
        }
        #endregion
        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        private bool _EnableAutoSizing;

        #region Constructor

        public OkCancel()
        {
            InitializeComponent();
            // Anchors to the bottom-right of the parent, so the pair stays in that corner as the
            // form grows.
            this.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.TabStop = true;
            this.TabStop = true;
        }

        #endregion
        #region Event Handlers

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Subscribers receive the button as sender, not this control.
            this.OnOkClicked(sender, e);
        }
        protected override void OnTabStopChanged(EventArgs e)
        {

            base.OnTabStopChanged(e);
        }
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.OnCancelClicked(sender, e);
        }

        private void OkCancel_Resize(object sender, EventArgs e)
        {
            // Positions are absolute Left values computed from the current Width, so each resize
            // recomputes them.
            AlignButtons();
        }

        protected void OnOkClicked(object sender, EventArgs e)
        {
            // The null check skips raising when nobody has subscribed.
            if (OkClicked != null) { OkClicked(sender, e); }
        }

        protected void OnCancelClicked(object sender, EventArgs e)
        {
            if (CancelClicked != null) { CancelClicked(sender, e); }
        }

        #endregion

        /// <summary>
        /// Any ButtonAlignment value without a case here leaves the buttons where they are.
        /// </summary>
        private void AlignButtons()
        {
            switch (HorizontalAlignment)
            {
                case ButtonAlignment.Center:
                    this.CenterAlignButtons();
                    break;
                case ButtonAlignment.Right:
                    this.RightAlignButtons(false);
                    break;
                case ButtonAlignment.RightWithPadding:
                    this.RightAlignButtons(true);
                    break;
            }
        }

        private void CenterAlignButtons()
        {
            // Both positions use the OK button's width. With Width 176 and 78-pixel buttons,
            // center is 88 and aLeft is 49, so OK goes to 0 and Cancel to 98. With only one button
            // shown, both go to aLeft, which centres the visible one.
            int center = this.Width / 2;
            int aLeft = center - (buttonOk.Width / 2);
            int okLeft = aLeft - (buttonOk.Width / 2) - 10;
            int cancelLeft = aLeft + (buttonOk.Width / 2) + 10;
            if (this._ShowOk && this._ShowCancel) { buttonOk.Left = okLeft; buttonCancel.Left = cancelLeft; }
            else
            {
                buttonOk.Left = aLeft;
                buttonCancel.Left = aLeft;
            }
            // Disabled controls move one pixel right. Both buttons' Left was just reassigned, so
            // the shift does not build up across repeated calls.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Enabled == false) { ctrl.Left = ctrl.Left + 1; }
            }
        }

        private void RightAlignButtons(bool includePadding)
        {
            // Both positions use the OK button's width. With both shown, Width 176 and 78-pixel
            // buttons, OK Left = 176-156-5 = 15 and Cancel Left = 98, a 5-pixel gap. Padding 10
            // moves them to 5 and 88.
            int width = buttonOk.Width;
            int padding = includePadding ? 10 : 0;
            if (this._ShowOk && this._ShowCancel)
            {
                buttonOk.Left = (this.Width - (width * 2) - 5) - padding;
                buttonCancel.Left = this.Width - width - padding;
            }
            else
            {
                // With one button shown, both go flush right, so the visible one sits at the edge.
                buttonOk.Left = this.Width - width - padding;
                buttonCancel.Left = this.Width - width - padding;
            }
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Enabled == false) { ctrl.Left = ctrl.Left + 1; }
            }
        }

        /// <summary>
        /// Makes Enter press OK and Escape press Cancel on the given form. With the buttons'
        /// DialogResult values, either one closes a modal form with that result.
        /// </summary>
        public void SetAcceptCancelButtons(Form parentForm)
        {
            parentForm.AcceptButton = buttonOk;
            parentForm.CancelButton = buttonCancel;
        }
    }
}
