namespace LanbeLia.Dialog.Common
{
    public partial class ExceptionHandler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BLabel label2;
        private LanbeLia.Controls.Common.BLabel label4;
        private LanbeLia.Controls.YesNoCancel yesNoCancel1;
        private System.Windows.Forms.PictureBox pictureAnimation;
        private LanbeLia.Controls.Common.BPanel panelIcon;
        private LanbeLia.Controls.Common.BLinkLabel linkViewError;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BTextBox tbDetails;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionHandler));
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.label4 = new LanbeLia.Controls.Common.BLabel();
            this.yesNoCancel1 = new LanbeLia.Controls.YesNoCancel();
            this.pictureAnimation = new System.Windows.Forms.PictureBox();
            this.panelIcon = new LanbeLia.Controls.Common.BPanel();
            this.linkViewError = new LanbeLia.Controls.Common.BLinkLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.tbDetails = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnimation)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(71, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 30);
            this.label1.TabIndex = 4;
            this.label1.Text = "Please contact Contoso Labs for further assistance.";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(49, 298);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(341, 26);
            this.label2.TabIndex = 6;
            this.label2.Text = "Would you like to send an Error Report to Contoso Labs?";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(71, 13);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(227, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "The program has encountered an error. ";
            // 
            // yesNoCancel1
            // 
            this.yesNoCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.yesNoCancel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yesNoCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Center;
            this.yesNoCancel1.Location = new System.Drawing.Point(82, 327);
            this.yesNoCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.yesNoCancel1.MinimumSize = new System.Drawing.Size(274, 30);
            this.yesNoCancel1.Name = "yesNoCancel1";
            this.yesNoCancel1.ShowCancel = false;
            this.yesNoCancel1.ShowNo = true;
            this.yesNoCancel1.ShowYes = true;
            this.yesNoCancel1.Size = new System.Drawing.Size(274, 30);
            this.yesNoCancel1.TabIndex = 0;
            this.yesNoCancel1.YesClicked += new System.EventHandler(this.yesNoCancel1_YesClicked);
            this.yesNoCancel1.NoClicked += new System.EventHandler(this.yesNoCancel1_NoClicked);
            // 
            // pictureAnimation
            // 
            this.pictureAnimation.Image = Resource.UPload_00;
            this.pictureAnimation.Location = new System.Drawing.Point(82, 363);
            this.pictureAnimation.Name = "pictureAnimation";
            this.pictureAnimation.Size = new System.Drawing.Size(274, 71);
            this.pictureAnimation.TabIndex = 17;
            this.pictureAnimation.TabStop = false;
            // 
            // panelIcon
            // 
            this.panelIcon.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.panelIcon.Location = new System.Drawing.Point(22, 13);
            this.panelIcon.Name = "panelIcon";
            this.panelIcon.Size = new System.Drawing.Size(32, 32);
            this.panelIcon.TabIndex = 1;
            this.panelIcon.Visible = false;
            // 
            // linkViewError
            // 
            this.linkViewError.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkViewError.AutoSize = true;
            this.linkViewError.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.linkViewError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkViewError.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkViewError.LinkColor = System.Drawing.Color.Green;
            this.linkViewError.Location = new System.Drawing.Point(304, 13);
            this.linkViewError.Name = "linkViewError";
            this.linkViewError.Size = new System.Drawing.Size(76, 14);
            this.linkViewError.TabIndex = 3;
            this.linkViewError.TabStop = true;
            this.linkViewError.Text = "View Error...";
            this.linkViewError.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkViewError_LinkClicked);
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.tbDetails);
            this.groupPanel1.Controls.Add(this.bLabel2);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Troubleshooting Information";
            this.groupPanel1.Location = new System.Drawing.Point(22, 66);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(405, 223);
            this.groupPanel1.TabIndex = 5;
            // 
            // tbDetails
            // 
            this.tbDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tbDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDetails.ForeColor = System.Drawing.Color.Maroon;
            this.tbDetails.Location = new System.Drawing.Point(6, 76);
            this.tbDetails.Multiline = true;
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDetails.Size = new System.Drawing.Size(393, 141);
            this.tbDetails.TabIndex = 1;
            // 
            // bLabel2
            // 
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(6, 24);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(393, 49);
            this.bLabel2.TabIndex = 0;
            this.bLabel2.Text = resources.GetString("bLabel2.Text");
            // 
            // ExceptionHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(439, 445);
            this.ControlBox = false;
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.pictureAnimation);
            this.Controls.Add(this.yesNoCancel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linkViewError);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExceptionHandler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program Error";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnimation)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
