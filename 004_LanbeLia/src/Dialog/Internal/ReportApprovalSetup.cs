/*
 * Lets the user choose which reports need approval and set the approval text. The constructor
 * builds one table row per visible report, grouped under visible categories, and marks a row as
 * approved when its approval key is already in ListReportsForApproval. Choosing a category filters
 * both picker sides to that category, and moving reports flips the form into Edit mode. On save,
 * the approval list is rebuilt from the flags in every category, not only the one shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Reporting;
using MelveTor.Settings;
using MelveTor.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal
{
    public class ReportApprovalSetup : LanbeLia.Dialog.Base.PersistentForm
    {
        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BTextBox tbApprovalText;
        private LanbeLia.Controls.Common.BListBox listReportCategories;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BTablePicker pickerReports;

        /// <summary>
        /// Shared by every category; the picker shows a subset through where clauses, and the bool
        /// column records which side each row is on.
        /// </summary>
        private DataTable tableReports = new DataTable();

        //--------------------------------------------------------------------------
        public ReportApprovalSetup() : 
            base(ApplicationGlobal.ApplicationSettings)
        {
            this.InitializeComponent();

            // Setup Table Layout
            this.tableReports.Columns.Add("category");
            this.tableReports.Columns.Add("reportName");
            // The picker reads this named bool column to decide whether a row sits in the right
            // (approved) table.
            this.tableReports.Columns.Add(BTablePicker.IsInRightTableString, typeof(bool));

            this.listReportCategories.SelectedIndexChanged +=
                new EventHandler(this.listReportCategories_SelectedIndexChanged);
            
            // Load the Report Categories / Reports for a list box
            foreach (ReportCategory category in ApplicationGlobal.ReportManager.Categories.Values)
            {
                if (category.VisibleToUser == false)
                {
                    continue; 
                }

                // A visible category is listed even when none of its reports pass the visibility
                // check, which leaves both picker sides empty for it.
                this.listReportCategories.Items.Add(category.Name);

                foreach (ReportObject reportObject in category.Reports)
                {
                    if (reportObject.IsVisible(ApplicationGlobal.UserApplicationSettings) == true)
                    {
                        // The flag is false when ListReportsForApproval is null, so every report
                        // starts unapproved if no list exists yet.
                        this.tableReports.Rows.Add(new object[] {
                            category.Name, 
                            reportObject.Name, 
                            ApplicationGlobal.ApplicationSettings.ListReportsForApproval != null &&
                            ApplicationGlobal.ApplicationSettings.ListReportsForApproval.Contains(
                                ReportCategory.GetReportApprovalKey(reportObject.Category.Name, reportObject.Name))
                            });
                    }
                }
            }
            this.pickerReports.MoveLeft += new OnMoveToLeftTable(this.pickerReports_MoveLeft);
            this.pickerReports.MoveRight += new OnMoveToRightTable(this.pickerReports_MoveRight);
        }

        //--------------------------------------------------------------------------
        public override void SetupBinding()
        {
            this.AddObjectLink(this.tbApprovalText, "ReportApprovalText");
            // The default text is filled in only when the bound setting left the box empty. It is
            // built from the unit name in title case and the current year.
            if (this.tbApprovalText.Text.IsNullOrEmpty())
            {
                this.tbApprovalText.Text = "Approved by State Board of Accounts for the " +
                    StringTools.ToTitleCase(ApplicationGlobal.ApplicationDatabaseSettings.UnitName) + ", " +
                    DateTime.Now.Year.ToString();
            }

            this.pickerReports.AddColumn("ReportName", "Report Name", GridColumnTypes.ReadOnly, "reportName");
            this.pickerReports.SetDataTable(this.tableReports);
            // Selecting index 0 raises SelectedIndexChanged, which sets the picker's labels and
            // filters. It needs at least one visible category in the list.
            this.listReportCategories.SelectedIndex = 0;
        }

        //--------------------------------------------------------------------------
        public override bool OnSaveClick()
        {
            if (ApplicationGlobal.ApplicationSettings.ListReportsForApproval == null)
            {
                ApplicationGlobal.ApplicationSettings.ListReportsForApproval = new List<string>();
            }
            // Cleared and rebuilt from the table, so a report moved back to the left is dropped
            // from the saved list.
            ApplicationGlobal.ApplicationSettings.ListReportsForApproval.Clear();
            foreach (DataRow row in this.tableReports.Rows)
            {
                // Scans all rows, not just the current category's, so moves made under earlier
                // selections are kept too.
                if (row[BTablePicker.IsInRightTableString].ToType<bool>() == true)
                {
                    ApplicationGlobal.ApplicationSettings.ListReportsForApproval.Add(
                        ReportCategory.GetReportApprovalKey(row["category"].ToType<string>(), row["reportName"].ToType<string>()));
                }
            }
            return base.OnSaveClick();
        }

        #region Control Initiated Events
        //------------------------------------------------------------------
        private void pickerReports_MoveRight()
        {
            // Only View changes to Edit; any other mode stays as it is.
            if (this.ObjectEditMode == ObjectEditMode.View)
            {
                this.ObjectEditMode = ObjectEditMode.Edit;
            }
        }

        //------------------------------------------------------------------
        private void pickerReports_MoveLeft()
        {
            if (this.ObjectEditMode == ObjectEditMode.View)
            {
                this.ObjectEditMode = ObjectEditMode.Edit;
            }
        }


        //------------------------------------------------------------------
        private void listReportCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedCategory = this.listReportCategories.SelectedItem.ToType<string>();
            // The label text comes from the category name with " Reports" replaced by an empty
            // string, then " Reports" appended.
            this.pickerReports.LeftTableLabel = "Unapproved " + 
                StringTools.CaseInsensativeReplace(selectedCategory, " Reports", "") + " Reports";
            this.pickerReports.RightTableLabel = "Approved " + 
                StringTools.CaseInsensativeReplace(selectedCategory, " Reports", "") + " Reports";
            // Both sides get the same category filter, so each side shows only the selected
            // category's reports.
            this.pickerReports.WhereClauseLeft = "category = '" + selectedCategory.Escape() + "'";
            this.pickerReports.WhereClauseRight = "category = '" + selectedCategory.Escape() + "'";
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.tbApprovalText = new LanbeLia.Controls.Common.BTextBox();
            this.listReportCategories = new LanbeLia.Controls.Common.BListBox();
            this.pickerReports = new LanbeLia.Controls.Common.BTablePicker();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 458);
            this.panelSaveCancel.Size = new System.Drawing.Size(708, 49);
            this.panelSaveCancel.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AssociatedControl = this.tbApprovalText;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Approval Text:";
            // 
            // tbApprovalText
            // 
            this.tbApprovalText.AssociatedLabel = this.bLabel1;
            this.tbApprovalText.BackColor = System.Drawing.SystemColors.Window;
            this.tbApprovalText.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbApprovalText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbApprovalText.ForeColor = System.Drawing.Color.Maroon;
            this.tbApprovalText.Location = new System.Drawing.Point(97, 12);
            this.tbApprovalText.Name = "tbApprovalText";
            this.tbApprovalText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbApprovalText.Size = new System.Drawing.Size(478, 21);
            this.tbApprovalText.TabIndex = 1;
            // 
            // listReportCategories
            // 
            this.listReportCategories.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listReportCategories.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.listReportCategories.FormattingEnabled = true;
            this.listReportCategories.Location = new System.Drawing.Point(12, 58);
            this.listReportCategories.Name = "listReportCategories";
            this.listReportCategories.OverrideDrawing = false;
            this.listReportCategories.Size = new System.Drawing.Size(563, 121);
            this.listReportCategories.TabIndex = 21;
            // 
            // pickerReports
            // 
            this.pickerReports.Location = new System.Drawing.Point(12, 185);
            this.pickerReports.Name = "pickerReports";
            this.pickerReports.Size = new System.Drawing.Size(690, 267);
            this.pickerReports.TabIndex = 22;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbApprovalText;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 42);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(99, 13);
            this.bLabel1.TabIndex = 23;
            this.bLabel1.Text = "Report Categories:";
            // 
            // ReportApprovalSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(708, 507);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.pickerReports);
            this.Controls.Add(this.listReportCategories);
            this.Controls.Add(this.tbApprovalText);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReportApprovalSetup";
            this.ShowAuditButton = true;
            this.Text = "Report Approval Setup";
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.tbApprovalText, 0);
            this.Controls.SetChildIndex(this.listReportCategories, 0);
            this.Controls.SetChildIndex(this.pickerReports, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
