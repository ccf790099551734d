/*
 * Presents a picker over a table of units. The constructor turns each DataRow into a UnitDisplay,
 * sorts the list by state, county and name, and keeps it as the master list. FillListView filters
 * the master list by the search box's space-separated terms and binds the result to the grid
 * through gridBindingSource. The SelectedUnit setter, the grid's SelectionChanged, double-click
 * and Enter all feed the same selection, which also drives the Current Unit field. Callers read
 * the public Selected* properties after the dialog closes.
 */
namespace LanbeLia.Web.Common
{
    using LanbeLia.Controls;
    using LanbeLia.Controls.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    public class ChangeIsUnitForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Only assigned through the SelectedUnit setter, which never stores null, so once a unit
        /// is chosen it stays set even if a later search filters it out of the grid.
        /// </summary>
        private ChangeIsUnitForm.UnitDisplay _SelectedUnit;
        private IContainer components;
        private BevelLine bevelLine1;
        private BLabel bLabel1;
        private BLabel bLabel2;
        private BReadOnlyField bReadOnlyField1;
        private BTextBox tbSearch;
        private BDataGridViewReadOnly gridUnits;
        private BButton btnOk;
        private BButton btnCancel;
        private DataGridViewTextBoxColumn UnitName;
        private DataGridViewTextBoxColumn CountyName;
        private DataGridViewTextBoxColumn State;
        private DataGridViewTextBoxColumn UnitId;

        /// <summary>
        /// The public accessors read SelectedUnit directly and require that a unit has been
        /// selected; before that, SelectedUnit is null.
        /// </summary>
        public string SelectedUnitName
        {
            get
            {
                return this.SelectedUnit.UnitName;
            }
        }

        public long SelectedUnitID
        {
            get
            {
                return this.SelectedUnit.UnitId;
            }
        }

        public string SelectedUnitCountyName
        {
            get
            {
                return this.SelectedUnit.CountyName;
            }
        }

        public string SelectedUnitState
        {
            get
            {
                return this.SelectedUnit.State;
            }
        }

        private ChangeIsUnitForm.UnitDisplay SelectedUnit
        {
            get
            {
                return this._SelectedUnit;
            }
            set
            {
                // Null and the already-selected instance are ignored; the reference comparison is
                // what ends the nested call from gridUnits_SelectionChanged.
                if (value == null || ((object)this._SelectedUnit) == ((object)value))
                    return;
                // IndexOf uses reference equality, since UnitDisplay does not override Equals, and
                // it searches the filtered list bound to the grid, whose order matches the grid
                // rows; a unit outside the current filter is ignored.
                int index = this.gridBindingSource.DataSource.ToType<List<ChangeIsUnitForm.UnitDisplay>>().IndexOf(value);
                if (index < 0)
                    return;
                // Stored before the row is selected, because selecting the row raises
                // SelectionChanged, which sets SelectedUnit again; with the field already
                // assigned, that nested call returns at the reference check.
                this._SelectedUnit = value;
                this.gridUnits.Rows[index].Selected = true;
                this.bReadOnlyField1.Text = this._SelectedUnit.ToString();
            }
        }

        public int UserType
        {
            get
            {
                return this.SelectedUnit.UserType;
            }
        }

        public bool HasFinancialAccess
        {
            get
            {
                return this.SelectedUnit.HasFinancialAccess;
            }
        }

        /// <summary>
        /// Holds every unit in sorted order; FillListView builds a new filtered list from it each
        /// time and never changes it.
        /// </summary>
        private List<ChangeIsUnitForm.UnitDisplay> masterUnitList = new List<ChangeIsUnitForm.UnitDisplay>();
        /// <summary>
        /// Its DataSource is the current filtered list, which the SelectedUnit setter searches for
        /// row indices.
        /// </summary>
        private BindingSource gridBindingSource = new BindingSource();

