namespace Telsavel.Administration.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using LanbeLia.Controls;
    using LanbeLia.Controls.Common;
    using LanbeLia.Controls.Internal;
    using LanbeLia.Dialog.Base;

    using MelveTor;

    public class UnitListing : BRALANORForm
    {
        protected string searchIndexColumn;

        private DataTable _SearchDataTable;
        private DataRow _SelectedDataRow;
        private IEnumerable<string> _HiddenColumns;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private BButton btnClear;
        private BevelLine bevelLine1;
        private OkCancel okCancel1;
        private BDataGridViewReadOnly gridSearchResults;
        private TextBox searchTextBox;
        private Label label1;

        public DataTable SearchDataTable
        {
            get
            {
                return _SearchDataTable;
            }
            set
            {
                if (_SearchDataTable == value)
                {
                    return;
                }

                _SearchDataTable = value;
            }
        }

        public DataRow SelectedDataRow
        {
            get
            {
                return _SelectedDataRow;
            }
            set
            {
                if (_SelectedDataRow == value)
                {
                    return;
                }

                _SelectedDataRow = value;
            }
        }

        public IEnumerable<string> HiddenColumns
        {
            get
            {
                return _HiddenColumns;
            }
            set
            {
                if (_HiddenColumns == value)
                {
                    return;
                }

                _HiddenColumns = value;
            }
        }

        private string _InitialSearchString = string.Empty;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InitialSearchString
        {
            get
            {
                return _InitialSearchString;
            }
            set
            {
                if (_InitialSearchString == value)
                {
                    return;
                }
                _InitialSearchString = value;
            }
        }

        public UnitListing(DataTable searchDataTable)
            : this(searchDataTable, string.Empty, string.Empty, null)
        {
        }

        public UnitListing(DataTable searchDataTable, string initialSearchText, string searchColumnName)
            : this(searchDataTable, initialSearchText, searchColumnName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitListing"/> class.
        /// </summary>
        /// <param name="searchDataTable">The <see cref="DataTable" /> that is to be displayed.</param>
        /// <param name="initialSearchText">The initial search text.</param>
        /// <param name="searchColumnName">Name of the <see cref="DataColumn" /> that the <see cref="DataRow" />s are to be filtered against.</param>
        /// <param name="hiddenColumns">A collection of columns to hide in the search results grid.</param>
        public UnitListing(
            DataTable searchDataTable,
            string initialSearchText,
            string searchColumnName,
            IEnumerable<string> hiddenColumns)
        {
            InitializeComponent();

            this._SearchDataTable = searchDataTable;
            this._InitialSearchString = initialSearchText;
            this.searchIndexColumn = searchColumnName;
            HiddenColumns = hiddenColumns;

            btnClear.Click += btnClear_Click;
            gridSearchResults.DoubleClick += gridSearchResults_DoubleClick;
            gridSearchResults.KeyDown += gridSearchResults_KeyDown;
            searchTextBox.TextChanged += searchTextBox_TextChanged;

            _SearchDataTable.DefaultView.Sort = "[Unit Name]";
            AddTableColumns();
        }

        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            _SearchDataTable.DefaultView.RowFilter = string.Format("[Unit Name] LIKE '%{0}%'", EscapeLikeValue(searchTextBox.Text));
        }

        /// <summary>
        /// Escapes a value for use inside a LIKE pattern of a <see cref="DataView"/> row filter.
        /// </summary>
        /// <param name="value">The raw value.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(value.Length);
            foreach (char character in value)
            {
                switch (character)
                {
                    case '\'':
                        builder.Append("''");
                        break;
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        builder.Append('[').Append(character).Append(']');
                        break;
                    default:
                        builder.Append(character);
                        break;
                }
            }

            return builder.ToString();
        }

        private void gridSearchResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                okCancel1_OkClicked(sender, new EventArgs());
            }
        }

        private void gridSearchResults_DoubleClick(object sender, EventArgs e)
        {
            okCancel1_OkClicked(sender, e);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            SelectedDataRow = null;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// OK clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            if (gridSearchResults.SelectedRows.Count != 1)
            {
                SelectedDataRow = null;
            }
            else
            {
                SelectedDataRow = (gridSearchResults.SelectedRows[0].DataBoundItem as DataRowView).Row;
            }

            Close();
        }

        /// <summary>
        /// Cancel clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            SelectedDataRow = null;
            Close();
        }

        /// <summary>
        /// Add the <see cref="DataGridViewColumn"/>s to the <see cref="BDataGridViewReadOnly"/>.
        /// </summary>
        private void AddTableColumns()
        {
            foreach (DataColumn column in _SearchDataTable.Columns)
            {
                if (column.DataType == typeof(double) || column.DataType == typeof(decimal))
                {
                    var newColumn = BDoubleBufferDataGridView.GetNewColumnFromType(GridColumnTypes.NumberBox);
                    newColumn.Name = column.ColumnName;
                    newColumn.DataPropertyName = column.ColumnName;
                    ((DataGridViewBNumberBoxColumn)newColumn).InputType = DataGridViewBNumberBoxColumn.NumEditType.Double;
                    gridSearchResults.Columns.Add(newColumn);
                }
                else if (column.DataType == typeof(int) || column.DataType == typeof(long))
                {
                    var newColumn = BDoubleBufferDataGridView.GetNewColumnFromType(GridColumnTypes.NumberBox);
                    newColumn.Name = column.ColumnName;
                    newColumn.DataPropertyName = column.ColumnName;
                    ((DataGridViewBNumberBoxColumn)newColumn).DecimalPlaces = 0;
                    ((DataGridViewBNumberBoxColumn)newColumn).InputType = DataGridViewBNumberBoxColumn.NumEditType.Integer;
                    gridSearchResults.Columns.Add(newColumn);
                }
                else if (column.DataType == typeof(DateTime))
                {
                    var newColumn = BDoubleBufferDataGridView.GetNewColumnFromType(GridColumnTypes.DateBox);
                    newColumn.Name = column.ColumnName;
                    newColumn.DataPropertyName = column.ColumnName;
                    gridSearchResults.Columns.Add(newColumn);
                }
                else
                {
                    var newColumn = BDoubleBufferDataGridView.GetNewColumnFromType(GridColumnTypes.TextBox);
                    newColumn.Name = column.ColumnName;
                    newColumn.DataPropertyName = column.ColumnName;
                    gridSearchResults.Columns.Add(newColumn);
                }
            }

            int columnWidths = 0;
            bool islocked = false;

            foreach (DataGridViewColumn column in gridSearchResults.Columns)
            {
                if (HiddenColumns != null && HiddenColumns.Any(col => col.EqualsIgnoreCase(column.Name)))
                {
                    column.Visible = false;
                }

                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                if (column.Visible)
                {
                    columnWidths += column.Width;

                    if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                    {
                        islocked = true;
                    }
                }
            }

            if (columnWidths < Width && !islocked)
            {
                foreach (DataGridViewColumn column in gridSearchResults.Columns)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    column.FillWeight = column.Width;
                }
            }

            gridSearchResults.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
        }

        private void SetInitialSearchPosition()
        {
            for (int i = 0; i < gridSearchResults.Rows.Count; i++)
            {
                if (gridSearchResults.Rows[i].Cells[searchIndexColumn].Value.ToString()
                    .StartsWith(InitialSearchString, StringComparison.InvariantCultureIgnoreCase))
                {
                    gridSearchResults.CurrentCell = gridSearchResults[searchIndexColumn, i];
                    gridSearchResults.Select();
                    return;
                }
            }
        }

        /// <summary>
        /// On Load.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            gridSearchResults.DataSource = _SearchDataTable;

            if (!string.IsNullOrEmpty(InitialSearchString))
            {
                SetInitialSearchPosition();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.btnClear = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.gridSearchResults = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridSearchResults)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 241);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ForeColor = System.Drawing.Color.Black;
            this.btnClear.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.ImageIndex = 0;
            this.btnClear.Location = new System.Drawing.Point(12, 268);
            this.btnClear.Name = "btnClear";
            this.btnClear.ReadOnly = false;
            this.btnClear.Size = new System.Drawing.Size(121, 23);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "C&lear Field";
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClear.UseVisualStyleBackColor = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 260);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(536, 2);
            this.bevelLine1.TabIndex = 8;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(373, 261);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 3;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // gridSearchResults
            // 
            this.gridSearchResults.AllowUserToAddRows = false;
            this.gridSearchResults.AllowUserToDeleteRows = false;
            this.gridSearchResults.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridSearchResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridSearchResults.BackgroundColor = System.Drawing.Color.Silver;
            this.gridSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridSearchResults.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSearchResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridSearchResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSearchResults.EnableHeadersVisualStyles = false;
            this.gridSearchResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSearchResults.GridColor = System.Drawing.Color.Silver;
            this.gridSearchResults.Location = new System.Drawing.Point(12, 33);
            this.gridSearchResults.MultiSelect = false;
            this.gridSearchResults.Name = "gridSearchResults";
            this.gridSearchResults.ReadOnly = true;
            this.gridSearchResults.RowHeadersVisible = false;
            this.gridSearchResults.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridSearchResults.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridSearchResults.RowTemplate.Height = 18;
            this.gridSearchResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSearchResults.Size = new System.Drawing.Size(536, 221);
            this.gridSearchResults.TabIndex = 1;
            this.gridSearchResults.UseFullCustomPainting = false;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(65, 6);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(138, 21);
            this.searchTextBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Search: ";
            // 
            // UnitListing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 303);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.gridSearchResults);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "UnitListing";
            this.Text = "Search Results";
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.gridSearchResults, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.searchTextBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridSearchResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
