using static LanbeLia.Settings.ApplicationGlobal;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Toast
{
    public partial class ApplicationUpdateToastControl
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationUpdateToastControl));
            this.bAutoScalePictureBox2 = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.lblTitle = new LanbeLia.Controls.Common.BLabel();
            this.linkUpdateNow = new LanbeLia.Controls.Common.BLinkLabel();
            this.lblUpdateInfo = new LanbeLia.Controls.Common.BLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bAutoScalePictureBox2
            // 
            this.bAutoScalePictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bAutoScalePictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("bAutoScalePictureBox2.Image")));
            this.bAutoScalePictureBox2.Location = new System.Drawing.Point(8, 8);
            this.bAutoScalePictureBox2.Name = "bAutoScalePictureBox2";
            this.bAutoScalePictureBox2.Size = new System.Drawing.Size(123, 60);
            this.bAutoScalePictureBox2.TabIndex = 5;
            this.bAutoScalePictureBox2.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(139, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(318, 18);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "{0} Update Available";
            // 
            // linkUpdateNow
            // 
            this.linkUpdateNow.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkUpdateNow.AutoSize = true;
            this.linkUpdateNow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkUpdateNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkUpdateNow.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpdateNow.LinkColor = System.Drawing.Color.Green;
            this.linkUpdateNow.Location = new System.Drawing.Point(139, 101);
            this.linkUpdateNow.Name = "linkUpdateNow";
            this.linkUpdateNow.Size = new System.Drawing.Size(221, 13);
            this.linkUpdateNow.TabIndex = 7;
            this.linkUpdateNow.TabStop = true;
            this.linkUpdateNow.Text = "Click here to close program and update now.";
            // 
            // lblUpdateInfo
            // 
            this.lblUpdateInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblUpdateInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUpdateInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUpdateInfo.Location = new System.Drawing.Point(141, 30);
            this.lblUpdateInfo.Name = "lblUpdateInfo";
            this.lblUpdateInfo.Size = new System.Drawing.Size(316, 69);
            this.lblUpdateInfo.TabIndex = 8;
            this.lblUpdateInfo.Text = "Your version of the {0} program needs to be updated.";
            // 
            // ApplicationUpdateToastControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUpdateInfo);
            this.Controls.Add(this.linkUpdateNow);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.bAutoScalePictureBox2);
            this.Name = "ApplicationUpdateToastControl";
            this.Size = new System.Drawing.Size(468, 124);
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.Common.BAutoScalePictureBox bAutoScalePictureBox2;
        private Controls.Common.BLabel lblTitle;
        private Controls.Common.BLinkLabel linkUpdateNow;
        private Controls.Common.BLabel lblUpdateInfo;
    }
}