        /// <summary>
        /// Creates the dialog with no units, so the grid stays empty.
        /// </summary>
        public ChangeIsUnitForm()
        {
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Passes 0 as the id to preselect; unless some unit has id 0, the first row ends up
        /// selected.
        /// </summary>
        public ChangeIsUnitForm(DataTable unitTable)
            : this(unitTable, 0L)
        {
        }

        public ChangeIsUnitForm(DataTable unitTable, long selectedUnitId)
        {
            this.InitializeComponent();
            this.Init();
            // UnitName, CountyName, State and UnitID columns are required; UserType and
            // HasFinancialAccess fall back to 0 and false when the table lacks those columns.
            // Sorting is by State, then CountyName, then UnitName, so units in one state are
            // grouped by county and then ordered by name.
            this.masterUnitList = unitTable.Rows.Cast<DataRow>().Select<DataRow, ChangeIsUnitForm.UnitDisplay>(unit => new ChangeIsUnitForm.UnitDisplay()
            {
                UnitName = unit["UnitName"].ToType<string>(),
                CountyName = unit["CountyName"].ToType<string>(),
                State = unit["State"].ToType<string>(),
                UnitId = unit["UnitID"].ToType<long>(),
                UserType = !unit.Table.Columns.Contains("UserType") ? 0 : unit["UserType"].ToType<int>(),
                HasFinancialAccess = !unit.Table.Columns.Contains("HasFinancialAccess") ? false : unit["HasFinancialAccess"].ToType<bool>()
            }).OrderBy<ChangeIsUnitForm.UnitDisplay, string>(u => u.State).ThenBy<ChangeIsUnitForm.UnitDisplay, string>(u => u.CountyName).ThenBy<ChangeIsUnitForm.UnitDisplay, string>(u => u.UnitName).ToList<ChangeIsUnitForm.UnitDisplay>();
            // An empty table skips FillListView, leaving the grid unbound and nothing selected.
            if (this.masterUnitList.Count == 0)
                return;
            this.FillListView(new long?(selectedUnitId));
        }

        /// <summary>
        /// Must run after InitializeComponent, since it attaches handlers to the controls that
        /// method creates.
        /// </summary>
        private void Init()
        {
            this.tbSearch.TextChanged += new EventHandler(this.tbSearch_TextChanged);
            this.gridUnits.SelectionChanged += new EventHandler(this.gridUnits_SelectionChanged);
            this.gridUnits.DoubleClick += new EventHandler(this.gridUnits_DoubleClick);
            this.gridUnits.KeyPress += new KeyPressEventHandler(this.gridUnits_KeyPress);
            this.gridUnits.KeyDown += new KeyEventHandler(this.gridUnits_KeyDown);
            this.gridUnits.KeyUp += new KeyEventHandler(this.gridUnits_KeyUp);
            this.btnCancel.Click += new EventHandler(this.CloseForm);
            this.btnOk.Click += new EventHandler(this.CloseForm);
        }

        private void gridUnits_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Return is marked handled on key-down and key-up so that only gridUnits_KeyPress acts on
        /// Enter.
        /// </summary>
        private void gridUnits_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            e.Handled = true;
        }

