namespace LanbeLia.Toast
{
    partial class SqlEndOfLifeToastControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlEndOfLifeToastControl));
            this.bAutoScalePictureBox2 = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.linkMoreInfo = new LanbeLia.Controls.Common.BLinkLabel();
            this.lblTitle = new LanbeLia.Controls.Common.BLabel();
            this.lblMessage = new LanbeLia.Controls.Common.BLabel();
            this.bAutoScalePictureBox1 = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bAutoScalePictureBox2
            // 
            this.bAutoScalePictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bAutoScalePictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("bAutoScalePictureBox2.Image")));
            this.bAutoScalePictureBox2.Location = new System.Drawing.Point(14, 17);
            this.bAutoScalePictureBox2.Name = "bAutoScalePictureBox2";
            this.bAutoScalePictureBox2.Size = new System.Drawing.Size(123, 60);
            this.bAutoScalePictureBox2.TabIndex = 8;
            this.bAutoScalePictureBox2.TabStop = false;
            // 
            // linkMoreInfo
            // 
            this.linkMoreInfo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkMoreInfo.AutoSize = true;
            this.linkMoreInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkMoreInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkMoreInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkMoreInfo.LinkColor = System.Drawing.Color.Green;
            this.linkMoreInfo.Location = new System.Drawing.Point(152, 205);
            this.linkMoreInfo.Name = "linkMoreInfo";
            this.linkMoreInfo.Size = new System.Drawing.Size(166, 13);
            this.linkMoreInfo.TabIndex = 7;
            this.linkMoreInfo.TabStop = true;
            this.linkMoreInfo.Text = "Click here for more information...";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(152, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(309, 45);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "It appears you may be connecting to an outdated version of SQL for your BS&&A Software applications.";
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMessage.Location = new System.Drawing.Point(152, 80);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(309, 116);
            this.lblMessage.TabIndex = 5;
            this.lblMessage.Text = resources.GetString("lblMessage.Text");
            // 
            // bAutoScalePictureBox1
            // 
            this.bAutoScalePictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bAutoScalePictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("bAutoScalePictureBox1.Image")));
            this.bAutoScalePictureBox1.Location = new System.Drawing.Point(14, 83);
            this.bAutoScalePictureBox1.Name = "bAutoScalePictureBox1";
            this.bAutoScalePictureBox1.Size = new System.Drawing.Size(123, 73);
            this.bAutoScalePictureBox1.TabIndex = 9;
            this.bAutoScalePictureBox1.TabStop = false;
            // 
            // SqlEndOfLifeToastControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bAutoScalePictureBox1);
            this.Controls.Add(this.bAutoScalePictureBox2);
            this.Controls.Add(this.linkMoreInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMessage);
            this.Name = "SqlEndOfLifeToastControl";
            this.Size = new System.Drawing.Size(472, 235);
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BAutoScalePictureBox bAutoScalePictureBox2;
        private LanbeLia.Controls.Common.BLinkLabel linkMoreInfo;
        private LanbeLia.Controls.Common.BLabel lblTitle;
        private LanbeLia.Controls.Common.BLabel lblMessage;
        private LanbeLia.Controls.Common.BAutoScalePictureBox bAutoScalePictureBox1;
    }
}
