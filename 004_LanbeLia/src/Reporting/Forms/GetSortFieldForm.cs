/*
 * Shows a small dialog where the user picks a table and then one of that table's columns. The
 * constructor fills the table combo from the values of sortData.SortTables and selects the entry
 * whose TableName equals defaultTable, or else the first entry. It then calls FillFields(true),
 * which lists that table's columns from reportView.ReportDataSet, filtered by the table's include
 * or exclude list, and preselects defaultColumn. When a different table is committed,
 * OnCommitControlData refills the fields with firstLoad false, so the first column is selected.
 * Callers read the result through SelectedTableName and SelectedFieldName, which return an empty
 * string when nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
    public class GetSortFieldForm : BRALANORForm
    {
        /// <summary>
        /// Read only by the constructor, to list the tables.
        /// </summary>
        private AdvancedSortData sortData;
        /// <summary>
        /// Its ReportDataSet supplies the columns that FillFields lists for the selected table.
        /// </summary>
        private IReportView reportView = null;
        private string defaultTable = string.Empty;
        /// <summary>
        /// Matched only when FillFields runs with firstLoad true, so a later table change never
        /// reselects it.
        /// </summary>
        private string defaultColumn = string.Empty;
        private System.ComponentModel.IContainer components;
        private BButton btnClose;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BComboBoxWithLabel comboTable;
        private LanbeLia.Controls.Common.BComboBoxWithLabel comboFields;

        /// <summary>
        /// Gets the selected table name
        /// </summary>
        public string SelectedTableName
        {
            get
            {
                // The text comes from the selected item's ToString, and is string.Empty instead of
                // null when there is no selection.
                return
                    ((this.comboTable.EditControl as BComboBox).SelectedItem == null)
                        ? string.Empty
                        : (this.comboTable.EditControl as BComboBox).SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Gets the selected field name
        /// </summary>
        public string SelectedFieldName
        {
            get
            {
                return
                    ((this.comboFields.EditControl as BComboBox).SelectedItem == null)
                        ? string.Empty
                        : (this.comboFields.EditControl as BComboBox).SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GetSortFieldForm(IReportView reportView, string defaultTable, string defaultColumn, AdvancedSortData sortData)
        {
            this.InitializeComponent();
            this.sortData = sortData;
            this.reportView = reportView;
            this.defaultTable = defaultTable;
            this.defaultColumn = defaultColumn;
            (this.comboTable.EditControl as BComboBox).Sorted = true;
            (this.comboFields.EditControl as BComboBox).Sorted = true;

            //
            // Initialize the combo box for the table with the table names from the advanced sort data
            //
            (this.comboTable.EditControl as BComboBox).Items.Clear();
            // Stays false when no table matches defaultTable, which makes the first item the
            // fallback choice.
            bool selected = false;
            foreach (AdvancedSortTable table in sortData.SortTables.Values)
            {
                (this.comboTable.EditControl as BComboBox).Items.Add(table);
            }
            
            // The combo was set to Sorted before the items were added, so the index counts
            // positions in the sorted list, which is what SelectedIndex expects.
            int index = 0;
            foreach (object obj in (this.comboTable.EditControl as BComboBox).Items)
            {
                AdvancedSortTable sortTable = (AdvancedSortTable)obj;
                if (!string.IsNullOrEmpty(defaultTable))
                {
                    // This string Equals is case-sensitive, unlike the column match in FillFields,
                    // which ignores case.
                    if (defaultTable.Equals(sortTable.TableName))
                    {
                        (this.comboTable.EditControl as BComboBox).SelectedIndex = index;
                        selected = true;
                        break;
                    }
                }
                index++;
            }

            // When SortTables is empty nothing is selected, and FillFields then returns at its
            // first check.
            if (!selected && (this.comboTable.EditControl as BComboBox).Items.Count > 0)
            {
                (this.comboTable.EditControl as BComboBox).SelectedIndex = 0;
            }

            //
            // Then fill the fields
            //
            FillFields(true);
        }

        /// <summary>
        /// With firstLoad true, defaultColumn is matched against the loaded items; with false, the
        /// first item is always selected.
        /// </summary>
        private void FillFields(bool firstLoad)
        {
            // No table is selected, so the field combo keeps whatever it already holds.
            if ((this.comboTable.EditControl as BComboBox).SelectedItem == null)
            {
                return;
            }

            bool selected = false;
            AdvancedSortTable sortTable = (AdvancedSortTable)(this.comboTable.EditControl as BComboBox).SelectedItem;
            (this.comboFields.EditControl as BComboBox).BeginUpdate();
            (this.comboFields.EditControl as BComboBox).ClearItems();
            // When the dataset has no table of that name, the field combo is left cleared and
            // empty.
            DataSet dataSet = this.reportView.ReportDataSet;
            if (dataSet.Tables.Contains(sortTable.TableName))
            {
                foreach (DataColumn column in dataSet.Tables[sortTable.TableName].Columns)
                {
                    // Excluding mode drops the listed names. For columns A, B, C with ColumnNames
                    // {B}, this mode keeps A and C, and including mode keeps only B. Any other
                    // usage type keeps every column.
                    if ((sortTable.ColumnNamesUsageType == ColumnNameUsageType.ExcludeColumnNamesListed) && sortTable.ColumnNames.Contains(column.ColumnName))
                    {
                        continue;
                    }

                    if ((sortTable.ColumnNamesUsageType == ColumnNameUsageType.IncludeColumnNamesListed) && !sortTable.ColumnNames.Contains(column.ColumnName))
                    {
                        continue;
                    }

                    (this.comboFields.EditControl as BComboBox).Items.Add(column.ColumnName);
                }
                
                if (firstLoad)
                {
                    int index = 0;
                    foreach (object obj in (this.comboFields.EditControl as BComboBox).Items)
                    {
                        string fieldName = obj.ToString();
                        // Invariant case-insensitive match, so "amount" selects a column named
                        // "Amount".
                        if (fieldName.Equals(this.defaultColumn, StringComparison.InvariantCultureIgnoreCase))
                        {
                            (this.comboFields.EditControl as BComboBox).SelectedIndex = index;
                            selected = true;
                            break;
                        }
                        index++;
                    }
                }
            }
            (this.comboFields.EditControl as BComboBox).EndUpdate();
            // This covers both a missing default column and every refill after a table change.
            if (!selected && (this.comboFields.EditControl as BComboBox).Items.Count > 0)
            {
                (this.comboFields.EditControl as BComboBox).SelectedIndex = 0;
            }
        }

        #region Automatic Code
        /// <summary>
        /// Captures the DataChanged events in the custom controls
        /// </summary>
        protected internal override void OnCommitControlData(
            object previousValue,
            Control control,
            System.ComponentModel.CancelEventArgs e)
        {
            // Only commits from the table combo whose value differs from previousValue trigger a
            // refill; commits from the field combo are ignored here.
            if (control.Equals(this.comboTable.EditControl) &&
                previousValue != ControlManager.GetValue(this.comboTable.EditControl))
            {
                FillFields(false);
            }
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.comboTable = new LanbeLia.Controls.Common.BComboBoxWithLabel();
            this.comboFields = new LanbeLia.Controls.Common.BComboBoxWithLabel();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(225, 85);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 78);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(288, 2);
            this.bevelLine1.TabIndex = 19;
            this.bevelLine1.TabStop = false;
            // 
            // comboTable
            // 
            this.comboTable.DataField = null;
            this.comboTable.DataTable = null;
            this.comboTable.EditControlWidth = 200;
            this.comboTable.IndexBased = false;
            this.comboTable.LabelText = "Table Name:";
            this.comboTable.Location = new System.Drawing.Point(3, 12);
            this.comboTable.Name = "comboTable";
            this.comboTable.Size = new System.Drawing.Size(280, 22);
            this.comboTable.TabIndex = 21;
            // 
            // comboFields
            // 
            this.comboFields.DataField = null;
            this.comboFields.DataTable = null;
            this.comboFields.EditControlWidth = 200;
            this.comboFields.IndexBased = false;
            this.comboFields.LabelText = "Field Name:";
            this.comboFields.Location = new System.Drawing.Point(3, 40);
            this.comboFields.Name = "comboFields";
            this.comboFields.Size = new System.Drawing.Size(280, 22);
            this.comboFields.TabIndex = 22;
            // 
            // GetSortFieldForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 120);
            this.Controls.Add(this.comboFields);
            this.Controls.Add(this.comboTable);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Name = "GetSortFieldForm";
            this.Text = "Select a Sort Field";
            this.ResumeLayout(false);
        }
    }
}
