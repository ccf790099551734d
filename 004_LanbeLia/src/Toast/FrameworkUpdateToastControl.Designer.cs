namespace LanbeLia.Toast
{
    partial class FrameworkUpdateToastControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameworkUpdateToastControl));
            this.bAutoScalePictureBox1 = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.lblMessage = new LanbeLia.Controls.Common.BLabel();
            this.lblTitle = new LanbeLia.Controls.Common.BLabel();
            this.linkMoreInfo = new LanbeLia.Controls.Common.BLinkLabel();
            this.bAutoScalePictureBox2 = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bAutoScalePictureBox1
            // 
            this.bAutoScalePictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bAutoScalePictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("bAutoScalePictureBox1.Image")));
            this.bAutoScalePictureBox1.Location = new System.Drawing.Point(87, 71);
            this.bAutoScalePictureBox1.Name = "bAutoScalePictureBox1";
            this.bAutoScalePictureBox1.Size = new System.Drawing.Size(48, 48);
            this.bAutoScalePictureBox1.TabIndex = 0;
            this.bAutoScalePictureBox1.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMessage.Location = new System.Drawing.Point(141, 71);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(223, 75);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "BS&&A Software is in the process of updating our software to use an updated version of the Microsoft .NET Framework.  It has been detected that your computer does not yet have this installed.";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(141, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(223, 60);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Microsoft .NET v4.0 does not appear to be installed.  Please read below and contact BS&&A Support if you would like assistance.";
            // 
            // linkMoreInfo
            // 
            this.linkMoreInfo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkMoreInfo.AutoSize = true;
            this.linkMoreInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkMoreInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkMoreInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkMoreInfo.LinkColor = System.Drawing.Color.Green;
            this.linkMoreInfo.Location = new System.Drawing.Point(141, 153);
            this.linkMoreInfo.Name = "linkMoreInfo";
            this.linkMoreInfo.Size = new System.Drawing.Size(166, 13);
            this.linkMoreInfo.TabIndex = 3;
            this.linkMoreInfo.TabStop = true;
            this.linkMoreInfo.Text = "Click here for more information...";
            // 
            // bAutoScalePictureBox2
            // 
            this.bAutoScalePictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bAutoScalePictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("bAutoScalePictureBox2.Image")));
            this.bAutoScalePictureBox2.Location = new System.Drawing.Point(12, 7);
            this.bAutoScalePictureBox2.Name = "bAutoScalePictureBox2";
            this.bAutoScalePictureBox2.Size = new System.Drawing.Size(123, 60);
            this.bAutoScalePictureBox2.TabIndex = 4;
            this.bAutoScalePictureBox2.TabStop = false;
            // 
            // FrameworkUpdateToastControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bAutoScalePictureBox2);
            this.Controls.Add(this.linkMoreInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.bAutoScalePictureBox1);
            this.Name = "FrameworkUpdateToastControl";
            this.Size = new System.Drawing.Size(381, 184);
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BAutoScalePictureBox bAutoScalePictureBox1;
        private LanbeLia.Controls.Common.BLabel lblMessage;
        private LanbeLia.Controls.Common.BLabel lblTitle;
        private LanbeLia.Controls.Common.BLinkLabel linkMoreInfo;
        private LanbeLia.Controls.Common.BAutoScalePictureBox bAutoScalePictureBox2;
    }
}
