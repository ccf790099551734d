using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Internal
{
    public class CommonFolderAccessErrorForm : LanbeLia.Dialog.Base.BRALANORForm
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
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.llCommonFolder = new LanbeLia.Controls.Common.BLinkLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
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
            // llCommonFolder
            // 
            this.llCommonFolder.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llCommonFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llCommonFolder.AutoSize = true;
            this.llCommonFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llCommonFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llCommonFolder.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llCommonFolder.LinkColor = System.Drawing.Color.Green;
            this.llCommonFolder.Location = new System.Drawing.Point(12, 62);
            this.llCommonFolder.Name = "llCommonFolder";
            this.llCommonFolder.Size = new System.Drawing.Size(266, 13);
            this.llCommonFolder.TabIndex = 9;
            this.llCommonFolder.TabStop = true;
            this.llCommonFolder.Text = "Click Here To Change Your Common Network Folder...";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 78);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(331, 2);
            this.bevelLine1.TabIndex = 10;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(167, 86);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 11;
            // 
            // CommonFolderAccessErrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 123);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.llCommonFolder);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.label1);
            this.Name = "CommonFolderAccessErrorForm";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LanbeLia.Controls.Common.BPanel panelIcon;
        private System.Drawing.Icon iconImage;
        protected LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BLinkLabel llCommonFolder;
        private LanbeLia.Controls.BevelLine bevelLine1;
        public LanbeLia.Controls.OkCancel okCancel1;

        #region Properties
        
                
        public System.Drawing.Point LabelLocation
        {
            get { return this.label1.Location; }
        }

        public int LabelHeight
        {
            get { return this.label1.Height; }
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

            base.OnClosing(e);
        }


      
        #endregion

        #region Constructors
        public CommonFolderAccessErrorForm()
        {
            this.InitializeComponent();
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


        private void llCommonFolder_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (!LanbeLia.Security.SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ChangeNetworkCommonFolder, true))
            {
                return;
            }
            LanbeLia.Dialog.Common.CommonFolderDialog.ShowCommonFolderDialog();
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

            base.OnLoad(e);
            if (LanbeLia.UserInterface.ControlTools.DesignMode())
            {
                //Don't hookup design mode events
                return;
            }

            this.llCommonFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCommonFolder_LinkClicked);
            this.okCancel1.OkClicked += new EventHandler(this.BMessageBoxForm_OkClicked);
            this.okCancel1.Focus();
            this.okCancel1.Select();
        }
        #endregion

        #region Privates

        protected virtual void ResizeDialog()
        {
            int labelWidth;
            int labelHeight;
            int labelRightBoundary;
            int labelBottomBoundary;
            int PanelIconRightBoundary;
            int PanelIconBottomBoundary;
            int okButtonWidth;
            int okButtonHeight;
            System.Drawing.Graphics g;

            labelWidth = Math.Min(this.label1.PreferredWidth, 500);
            labelHeight = this.label1.PreferredHeight;


            g = this.CreateGraphics();
            SizeF sf = g.MeasureString(this.label1.Text, this.label1.Font, labelWidth);
            g.Dispose();  // VERY important to reclaim resources
            labelHeight = Math.Max(this.label1.PreferredHeight, (int)Math.Round(sf.Height + .5, 0, MidpointRounding.AwayFromZero));

            labelRightBoundary = this.label1.Location.X + labelWidth;
            labelBottomBoundary = this.label1.Location.Y + labelHeight;

            PanelIconRightBoundary = this.panelIcon.Location.X + this.panelIcon.Width;
            PanelIconBottomBoundary = this.panelIcon.Location.Y + this.panelIcon.Height;

            okButtonWidth = this.okCancel1.Width;
            okButtonHeight = this.okCancel1.Height;
            int BorderSpace = (this.Width - this.ClientSize.Width) / 2;
            int NonClient = this.Height - this.ClientSize.Height - (2 * BorderSpace);
            int panelBottomSpace = this.Height - (this.panelIcon.Location.Y + this.panelIcon.Height) - 40;
            this.Width = Math.Max(okButtonWidth, Math.Max(labelRightBoundary, PanelIconRightBoundary)) + 14;
            this.Height = Math.Max(135, Math.Max(labelBottomBoundary, PanelIconBottomBoundary) + NonClient + panelBottomSpace);

            this.llCommonFolder.Location = new Point(this.label1.Location.X,this.llCommonFolder.Location.Y - 5);
            this.label1.Width = labelWidth;
            this.label1.Height = labelHeight;

        }

        public static DialogResult ShowErrorMessage(string message, string formTitle)
        {
            using (LanbeLia.Dialog.Internal.CommonFolderAccessErrorForm frm = new LanbeLia.Dialog.Internal.CommonFolderAccessErrorForm())
            {
                message += "\n\n";
                message += "This error is generally the result of the network common folder being set to a directory on the local computer or a folder that the SQL server cannot access.";
                frm.Message = message;
                frm.Text = formTitle;

                frm.MessageBoxIcon = System.Windows.Forms.MessageBoxIcon.Hand;

                return frm.ShowDialog();
            }
        }

        #endregion
    }
}
