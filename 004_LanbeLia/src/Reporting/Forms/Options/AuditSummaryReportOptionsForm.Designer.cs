using System;

using System.ComponentModel;

using System.Windows.Forms;

using LanbeLia.Controls.Common;
using System.Drawing;


namespace LanbeLia.Reporting.Forms.Options
{
    public partial class AuditSummaryReportOptionsForm : ReportOptionsBaseForm
    {
        #region Designer Generated Code

        private BCheckBox bCheckBoxWithBinding1;
        private LanbeLia.Controls.Common.BCheckBox ckShowAllUsers;
        private LanbeLia.Controls.Common.BCheckBox cbUseDateFilter;        
        private BDateTextBoxWithLookup dtbStartDate;
        private LanbeLia.Controls.Common.BLabel lblStart;
        private BDateTextBoxWithLookup dtbEndDate;
        private LanbeLia.Controls.Common.BLabel lblEnd;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.bCheckBoxWithBinding1 = new LanbeLia.Controls.Common.BCheckBox();
            this.ckShowAllUsers = new LanbeLia.Controls.Common.BCheckBox();
            this.cbUseDateFilter = new LanbeLia.Controls.Common.BCheckBox();
            this.dtbStartDate = new BDateTextBoxWithLookup();
            this.dtbEndDate = new BDateTextBoxWithLookup();
            this.lblStart = new BLabel();
            this.lblEnd = new BLabel();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
   
