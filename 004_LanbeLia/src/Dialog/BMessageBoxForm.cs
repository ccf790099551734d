/*
 * Shows a message-box style dialog: a text label, an optional standard system icon, and one button
 * strip chosen from a MessageBoxButtons value. Setting Message, MessageFont or MessageBoxButtons
 * calls ResizeDialog, which measures the text and sets MinimumSize and the form size.
 * SetBoundsCore then keeps later layout from going below that minimum. MessageBoxIcon picks the
 * icon; OnLoad beeps and sizes the icon panel, OnPaint draws the icon where that panel sits, and
 * OnShown focuses a button according to DefaultButtonFocus. Button handlers set DialogResult and
 * close, and OnClosing turns a Cancel result into No or Ignore for YesNo and AbortRetryIgnore
 * boxes.
 */
namespace LanbeLia.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BMessageBoxForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Fields (9)

        /// <summary>
        /// Icon chosen by SetStandardIcon; null means no icon, so SetIconSizeAndVisibility
        /// collapses the icon panel and OnPaint draws nothing.
        /// </summary>
        private Icon iconImage;
        private bool _PlayAlertSound = true;
        /// <summary>
        /// The button strip currently hosted in panelButtons; the MessageBoxButtons setter removes
        /// it before building its replacement, so setting the property again does not stack strips.
        /// </summary>
        private Control buttonControl;
        private MessageBoxIcon _MessageBoxIcon;
        private MessageBoxButtons _MessageBoxButtons;
        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BPanel panelIcon;
        private LanbeLia.Controls.Common.BPanel panelButtons;
        protected LanbeLia.Controls.Common.BLabel label1;

        #endregion Fields

        #region Constructors (1)

        public BMessageBoxForm()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Public Properties (17)

        /// <summary>
        /// A new font changes the text's measured size, so the dialog is resized at once.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Font MessageFont
        {
            get
            {
                return this.label1.Font;
            }
            set
            {
                this.label1.Font = value;
                this.ResizeDialog();
            }
        }

        /// <summary>
        /// The first child of panelButtons, which is the button strip once MessageBoxButtons has
        /// been set, and null before that; OnShown relies on the null case to skip focusing.
        /// </summary>
        public Control PanelControl
        {
            get
            {
                if (this.panelButtons.Controls.Count > 0)
                {
                    return this.panelButtons.Controls[0];
                }
                return null;
            }
        }

        public Point LabelLocation
        {
            get
            {
                return this.label1.Location;
            }
        }

        public int LabelHeight
        {
            get
            {
                return this.label1.Height;
            }
        }

        public int PanelHeight
        {
            get
            {
                return this.panelButtons.Height;
            }
        }

        public int LabelWidth
        {
            get
            {
                return this.label1.Width;
            }
        }

        public Point PanelIconLocation
        {
            get
            {
                return this.panelIcon.Location;
            }
        }

        public int PanelIconHeight
        {
            get
            {
                return this.panelIcon.Height;
            }
        }

        public int PanelIconWidth
        {
            get
            {
                return this.panelIcon.Width;
            }
        }

        public string Message
        {
            get
            {
                return this.label1.Text;
            }
            set
            {
                // Null is shown as empty text, and the dialog is still resized so it shrinks to
                // fit.
                if (value == null)
                {
                    this.label1.Text = string.Empty;
                    this.ResizeDialog();
                    return;
                }
                // Carriage returns are removed before measuring, so "a\r\nb" becomes "a\nb" and
                // still shows as two lines.
                string valueToSet = value.Replace("\r", "");
                this.label1.Text = valueToSet;
                this.ResizeDialog();
            }
        }

        public MessageBoxIcon MessageBoxIcon
        {
            get
            {
                return _MessageBoxIcon;
            }
            set
            {
                // Only the value and the icon image change here; panel size and visibility are
                // applied in OnLoad and the icon is drawn in OnPaint, so this setter does not
                // resize the dialog.
                this._MessageBoxIcon = value;
                this.SetStandardIcon(value);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            //Set DialogResult if the user clicked the X button
            //rather than a DialogResult button
            if (this.DialogResult == DialogResult.Cancel)
            {
                // A YesNo box has no Cancel button, so a Cancel result is reported as No; an
                // AbortRetryIgnore box reports it as Ignore. Other button sets keep Cancel.
                if (this._MessageBoxButtons == MessageBoxButtons.YesNo)
                    this.DialogResult = DialogResult.No;
                if (this._MessageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
                    this.DialogResult = DialogResult.Ignore;
            }
            base.OnClosing(e);
        }

        public MessageBoxButtons MessageBoxButtons
        {
            get
            {
                return _MessageBoxButtons;
            }
            set
            {
                this._MessageBoxButtons = value;
                // Detach the previous strip before creating a new one, so the panel holds a single
                // strip.
                this.panelButtons.Controls.Remove(this.buttonControl);
                switch (_MessageBoxButtons)
                {
                    case MessageBoxButtons.OK:
                        // OK uses the OK/Cancel strip with Cancel hidden; both click events are
                        // still wired to their handlers.
                        this.buttonControl = new LanbeLia.Controls.OkCancel();
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).ShowCancel = false;
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).OkClicked += new System.EventHandler(this.BMessageBoxForm_OkClicked);
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).CancelClicked += new System.EventHandler(this.BMessageBoxForm_CancelClicked);
                        break;

                    case MessageBoxButtons.OKCancel:
                        this.buttonControl = new LanbeLia.Controls.OkCancel();
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).OkClicked += new System.EventHandler(this.BMessageBoxForm_OkClicked);
                        ((LanbeLia.Controls.OkCancel)this.buttonControl).CancelClicked += new System.EventHandler(this.BMessageBoxForm_CancelClicked);
                        break;

                    case MessageBoxButtons.RetryCancel:
                        this.buttonControl = new LanbeLia.Controls.RetryCancel();
                        ((LanbeLia.Controls.RetryCancel)this.buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((LanbeLia.Controls.RetryCancel)this.buttonControl).RetryClicked += new System.EventHandler(this.BMessageBoxForm_RetryClicked);
                        ((LanbeLia.Controls.RetryCancel)this.buttonControl).CancelClicked += new System.EventHandler(this.BMessageBoxForm_CancelClicked);


                        break;

                    // YesNo and YesNoCancel share the Yes/No/Cancel strip; YesNo hides Cancel and
                    // wires only Yes and No, so closing it any other way goes through OnClosing's
                    // Cancel-to-No mapping.
                    case MessageBoxButtons.YesNo:
                        this.buttonControl = new LanbeLia.Controls.YesNoCancel();
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).ShowCancel = false;
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).YesClicked += new System.EventHandler(this.BMessageBoxForm_YesClicked);
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).NoClicked += new System.EventHandler(this.BMessageBoxForm_NoClicked);
                        break;

                    case MessageBoxButtons.YesNoCancel:
                        this.buttonControl = new LanbeLia.Controls.YesNoCancel();
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).ShowCancel = true;
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).YesClicked += new System.EventHandler(this.BMessageBoxForm_YesClicked);
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).NoClicked += new System.EventHandler(this.BMessageBoxForm_NoClicked);
                        ((LanbeLia.Controls.YesNoCancel)this.buttonControl).CancelClicked += new System.EventHandler(this.BMessageBoxForm_CancelClicked);
                        break;

                    // AbortRetryIgnore wires no Cancel handler; its three events give Abort, Retry
                    // and Ignore results.
                    case MessageBoxButtons.AbortRetryIgnore:
                        this.buttonControl = new LanbeLia.Controls.AbortRetryIgnore();
                        ((LanbeLia.Controls.AbortRetryIgnore)this.buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((LanbeLia.Controls.AbortRetryIgnore)this.buttonControl).AbortClicked += new System.EventHandler(this.BMessageBoxForm_AbortClicked);
                        ((LanbeLia.Controls.AbortRetryIgnore)this.buttonControl).RetryClicked += new System.EventHandler(this.BMessageBoxForm_RetryClicked);
                        ((LanbeLia.Controls.AbortRetryIgnore)this.buttonControl).IgnoreClicked += new System.EventHandler(this.BMessageBoxForm_IgnoreClicked);
                        break;
                }

                // The strip fills the button panel, and ResizeDialog then reads the strip's Width
                // as the narrowest the dialog may be.
                this.buttonControl.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelButtons.Controls.Add(buttonControl);

                // Resize after adding the strip so its width counts in the dialog width.
                this.ResizeDialog();
            }
        }

        /// <summary>
        /// Read only in OnLoad, so it must be set before the form is shown to take effect.
        /// </summary>
        public bool PlayAlertSound
        {
            get
            {
                return _PlayAlertSound;
            }
            set
            {
                _PlayAlertSound = value;
            }
        }

        /// <summary>
        /// Read in OnShown: PositiveResponse focuses OK, Retry or Yes; any other value focuses
        /// Cancel, Ignore or No.
        /// </summary>
        public LanbeLia.Dialog.Internal.DefaultButtonFocus DefaultButtonFocus
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Private Methods (14)

        /// <summary>
        /// Hidden and zero-sized when there is no icon; otherwise 32 by 32, the same size OnPaint
        /// draws the icon at. Called from OnLoad, and since ResizeDialog reads the panel's size,
        /// the change only counts in resizes made afterwards.
        /// </summary>
        private void SetIconSizeAndVisibility()
        {
            if (this.iconImage == null)
            {
                this.panelIcon.Visible = false;
                this.panelIcon.Size = Size.Empty;
            }
            else
            {
                this.panelIcon.Size = new System.Drawing.Size(32, 32);
                this.panelIcon.Visible = true;
            }
        }

        /// <summary>
        /// Hand, Exclamation and Asterisk share their values with Error/Stop, Warning and
        /// Information, so those members land on the same cases. Values not listed leave iconImage
        /// unchanged.
        /// </summary>
        private void SetStandardIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.None:
                    this.iconImage = null;
                    break;

                case MessageBoxIcon.Hand:
                    this.iconImage = System.Drawing.SystemIcons.Error;
                    break;

                case MessageBoxIcon.Exclamation:
                    this.iconImage = System.Drawing.SystemIcons.Exclamation;
                    break;

                case MessageBoxIcon.Question:
                    this.iconImage = System.Drawing.SystemIcons.Question;
                    break;

                case MessageBoxIcon.Asterisk:
                    this.iconImage = System.Drawing.SystemIcons.Asterisk;
                    break;
            }
        }

        /// <summary>
        /// Each button handler sets the matching DialogResult before Close, so OnClosing sees a
        /// result other than Cancel and leaves it alone.
        /// </summary>
        private void BMessageBoxForm_OkClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BMessageBoxForm_CancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BMessageBoxForm_RetryClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void BMessageBoxForm_YesClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void BMessageBoxForm_NoClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void BMessageBoxForm_AbortClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void BMessageBoxForm_IgnoreClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.iconImage != null)
            {
                // The panel only marks the icon's position: it is hidden, and the system icon is
                // painted straight onto the form at its location, 32 by 32.
                this.panelIcon.Visible = false;
                e.Graphics.DrawIcon(this.iconImage, new Rectangle(this.panelIcon.Location, new Size(32, 32)));
            }
        }

        /// <summary>
        /// For example, with MinimumSize 581 by 135 a requested 332 by 112 becomes 581 by 135;
        /// until ResizeDialog first runs, MinimumSize is empty and nothing is raised.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // No bounds below the MinimumSize that ResizeDialog computes: Mono's AutoSize layout
            // would size the form to its docked button panel alone, which then covers the label.
            base.SetBoundsCore(x, y, Math.Max(width, this.MinimumSize.Width), Math.Max(height, this.MinimumSize.Height), specified);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this._PlayAlertSound)
            {
                if (this._MessageBoxIcon != MessageBoxIcon.None)
                {
                    // The beep type passed is the icon's numeric MessageBoxIcon value, or 0 when
                    // there is no icon; nothing sounds when PlayAlertSound is false.
                    WindowsAPI.MessageBeep((uint)this._MessageBoxIcon);
                }
                else
                {
                    WindowsAPI.MessageBeep(0);
                }
            }
            // The icon panel is sized before base.OnLoad, so Load event handlers see the final
            // icon layout.
            this.SetIconSizeAndVisibility();

            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // Focus is set after base.OnShown, once the form is visible.
            base.OnShown(e);

            if (this.PanelControl != null)
            {
                // Each known strip gets its positive button or its other button by
                // DefaultButtonFocus. YesNo and YesNoCancel both use the Yes/No/Cancel strip, so
                // the non-positive choice there is No, not Cancel, and AbortRetryIgnore chooses
                // between Retry and Ignore.
                if (this.PanelControl is LanbeLia.Controls.OkCancel)
                {
                    if (this.DefaultButtonFocus == LanbeLia.Dialog.Internal.DefaultButtonFocus.PositiveResponse)
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.OkCancel)this.PanelControl).OKButton);
                    }
                    else
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.OkCancel)this.PanelControl).CancelButton);
                    }
                }
                else if (this.PanelControl is LanbeLia.Controls.RetryCancel)
                {
                    if (this.DefaultButtonFocus == LanbeLia.Dialog.Internal.DefaultButtonFocus.PositiveResponse)
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.RetryCancel)this.PanelControl).RetryButton);
                    }
                    else
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.RetryCancel)this.PanelControl).CancelButton);
                    }
                }
                else if (this.PanelControl is LanbeLia.Controls.AbortRetryIgnore)
                {
                    if (this.DefaultButtonFocus == LanbeLia.Dialog.Internal.DefaultButtonFocus.PositiveResponse)
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.AbortRetryIgnore)this.PanelControl).RetryButton);
                    }
                    else
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.AbortRetryIgnore)this.PanelControl).IgnoreButton);
                    }
                }
                else if (this.PanelControl is LanbeLia.Controls.YesNoCancel)
                {
                    if (this.DefaultButtonFocus == LanbeLia.Dialog.Internal.DefaultButtonFocus.PositiveResponse)
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.YesNoCancel)this.PanelControl).YesButton);
                    }
                    else
                    {
                        KeyPressManager.FocusControl(((LanbeLia.Controls.YesNoCancel)this.PanelControl).NoButton);
                    }
                }
                else
                {
                    // Any other strip type gets focus as a whole.
                    KeyPressManager.FocusControl(this.PanelControl);
                }
            }
        }

        protected virtual void ResizeDialog()
        {
            // Text wraps at no more than 500 pixels, so a label whose one-line width is 800 is
            // laid out 500 wide.
            int labelWidth = Math.Min(this.label1.PreferredWidth, 500);
            int labelHeight = this.label1.PreferredHeight;
            var size = TextRenderer.MeasureText(this.label1.Text, this.label1.Font, new Size(labelWidth, 10000), TextFormatFlags.WordBreak);
            // Height is the wrapped text measured at that width, plus 0.5 and rounded away from
            // zero, but never less than the label's preferred height; a measured 45 gives
            // Math.Round(45.5) = 46.
            labelHeight = Math.Max(this.label1.PreferredHeight, (int)Math.Round(size.Height + .5, 0, MidpointRounding.AwayFromZero));

            // Edges come from the designer positions: a label at (61,15) sized 500 by 46 reaches x
            // 561 and y 61, and a 32 by 32 icon at (15,11) reaches 47 and 43.
            int labelRightEdge = this.label1.Location.X + labelWidth;
            int labelBottomEdge = this.label1.Location.Y + labelHeight;
            int iconRightEdge = this.panelIcon.Location.X + this.panelIcon.Width;
            int iconBottomEdge = this.panelIcon.Location.Y + this.panelIcon.Height;

            int panelWidth = 0;
            int panelHeight = 0;
            // Before any button strip is added, the strip width term is 0.
            if (this.panelButtons.Controls.Count > 0)
            {
                panelWidth = this.panelButtons.Controls[0].Width;
                panelHeight = this.panelButtons.Controls[0].Height;
            }

            // Border and title sizes come from the difference between outer and client size,
            // taking the border as equal on both sides.
            int borderSize = (this.Width - this.ClientSize.Width) / 2;
            int titleHeight = (this.Height - this.ClientSize.Height) - (2 * borderSize);

            // Set the form's client area width - This will be enough room to fit the buttons or hold
            // the label's text area completely
            int measuredClientAreaWidth = Math.Max(panelWidth, Math.Max(labelRightEdge, iconRightEdge)) + 20; // 20 to pad extra width
            // Both values are applied as the outer form size. Width is the widest of strip, label
            // and icon plus 20, e.g. max(250, 561, 47) + 20 = 581. Height adds the button panel
            // height and title height below whichever of label and icon ends lower, e.g. 61 + 50 +
            // 23 = 134, raised to the 135 floor.
            int measuredClientAreaHeight = Math.Max(135, Math.Max(labelBottomEdge, iconBottomEdge) + this.PanelHeight + titleHeight);
            // MinimumSize is set before Width and Height so those assignments, which pass through
            // SetBoundsCore, are not held up by an older, larger minimum and can shrink the form.
            this.MinimumSize = new System.Drawing.Size(measuredClientAreaWidth, measuredClientAreaHeight);
            this.Width = measuredClientAreaWidth;
            this.Height = measuredClientAreaHeight;

            // The label is anchored to top and bottom, so resizing the form can stretch it; its
            // measured size is reapplied last.
            this.label1.Width = labelWidth;
            this.label1.Height = labelHeight;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label's (61,15) and icon panel's (15,11) positions are the origins ResizeDialog
        /// measures from, and the button panel is docked to the bottom. The form auto-sizes with
        /// GrowAndShrink, which SetBoundsCore bounds by MinimumSize. The label text is a
        /// placeholder replaced through Message, and mnemonics are off so an ampersand in a message
        /// shows as itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelIcon = new LanbeLia.Controls.Common.BPanel();
            this.panelButtons = new LanbeLia.Controls.Common.BPanel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            //
            // panelIcon
            //
            this.panelIcon.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.panelIcon.Location = new System.Drawing.Point(15, 11);
            this.panelIcon.Name = "panelIcon";
            this.panelIcon.Size = new System.Drawing.Size(32, 32);
            this.panelIcon.TabIndex = 7;
            this.panelIcon.Visible = false;
            //
            // panelButtons
            //
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 62);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.panelButtons.Size = new System.Drawing.Size(332, 50);
            this.panelButtons.TabIndex = 6;
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(61, 15);
            this.label1.MaximumSize = new System.Drawing.Size(5000000, 700);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(259, 44);
            this.label1.TabIndex = 5;
            this.label1.Text = "This is the label that gets assigned to.";
            this.label1.UseMnemonic = false;
            //
            // BMessageBoxForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(332, 112);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.label1);
            this.Name = "BMessageBoxForm";
            this.Text = "";
            this.ResumeLayout(false);
        }

        #endregion Private Methods
    }
}