        private void gridUnits_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter accepts the highlighted row, the same as a double-click.
            if (e.KeyChar != '\r')
                return;
            e.Handled = true;
            if (this.gridUnits.SelectedRows.Count <= 0)
                return;
            this.SelectedUnit = this.gridUnits.SelectedRows[0].DataBoundItem as ChangeIsUnitForm.UnitDisplay;
            // Because the setter ignores null, this is true only when no unit has been selected at
            // all; otherwise the last selected unit is kept and accepted.
            if (this.SelectedUnit == null)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void gridUnits_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridUnits.SelectedRows.Count <= 0)
                return;
            this.SelectedUnit = this.gridUnits.SelectedRows[0].DataBoundItem as ChangeIsUnitForm.UnitDisplay;
            if (this.SelectedUnit == null)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Rebuilds the grid's list from masterUnitList using the current search text, then selects
        /// the unit whose id equals selectedUnitId, or the first row when none matches; a null id
        /// never matches.
        /// </summary>
        private void FillListView(long? selectedUnitId)
        {
            this.gridUnits.Rows.Clear();
            List<ChangeIsUnitForm.UnitDisplay> filteredUnits = new List<ChangeIsUnitForm.UnitDisplay>();
            // Text is split on single spaces and terms failing HasValue are dropped.
            string[] searchTerms = this.tbSearch.Text.Split(new char[1]
            {
        ' '
            }).Where<string>(t => t.HasValue()).ToArray<string>();
            int selectedRowIndex = 0;
            int filteredIndex = 0;
            foreach (ChangeIsUnitForm.UnitDisplay unit in this.masterUnitList)
            {
                // A unit is kept when every term occurs in at least one of name, county, state or
                // id, and no terms keeps every unit. For example, 'oak tx' keeps 'Oak Ridge' in
                // county 'Polk', state 'TX', but not the same unit in state 'OK'.
                if (searchTerms == null || searchTerms.Length == 0 || searchTerms.All<string>(term =>
                {
                    if (!this.StringContainsSearchTerm(unit.UnitName, term) && !this.StringContainsSearchTerm(unit.CountyName, term) && !this.StringContainsSearchTerm(unit.State, term))
                        return this.StringContainsSearchTerm(unit.UnitId.ToString(CultureInfo.CurrentCulture), term);
                    return true;
                }))
                {
                    filteredUnits.Add(unit);
                    // selectedRowIndex is the selected unit's position within the filtered list, not the
                    // master list, so it can serve as a grid row offset.
                    if (unit.UnitId == selectedUnitId)
                        selectedRowIndex = filteredIndex;
                    ++filteredIndex;
                }
            }
            this.gridBindingSource.DataSource = filteredUnits;
            this.gridUnits.DataSource = this.gridBindingSource;
            // With no match this assigns null, which the setter ignores, and selectedRowIndex is
            // still 0, so either branch below selects the first row.
            this.SelectedUnit = filteredUnits.FirstOrDefault<ChangeIsUnitForm.UnitDisplay>(u =>
            {
                return u.UnitId == selectedUnitId;
            });
            if (this.SelectedUnit == null)
                this.SelectFirstRow();
            else
                this.SelectRowInGrid(selectedRowIndex);
        }

        /// <summary>
        /// Null or empty input never matches; the comparison ignores case under the invariant
        /// culture, so 'pOL' is found in 'Polk'.
        /// </summary>
        private bool StringContainsSearchTerm(string input, string searchTerm)
        {
            if (input.IsNullOrEmpty())
                return false;
            return input.IndexOf(searchTerm, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        private void SelectFirstRow()
        {
            if (this.gridUnits.Rows.Count == 0)
                return;
            this.gridUnits.Rows[0].Selected = true;
        }

        private void SelectRowInGrid(int gridRowOffset)
        {
            // An offset past the last row is ignored.
            if (this.gridUnits.Rows.Count <= gridRowOffset)
                return;
            this.gridUnits.Rows[gridRowOffset].Selected = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus starts in the search box so typing filters at once.
            this.tbSearch.Focus();
        }

        /// <summary>
        /// The buttons' DialogResult values, set in InitializeComponent, decide the result the
        /// dialog closes with.
        /// </summary>
        private void CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridUnits_SelectionChanged(object sender, EventArgs e)
        {
            // Copies the grid's highlighted row into SelectedUnit and the Current Unit field;
            // before any unit is chosen it falls back to selecting the first row.
            if (this.gridUnits.SelectedRows.Count > 0)
                this.SelectedUnit = this.gridUnits.SelectedRows[0].DataBoundItem as ChangeIsUnitForm.UnitDisplay;
            if (this.SelectedUnit == null)
                this.SelectFirstRow();
            this.bReadOnlyField1.Text = this.SelectedUnit == null ? "[None Selected]" : this.SelectedUnit.ToString();
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Each change refilters with no id to keep, so the first matching row becomes
            // selected.
            this.FillListView(new long?());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column's DataPropertyName must match a UnitDisplay property name for binding to
        /// fill it, and btnOk is set as the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle gridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle gridViewCellStyle3 = new DataGridViewCellStyle();
            this.bevelLine1 = new BevelLine();
            this.bLabel1 = new BLabel();
            this.bLabel2 = new BLabel();
            this.bReadOnlyField1 = new BReadOnlyField();
            this.tbSearch = new BTextBox();
            this.gridUnits = new BDataGridViewReadOnly();
            this.btnOk = new BButton();
            this.btnCancel = new BButton();
            this.UnitName = new DataGridViewTextBoxColumn();
            this.CountyName = new DataGridViewTextBoxColumn();
            this.State = new DataGridViewTextBoxColumn();
            this.UnitId = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.gridUnits).BeginInit();
            this.SuspendLayout();
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 241);
            this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 346);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(456, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(70, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Current Unit:";
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel2.FlatStyle = FlatStyle.System;
            this.bLabel2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(38, 37);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(44, 13);
            this.bLabel2.TabIndex = 3;
            this.bLabel2.Text = "Search:";
            this.bReadOnlyField1.AutoSize = true;
            this.bReadOnlyField1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bReadOnlyField1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.bReadOnlyField1.ForeColor = System.Drawing.Color.Navy;
            this.bReadOnlyField1.Location = new System.Drawing.Point(88, 15);
            this.bReadOnlyField1.Name = "bReadOnlyField1";
            this.bReadOnlyField1.Size = new System.Drawing.Size(84, 13);
            this.bReadOnlyField1.TabIndex = 4;
            this.bReadOnlyField1.Text = "[None Selected]";
            this.bReadOnlyField1.UseMnemonic = false;
            this.tbSearch.BackColor = System.Drawing.SystemColors.Window;
            this.tbSearch.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tbSearch.ForeColor = System.Drawing.Color.Maroon;
            this.tbSearch.Location = new System.Drawing.Point(91, 34);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.ScrollBars = ScrollBars.Vertical;
            this.tbSearch.Size = new System.Drawing.Size(176, 21);
            this.tbSearch.TabIndex = 7;
            this.gridUnits.AllowUserToAddRows = false;
            this.gridUnits.AllowUserToDeleteRows = false;
            this.gridUnits.AllowUserToResizeRows = false;
            gridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(236, 245, 251);
            this.gridUnits.AlternatingRowsDefaultCellStyle = gridViewCellStyle1;
            this.gridUnits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridUnits.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridUnits.BackgroundColor = System.Drawing.Color.Silver;
            this.gridUnits.BorderStyle = BorderStyle.Fixed3D;
            this.gridUnits.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(207, 221, 240);
            gridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            gridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            gridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.gridUnits.ColumnHeadersDefaultCellStyle = gridViewCellStyle2;
            this.gridUnits.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUnits.Columns.AddRange(new DataGridViewColumn[4]
            {
        (DataGridViewColumn) this.UnitName,
        (DataGridViewColumn) this.CountyName,
        (DataGridViewColumn) this.State,
        (DataGridViewColumn) this.UnitId
            });
            this.gridUnits.EnableHeadersVisualStyles = false;
            this.gridUnits.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gridUnits.GridColor = System.Drawing.Color.Silver;
            this.gridUnits.Location = new System.Drawing.Point(12, 61);
            this.gridUnits.MultiSelect = false;
            this.gridUnits.Name = "gridUnits";
            this.gridUnits.ReadOnly = true;
            this.gridUnits.RowHeadersVisible = false;
            this.gridUnits.RowLineCount = 1;
            gridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridUnits.RowsDefaultCellStyle = gridViewCellStyle3;
            this.gridUnits.RowTemplate.Height = 18;
            this.gridUnits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridUnits.Size = new System.Drawing.Size(452, 279);
            this.gridUnits.TabIndex = 8;
            this.gridUnits.UseFullCustomPainting = false;
            this.btnOk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOk.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnOk.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(308, 354);
            this.btnOk.Name = "btnOk";
            this.btnOk.ReadOnly = false;
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(389, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.UnitName.DataPropertyName = "UnitName";
            this.UnitName.FillWeight = 250f;
            this.UnitName.HeaderText = "Unit Name";
            this.UnitName.Name = "UnitName";
            this.UnitName.ReadOnly = true;
            this.CountyName.DataPropertyName = "CountyName";
            this.CountyName.FillWeight = 150f;
            this.CountyName.HeaderText = "County";
            this.CountyName.Name = "CountyName";
            this.CountyName.ReadOnly = true;
            this.State.DataPropertyName = "State";
            this.State.HeaderText = "State";
            this.State.Name = "State";
            this.State.ReadOnly = true;
            this.UnitId.DataPropertyName = "UnitId";
            this.UnitId.HeaderText = "Unit ID";
            this.UnitId.Name = "UnitId";
            this.UnitId.ReadOnly = true;
            this.AcceptButton = (IButtonControl)this.btnOk;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 388);
            this.Controls.Add((System.Windows.Forms.Control)this.btnCancel);
            this.Controls.Add((System.Windows.Forms.Control)this.btnOk);
            this.Controls.Add((System.Windows.Forms.Control)this.gridUnits);
            this.Controls.Add((System.Windows.Forms.Control)this.tbSearch);
            this.Controls.Add((System.Windows.Forms.Control)this.bReadOnlyField1);
            this.Controls.Add((System.Windows.Forms.Control)this.bLabel2);
            this.Controls.Add((System.Windows.Forms.Control)this.bLabel1);
            this.Controls.Add((System.Windows.Forms.Control)this.bevelLine1);
            this.Name = nameof(ChangeIsUnitForm);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Set Active Unit";
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.bevelLine1, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.bLabel1, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.bLabel2, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.bReadOnlyField1, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.tbSearch, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.gridUnits, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.btnOk, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.btnCancel, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.llHelpVideo, 0);
            ((ISupportInitialize)this.gridUnits).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private class UnitDisplay
        {
            /// <summary>
            /// Starts at -1 until the constructor's projection sets it from the row.
            /// </summary>
            private long _UnitId = -1L;
            private int _UserType;
            private bool _HasFinancialAccess;

            public string UnitName { get; set; }

            public string CountyName { get; set; }

            public string State { get; set; }

            public long UnitId
            {
                get
                {
                    return this._UnitId;
                }
                set
                {
                    if (this._UnitId == value)
                        return;
                    this._UnitId = value;
                }
            }

            public int UserType
            {
                get
                {
                    return this._UserType;
                }
                set
                {
                    if (this._UserType == value)
                        return;
                    this._UserType = value;
                }
            }

            public bool HasFinancialAccess
            {
                get
                {
                    return this._HasFinancialAccess;
                }
                set
                {
                    if (this._HasFinancialAccess == value)
                        return;
                    this._HasFinancialAccess = value;
                }
            }

            /// <summary>
            /// Text for the Current Unit field: the name alone, or name and county as in 'Oak
            /// Ridge, Polk' when CountyName passes HasValue.
            /// </summary>
            public override string ToString()
            {
                string unitName = this.UnitName;
                if (this.CountyName.HasValue())
                    unitName = unitName + ", " + this.CountyName;
                return unitName;
            }
        }
    }
}
