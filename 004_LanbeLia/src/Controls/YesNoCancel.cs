/*
 * Provides a row of Yes, No and Cancel buttons that raises its own click events and positions the
 * buttons within its width. The Show* setters hide, disable and untab a button, then call
 * AlignButtons, which also runs on every resize and on alignment or auto-size changes.
 * AlignButtons hands off to right or center layout; both use the Cancel button's width for every
 * slot and read the shared _Show* flags to pick a pattern. SetAcceptCancelButtons connects the
 * buttons to a host form's Enter and Esc keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls
{
    public partial class YesNoCancel : BRALANORUserControl
    {

        #region Fields
        private bool _EnableAutoSizing;
        /// <summary>
        /// Defaults to Right, matching the right-anchored placement the buttons start with.
        /// </summary>
        private ButtonAlignment _HorizontalAlignment = ButtonAlignment.Right;
        /// <summary>
        /// These flags are read directly by both layout methods and by SetAcceptCancelButtons; they
        /// change only through the Show* setters, which keep each button's Visible, Enabled and
        /// TabStop in step with them.
        /// </summary>
        private bool _ShowYes = true;
        private bool _ShowNo = true;
        private bool _ShowCancel = true;
        #endregion

        #region Properties
        /// <summary>
        /// Callers can restyle the inner buttons through these getters, but the layout takes its
        /// slot width from the Cancel button alone.
        /// </summary>
        public BButton YesButton
        {
            get
            {
                return buttonYes;
            }
        }
        public BButton NoButton
        {
            get
            {
                return buttonNo;
            }
        }
        public BButton CancelButton
        {
            get
            {
                return buttonCancel;
            }
        }
        public ButtonAlignment HorizontalAlignment
        {
            get
            {
                return _HorizontalAlignment;
            }
            set
            {
                // Returning early skips a needless re-layout when the value is unchanged.
                if (_HorizontalAlignment == value)
                {
                    return;
                }

                _HorizontalAlignment = value;
                AlignButtons();
            }
        }
        public Boolean ShowYes
        {
            get
            {
                return _ShowYes;
            }
            set
            {
                // Unlike HorizontalAlignment, there is no equality check, so every assignment
                // re-runs the layout.
                _ShowYes = value;
                buttonYes.Visible = _ShowYes;
                // Clearing Enabled and TabStop along with Visible keeps a hidden button from
                // taking focus; the layout methods also shift any disabled child one pixel right.
                buttonYes.Enabled = _ShowYes;
                buttonYes.TabStop = _ShowYes;
                AlignButtons();
            }
        }
        public Boolean ShowNo
        {
            get
            {
                return _ShowNo;
            }
            set
            {
                _ShowNo = value;
                buttonNo.Visible = _ShowNo;
                buttonNo.Enabled = _ShowNo;
                buttonNo.TabStop = _ShowNo;
                AlignButtons();
            }
        }
        public Boolean ShowCancel
        {
            get
            {
                return _ShowCancel;
            }
            set
            {
                _ShowCancel = value;
                buttonCancel.Visible = _ShowCancel;
                buttonCancel.Enabled = _ShowCancel;
                buttonCancel.TabStop = _ShowCancel;
                AlignButtons();
            }
        }
        public Color ButtonColor
        {
            get
            {
                return buttonYes.BackColor;
            }
            // Sets all three buttons, while the getter reports only the Yes button's color, so a
            // color set directly on No or Cancel is not reflected.
            set
            {
                buttonYes.BackColor = value;
                buttonNo.BackColor = value;
                buttonCancel.BackColor = value;
            }
        }

        #region AutoSizeBehavior
        /// <summary>
        /// Hidden from the property grid and left out of designer code, so this takes effect only
        /// when set in code at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean EnableAutoSizing
        {
            get
            {
                return _EnableAutoSizing;
            }
            set
            {
                if (_EnableAutoSizing == value)
                {
                    return;
                }

                _EnableAutoSizing = value;

                YesButton.AutoSize
                    = NoButton.AutoSize
                    = buttonCancel.AutoSize
                    = value;

                // The two steps give the tallest button plus 2: heights 23, 25 and 23 yield 27,
                // leaving room for the Top of at least 1 set below.
                Height = Math.Max(YesButton.Height + 2, NoButton.Height + 2);
                Height = Math.Max(Height, buttonCancel.Height + 2);

                if (YesButton.Top < 1)
                {
                    YesButton.Top = 1;
                }

                if (NoButton.Top < 1)
                {
                    NoButton.Top = 1;
                }

                if (buttonCancel.Top < 1)
                {
                    buttonCancel.Top = 1;
                }

                // AutoSize may have changed the button widths, and the layout reads
                // buttonCancel.Width, so positions are recomputed.
                AlignButtons();
            }
        }
        #endregion
        #endregion

        #region Public Events
        public event EventHandler YesClicked;
        public event EventHandler NoClicked;
        public event EventHandler CancelClicked;
        #endregion

        #region Constructor
        public YesNoCancel()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The button is passed on as sender, so subscribers to YesClicked, NoClicked and
        /// CancelClicked receive the BButton rather than this control.
        /// </summary>
        private void buttonYes_Click(object sender, EventArgs e)
        {
            OnYesClicked(sender, e);
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            OnNoClicked(sender, e);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            OnCancelClicked(sender, e);
        }

        /// <summary>
        /// Recomputes positions from the new Width each time the control is resized.
        /// </summary>
        private void YesNoCancel_Resize(object sender, EventArgs e)
        {
            AlignButtons();
        }
        #endregion

        #region Protected Methods
        protected void OnYesClicked(object sender, EventArgs e)
        {
            // With no subscribers the event is null and nothing happens; being protected, these
            // methods let subclasses raise the events too.
            if (YesClicked != null)
            {
                YesClicked(sender, e);
            }
        }

        protected void OnNoClicked(object sender, EventArgs e)
        {
            if (NoClicked != null)
            {
                NoClicked(sender, e);
            }
        }

        protected void OnCancelClicked(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                CancelClicked(sender, e);
            }
        }
        #endregion

        #region Private Methods
        private void AlignButtons()
        {
            // Only Center and Right reposition the buttons; any other alignment value leaves them
            // where they are.
            switch (HorizontalAlignment)
            {
                case ButtonAlignment.Center:
                    {
                        CenterButtons();
                        break;
                    }
                case ButtonAlignment.Right:
                    {
                        RightAlignButtons();
                        break;
                    }
            }
        }
        private void RightAlignButtons()
        {
            // Slots are measured back from the right edge with 9-pixel gaps. With Width 254 and
            // 78-pixel buttons, all three shown gives Yes 2, No 89 and Cancel 176.
            int nButtonWidth = buttonCancel.Width;
            int nButtonSpacing = 9;

            if (_ShowYes && _ShowNo && _ShowCancel)
            {
                buttonYes.Left = this.Width - nButtonWidth * 3 - nButtonSpacing * 2;
                buttonNo.Left = this.Width - nButtonWidth * 2 - nButtonSpacing;
                buttonCancel.Left = this.Width - nButtonWidth;
            }
            else if ((_ShowYes && _ShowNo) || (_ShowYes && _ShowCancel))
            {
                // Covers Yes with either No or Cancel; both No and Cancel take the rightmost slot,
                // so the hidden one sits under the visible one. At Width 254: Yes 89, the other
                // 176.
                buttonYes.Left = this.Width - nButtonWidth * 2 - nButtonSpacing;
                buttonNo.Left = this.Width - nButtonWidth;
                buttonCancel.Left = this.Width - nButtonWidth;
            }
            else if (_ShowNo && _ShowCancel)
            {
                // Yes is not moved in this case and keeps its previous Left.
                buttonNo.Left = this.Width - nButtonWidth * 2 - nButtonSpacing;
                buttonCancel.Left = this.Width - nButtonWidth;
            }
            else
            {
                // One button or none shown: all three stack in the rightmost slot, 176 at Width
                // 254.
                buttonYes.Left = this.Width - nButtonWidth;
                buttonNo.Left = this.Width - nButtonWidth;
                buttonCancel.Left = this.Width - nButtonWidth;
            }
        
            // This loops over every child control, not just the three buttons, so each hidden
            // button, being disabled, ends one pixel right of its computed slot.
            foreach (Control oControl in this.Controls)
            {
                if (oControl.Enabled == false)
                {
                    oControl.Left += 1;
                }
            }
        }
        private void CenterButtons()
        {
            // The half gap is 9 / 2 = 4 by integer division. For Width 254 and 78-pixel buttons:
            // nMiddle1 88 centers one button, nMiddle2 45 and nMiddle3 131 place a pair, and
            // nMiddle4 6, nMiddle5 88, nMiddle6 170 place three.
            int nButtonSpacing = 9;
            int nSectionWidth = Width / 2;
            int nMiddle1 = nSectionWidth - (buttonCancel.Width / 2);
            int nMiddle2 = nMiddle1 - (buttonCancel.Width / 2) - (nButtonSpacing / 2);
            int nMiddle3 = nMiddle1 + (buttonCancel.Width / 2) + (nButtonSpacing / 2);
            int nMiddle4 = nMiddle1 - buttonCancel.Width - (nButtonSpacing / 2);
            int nMiddle5 = nMiddle1;
            int nMiddle6 = nMiddle1 + buttonCancel.Width + (nButtonSpacing / 2);

            if (_ShowYes && _ShowNo && _ShowCancel)
            {
                buttonYes.Left = nMiddle4;
                buttonNo.Left = nMiddle5;
                buttonCancel.Left = nMiddle6;
            }
            else if ((_ShowYes && _ShowNo) || (_ShowYes && _ShowCancel))
            {
                // A pair leaves an 8-pixel gap (131 − 45 − 78), whereas the three-button row above
                // leaves 4 pixels between buttons.
                buttonYes.Left = nMiddle2;
                buttonNo.Left = nMiddle3;
                buttonCancel.Left = nMiddle3;
            }
            else if (_ShowNo && _ShowCancel)
            {
                // As in right alignment, Yes keeps its previous Left here.
                buttonNo.Left = nMiddle2;
                buttonCancel.Left = nMiddle3;
            }
            else
            {
                // One button or none shown: all three are stacked at the center slot.
                buttonYes.Left = nMiddle1;
                buttonNo.Left = nMiddle1;
                buttonCancel.Left = nMiddle1;
            }

            // Same one-pixel shift for disabled children as in right alignment.
            foreach (Control oControl in this.Controls)
            {
                if (oControl.Enabled == false)
                {
                    oControl.Left += 1;
                }
            }
        }
        #endregion

        #region Public Methods

        public void SetAcceptCancelButtons(System.Windows.Forms.Form parentForm)
        {
            // parentForm is dereferenced directly, and Yes becomes the AcceptButton even when
            // ShowYes is false.
            parentForm.AcceptButton = buttonYes;

            // ShowCancel is read rather than Visible, so a call made before the form is displayed
            // still picks Cancel. Because each button carries a DialogResult,
            // pressing Esc on a modal form closes it with Cancel or No.
            if(_ShowCancel)
                parentForm.CancelButton = buttonCancel;
            else
                parentForm.CancelButton = buttonNo;
        }

        #endregion
    }
}
