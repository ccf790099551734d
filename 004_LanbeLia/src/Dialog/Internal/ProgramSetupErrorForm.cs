/*
 * Shows a message-box-style dialog for a program setup problem, with an optional standard icon, a
 * configurable row of buttons and a link that opens a general setup form. Setting Message or
 * MessageBoxButtons recalculates the dialog size through ResizeDialog. MessageBoxIcon only picks
 * the icon image, which OnPaint draws at panelIcon's position and OnLoad uses to choose the alert
 * beep. Each button handler stores a DialogResult and closes the form, and OnClosing maps a Cancel
 * result to No or Ignore when the layout has no Cancel button. The link opens GeneralSetupFormType
 * modally, but only for enterprise administrators or users authorized for the current application
 * type.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Common;
using LanbeLia.Tools;
using MelveTor.Security;

namespace LanbeLia.Dialog.Internal
{
    public class ProgramSetupErrorForm : BRALANORForm
    {
        #region Fields

        /// <summary>
        /// Icon drawn by OnPaint; null means no icon, which also makes SetIconSizeAndVisibility
        /// hide and collapse panelIcon.
        /// </summary>
        private Icon iconImage;
        /// <summary>
        /// The button row currently hosted in panelButtons, kept so the MessageBoxButtons setter
        /// can remove it before adding its replacement.
        /// </summary>
        private Control buttonControl;
        /// <summary>
        /// Defaults to true, so OnLoad beeps unless a caller turns it off.
        /// </summary>
        private bool _PlayAlertSound = true;
        private Type _GeneralSetupFormType;
        private MessageBoxIcon _MessageBoxIcon;
        private MessageBoxButtons _MessageBoxButtons;

        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BPanel panelIcon;
        private LanbeLia.Controls.Common.BPanel panelButtons;
        /// <summary>
        /// Protected, so derived dialogs can reach the message label.
        /// </summary>
        protected LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BLinkLabel linkLaunchGeneralSettings;

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before the link is clicked. A type not derived from BRALANORForm makes the
        /// link do nothing, and one without a public parameterless constructor throws from
        /// Activator.CreateInstance.
        /// </summary>
        public Type GeneralSetupFormType
        {
            get { return _GeneralSetupFormType; }
            set
            {
                if (_GeneralSetupFormType == value)
                    return;

                _GeneralSetupFormType = value;
            }
        }

        /// <summary>
        /// Gets the first control placed on the panelButtons control
        /// </summary>
        /// <returns>Control on panelButtons.Controls[0]</returns>
        public Control PanelControl
        {
            get
            {
                if (this.panelButtons.Controls.Count > 0)
                    return panelButtons.Controls[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// These read-only properties expose the current bounds of label1, panelIcon and
        /// panelButtons; LabelWidth and LabelHeight change whenever ResizeDialog runs.
        /// </summary>
        public Point LabelLocation
        {
            get { return this.label1.Location; }
        }

        public int LabelHeight
        {
            get { return this.label1.Height; }
        }

        public int PanelHeight
        {
            get { return this.panelButtons.Height; }
        }

        public int LabelWidth
        {
            get { return this.label1.Width; }
        }

        public Point PanelIconLocation
        {
            get { return this.panelIcon.Location; }
        }

        public int PanelIconHeight
        {
            get { return this.panelIcon.Height; }
        }

        public int PanelIconWidth
        {
            get { return this.panelIcon.Width; }
        }

        public string Message
        {
            get { return label1.Text; }
            set 
            {
                // remove carriage returns to force screen formating
                string formattedString = value.Replace("\r", "");

                // The value must not be null, since Replace is called on it before the label
                // changes; the new text is measured by ResizeDialog straight away.
                label1.Text = formattedString;
                ResizeDialog();
            }
        }
        
        public MessageBoxIcon MessageBoxIcon
        {
            get { return _MessageBoxIcon; }
            set 
            {
                _MessageBoxIcon = value;
                // Only updates iconImage; panel size and visibility are applied later in OnLoad,
                // and the form is not resized here.
                SetStandardIcon(value);
            }
        }

        /// <summary>
        /// A form closed without any button handler setting a result ends with Cancel. For YesNo
        /// and AbortRetryIgnore, which show no Cancel button, that becomes No or Ignore before the
        /// base raises Closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
            {
                if (_MessageBoxButtons == MessageBoxButtons.YesNo)
                    DialogResult = DialogResult.No;

                if (_MessageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
                    DialogResult = DialogResult.Ignore;
            }

            base.OnClosing(e);
        }

        public MessageBoxButtons MessageBoxButtons
        {
            get { return _MessageBoxButtons; }
            set
            {
                _MessageBoxButtons = value;
                 // The previous button control is removed first, so repeated sets never leave two
                 // rows in the panel.
                 this.panelButtons.Controls.Remove(buttonControl);
                switch (_MessageBoxButtons)
                {
                    // OK reuses OkCancel with Cancel hidden, though its CancelClicked handler is
                    // still attached.
                    case MessageBoxButtons.OK :
                        buttonControl = new OkCancel();
                        ((OkCancel)buttonControl).HorizontalAlignment = ButtonAlignment.Center;
                        ((OkCancel)buttonControl).ShowCancel = false;
                        ((OkCancel)buttonControl).OkClicked += new EventHandler(ProgramSetupErrorForm_OkClicked);
                        ((OkCancel)buttonControl).CancelClicked += new EventHandler(ProgramSetupErrorForm_CancelClicked);
                        break;
                    case MessageBoxButtons.OKCancel:
                        buttonControl = new OkCancel();
                        ((OkCancel)buttonControl).HorizontalAlignment = ButtonAlignment.Center;
                        ((OkCancel)buttonControl).OkClicked += new EventHandler(ProgramSetupErrorForm_OkClicked);
                        ((OkCancel)buttonControl).CancelClicked += new EventHandler(ProgramSetupErrorForm_CancelClicked);
                        break;
                    case MessageBoxButtons.RetryCancel:
                        buttonControl = new RetryCancel();
                        ((RetryCancel)buttonControl).HorizontalAlignment = ButtonAlignment.Center;
                        ((RetryCancel)buttonControl).RetryClicked += new EventHandler(ProgramSetupErrorForm_RetryClicked);
                        ((RetryCancel)buttonControl).CancelClicked += new EventHandler(ProgramSetupErrorForm_CancelClicked);
                        break;
                    // YesNo reuses YesNoCancel with Cancel hidden and no Cancel handler; OnClosing
                    // turns a Cancel close into No.
                    case MessageBoxButtons.YesNo:
                        buttonControl = new YesNoCancel();
                        ((YesNoCancel)buttonControl).HorizontalAlignment = ButtonAlignment.Center;
                        ((YesNoCancel)buttonControl).ShowCancel = false;
                        ((YesNoCancel)buttonControl).YesClicked += new EventHandler(ProgramSetupErrorForm_YesClicked);
                        ((YesNoCancel)buttonControl).NoClicked += new EventHandler(ProgramSetupErrorForm_NoClicked);
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        buttonControl = new YesNoCancel();
                        ((YesNoCancel)buttonControl).HorizontalAlignment = ButtonAlignment.Center;
                        ((YesNoCancel)buttonControl).ShowCancel = true;
                        ((YesNoCancel)buttonControl).YesClicked += new EventHandler(ProgramSetupErrorForm_YesClicked);
                        ((YesNoCancel)buttonControl).NoClicked += new EventHandler(ProgramSetupErrorForm_NoClicked);
                        ((YesNoCancel)buttonControl).CancelClicked += new EventHandler(ProgramSetupErrorForm_CancelClicked);
                        break;
                    case MessageBoxButtons.AbortRetryIgnore:
                        buttonControl = new AbortRetryIgnore();
                        ((AbortRetryIgnore)buttonControl).HorizontalAlignment = ButtonAlignment.Center;
                        ((AbortRetryIgnore)buttonControl).AbortClicked += new EventHandler(ProgramSetupErrorForm_AbortClicked);
                        ((AbortRetryIgnore)buttonControl).RetryClicked += new EventHandler(ProgramSetupErrorForm_RetryClicked);
                        ((AbortRetryIgnore)buttonControl).IgnoreClicked += new EventHandler(ProgramSetupErrorForm_IgnoreClicked);
                        break;
                    default:
                        break;
                }
                // ResizeDialog reads the width of panelButtons.Controls[0], which after the
                // removal above is this new control.
                buttonControl.Dock = DockStyle.Fill;
                panelButtons.Controls.Add(buttonControl);
                ResizeDialog();
            }
        }

        public bool PlayAlertSound
        {
            get { return _PlayAlertSound; }
            set { _PlayAlertSound = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the type the link will open; the parameterless constructor leaves it null.
        /// </summary>
        public ProgramSetupErrorForm(Type setupFormType)
        {
            InitializeComponent();
            this.GeneralSetupFormType = setupFormType;
        }

        public ProgramSetupErrorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no icon the panel is hidden and shrunk to zero, so in any later ResizeDialog its
        /// right and bottom edges reduce to its location.
        /// </summary>
        private void SetIconSizeAndVisibility()
        {
            if (iconImage == null)
            {
                panelIcon.Visible = false;
                panelIcon.Size = Size.Empty;
            }
            else
            {
                panelIcon.Size = new Size(32, 32);
                panelIcon.Visible = true;
            }
        }

        /// <summary>
        /// Error and Stop share Hand's value, Warning shares Exclamation's and Information shares
        /// Asterisk's, so these cases cover every named icon. For example, MessageBoxIcon.Error
        /// lands on Hand and shows SystemIcons.Error. Any other value leaves iconImage unchanged.
        /// </summary>
        private void SetStandardIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.None:
                    iconImage = null;
                    break;
                case MessageBoxIcon.Hand :
                    iconImage = SystemIcons.Error;
                    break;
                case MessageBoxIcon.Exclamation:
                    iconImage = SystemIcons.Exclamation;
                    break;
                case MessageBoxIcon.Question:
                    iconImage = SystemIcons.Question;
                    break;
                case MessageBoxIcon.Asterisk :
                    iconImage = SystemIcons.Asterisk;
                    break;
            }
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Each handler below stores its result before Close, so OnClosing sees the chosen value
        /// and only rewrites Cancel.
        /// </summary>
        private void ProgramSetupErrorForm_OkClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void ProgramSetupErrorForm_CancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ProgramSetupErrorForm_RetryClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }
        
        private void ProgramSetupErrorForm_YesClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void ProgramSetupErrorForm_NoClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void ProgramSetupErrorForm_AbortClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void ProgramSetupErrorForm_IgnoreClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }
        
        /// <summary>
        /// panelIcon only marks a position: when an icon exists the panel is hidden and the icon is
        /// drawn onto the form at that location in a 32 by 32 box, after the base paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (iconImage != null)
            {
                panelIcon.Visible = false;
                e.Graphics.DrawIcon(iconImage, new Rectangle(panelIcon.Location, new Size(32, 32)));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Only play the alert sound if PlayAlertSound is set.
            if (this._PlayAlertSound == true)
            {
                // Plays the system alert sound that matches the icon.
                switch (_MessageBoxIcon)
                {
                    // No icon passes 0; every other icon passes its own enum value, so Hand passes
                    // 0x10.
                    case MessageBoxIcon.None:
                        WindowsAPI.MessageBeep(0x00000000);
                        break;

                    default:
                        WindowsAPI.MessageBeep((uint)_MessageBoxIcon);
                        break;
                }
            }

            // Icon panel sizing is applied here, after the icon has had a chance to be set and
            // before the base OnLoad raises Load.
            SetIconSizeAndVisibility();
            base.OnLoad(e);
        }

        /// <summary>
        /// Sizes the form around the message, icon and buttons, then places the link under the
        /// message. Width is the widest of the button row, the label's right edge and the icon's
        /// right edge, plus 14. Height is the lower of the label and icon bottoms plus the button
        /// panel and title bar, at least 135, plus the link's height.
        /// </summary>
        protected virtual void ResizeDialog()
        {
            int widthLimit = 500; // Maximum width of the label
            // The Graphics object is only used to get the estimated height of the string;
            // the width is the label's preferred width.
            int labelWidth = Math.Min(this.label1.PreferredWidth, widthLimit);
            int labelHeight = this.label1.PreferredHeight;

            Graphics g = this.CreateGraphics();
            // MeasureString wraps the text at labelWidth, so a message wider than 500 pixels grows
            // taller instead of wider.
            SizeF stringSize = g.MeasureString(label1.Text, label1.Font, labelWidth);
            g.Dispose();

            // Adding 0.5 before rounding away from zero always rounds up: 47.3 becomes 48, and an
            // exact 47 also becomes 48. The result is never below the label's preferred height.
            labelHeight = Math.Max(this.label1.PreferredHeight, (int)Math.Round(stringSize.Height + 0.5, 0, MidpointRounding.AwayFromZero));

            int labelRight = label1.Location.X + labelWidth;
            int labelBottom = label1.Location.Y + labelHeight;

            int panelIconRight = panelIcon.Location.X + panelIcon.Width;
            int panelIconBotton = panelIcon.Location.Y + panelIcon.Height;

            int buttonControlWidth = 0;
            int buttonControlHeight = 0;

            if (this.panelButtons.Controls.Count > 0)
            {
                buttonControlWidth = panelButtons.Controls[0].Width;
                buttonControlHeight = panelButtons.Controls[0].Height;
            }

            // Border and title bar sizes come from the gap between window and client size. A
            // 16-pixel width gap gives 8 per side, and with a 39-pixel height gap the title bar is
            // 39 - 16 = 23.
            int borderWidth = (this.Width - this.ClientSize.Width) / 2;
            int titlebarHeight = this.Height - this.ClientSize.Height - (2 * borderWidth);

            // Example: a label at X 64 with a preferred width of 700 is capped at 500, giving a
            // right edge of 564, so with a narrower button row the form becomes 578 wide.
            this.Width = Math.Max(buttonControlWidth, Math.Max(labelRight, panelIconRight)) + 14;
            // The link height is added outside the 135 minimum, so the form always grows by it.
            this.Height = Math.Max(135, Math.Max(labelBottom, panelIconBotton) + this.PanelHeight + titlebarHeight) + this.linkLaunchGeneralSettings.Height;

            label1.Width = labelWidth;
            label1.Height = labelHeight;
            // The link sits 6 pixels below the measured bottom of the message, aligned with the
            // label's left edge.
            this.linkLaunchGeneralSettings.Location = new Point(label1.Location.X, labelBottom + 6);
        }
        #endregion

        private void linkLaunchGeneralSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only enterprise administrators, or users whose access for the current application
            // type is AUTHORIZED, get past this check; everyone else gets an error box.
            if (LanbeLia.Settings.ApplicationGlobal.User.EnterpriseAdministrator || LanbeLia.Settings.ApplicationGlobal.User.SecurityAccess[LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType] == MelveTor.Security.User.SecurityAccess.AUTHORIZED)
            {
                // IsSubclassOf is false for BRALANORForm itself, so only types derived from it
                // pass.
                if (this.GeneralSetupFormType.IsSubclassOf(typeof(LanbeLia.Dialog.Base.BRALANORForm)))
                {
                    // The main form is focused before the setup form opens; the setup form is
                    // shown modally and disposed by the using block once it closes.
                    LanbeLia.UserInterface.ControlManager.GetMainForm().Focus();
                    using (BRALANORForm setupForm = (BRALANORForm)Activator.CreateInstance(this.GeneralSetupFormType))
                    {
                        setupForm.ShowDialog();
                    }
                }
            }
            else
            { 
                LanbeLia.UserInterface.BMessageBox.Show("You must be an Administrator to access the General Settings setup.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        #region Windows Forms Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelIcon = new LanbeLia.Controls.Common.BPanel();
            this.panelButtons = new LanbeLia.Controls.Common.BPanel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.linkLaunchGeneralSettings = new LanbeLia.Controls.Common.BLinkLabel();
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
            this.panelButtons.Location = new System.Drawing.Point(0, 82);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.panelButtons.Size = new System.Drawing.Size(332, 50);
            this.panelButtons.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AssociatedControl = null;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(64, 20);
            this.label1.MaximumSize = new System.Drawing.Size(5000000, 350);
            this.label1.Name = "label1";
            this.label1.ReadOnly = false;
            this.label1.RequiredField = false;
            this.label1.Size = new System.Drawing.Size(225, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "This is the label that gets assigned to.";
            // 
            // linkLaunchGeneralSettings
            // 
            this.linkLaunchGeneralSettings.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLaunchGeneralSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLaunchGeneralSettings.AutoSize = true;
            this.linkLaunchGeneralSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkLaunchGeneralSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLaunchGeneralSettings.LinkColor = System.Drawing.Color.Blue;
            this.linkLaunchGeneralSettings.Location = new System.Drawing.Point(15, 66);
            this.linkLaunchGeneralSettings.Name = "linkLaunchGeneralSettings";
            this.linkLaunchGeneralSettings.Size = new System.Drawing.Size(258, 13);
            this.linkLaunchGeneralSettings.TabIndex = 8;
            this.linkLaunchGeneralSettings.TabStop = true;
            this.linkLaunchGeneralSettings.Text = "Click here to open Program Setup->General Settings";
            this.linkLaunchGeneralSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLaunchGeneralSettings_LinkClicked);
            // 
            // ProgramSetupErrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 132);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.linkLaunchGeneralSettings);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.label1);
            this.Name = "ProgramSetupErrorForm";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
