namespace LanbeLia.Reporting.Options
{
    partial class GroupSecuritySummaryReportOptionsForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckShowAllApps = new LanbeLia.Controls.Common.BCheckBox();
            this.ckShowNoAccess = new LanbeLia.Controls.Common.BCheckBox();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Size = new System.Drawing.Size(199, 2);
            // 
            // okCancel1
            // 
            this.okCancel1.Location = new System.Drawing.Point(35, 16);
            this.okCancel1.TabIndex = 0;
            // 
            // bPanel1
            // 
            this.bPanel1.Location = new System.Drawing.Point(0, 83);
            this.bPanel1.Size = new System.Drawing.Size(352, 53);
            this.bPanel1.TabIndex = 7;
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(-82, -116);
            // 
            // ckShowAllApps
            // 
            this.ckShowAllApps.AutoSize = true;
            this.ckShowAllApps.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowAllApps.Location = new System.Drawing.Point(12, 12);
            this.ckShowAllApps.Name = "ckShowAllApps";
            this.ckShowAllApps.ReadOnly = false;
            this.ckShowAllApps.Size = new System.Drawing.Size(185, 17);
            this.ckShowAllApps.TabIndex = 0;
            this.ckShowAllApps.Text = "Show Security for All Applications";
            this.ckShowAllApps.UseVisualStyleBackColor = true;
            // 
            // ckShowNoAccess
            // 
            this.ckShowNoAccess.AutoSize = true;
            this.ckShowNoAccess.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowNoAccess.Location = new System.Drawing.Point(12, 35);
            this.ckShowNoAccess.Name = "ckShowNoAccess";
            this.ckShowNoAccess.ReadOnly = false;
            this.ckShowNoAccess.Size = new System.Drawing.Size(258, 17);
            this.ckShowNoAccess.TabIndex = 2;
            this.ckShowNoAccess.Text = "Show Application Security Items with \'No Access\'";
            this.ckShowNoAccess.UseVisualStyleBackColor = true;
            // 
            // GroupSecuritySummaryReportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 136);
            this.Controls.Add(this.ckShowNoAccess);
            this.Controls.Add(this.ckShowAllApps);
            this.Name = "GroupSecuritySummaryReportOptionsForm";
            this.Text = "User Security Setting Report Options";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bPanel1, 0);
            this.Controls.SetChildIndex(this.ckShowAllApps, 0);
            this.Controls.SetChildIndex(this.ckShowNoAccess, 0);
            this.bPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BCheckBox ckShowAllApps;
        private LanbeLia.Controls.Common.BCheckBox ckShowNoAccess;
    }
}
