namespace LanbeLia.Reporting.Options
{
    partial class WorkFlowBaseReportOptionsForm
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
            this.ckShowUsersForEachDepartment = new LanbeLia.Controls.Common.BCheckBox();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Size = new System.Drawing.Size(376, 2);
            // 
            // okCancel1
            // 
            this.okCancel1.Location = new System.Drawing.Point(212, 16);
            this.okCancel1.TabIndex = 0;
            // 
            // bPanel1
            // 
            this.bPanel1.Location = new System.Drawing.Point(0, 49);
            this.bPanel1.Size = new System.Drawing.Size(419, 53);
            this.bPanel1.TabIndex = 7;
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(-82, -150);
            // 
            // ckShowUsersForEachDepartment
            // 
            this.ckShowUsersForEachDepartment.AutoSize = true;
            this.ckShowUsersForEachDepartment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowUsersForEachDepartment.Location = new System.Drawing.Point(12, 12);
            this.ckShowUsersForEachDepartment.Name = "ckShowUsersForEachDepartment";
            this.ckShowUsersForEachDepartment.ReadOnly = false;
            this.ckShowUsersForEachDepartment.Size = new System.Drawing.Size(266, 17);
            this.ckShowUsersForEachDepartment.TabIndex = 0;
            this.ckShowUsersForEachDepartment.Text = "Show Approval Users For Grouped By Department";
            this.ckShowUsersForEachDepartment.UseVisualStyleBackColor = true;
            // 
            // WorkFlowBaseReportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 102);
            this.Controls.Add(this.ckShowUsersForEachDepartment);
            this.Name = "WorkFlowBaseReportOptionsForm";
            this.Text = "Approval Levels Report Options";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bPanel1, 0);
            this.Controls.SetChildIndex(this.ckShowUsersForEachDepartment, 0);
            this.bPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BCheckBox ckShowUsersForEachDepartment;
    }
}
