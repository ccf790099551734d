/*
 * Lets the user choose how a report is sorted: by the table's standard index or by an advanced
 * sort. The two radio buttons are linked to the report options, and data bindings tie each one to
 * the enabled state of its own button and label. The index button opens an index picker and writes
 * the chosen index into every table information behind the associated table view, then re-sorts
 * the view. The advanced button opens the advanced sort setup dialog and then refreshes its own
 * caption. Closing is refused while advanced sort is chosen but neither a named sort nor a
 * temporary sort is in use.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using MelveTor.Reporting;
using MelveTor.Security;
using MelveTor.TableViewInformation;
using MelveTor.Data;

using LanbeLia.Controls.Common;

using LanbeLia.UserInterface;
using LanbeLia.Settings;

namespace LanbeLia.Reporting.Forms
{
    public class ChangeIndexStandardAndAdvancedForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Report whose options hold the advanced sort name and the standard/advanced choice; the
        /// rest of the form reads it through ReportView.
        /// </summary>
        private MelveTor.Reporting.IReportView _ReportView = null;

        public MelveTor.Reporting.IReportView ReportView
        {
            get { return _ReportView; }
        }

        /// <summary>
        /// Table view whose index is shown and changed; when it is null the index caption is empty
        /// and changing the index shows an error.
        /// </summary>
        LanbeLia.Controls.Common.TableView associatedTableView;

        private System.ComponentModel.IContainer components = null;
        private LanbeLia.Controls.Common.BRadioButton rbStandard;
        private LanbeLia.Controls.Common.BRadioButton rbAdvanced;
        private LanbeLia.Controls.Common.BLabel lbCurrentIndex;
        private LanbeLia.Controls.Common.BSlimButton btnChangeIndex;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.Common.BLabel lbAdvanced;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced;

        public ChangeIndexStandardAndAdvancedForm(MelveTor.Reporting.IReportView reportView, LanbeLia.Controls.Common.TableView associatedTableView)
        {
            InitializeComponent();

            _ReportView = reportView;
            this.associatedTableView = associatedTableView;
            // Each radio button carries an AdvancedSortFormOption value as an int, replacing the
            // text Value set by the designer; both are assigned before the link below is made.
            rbStandard.Value = (int)AdvancedSortFormOption.UseStandardSortIndex;
            rbAdvanced.Value = (int)AdvancedSortFormOption.UseAdvancedSort;

            // Links rbStandard to the AdvancedSortFilterOption property of ReportOptions; the int
            // values assigned above are what the two buttons carry for that option.
            LanbeLia.UserInterface.ControlTools.AddObjectLink(rbStandard, "AdvancedSortFilterOption",
                ReportView.ReportOptions);

            btnChangeIndex.Text = this.GetCurrentTableIndex();

            // Each button and label is enabled only while its own radio button is checked, so
            // switching the choice greys out the other pair without any event handler.
            btnAdvanced.DataBindings.Add("Enabled", rbAdvanced, "Checked");
            btnChangeIndex.DataBindings.Add("Enabled", rbStandard, "Checked");
            lbAdvanced.DataBindings.Add("Enabled", rbAdvanced, "Checked");
            lbCurrentIndex.DataBindings.Add("Enabled", rbStandard, "Checked");

            // Runs after InitializeComponent, so the designer's "[none]" caption is replaced by
            // the real sort name, the temporary sort string or blank.
            UpdateAdvancedSortText();
        }

        /// <summary>
        /// Picks the advanced button caption by precedence: the named advanced sort if one is set,
        /// otherwise the temporary sort's string when it is in use for this report, otherwise
        /// blank. Called at construction and again after the setup dialog closes.
        /// </summary>
        private void UpdateAdvancedSortText()
        {
            if (string.IsNullOrEmpty(ReportView.ReportOptions.CurrentAdvancedSortFilterName))
            {
                if (LanbeLia.Settings.ApplicationGlobal.TempSort.IsUsed(ReportView))
                {
                    btnAdvanced.Text = LanbeLia.Settings.ApplicationGlobal.TempSort.SortString;
                    return;
                }

                btnAdvanced.Text = "";
                return;
            }
            btnAdvanced.Text = ReportView.ReportOptions.CurrentAdvancedSortFilterName;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Base handlers run before the check below, so they see e.Cancel as it stood before
            // this form's own decision.
            base.OnClosing(e);

            // The form closes normally when rbAdvanced is unchecked, or when a named sort or a
            // temporary sort for this report exists; only advanced sort with neither one cancels
            // the close and shows the error balloon next to rbAdvanced.
            bool showBalloon = false;

            // Use Advanced Selected, but Advanced Name is Empty, check Temp Sort
            if ((rbAdvanced.Checked == true) && (string.IsNullOrEmpty(ReportView.ReportOptions.CurrentAdvancedSortFilterName) == true) &&
                (LanbeLia.Settings.ApplicationGlobal.TempSort.IsUsed(ReportView) == true))
            {
                // We are currently editing a TempSort
                // even is current AdvancedSort name is empty
                showBalloon = true;
            }

            // Use Advanced Selected & Advanced Name is Empty (No TempSort is shown), cancel current operation and show balloon
            if ((showBalloon == false) && (rbAdvanced.Checked == true) && (string.IsNullOrEmpty(ReportView.ReportOptions.CurrentAdvancedSortFilterName) == true))
            {
                // Show Error Message
                e.Cancel = true;
                string text = "You must select an Advanced Sort or change to 'Use Standard Sort Index'.";
                string title = "Error";
                LanbeLia.UserInterface.BalloonTip balloon = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                balloon.Format(rbAdvanced, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.TopRight, BalloonTipIcon.Error);
                balloon.BalloonShowDuration = 1500;
                balloon.Show();
            }

        }


        /// <summary>
        /// Asks TableViewInformationHelper for the current index name, using the startup settings
        /// and the view's table information; the index value it also fills in is ignored. Returns
        /// "" when there is no associated table view.
        /// </summary>
        protected string GetCurrentTableIndex()
        {
            LanbeLia.Controls.Common.TableView tableView = GetAssociatedTableView();

            if (tableView == null)
            {
                return "";
            }

            string indexName = string.Empty;
            string indexValue = string.Empty;
            LanbeLia.UserInterface.TableViewInformationHelper.GetTableInformationIndexNameAndValue(LanbeLia.Settings.ApplicationGlobal.MainForm.Startup,
                null, tableView.TableViewInformation.TableInformation, tableView.TableViewInformation, ref indexName, ref indexValue);

            return indexName;
        }

        private LanbeLia.Controls.Common.TableView GetAssociatedTableView()
        {
            return associatedTableView;
        }

        /// <summary>
        /// Lets the user pick a new index and applies it to each table information behind the view.
        /// Returns the selected name; returns "" when there is no table view or the picker returns
        /// nothing.
        /// </summary>
        protected string PromptUserForIndex()
        {
            LanbeLia.Controls.Common.TableView tableView = GetAssociatedTableView();
            if (tableView == null)
            {
                LanbeLia.UserInterface.BMessageBox.ShowError("No Indexes exist for this given Report.");
                return "";
            }

            string current = GetCurrentTableIndex();

            MelveTor.TableViewInformation.TableViewInformationBase tableViewBase = tableView.TableViewInformation;
            string selected = ShowIndexSelectWindow(tableViewBase);

            // An empty selection, or the index already used as sort field, ends here without any
            // update or re-sort.
            if ((selected.Length == 0) || (selected == tableViewBase.TableInformation.SortField))
            {
                return selected;
            }

            #region Update Values in (No Grid Needed)

            string newIndex = selected;
            // Get the fields for the newly selected Index
            string tableFieldNewIndex = tableViewBase.TableInformation.IndexColumns[newIndex].DataBaseColumnName;
            string nextTable = tableViewBase.TableInformation.TableName;
            if (tableViewBase.TableInformation.IndexColumns[newIndex].UseAlternateSortColumn)
            {
                tableFieldNewIndex = tableViewBase.TableInformation.IndexColumns[newIndex].AlternateSortColumnName;
                nextTable = tableViewBase.TableInformation.IndexColumns[newIndex].AlternateSortTableName;
            }

            if (tableViewBase.TableInformation.IndexColumns[newIndex].IsFromOtherTable)
            {
                nextTable = tableViewBase.TableInformation.IndexColumns[newIndex].OtherTableOriginalName;
                tableFieldNewIndex = tableViewBase.TableInformation.IndexColumns[newIndex].OtherTableColumnName;
            }

            // The chosen column's value in the selected row is passed along with the new index; it
            // stays null when no row is selected or that row's table lacks the column.
            DataRow dr = tableView.GetSelectedDataRow();

            object val = null;
            if ((dr != null) && (dr.Table.Columns.Contains(tableFieldNewIndex)))
            {
                val = dr[tableFieldNewIndex];
            }

            // The same index name and value go to the view's table information, then to its
            // alternate SQL view table when one is used, then to the dictionary's copy of a SQL
            // view's underlying table, but only if that copy lists the new index among its index
            // columns.
            tableViewBase.TableInformation.Update(newIndex, val);

            if (tableViewBase.TableInformation.UseAlternateSqlViewTable == true)
            {
                MelveTor.Data.TableInformation alternateTableInfo = tableViewBase.TableInformation.AlternativeSqlViewTableInformation;
                alternateTableInfo.Update(newIndex, val);
            }

            // If SQL View, update actual table too (Use dictionary instead of actual base, sometimes  dictionary will contain table)
            if ((tableViewBase.TableInformation.IsSqlView == true) && 
                (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewBase.TableInformation.UnderlyingSqlViewTableName) == true) &&
                (ApplicationGlobal.TableInformationDictionary[tableViewBase.TableInformation.UnderlyingSqlViewTableName].IndexColumns.ContainsKey(newIndex) == true))
            {
                ApplicationGlobal.TableInformationDictionary[tableViewBase.TableInformation.UnderlyingSqlViewTableName].Update(newIndex, val);
            }

            // The sort field is read back after Update, from the alternate table information when
            // one is used, since that is the table the picker listed indexes from.
            string tempSortField = tableViewBase.TableInformation.SortField;
            if (tableViewBase.TableInformation.UseAlternateSqlViewTable == true)
            {
                MelveTor.Data.TableInformation alternateTableInfo = tableViewBase.TableInformation.AlternativeSqlViewTableInformation;
                tempSortField = alternateTableInfo.SortField;
            }

            // Force Refresh on Tabled data (Only if index changed)
            if (tableView.CurrentIndex != tempSortField)
            {
                tableView.SetNewSortColumn(tempSortField);
            }
            #endregion

            return selected;
        }

        /// <summary>
        /// When the table uses an alternate SQL view table, indexes are listed from that table's
        /// view information, fetched from the global manager by its table name; otherwise from the
        /// given view information. Returns whatever SelectIndex returns.
        /// </summary>
        protected string ShowIndexSelectWindow(MelveTor.TableViewInformation.TableViewInformationBase tableViewBase)
        {
            if (tableViewBase.TableInformation.UseAlternateSqlViewTable == true)
            {
                tableViewBase = LanbeLia.Settings.ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(
                    tableViewBase.TableInformation.AlternativeSqlViewTableInformation.TableName);
            }

            LanbeLia.UserInterface.TableViewInformationHelper helper = new TableViewInformationHelper(tableViewBase);

            return helper.SelectIndex();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The setup dialog is modal and disposed on return; the caption is refreshed whatever the
        /// dialog's result, since the dialog may have changed the named or temporary sort.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            using (LanbeLia.Reporting.Forms.AdvancedSortSetupForm f = new Reporting.Forms.AdvancedSortSetupForm(ReportView))
            {
                f.ShowDialog();
            }

            UpdateAdvancedSortText();
        }

        /// <summary>
        /// The caption is read again after the prompt whether the index changed, stayed the same or
        /// the prompt was cancelled.
        /// </summary>
        private void btnChangeIndex_Click(object sender, EventArgs e)
        {
            this.PromptUserForIndex();

            btnChangeIndex.Text = this.GetCurrentTableIndex();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: standard-index row at the top, advanced-sort row below it, then a bevel
        /// line and the Close button anchored to the bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbStandard = new LanbeLia.Controls.Common.BRadioButton();
            this.rbAdvanced = new LanbeLia.Controls.Common.BRadioButton();
            this.lbCurrentIndex = new LanbeLia.Controls.Common.BLabel();
            this.btnChangeIndex = new LanbeLia.Controls.Common.BSlimButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.lbAdvanced = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced = new LanbeLia.Controls.Common.BSlimButton();
            this.SuspendLayout();
            // 
            // rbStandard
            // 
            this.rbStandard.AutoSize = true;
            this.rbStandard.BackColor = System.Drawing.Color.Transparent;
            this.rbStandard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbStandard.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbStandard.Location = new System.Drawing.Point(20, 12);
            this.rbStandard.Name = "rbStandard";
            this.rbStandard.ReadOnly = false;
            this.rbStandard.SelectedValue = null;
            this.rbStandard.Size = new System.Drawing.Size(148, 17);
            this.rbStandard.TabIndex = 0;
            this.rbStandard.TabStop = true;
            this.rbStandard.Text = "Use Standard Sort Index:";
            this.rbStandard.UseVisualStyleBackColor = false;
            this.rbStandard.Value = "Use Standard Index From Table:";
            // 
            // rbAdvanced
            // 
            this.rbAdvanced.AutoSize = true;
            this.rbAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.rbAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAdvanced.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbAdvanced.Location = new System.Drawing.Point(20, 59);
            this.rbAdvanced.Name = "rbAdvanced";
            this.rbAdvanced.ReadOnly = false;
            this.rbAdvanced.SelectedValue = null;
            this.rbAdvanced.Size = new System.Drawing.Size(121, 17);
            this.rbAdvanced.TabIndex = 1;
            this.rbAdvanced.TabStop = true;
            this.rbAdvanced.Text = "Use Advanced Sort:";
            this.rbAdvanced.UseVisualStyleBackColor = false;
            this.rbAdvanced.Value = "Use Standard Index From Table:";
            // 
            // lbCurrentIndex
            // 
            this.lbCurrentIndex.AssociatedControl = null;
            this.lbCurrentIndex.AutoSize = true;
            this.lbCurrentIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentIndex.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbCurrentIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentIndex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbCurrentIndex.Location = new System.Drawing.Point(38, 35);
            this.lbCurrentIndex.Name = "lbCurrentIndex";
            this.lbCurrentIndex.ReadOnly = false;
            this.lbCurrentIndex.RequiredField = false;
            this.lbCurrentIndex.Size = new System.Drawing.Size(79, 13);
            this.lbCurrentIndex.TabIndex = 13;
            this.lbCurrentIndex.Text = "Current Index:";
            // 
            // btnChangeIndex
            // 
            this.btnChangeIndex.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnChangeIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeIndex.ForeColor = System.Drawing.Color.Black;
            this.btnChangeIndex.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnChangeIndex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChangeIndex.Location = new System.Drawing.Point(121, 31);
            this.btnChangeIndex.Margin = new System.Windows.Forms.Padding(1);
            this.btnChangeIndex.Name = "btnChangeIndex";
            this.btnChangeIndex.ReadOnly = false;
            this.btnChangeIndex.Size = new System.Drawing.Size(233, 21);
            this.btnChangeIndex.TabIndex = 12;
            this.btnChangeIndex.Text = "[Current Index]";
            this.btnChangeIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChangeIndex.UseVisualStyleBackColor = false;
            this.btnChangeIndex.Click += new System.EventHandler(this.btnChangeIndex_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 112);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(342, 2);
            this.bevelLine1.TabIndex = 15;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(280, 120);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lbAdvanced
            // 
            this.lbAdvanced.AssociatedControl = null;
            this.lbAdvanced.AutoSize = true;
            this.lbAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAdvanced.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAdvanced.Location = new System.Drawing.Point(35, 85);
            this.lbAdvanced.Name = "lbAdvanced";
            this.lbAdvanced.ReadOnly = false;
            this.lbAdvanced.RequiredField = false;
            this.lbAdvanced.Size = new System.Drawing.Size(82, 13);
            this.lbAdvanced.TabIndex = 18;
            this.lbAdvanced.Text = "Advanced Sort:";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced.Location = new System.Drawing.Point(121, 80);
            this.btnAdvanced.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.ReadOnly = false;
            this.btnAdvanced.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced.TabIndex = 17;
            this.btnAdvanced.Text = "[none]";
            this.btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // ChangeIndexStandardAndAdvancedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 149);
            this.Controls.Add(this.lbAdvanced);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.lbCurrentIndex);
            this.Controls.Add(this.btnChangeIndex);
            this.Controls.Add(this.rbAdvanced);
            this.Controls.Add(this.rbStandard);
            this.Name = "ChangeIndexStandardAndAdvancedForm";
            this.Text = "Change Index Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
