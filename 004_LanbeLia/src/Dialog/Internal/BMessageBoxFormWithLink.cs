/*
 * Shows a message box with a configurable icon, button set and alert beep, plus a link label
 * placed under the message text. Setting Message, MessageFont or MessageBoxButtons re-runs
 * ResizeDialog. ResizeDialog sizes the label and the form from the text, the icon area and the
 * current button strip, then moves the link just below the label. MessageBoxIcon only picks the
 * icon image; OnLoad then sizes the icon area, plays the beep and focuses a default button, and
 * OnPaint draws the icon straight onto the form. Each button handler stores its DialogResult and
 * closes, and OnClosing remaps a Cancel result for button sets that have no Cancel button.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Common;

#endregion

namespace LanbeLia.Dialog.Internal
{
    #region Using Directives

    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// The c message box form.
    /// </summary>
    public class BMessageBoxFormWithLink : Base.BRALANORForm
    {
        /// <summary>
        /// The icon image.
        /// </summary>
        private Icon iconImage;

        /// <summary>
        /// The button control.
        /// </summary>
        private Control buttonControl;

        /// <summary>
        /// The _ message box icon.
        /// </summary>
        private MessageBoxIcon _MessageBoxIcon;

        /// <summary>
        /// The _ message box buttons.
        /// </summary>
        private MessageBoxButtons _MessageBoxButtons;

        /// <summary>
        /// The components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Marks where the icon goes. OnPaint hides this panel and paints the icon at its location,
        /// and its position and size feed the width and height sums in ResizeDialog.
        /// </summary>
        private LanbeLia.Controls.Common.BPanel panelIcon;

        /// <summary>
        /// Docked to the bottom of the form, it hosts the button strip built by the
        /// MessageBoxButtons setter, and its height is added to the dialog height.
        /// </summary>
        private LanbeLia.Controls.Common.BPanel panelButtons;

        /// <summary>
        /// The message label. ResizeDialog sets its width and height explicitly and places the link
        /// label 5 pixels under it.
        /// </summary>
        protected LanbeLia.Controls.Common.BLabel label1;

        /// <summary>
        /// The link shown under the message. Its height plus 10 pixels is reserved in the dialog
        /// height.
        /// </summary>
        private LanbeLia.Controls.Common.BLinkLabel bLinkLabel1;

        private LanbeLia.Controls.BevelLine bevelLine1;

        private string _FolderPath = string.Empty;
        /// <summary>
        /// Exposes the link control so callers can change its text or handle its clicks. Its
        /// location is reset on every ResizeDialog call, so moving it by hand does not last.
        /// </summary>
        public LinkLabel LinkLabel
        {
            get
            {
                return bLinkLabel1;
            }
        }

        /// <summary>
        /// Hidden serialization keeps the forms designer from writing this font into generated
        /// code. The setter resizes the dialog because the label's measured size depends on the
        /// font.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font MessageFont
        {
            get
            {
                return this.label1.Font;
            }
            set
            {
                label1.Font = value;
                ResizeDialog();
            }
        }

        public string FolderPath
        {
            get
            {
                return _FolderPath;
            }
        }
        /// <summary>
        /// The panel control.
        /// </summary>
        public Control PanelControl
        {
            // Returns the first control in the button panel, which is the strip added by the
            // MessageBoxButtons setter, or null before any button set is chosen. OnLoad uses it to
            // pick the button to focus.
            get
            {
                if (panelButtons.Controls.Count > 0)
                {
                    return panelButtons.Controls[0];
                }

                return null;
            }
        }

        /// <summary>
        /// The label location.
        /// </summary>
        public Point LabelLocation
        {
            get
            {
                return label1.Location;
            }
        }

        /// <summary>
        /// The label height.
        /// </summary>
        public int LabelHeight
        {
            get
            {
                return label1.Height;
            }
        }

        /// <summary>
        /// The panel height.
        /// </summary>
        public int PanelHeight
        {
            get
            {
                return panelButtons.Height;
            }
        }

        /// <summary>
        /// The label width.
        /// </summary>
        public int LabelWidth
        {
            get
            {
                return label1.Width;
            }
        }

        /// <summary>
        /// The panel icon location.
        /// </summary>
        public Point PanelIconLocation
        {
            get
            {
                return panelIcon.Location;
            }
        }

        /// <summary>
        /// The panel icon height.
        /// </summary>
        public int PanelIconHeight
        {
            get
            {
                return panelIcon.Height;
            }
        }

        /// <summary>
        /// The panel icon width.
        /// </summary>
        public int PanelIconWidth
        {
            get
            {
                return panelIcon.Width;
            }
        }

        /// <summary>
        /// The message.
        /// </summary>
        public string Message
        {
            get
            {
                return label1.Text;
            }

            set
            {
                // Null is shown as an empty message, and the dialog is still resized so it fits
                // the empty text.
                if (value == null)
                {
                    label1.Text = string.Empty;
                    ResizeDialog();

                    return;
                }

                // Every carriage return is removed, so "a\r\nb" becomes "a\nb" before the text is
                // measured and shown.
                string s = value.Replace("\r", "");

                label1.Text = s;

                ResizeDialog();
            }
        }

        /// <summary>
        /// Gets or sets MessageBoxIcon.
        /// </summary>
        public MessageBoxIcon MessageBoxIcon
        {
            get
            {
                return _MessageBoxIcon;
            }
            set
            {
                // Only the image is chosen here. The icon panel's size and visibility are applied
                // in OnLoad, and the image is drawn in OnPaint.
                _MessageBoxIcon = value;
                SetStandardIcon(value);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // A Cancel result comes from the Cancel handler or from closing the form some other
            // way, such as from its frame. YesNo turns it into No and AbortRetryIgnore into
            // Ignore, since those sets show no Cancel button; every other set keeps Cancel.
            if (DialogResult == DialogResult.Cancel)
            {
                if (_MessageBoxButtons == MessageBoxButtons.YesNo)
                {
                    DialogResult = DialogResult.No;
                }
                if (_MessageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
                {
                    DialogResult = DialogResult.Ignore;
                }
                
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Gets or sets MessageBoxButtons.
        /// </summary>
        public MessageBoxButtons MessageBoxButtons
        {
            get
            {
                return _MessageBoxButtons;
            }

            set
            {
                _MessageBoxButtons = value;
                // The previous strip is taken out first so the new one becomes Controls[0], which
                // PanelControl and ResizeDialog read.
                panelButtons.Controls.Remove(buttonControl);

                switch (_MessageBoxButtons)
                {
                    case MessageBoxButtons.OK:

                        // OK alone reuses the OK/Cancel strip with Cancel hidden, though the
                        // Cancel handler is still attached.
                        buttonControl = new Controls.OkCancel();
                        ((Controls.OkCancel)buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((Controls.OkCancel)buttonControl).ShowCancel = false;
                        ((Controls.OkCancel)buttonControl).OkClicked += this.BMessageBoxForm_OkClicked;
                        ((Controls.OkCancel)buttonControl).CancelClicked += this.BMessageBoxForm_CancelClicked;

                        break;

                    case MessageBoxButtons.OKCancel:
                        buttonControl = new Controls.OkCancel();
                        ((Controls.OkCancel)buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((Controls.OkCancel)buttonControl).OkClicked += new EventHandler(BMessageBoxForm_OkClicked);
                        ((Controls.OkCancel)buttonControl).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);
                        break;

                    case MessageBoxButtons.RetryCancel:
                        buttonControl = new Controls.RetryCancel();
                        ((Controls.RetryCancel)buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((Controls.RetryCancel)buttonControl).RetryClicked += new EventHandler(BMessageBoxForm_RetryClicked);
                        ((Controls.RetryCancel)buttonControl).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);
                        break;

                    case MessageBoxButtons.YesNo:
                        // YesNo reuses the Yes/No/Cancel strip with Cancel hidden, and only the
                        // Yes and No handlers are attached.
                        buttonControl = new Controls.YesNoCancel();
                        ((Controls.YesNoCancel)buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((Controls.YesNoCancel)buttonControl).ShowCancel = false;
                        ((Controls.YesNoCancel)buttonControl).YesClicked += new EventHandler(BMessageBoxForm_YesClicked);
                        ((Controls.YesNoCancel)buttonControl).NoClicked += new EventHandler(BMessageBoxForm_NoClicked);
                        break;

                    case MessageBoxButtons.YesNoCancel:
                        buttonControl = new Controls.YesNoCancel();
                        ((Controls.YesNoCancel)buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((Controls.YesNoCancel)buttonControl).ShowCancel = true;
                        ((Controls.YesNoCancel)buttonControl).YesClicked += new EventHandler(BMessageBoxForm_YesClicked);
                        ((Controls.YesNoCancel)buttonControl).NoClicked += new EventHandler(BMessageBoxForm_NoClicked);
                        ((Controls.YesNoCancel)buttonControl).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);
                        break;

                    case MessageBoxButtons.AbortRetryIgnore:
                        // Retry/Cancel and Abort/Retry/Ignore wire Retry to the same handler, so
                        // both return DialogResult.Retry.
                        buttonControl = new Controls.AbortRetryIgnore();
                        ((Controls.AbortRetryIgnore)buttonControl).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
                        ((Controls.AbortRetryIgnore)buttonControl).AbortClicked += new EventHandler(BMessageBoxForm_AbortClicked);
                        ((Controls.AbortRetryIgnore)buttonControl).RetryClicked += new EventHandler(BMessageBoxForm_RetryClicked);
                        ((Controls.AbortRetryIgnore)buttonControl).IgnoreClicked += new EventHandler(BMessageBoxForm_IgnoreClicked);
                        break;

                    default:
                        break;
                }

                // The strip fills the panel. The resize that follows takes the strip's width into
                // the dialog width.
                buttonControl.Dock = DockStyle.Fill;
                panelButtons.Controls.Add(buttonControl);

                ResizeDialog();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether PlayAlertSound.
        /// </summary>
        public bool PlayAlertSound
        {
            get
            {
                return _PlayAlertSound;
            }

            set
            {
                // This value is read only in OnLoad, so changing it after the form has loaded does
                // not affect the beep.
                _PlayAlertSound = value;
            }
        }

        /// <summary>
        /// The _play alert sound.
        /// </summary>
        private bool _PlayAlertSound = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BMessageBoxFormWithLink"/> class.
        /// </summary>
        public BMessageBoxFormWithLink()
        {
            InitializeComponent();


        }

        /// <summary>
        /// The set icon size and visibility.
        /// </summary>
        private void SetIconSizeAndVisibility()
        {
            // With no image, the panel is hidden and shrunk to zero. Later ResizeDialog calls then
            // count only its position: X 15 toward the width and Y 11 toward the height. With an
            // image, the panel gets the same 32 by 32 size used when painting.
            if (iconImage == null)
            {
                this.panelIcon.Visible = false;
                panelIcon.Size = Size.Empty;
            }
            else
            {
                panelIcon.Size = new Size(32, 32);
                this.panelIcon.Visible = true;
            }
        }

        /// <summary>
        /// The set standard icon.
        /// </summary>
        /// <param name="icon">
        /// The icon.
        /// </param>
        private void SetStandardIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    iconImage = SystemIcons.Error;
                    break; // NOTE: "Hand, Stop, & Error" are all the same
                case MessageBoxIcon.Exclamation:
                    iconImage = SystemIcons.Exclamation;
                    break; // NOTE: "Exclamation & Warning" are the same
                case MessageBoxIcon.Question:
                    iconImage = SystemIcons.Question;
                    break;
                case MessageBoxIcon.Asterisk:
                    iconImage = SystemIcons.Asterisk;
                    break; // NOTE: "Asterisk & Information" are the same
                case MessageBoxIcon.None:
                    // Clearing the image makes OnPaint skip drawing and makes
                    // SetIconSizeAndVisibility hide the panel.
                    iconImage = null;
                    break;
            }
        }

        /// <summary>
        /// The b message box form_ ok clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_OkClicked(object sender, EventArgs e)
        {
            // Every button handler stores its result first and then calls Close, so OnClosing sees
            // the chosen result and remaps only Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The b message b form_ cancel clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_CancelClicked(object sender, EventArgs e)
        {
            // OnClosing keeps this Cancel result for OK, OKCancel, RetryCancel and YesNoCancel,
            // and remaps it for YesNo and AbortRetryIgnore.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The b message b form_ retry clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_RetryClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            Close();
        }

        /// <summary>
        /// The b message b form_ yes clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_YesClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// The b message b form_ no clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_NoClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// The b message b form_ abort clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_AbortClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// The b message b form_ ignore clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BMessageBoxForm_IgnoreClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            Close();
        }

        /// <summary>
        /// The c message box form_ paint.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (iconImage != null)
            {
                // Paint the icon
                this.panelIcon.Visible = false;
                // The panel is hidden so it does not cover the icon. The icon is drawn on the form
                // surface at the panel's location with a fixed 32 by 32 size, whatever the panel's
                // own size.
                e.Graphics.DrawIcon(iconImage, new Rectangle(panelIcon.Location, new Size(32, 32)));
            }
        }

        /// <summary>
        /// The c message box form_ load.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            if (this._PlayAlertSound)
            {
                // None passes 0, and any other icon passes its enum value as the beep type.
                switch (this._MessageBoxIcon)
                {
                    case MessageBoxIcon.None:
                        WindowsAPI.MessageBeep(0);
                        break;

                    default:
                        WindowsAPI.MessageBeep((uint)this._MessageBoxIcon);
                        break;
                }
            }

            // This runs after the icon has been chosen, so the panel's size matches whether an
            // image exists. The beep plays before base.OnLoad raises the Load event.
            SetIconSizeAndVisibility();

            // Focus the OK button
            if (PanelControl != null)
            {
                // The strip's type decides the focus. OK strips focus OK; Retry/Cancel and
                // Abort/Retry/Ignore both focus Retry; Yes/No strips focus Yes; any other control
                // is focused itself.
                if (PanelControl is LanbeLia.Controls.OkCancel)
                {
                    KeyPressManager.FocusControl(((LanbeLia.Controls.OkCancel)PanelControl).OKButton);
                }
                else if (PanelControl is LanbeLia.Controls.RetryCancel)
                {
                    KeyPressManager.FocusControl(((LanbeLia.Controls.RetryCancel)PanelControl).RetryButton);
                }
                else if (PanelControl is LanbeLia.Controls.AbortRetryIgnore)
                {
                    KeyPressManager.FocusControl(((LanbeLia.Controls.AbortRetryIgnore)PanelControl).RetryButton);
                }
                else if (PanelControl is LanbeLia.Controls.YesNoCancel)
                {
                    KeyPressManager.FocusControl(((LanbeLia.Controls.YesNoCancel)PanelControl).YesButton);
                }
                else
                {
                    KeyPressManager.FocusControl(PanelControl);
                }
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// The resize dialog.
        /// </summary>
        protected virtual void ResizeDialog()
        {
            // Figure out the width
            int widthMessage = Math.Min(label1.PreferredWidth, 500);

            // Find text height
            int heightMessage = label1.PreferredHeight;
            // The text is measured with word wrap inside the capped width and a 10000-pixel height
            // limit. Long messages therefore wrap at no more than 500 pixels wide and grow
            // downward.
            Size s = System.Windows.Forms.TextRenderer.MeasureText(label1.Text, label1.Font, new System.Drawing.Size(widthMessage, 10000), TextFormatFlags.WordBreak);
            // s.Height is an integer, so adding 0.5 and rounding away from zero always adds one
            // pixel; for example, 45 becomes 46. The label's own preferred height is the lower
            // bound.
            heightMessage = Math.Max(label1.PreferredHeight, (int)Math.Round(s.Height + 0.5, 0, MidpointRounding.AwayFromZero));

            // Width of possible label/icon
            int widthMessageLocation = label1.Location.X + widthMessage;
            // With the icon panel at X 15 and 32 pixels wide, this is 47. A label at X 64 with a
            // 500-pixel message gives 564, so a long message outweighs the icon.
            int widthImageLocation = panelIcon.Location.X + panelIcon.Width;

            // Height of possible label/icon
            int heightMessageLocation = label1.Location.Y + heightMessage;
            int heightImageLocation = panelIcon.Location.Y + panelIcon.Height;

            // Width and height of control
            int widthControl = 0;
            int heightControl = 0;
            // Without a button strip, the control width and height stay 0.
            if (panelButtons.Controls.Count > 0)
            {
                widthControl = panelButtons.Controls[0].Width;
                heightControl = panelButtons.Controls[0].Height;
            }

            // Half the gap between the outer and client widths is taken as one side frame. For
            // example, a 348-wide form with a 332-wide client gives 8, and a 157-high form with a
            // 118-high client gives a title bar of 157 - 118 - 16 = 23.
            int windowFrame = (Width - ClientSize.Width) / 2;
            int titleBarHeight = Height - ClientSize.Height - 2 * windowFrame;

            // Set the size of the dialog
            this.Width = Math.Max(widthControl, Math.Max(widthMessageLocation, widthImageLocation)) + 14;
            // Example height: the message bottom, 20 + 48 = 68, beats the icon bottom of 43; then
            // 68 + 50 (button panel) + 23 (title bar) + 13 (link) + 10 = 164, which is above the
            // 135 minimum. Example width: the widest of buttons, message and icon plus 14, such as
            // 564 + 14 = 578.
            this.Height = Math.Max(135, Math.Max(heightMessageLocation, heightImageLocation) + PanelHeight + titleBarHeight + (bLinkLabel1.Height + 10));

            // Set the size of the label
            label1.Width = widthMessage;
            // The label gets the measured size explicitly, so it has room for every wrapped line
            // counted above.
            label1.Height = heightMessage;

            // The link shares the label's left edge and sits 5 pixels below its new bottom, which
            // is why the link height is reserved in the form height.
            bLinkLabel1.Location = new Point(label1.Location.X, label1.Location.Y + label1.Height + 5);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup depends on disposing; components may be null, hence the check.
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
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelIcon = new LanbeLia.Controls.Common.BPanel();
            this.panelButtons = new LanbeLia.Controls.Common.BPanel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.bLinkLabel1 = new LanbeLia.Controls.Common.BLinkLabel();
            this.bevelLine1 = new Controls.BevelLine();
            this.SuspendLayout();
            // 
            // panelIcon
            // 
            this.panelIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelIcon.Location = new System.Drawing.Point(15, 11);
            this.panelIcon.Name = "panelIcon";
            this.panelIcon.Size = new System.Drawing.Size(32, 32);
            this.panelIcon.TabIndex = 7;
            this.panelIcon.Visible = false;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 68);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.panelButtons.Size = new System.Drawing.Size(332, 50);
            this.panelButtons.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(64, 20);
            this.label1.MaximumSize = new System.Drawing.Size(5000000, 700);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "This is the label that gets assigned to.";
            this.label1.UseMnemonic = false;
            // 
            // bLinkLabel1
            // 
            this.bLinkLabel1.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.bLinkLabel1.AutoSize = true;
            this.bLinkLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLinkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.bLinkLabel1.LinkColor = System.Drawing.Color.Green;
            this.bLinkLabel1.Location = new System.Drawing.Point(64, 42);
            this.bLinkLabel1.Name = "bLinkLabel1";
            this.bLinkLabel1.Size = new System.Drawing.Size(98, 13);
            this.bLinkLabel1.TabIndex = 9;
            this.bLinkLabel1.TabStop = true;
            this.bLinkLabel1.Text = "Browse to folder...";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 68);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(308, 2);
            this.bevelLine1.TabIndex = 10;
            this.bevelLine1.TabStop = false;
            // 
            // BMessageBoxFormWithLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 118);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bLinkLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.panelButtons);
            this.Name = "BMessageBoxFormWithLink";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
