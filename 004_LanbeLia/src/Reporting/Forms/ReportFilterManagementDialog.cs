/*
 * Lets the user choose saved report filters, given as rows with "name" and "filtersXMLData"
 * columns in a DataTable, and previews each chosen filter as HTML. The constructor fixes one of
 * two modes. Single mode uses a list box that leaves out deleted rows. Multiple mode uses a
 * two-table picker, and the chosen rows are those in its right-hand table. In either mode, a
 * selection change parses the row's XML through ReportFilterDialog.GetReportFiltersFromXMLString
 * and renders it into the web browser through UpdateFilterDescription. Each mode has its own
 * result properties; the other mode's properties return empty values. GetTableRowIndex maps list
 * positions back to table rows, because deleted rows stay in Rows but are missing from the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Reporting;
using MelveTor.Tools;
using MelveTor;

namespace LanbeLia.Reporting.Forms
{
    public class ReportFilterManagementDialog : Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Used only to build the HTML description of the parsed filters.
        /// </summary>
        private ReportFilterManager reportFilterManager;
        /// <summary>
        /// Source for both the list and the picker, and also the table that list positions are
        /// mapped back into.
        /// </summary>
        private DataTable tableFilters;
        private IReportView reportView;
        /// <summary>
        /// Set once by the constructor. It decides which control is visible and which result
        /// properties return data.
        /// </summary>
        private bool allowMultipleSelect = false;
        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private WebBrowser wbCurrentFilters;
        private BLabel lbCurrentFilter;
        private BListBox listFilters;
        private System.Windows.Forms.ColumnHeader name;
        private BLabel lbSelectText;
        private LanbeLia.Controls.Common.BTablePicker picker;

        /// <summary>
        /// Gets or sets the text for the right picker.
        /// </summary>
        public string RightPickerText
        {
            get
            {
                // Passes straight through to the picker's right-hand label.
                return this.picker.RightTableLabel;
            }
            set
            {
                this.picker.RightTableLabel = value;
            }
        }

        /// <summary>
        /// Gets the list of selected filter names for this dialog
        /// </summary>
        public List<string> SelectedFiltersNames
        {
            get
            {
                // Single mode returns an empty list, never null.
                if (!this.allowMultipleSelect)
                {
                    return new List<string>();
                }

                // Each row in the picker's right-hand table is one chosen filter, and its "name"
                // is converted with DataTools.ToType<string>.
                DataTable rightDataTable = this.picker.GetRightDataTable();

                List<string> itemList = new List<string>();
                foreach (DataRow row in rightDataTable.Rows)
                {
                    itemList.Add(DataTools.ToType<string>(row["name"]));
                }

                return itemList;
            }
        }

        /// <summary>
        /// Gets the name of the selected filters
        /// </summary>
        public string SelectedFiltersName
        {
            get
            {
                // Multiple mode returns string.Empty, because the list box is hidden and unused
                // there.
                if (this.allowMultipleSelect)
                {
                    return string.Empty;
                }

                if (this.listFilters.SelectedIndices.Count > 0)
                {
                    // The list position is mapped to its row in tableFilters, skipping deleted
                    // rows. An index past the last row yields an empty string instead of throwing.
                    int index = GetTableRowIndex(this.tableFilters, this.listFilters.SelectedIndices[0]);
                    if (index < this.tableFilters.Rows.Count)
                    {
                        return DataTools.ToType<string>(this.tableFilters.Rows[index]["name"]);
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the list of selected filter XMLs for this dialog
        /// </summary>
        public List<string> SelectedFiltersXMLs
        {
            get
            {
                // Single mode returns an empty list, matching SelectedFiltersNames.
                if (! this.allowMultipleSelect)
                {
                    return new List<string>();
                }

                // Same walk as SelectedFiltersNames, but it reads "filtersXMLData", so the two
                // lists line up by position.
                DataTable rightDataTable = this.picker.GetRightDataTable();

                List<string> itemList = new List<string>();
                foreach (DataRow row in rightDataTable.Rows)
                {
                    itemList.Add(DataTools.ToType<string>(row["filtersXMLData"]));
                }

                return itemList;
            }
        }

        /// <summary>
        /// Gets the XML of the selected filters
        /// </summary>
        public string SelectedFiltersXML
        {
            get
            {
                if (this.allowMultipleSelect)
                {
                    return string.Empty;
                }

                if (this.listFilters.SelectedIndices.Count > 0)
                {
                    // Uses the same mapping and bounds check as SelectedFiltersName, so the name
                    // and XML always come from one row.
                    int index = GetTableRowIndex(this.tableFilters, this.listFilters.SelectedIndices[0]);
                    if (index < this.tableFilters.Rows.Count)
                    {
                        return DataTools.ToType<string>(this.tableFilters.Rows[index]["filtersXMLData"]);
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Specify the reportview that gets updated when the user selects a filter
        /// </summary>
        /// <param name="allowMultipleSelect">If true, the multiple tables appear to select more than one filter</param>
        public ReportFilterManagementDialog(
            ReportFilterManager reportFilterManager,
            IReportView reportView,
            DataTable tableFilters,
            string selectText,
            bool allowMultipleSelect)
        {
            this.InitializeComponent();
            this.reportFilterManager = reportFilterManager;
            this.reportView = reportView;
            this.tableFilters = tableFilters;
            this.lbSelectText.Text = selectText;
            this.allowMultipleSelect = allowMultipleSelect;
            // Multiple mode binds the whole tableFilters to the picker with a single "name" column
            // and hides the list box.
            if (allowMultipleSelect)
            {
                //
                // Initialize the picker
                //
                this.picker.AddColumn("name", "Query Name", GridColumnTypes.TextBox, "name");
                this.picker.SetDataTable(tableFilters);
                // From here on, selection changes in either picker table update the description.
                this.picker.SelectionChanged += new LanbeLia.Controls.Common.OnSelectionChanged(picker_SelectionChanged);
                this.picker.Visible = true;
                this.listFilters.Visible = false;
            }
            else
            {
                //
                // Initialize the list
                // 
                foreach (DataRow row in tableFilters.Rows)
                {
                    // Deleted rows are left out, so list positions can differ from row indices.
                    // For rows [A, deleted B, C], the list shows A at 0 and C at 1.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        this.listFilters.Items.Add(DataTools.ToType<string>(row["name"]));
                    }
                }
                // The handler is attached before SelectedIndex is set to 0, so the first filter's
                // description appears as soon as the dialog opens.
                this.listFilters.SelectedIndexChanged += new EventHandler(listFilters_SelectedIndexChanged);
                if (this.listFilters.Items.Count > 0)
                {
                    this.listFilters.SelectedIndex = 0;
                }
                this.picker.Visible = false;
                this.listFilters.Visible = true;
            }
        }

        private void picker_SelectionChanged(bool leftTable, bool multipleSelection, DataRow selectedRow)
        {
            // A multiple selection shows a fixed text instead of parsing several filters.
            if (multipleSelection)
            {
                this.wbCurrentFilters.Navigate("about:blank");
                HtmlDocument doc = this.wbCurrentFilters.Document;
                doc.Write(string.Empty);
                this.wbCurrentFilters.DocumentText = "Multiple Selected";
            }
            else
            {
                // A null row clears the browser, using the same reset steps as
                // UpdateFilterDescription.
                if (selectedRow == null)
                {
                    this.wbCurrentFilters.Navigate("about:blank");
                    HtmlDocument doc = this.wbCurrentFilters.Document;
                    doc.Write(string.Empty);
                    this.wbCurrentFilters.DocumentText = string.Empty;
                    return;
                }

                string xml = DataTools.ToType<string>(selectedRow["filtersXMLData"]);
                string filterName = DataTools.ToType<string>(selectedRow["name"]);
                List<ReportFilter> filters;
                FilterConditionOperator masterFilterConditionOperatorValue;
                List<long> excludedPrintingProfileGroupIds;
                // Only the filters and the master operator are used for the preview; the excluded
                // group ids are discarded.
                ErrorCode err = ReportFilterDialog.GetReportFiltersFromXMLString(
                    xml, this.reportView, out filters, out masterFilterConditionOperatorValue,
                    filterName, out excludedPrintingProfileGroupIds, false);
                // On a parse error the message is shown and the previous description stays in the
                // browser.
                if (!err.Success)
                {
                    MiscTools.DisplayError(err, true, false);
                    return;
                }

                UpdateFilterDescription(filters, masterFilterConditionOperatorValue);
            }
        }

        private void listFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listFilters.SelectedIndices.Count > 0)
            {
                // Maps the visible position back to the row in tableFilters, skipping deleted
                // rows.
                int index = GetTableRowIndex(this.tableFilters, this.listFilters.SelectedIndices[0]);
                if (index < this.tableFilters.Rows.Count)
                {
                    string xml = DataTools.ToType<string>(this.tableFilters.Rows[index]["filtersXMLData"]);
                    string filterName = DataTools.ToType<string>(this.tableFilters.Rows[index]["name"]);
                    List<ReportFilter> filters;
                    FilterConditionOperator masterFilterConditionOperatorValue;
                    List<long> excludedPrintingProfileGroupIds;
                    ErrorCode err = ReportFilterDialog.GetReportFiltersFromXMLString(
                        xml, this.reportView, out filters, out masterFilterConditionOperatorValue,
                        filterName,
                        out excludedPrintingProfileGroupIds, false);
                    if (!err.Success)
                    {
                        MiscTools.DisplayError(err, true, false);
                        return;
                    }

                    UpdateFilterDescription(filters, masterFilterConditionOperatorValue);
                }
            }
        }

        /// <summary>
        /// Maps a list position to its row index in a filter table whose list skips deleted rows.
        /// Returns the row count when there is no such row.
        /// </summary>
        internal static int GetTableRowIndex(DataTable table, int listIndex)
        {
            // Counts down listIndex over rows that are not deleted. For rows [A, deleted B, C] and
            // listIndex 1: i=0 takes it to 0, i=1 is skipped, and i=2 returns 2. A listIndex that
            // is too large, or negative, falls through to Rows.Count, which callers reject with
            // index < Rows.Count.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i].RowState != DataRowState.Deleted)
                {
                    if (listIndex == 0)
                    {
                        return i;
                    }
                    listIndex--;
                }
            }
            return table.Rows.Count;
        }

        /// <summary>
        /// Resets the browser to a blank page and an empty document, then sets the HTML that
        /// reportFilterManager builds from the filters and the master operator.
        /// </summary>
        private void UpdateFilterDescription(List<ReportFilter> reportFilters, FilterConditionOperator masterFilterConditionOperatorValue)
        {
            this.wbCurrentFilters.Navigate("about:blank");
            HtmlDocument doc = this.wbCurrentFilters.Document;
            doc.Write(string.Empty);
            this.wbCurrentFilters.DocumentText =
                this.reportFilterManager.GetReportFilterDisplayString(reportFilters,
                masterFilterConditionOperatorValue, this.reportView);
        }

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
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.wbCurrentFilters = new System.Windows.Forms.WebBrowser();
            this.lbCurrentFilter = new LanbeLia.Controls.Common.BLabel();
            this.listFilters = new LanbeLia.Controls.Common.BListBox();
            this.name = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lbSelectText = new LanbeLia.Controls.Common.BLabel();
            this.picker = new LanbeLia.Controls.Common.BTablePicker();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(447, 400);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&Ok";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 0;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 392);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(611, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // wbCurrentFilters
            // 
            this.wbCurrentFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wbCurrentFilters.Location = new System.Drawing.Point(12, 211);
            this.wbCurrentFilters.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbCurrentFilters.Name = "wbCurrentFilters";
            this.wbCurrentFilters.Size = new System.Drawing.Size(611, 171);
            this.wbCurrentFilters.TabIndex = 12;
            // 
            // lbCurrentFilter
            // 
            this.lbCurrentFilter.AutoSize = true;
            this.lbCurrentFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbCurrentFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbCurrentFilter.Location = new System.Drawing.Point(12, 195);
            this.lbCurrentFilter.Name = "lbCurrentFilter";
            this.lbCurrentFilter.Size = new System.Drawing.Size(165, 13);
            this.lbCurrentFilter.TabIndex = 13;
            this.lbCurrentFilter.Text = "Selected report filter description:";
            // 
            // listFilters
            // 
            this.listFilters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listFilters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listFilters.Location = new System.Drawing.Point(12, 31);
            this.listFilters.Name = "listFilters";
            this.listFilters.OverrideDrawing = false;
            this.listFilters.Size = new System.Drawing.Size(428, 160);
            this.listFilters.TabIndex = 14;
            // 
            // name
            // 
            this.name.Text = "Saved Filters Name";
            this.name.Width = 300;
            // 
            // lbSelectText
            // 
            this.lbSelectText.AutoSize = true;
            this.lbSelectText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbSelectText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbSelectText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSelectText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbSelectText.Location = new System.Drawing.Point(12, 15);
            this.lbSelectText.Name = "lbSelectText";
            this.lbSelectText.Size = new System.Drawing.Size(139, 13);
            this.lbSelectText.TabIndex = 15;
            this.lbSelectText.Text = "Select report filters to load:";
            // 
            // picker
            // 
            this.picker.LeftTableLabel = "Available Queries";
            this.picker.Location = new System.Drawing.Point(12, 31);
            this.picker.Name = "picker";
            this.picker.RightTableLabel = "Queries To Export";
            this.picker.Size = new System.Drawing.Size(611, 160);
            this.picker.TabIndex = 16;
            this.picker.Visible = false;
            // 
            // ReportFilterManagementDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 437);
            this.Controls.Add(this.picker);
            this.Controls.Add(this.lbSelectText);
            this.Controls.Add(this.listFilters);
            this.Controls.Add(this.lbCurrentFilter);
            this.Controls.Add(this.wbCurrentFilters);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "ReportFilterManagementDialog";
            this.Text = "Select Report Filters To Load";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
