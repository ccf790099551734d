/*
 * A horizontal strip of Abort, Retry and Ignore buttons that can be shown or hidden one by one.
 * The buttons are repositioned whenever the width, the alignment, the visible set or auto-sizing
 * changes. Each button's Click goes through an On...Clicked method to a public event, with the
 * clicked button passed as sender. All layout goes through AlignButtons, which calls
 * RightAlignButtons or CenterButtons. Both compute every position from this control's Width and
 * the Ignore button's Width, so the three buttons are expected to share one width.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls {
    public partial class AbortRetryIgnore : BRALANORUserControl {
        #region Variables

        /// <summary>
        /// Right is the starting alignment; with the designer's 274-pixel width and 78-pixel
        /// buttons it gives the designer positions 0, 98 and 196.
        /// </summary>
        private ButtonAlignment _HorizontalAlignment = ButtonAlignment.Right;
        private bool _ShowAbort = true;
        private bool _ShowRetry = true;
        private bool _ShowIgnore = true;
        /// <summary>
        /// Starts false, so the buttons keep their designer size of 78 by 23 until this is set to
        /// true.
        /// </summary>
        private bool _EnableAutoSizing;

        #endregion Variables
        #region Properties

        /// <summary>
        /// Only Retry and Ignore are exposed; the Abort button stays reachable only inside this
        /// class.
        /// </summary>
        public BButton RetryButton { get { return buttonRetry; } }

        public BButton IgnoreButton { get { return buttonIgnore; } }

        public ButtonAlignment HorizontalAlignment {
            get {
                return _HorizontalAlignment;
            } 
            set {
                // Returning early on an unchanged value skips a needless relayout.
                if(_HorizontalAlignment == value) return;
                _HorizontalAlignment = value;
                AlignButtons();
            }
        }

        public bool ShowAbort {
            get { return _ShowAbort; }
            set {
                // Hiding also disables the button and drops it from the tab order; the align
                // methods use Enabled to find hidden buttons. There is no equality check here, so
                // assigning the same value still relayouts.
                _ShowAbort = value;
                buttonAbort.Visible = _ShowAbort;
                buttonAbort.Enabled = _ShowAbort;
                buttonAbort.TabStop = _ShowAbort;
                AlignButtons();
            }
        }

        public bool ShowRetry {
            get { return _ShowRetry; }
            set {
                _ShowRetry = value;
                buttonRetry.Visible = _ShowRetry;
                buttonRetry.Enabled = _ShowRetry;
                buttonRetry.TabStop = _ShowRetry;
                AlignButtons();
            }
        }

        public bool ShowIgnore {
            get { return _ShowIgnore; }
            set {
                _ShowIgnore = value;
                buttonIgnore.Visible = _ShowIgnore;
                buttonIgnore.Enabled = _ShowIgnore;
                buttonIgnore.TabStop = _ShowIgnore;
                AlignButtons();
            }
        }

        public System.Drawing.Color ButtonColor {
            // Reads only the Abort button's colour, while the setter writes all three buttons.
            get { return buttonAbort.BackColor; }
            set { 
                    buttonAbort.BackColor = value;
                    buttonRetry.BackColor = value;
                    buttonIgnore.BackColor = value;
                }
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer, so it can only be set
        /// from code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutoSizing {
            get { return _EnableAutoSizing; }
            set{
                if(_EnableAutoSizing == value) return;
                _EnableAutoSizing = value;
                buttonAbort.AutoSize = RetryButton.AutoSize = IgnoreButton.AutoSize = value;
                // Height becomes two pixels more than the tallest button. For example, button
                // heights of 25, 23 and 27 give max(27, 25) = 27, then max(27, 29) = 29.
                Height = System.Math.Max(buttonAbort.Height + 2, RetryButton.Height + 2);
                Height = System.Math.Max(Height, IgnoreButton.Height + 2);
                // The designer places the buttons at Top 0, so this moves them into the one-pixel
                // band left above them.
                if(buttonAbort.Top < 1) buttonAbort.Top = 1;
                if(RetryButton.Top < 1) RetryButton.Top = 1;
                if(IgnoreButton.Top < 1) IgnoreButton.Top = 1;
                AlignButtons();
            }
        }

        #endregion Properties
        #region Events

        public event System.EventHandler AbortClicked;
        public event System.EventHandler RetryClicked;
        public event System.EventHandler IgnoreClicked;

        #endregion Events
        #region Methods
            #region Public Methods

                public AbortRetryIgnore() {
                    InitializeComponent();
                }
            #endregion Public Methods
            #region Private Methods

                /// <summary>
                /// The button itself, not this control, is passed on as sender.
                /// </summary>
                private void buttonAbort_Click(object sender, System.EventArgs e) {
                    OnAbortClicked(sender, e);
                }

                private void buttonRetry_Click(object sender, System.EventArgs e)
                {
                    OnRetryClicked(sender, e);
                }

                private void buttonIgnore_Click(object sender, System.EventArgs e)
                {
                    OnIgnoreClicked(sender, e);
                }

                /// <summary>
                /// Wired in InitializeComponent, so every resize runs the layout again.
                /// </summary>
                private void AbortRetryIgnore_Resize(object sender, System.EventArgs e) {
                    AlignButtons();
                }

                /// <summary>
                /// Protected, so derived controls can raise the event as well; nothing happens when
                /// there are no subscribers.
                /// </summary>
                protected void OnAbortClicked(object sender, System.EventArgs e) {
                    // Fire an event together with its parameters to all subscribers:
                    if (AbortClicked != null) {
                        AbortClicked(sender, e);
                    }
                }

                protected void OnRetryClicked(object sender, System.EventArgs e)
                {
                    // Fire an event together with its parameters to all subscribers:
                    if (RetryClicked != null)
                    {
                        RetryClicked(sender, e);
                    }
                }

                protected void OnIgnoreClicked(object sender, System.EventArgs e)
                {
                    // Fire an event together with its parameters to all subscribers:
                    if (IgnoreClicked != null)
                    {
                        IgnoreClicked(sender, e);
                    }
                }

                /// <summary>
                /// Any alignment other than Center or Right matches no case and leaves the buttons
                /// where they are.
                /// </summary>
                private void AlignButtons() {
                    switch(HorizontalAlignment) {
                        case ButtonAlignment.Center : { CenterButtons(); break; }
                        case ButtonAlignment.Right  : { RightAlignButtons(); break; }
                    }
                }

                private void RightAlignButtons() {
                    // Every slot is computed from the Ignore button's width, with 20 pixels
                    // between neighbours.
                    var buttonWidth = buttonIgnore.Width;
                    int margin = 20;
                    if(_ShowAbort && _ShowRetry && _ShowIgnore) {
                        // With Width 274 and width 78, this gives 274-234-40 = 0, 274-156-20 = 98
                        // and 274-78 = 196.
                        buttonAbort.Left  = Width - (buttonWidth * 3) - (margin * 2);
                        buttonRetry.Left  = Width - (buttonWidth * 2) - margin;
                        buttonIgnore.Left = Width - buttonWidth;
                    }
                    else if((_ShowAbort && _ShowRetry) || (_ShowAbort && _ShowIgnore)) {
                        buttonAbort.Left  = Width - (buttonWidth * 2) - margin;
                        buttonRetry.Left  = Width - buttonWidth;
                        buttonIgnore.Left = Width - buttonWidth;
                    }
                    else if(_ShowRetry && _ShowIgnore) {
                        buttonRetry.Left  = Width - (buttonWidth * 2) - margin;
                        buttonIgnore.Left = Width - buttonWidth;
                    }
                    else {
                        buttonAbort.Left  = Width - buttonWidth;
                        buttonRetry.Left  = Width - buttonWidth;
                        buttonIgnore.Left = Width - buttonWidth;
                    }
                    // The Show setters disable hidden buttons, so this moves each hidden button
                    // one pixel right of the slot just assigned.
                    foreach (Control control in Controls)
                    {
                       if(!control.Enabled) control.Left += 1;
                    }
                }

                private void CenterButtons() {
                    // With Width 274 and width 78: center is 137 and buttonCenter is 98, the left
                    // edge of one centred button. The triple layout gives 10, 98 and 186, with
                    // 10-pixel gaps; the twin layout gives 49 and 147, with a 20-pixel gap, and
                    // the pair straddles the centre.
                    int center           = Width / 2;
                    int buttonCenter     = center - (buttonIgnore.Width / 2);
                    int twinLeft         = buttonCenter - (buttonIgnore.Width / 2) - 10;
                    int twinRight        = buttonCenter + (buttonIgnore.Width / 2) + 10;
                    int tripleLeft       = buttonCenter - buttonIgnore.Width - 10;
                    int tripleCenter     = buttonCenter;
                    int tripleRight      = buttonCenter + buttonIgnore.Width +10;
                    if(_ShowAbort && _ShowRetry && _ShowIgnore) {
                        buttonAbort.Left  = tripleLeft;
                        buttonRetry.Left  = tripleCenter;
                        buttonIgnore.Left = tripleRight;
                    }
                    else if((_ShowAbort && _ShowRetry) || (_ShowAbort && _ShowIgnore)) {
                        buttonAbort.Left  = twinLeft;
                        buttonRetry.Left  = twinRight;
                        buttonIgnore.Left = twinRight;
                    }
                    else if(_ShowRetry && _ShowIgnore) {
                        buttonRetry.Left  = twinLeft;
                        buttonIgnore.Left = twinRight;
                    }
                    else {
                        buttonAbort.Left  = buttonCenter;
                        buttonRetry.Left  = buttonCenter;
                        buttonIgnore.Left = buttonCenter;
                    }
                    foreach (Control control in Controls)
                    {
                       if(!control.Enabled) control.Left += 1;
                    }
                }

                /// <summary>
                /// Only calls the base implementation and adds no behaviour of its own.
                /// </summary>
                protected override void OnLoad(System.EventArgs e)
                {
                    base.OnLoad(e);
                }
            #endregion Private Methods
        #endregion Methods
    }
}