            // 
            // bevelLine1
            // 
            this.bevelLine1.Size = new System.Drawing.Size(269, 2);
            // 
            // okCancel1
            // 
            this.okCancel1.Location = new System.Drawing.Point(105, 14);
            // 
            // bPanel1
            // 
            this.bPanel1.Location = new System.Drawing.Point(0, 140);
            this.bPanel1.Size = new System.Drawing.Size(293, 53);
            this.bPanel1.TabIndex = 2;
            // 
            // bCheckBoxWithBinding1
            // 
            this.bCheckBoxWithBinding1.Text = "Do not show Audit Details (Simple Report)";
            this.bCheckBoxWithBinding1.Width = 226;
            this.bCheckBoxWithBinding1.Location = new System.Drawing.Point(12, 33);
            this.bCheckBoxWithBinding1.Name = "bCheckBoxWithBinding1";
            this.bCheckBoxWithBinding1.Size = new System.Drawing.Size(234, 17);
            this.bCheckBoxWithBinding1.TabIndex = 1;
            // 
            // ckShowAllUsers
            // 
            this.ckShowAllUsers.Text = "Show Audit Trail For All Users";
            this.ckShowAllUsers.Width = 166;
            this.ckShowAllUsers.Location = new System.Drawing.Point(12, 10);
            this.ckShowAllUsers.Name = "ckShowAllUsers";
            this.ckShowAllUsers.Size = new System.Drawing.Size(234, 17);
            this.ckShowAllUsers.TabIndex = 0;
            // 
            // cbUseDateFilter
            // 
            this.cbUseDateFilter.AutoSize = true;
            this.cbUseDateFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUseDateFilter.Location = new System.Drawing.Point(12, 56);
            this.cbUseDateFilter.Name = "cbUseDateFilter";
            this.cbUseDateFilter.ReadOnly = false;
            this.cbUseDateFilter.Size = new System.Drawing.Size(119, 17);
            this.cbUseDateFilter.TabIndex = 2;
            this.cbUseDateFilter.Text = "Filter By Audit Date";
            this.cbUseDateFilter.UseVisualStyleBackColor = true;
            // 
            // dtbStartDate
            // 
            this.dtbStartDate.AssociatedLabel = this.lblStart;
            this.dtbStartDate.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtbStartDate.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.dtbStartDate.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbStartDate.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.dtbStartDate.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.dtbStartDate.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtbStartDate.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.dtbStartDate.DateLookupButton.Name = "bDateLookupButton";
            this.dtbStartDate.DateLookupButton.ReadOnly = false;
            this.dtbStartDate.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.dtbStartDate.DateLookupButton.TabIndex = 1;
            this.dtbStartDate.DateLookupButton.TabStop = false;
            this.dtbStartDate.DateLookupButton.UseVisualStyleBackColor = false;
            this.dtbStartDate.DateTextbox.AssociatedLabel = this.lblStart;
            this.dtbStartDate.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.dtbStartDate.DateTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbStartDate.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.dtbStartDate.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.dtbStartDate.DateTextbox.Mask = "##/##/####";
            this.dtbStartDate.DateTextbox.Name = "bDateTextBox";
            this.dtbStartDate.DateTextbox.PromptChar = ' ';
            this.dtbStartDate.DateTextbox.Size = new System.Drawing.Size(72, 21);
            this.dtbStartDate.DateTextbox.SkipLiterals = false;
            this.dtbStartDate.DateTextbox.TabIndex = 0;
            this.dtbStartDate.DateTime = ((DateTime?)(null));
            this.dtbStartDate.Location = new System.Drawing.Point(73, 79);
            this.dtbStartDate.Name = "dtbStartDate";
            this.dtbStartDate.ReadOnly = false;
            this.dtbStartDate.Size = new System.Drawing.Size(102, 21);
            this.dtbStartDate.TabIndex = 3;
            // 
            // dtbEndDate
            // 
            this.dtbEndDate.AssociatedLabel = this.lblEnd;
            this.dtbEndDate.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtbEndDate.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.dtbEndDate.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbEndDate.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.dtbEndDate.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.dtbEndDate.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtbEndDate.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.dtbEndDate.DateLookupButton.Name = "bDateLookupButton";
            this.dtbEndDate.DateLookupButton.ReadOnly = false;
            this.dtbEndDate.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.dtbEndDate.DateLookupButton.TabIndex = 1;
            this.dtbEndDate.DateLookupButton.TabStop = false;
            this.dtbEndDate.DateLookupButton.UseVisualStyleBackColor = false;
            this.dtbEndDate.DateTextbox.AssociatedLabel = this.lblEnd;
            this.dtbEndDate.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.dtbEndDate.DateTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbEndDate.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.dtbEndDate.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.dtbEndDate.DateTextbox.Mask = "##/##/####";
            this.dtbEndDate.DateTextbox.Name = "bDateTextBox";
            this.dtbEndDate.DateTextbox.PromptChar = ' ';
            this.dtbEndDate.DateTextbox.Size = new System.Drawing.Size(72, 21);
            this.dtbEndDate.DateTextbox.SkipLiterals = false;
            this.dtbEndDate.DateTextbox.TabIndex = 0;
            this.dtbEndDate.DateTime = ((DateTime?)(null));
            this.dtbEndDate.Location = new System.Drawing.Point(73, 106);
            this.dtbEndDate.Name = "dtbEndDate";
            this.dtbEndDate.ReadOnly = false;
            this.dtbEndDate.Size = new System.Drawing.Size(102, 21);
            this.dtbEndDate.TabIndex = 4;
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStart.Location = new System.Drawing.Point(32, 82);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(35, 13);
            this.lblStart.TabIndex = 6;
            this.lblStart.Text = "Start:";
            //
            //lblEnd
            //          
            this.lblEnd.AutoSize = true;
            this.lblEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEnd.Location = new System.Drawing.Point(38, 109);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(29, 13);
            this.lblEnd.TabIndex = 7;
            this.lblEnd.Text = "End:";
            // 
            // AuditSummaryReportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 193);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.dtbEndDate);
            this.Controls.Add(this.dtbStartDate);
            this.Controls.Add(this.cbUseDateFilter);
            this.Controls.Add(this.ckShowAllUsers);
            this.Controls.Add(this.bCheckBoxWithBinding1);
            this.Name = "AuditSummaryReportOptionsForm";
            this.Text = "Audit Summary Report Options";
            this.Controls.SetChildIndex(this.bPanel1, 0);
            this.Controls.SetChildIndex(this.bCheckBoxWithBinding1, 0);
            this.Controls.SetChildIndex(this.ckShowAllUsers, 0);
            this.Controls.SetChildIndex(this.cbUseDateFilter, 0);
            this.Controls.SetChildIndex(this.dtbStartDate, 0);
            this.Controls.SetChildIndex(this.dtbEndDate, 0);
            this.Controls.SetChildIndex(this.lblStart, 0);
            this.Controls.SetChildIndex(this.lblEnd, 0);
            this.bPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
