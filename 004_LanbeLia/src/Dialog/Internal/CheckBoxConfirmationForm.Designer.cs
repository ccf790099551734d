using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Internal
{
    public class CheckBoxConfirmationForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelIcon = new LanbeLia.Controls.Common.BPanel();
            this.panelButtons = new LanbeLia.Controls.Common.BPanel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.ckConfirmation = new LanbeLia.Controls.Common.BCheckBox();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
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
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelButtons.Location = new System.Drawing.Point(12, 79);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.panelButtons.Size = new System.Drawing.Size(308, 47);
            this.panelButtons.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(64, 20);
            this.label1.MaximumSize = new System.Drawing.Size(5000000, 350);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "This is the label that gets assigned to.";
            // 
            // ckConfirmation
            // 
            this.ckConfirmation.AutoSize = true;
            this.ckConfirmation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckConfirmation.Location = new System.Drawing.Point(15, 49);
            this.ckConfirmation.Name = "ckConfirmation";
            this.ckConfirmation.ReadOnly = false;
            this.ckConfirmation.Size = new System.Drawing.Size(256, 17);
            this.ckConfirmation.TabIndex = 8;
            this.ckConfirmation.Text = "Check here to confirm that you wish to continue";
            this.ckConfirmation.UseVisualStyleBackColor = true;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 75);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(308, 2);
            this.bevelLine1.TabIndex = 9;
            this.bevelLine1.TabStop = false;
            // 
            // CheckBoxConfirmationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 129);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.ckConfirmation);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.label1);
            this.Name = "CheckBoxConfirmationForm";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LanbeLia.Controls.Common.BPanel panelIcon;
        private System.Drawing.Icon iconImage;
        private LanbeLia.Controls.Common.BPanel panelButtons;
        protected LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BCheckBox ckConfirmation;
        private LanbeLia.Controls.BevelLine bevelLine1;

        private System.Windows.Forms.Control buttonControl;

        #region Properties
        public System.Windows.Forms.Control PanelControl
        {
            get
            {
                if (this.panelButtons.Controls.Count > 0)
                {
                    return this.panelButtons.Controls[0];

                }
                else
                    return null;
            }
        }



        public System.Drawing.Point LabelLocation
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

        public System.Drawing.Point PanelIconLocation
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
            get { return this.label1.Text; }
            set
            {
                string newText = value.Replace("\r", "");
                label1.Text = newText;
                ResizeDialog();
            }
        }

        public string ConfirmationMessage
        {
            get { return this.ckConfirmation.Text; }
            set
            {
                string newText = value.Replace("\r", "");
                this.ckConfirmation.Text = newText;
                ResizeDialog();
            }
        }

        private System.Windows.Forms.MessageBoxIcon _MessageBoxIcon;
        public System.Windows.Forms.MessageBoxIcon MessageBoxIcon
        {
            get { return _MessageBoxIcon; }
            set
            {
                _MessageBoxIcon = value;

                SetStandardIcon(value);
            }

        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                if (this._MessageBoxButtons == System.Windows.Forms.MessageBoxButtons.YesNo)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                }


                if (this._MessageBoxButtons == System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
                }

            }
            base.OnClosing(e);
        }


        private System.Windows.Forms.MessageBoxButtons _MessageBoxButtons;

        public System.Windows.Forms.MessageBoxButtons MessageBoxButtons
        {
            get { return _MessageBoxButtons; }
            set
            {

                _MessageBoxButtons = value;
                //Remove Existing
                this.panelButtons.Controls.Remove(buttonControl);

                switch (_MessageBoxButtons)
                {
                    case System.Windows.Forms.MessageBoxButtons.OK:

                        {
                            buttonControl = new LanbeLia.Controls.OkCancel();
                            (this.buttonControl as LanbeLia.Controls.OkCancel).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
                            (this.buttonControl as LanbeLia.Controls.OkCancel).ShowCancel = false;
                            (this.buttonControl as LanbeLia.Controls.OkCancel).OkClicked += new EventHandler(BMessageBoxForm_OkClicked);
                            (this.buttonControl as LanbeLia.Controls.OkCancel).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);

                            break;
                        }


                    case System.Windows.Forms.MessageBoxButtons.OKCancel:
                        {

                            buttonControl = new LanbeLia.Controls.OkCancel();
                            (this.buttonControl as LanbeLia.Controls.OkCancel).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
                            (this.buttonControl as LanbeLia.Controls.OkCancel).OkClicked += new EventHandler(BMessageBoxForm_OkClicked);
                            (this.buttonControl as LanbeLia.Controls.OkCancel).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);

                            break;
                        }

                    case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                        {
                            buttonControl = new LanbeLia.Controls.RetryCancel();
                            (this.buttonControl as LanbeLia.Controls.RetryCancel).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
                            (this.buttonControl as LanbeLia.Controls.RetryCancel).RetryClicked += new EventHandler(BMessageBoxForm_RetryClicked);
                            (this.buttonControl as LanbeLia.Controls.RetryCancel).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);
                            break;
                        }

                    case System.Windows.Forms.MessageBoxButtons.YesNo:
                        {
                            buttonControl = new LanbeLia.Controls.YesNoCancel();
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).ShowCancel = false;
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).YesClicked += new EventHandler(BMessageBoxForm_YesClicked);
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).NoClicked += new EventHandler(BMessageBoxForm_NoClicked);
                            break;
                        }

                    case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                        {
                            buttonControl = new LanbeLia.Controls.YesNoCancel();
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).ShowCancel = true;
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).YesClicked += new EventHandler(BMessageBoxForm_YesClicked);
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).NoClicked += new EventHandler(BMessageBoxForm_NoClicked);
                            (this.buttonControl as LanbeLia.Controls.YesNoCancel).CancelClicked += new EventHandler(BMessageBoxForm_CancelClicked);
                            break;
                        }

                    case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                        {
                            buttonControl = new LanbeLia.Controls.AbortRetryIgnore();
                            (this.buttonControl as LanbeLia.Controls.AbortRetryIgnore).HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
                            (this.buttonControl as LanbeLia.Controls.AbortRetryIgnore).AbortClicked += new EventHandler(BMessageBoxForm_AbortClicked);
                            (this.buttonControl as LanbeLia.Controls.AbortRetryIgnore).RetryClicked += new EventHandler(BMessageBoxForm_RetryClicked);
                            (this.buttonControl as LanbeLia.Controls.AbortRetryIgnore).IgnoreClicked += new EventHandler(BMessageBoxForm_IgnoreClicked);
                            
                            break;
                        }
                }
                this.buttonControl.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelButtons.Controls.Add(this.buttonControl);
                UpdateButtonEnabledStates();
                ResizeDialog();
            }

        }
        #endregion

        #region Constructors
        public CheckBoxConfirmationForm()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Functions
        private void SetIconSizeAndVisibility()
        {
            if (this.iconImage == null)
            {
                panelIcon.Visible = false;
                panelIcon.Size = System.Drawing.Size.Empty;
            }
            else
            {
                panelIcon.Size = new System.Drawing.Size(32, 32);
                panelIcon.Visible = true;
            }
        }
        #endregion

        #region Code
        private void SetStandardIcon(System.Windows.Forms.MessageBoxIcon icon)
        {
            switch (icon)
            {
                case System.Windows.Forms.MessageBoxIcon.None:
                    this.iconImage = null;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Hand:
                    this.iconImage = System.Drawing.SystemIcons.Error;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Question:
                    this.iconImage = System.Drawing.SystemIcons.Question;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Exclamation:
                    this.iconImage = System.Drawing.SystemIcons.Exclamation;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Asterisk:
                    this.iconImage = System.Drawing.SystemIcons.Asterisk;
                    break;
            }
        }





        private void ckConfirmation_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonEnabledStates();
        }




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




        #endregion

        #region Events

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.iconImage != null)
            {
                panelIcon.Visible = false;
                e.Graphics.DrawIcon(iconImage, new Rectangle(new Point(panelIcon.Location.X, panelIcon.Location.Y), new Size(32, 32)));
            }
        }

        protected override void OnLoad(EventArgs e)
        {

            SetIconSizeAndVisibility();
            base.OnLoad(e);
            if (LanbeLia.UserInterface.ControlTools.DesignMode())
            {
                //Don't hookup design mode events
                return;
            }


            this.ckConfirmation.CheckedChanged += new EventHandler(this.ckConfirmation_CheckedChanged);
        }
        #endregion

        #region Privates
        private void UpdateButtonEnabledStates()
        {
            if (this.buttonControl == null)
            {
                return;
            }
            bool isChecked = this.ckConfirmation.Checked;
            switch (_MessageBoxButtons)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    {
                        (this.buttonControl as LanbeLia.Controls.OkCancel).OKButton.Enabled = isChecked;
                        break;
                    }


                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    {
                        (this.buttonControl as LanbeLia.Controls.OkCancel).OKButton.Enabled = isChecked;
                       
                        break;
                    }

                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                    {
                        (this.buttonControl as LanbeLia.Controls.RetryCancel).RetryButton.Enabled = isChecked;
                        break;
                    }

                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    {
                        (this.buttonControl as LanbeLia.Controls.YesNoCancel).YesButton.Enabled = isChecked;
                        break;
                    }

                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    {
                        (this.buttonControl as LanbeLia.Controls.YesNoCancel).YesButton.Enabled = isChecked                        ;
                        break;
                    }

                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    {
                        (this.buttonControl as LanbeLia.Controls.AbortRetryIgnore).RetryButton.Enabled = isChecked;
                        (this.buttonControl as LanbeLia.Controls.AbortRetryIgnore).IgnoreButton.Enabled = isChecked;
                   
                        break;
                    }
            }
        }

        protected virtual void ResizeDialog()
        {
            int labelWidth;
            int labelHeight;
            int labelRightBoundary;
            int labelBottomBoundary;
            int PanelIconRightBoundary;
            int PanelIconBottomBoundary;
            int panelButtonWidth;
            int panelButtonHeight;

            int BorderSpace;
            int NonClient;

            System.Drawing.Graphics g;

            labelWidth = Math.Min(this.label1.PreferredWidth, 500);
            labelHeight = this.label1.PreferredHeight;
            

            g = this.CreateGraphics();
            SizeF sf = g.MeasureString(this.label1.Text, this.label1.Font, labelWidth);
            g.Dispose();  // VERY important to reclaim resources
            labelHeight = Math.Max(this.label1.PreferredHeight, (int)Math.Round(sf.Height + .5, 0, MidpointRounding.AwayFromZero));

            labelRightBoundary = this.label1.Location.X + labelWidth;

            int checkboxlabelBoundary = this.ckConfirmation.Location.X + this.ckConfirmation.Width;

            labelBottomBoundary = this.label1.Location.Y + labelHeight;

            PanelIconRightBoundary = this.panelIcon.Location.X + this.panelIcon.Width;
            PanelIconBottomBoundary = this.panelIcon.Location.Y + this.panelIcon.Height;

            panelButtonWidth = 0;
            panelButtonHeight = 0;
            if (this.panelButtons.Controls.Count > 0)
            {
                panelButtonWidth = this.panelButtons.Controls[0].Width;
                panelButtonHeight = this.panelButtons.Controls[0].Height;

            }
            BorderSpace = (this.Width - this.ClientSize.Width) / 2;
            NonClient = this.Height - this.ClientSize.Height - (2 * BorderSpace);
            this.Width = Math.Max(panelButtonWidth, Math.Max(checkboxlabelBoundary, Math.Max(labelRightBoundary, PanelIconRightBoundary))) + 35;
            this.Height = Math.Max(135, Math.Max(labelBottomBoundary, PanelIconBottomBoundary) + PanelHeight + NonClient + this.ckConfirmation.Height + 20);

                this.ckConfirmation.Location = new Point(this.label1.Location.X, labelBottomBoundary + 5);



                this.label1.Width = labelWidth;
                this.label1.Height = labelHeight;
            
        }

        #endregion
    }
}
