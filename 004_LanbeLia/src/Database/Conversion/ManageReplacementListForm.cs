/*
 * Lets the user edit replacement rules, each mapping an old value to a new value for one table and
 * column and optionally one enum value, stored as rows of the DataTable passed in. The constructor
 * wraps every DataRow in a ReplacementListRowModel and wires the controls. Callers may register
 * tables with AddTableColumns or AddEnumTable before the form loads to narrow what is offered.
 * OnLoad fills the table combo, which fills the column and enum combos, and each of these rebinds
 * the grid through GetFilteredRowModels. Adding, deleting and importing change both the model list
 * and the DataTable so the two stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using MelveTor.Collections;
using MelveTor.Data.SqlClient;
using MelveTor.Processes.ReplacementList;
using MelveTor.Tools;
using LanbeLia.Tools;

namespace LanbeLia.Database.Conversion
{
    public class ManageReplacementListForm : BRALANORForm
    {
        #region Properties

        public string SelectedTableName
        {
            // Empty when nothing is selected, so filters and new rows then use an empty table
            // name.
            get { return cbTables.Text; }
        }

        public string SelectedColumnName
        {
            get { return cbColumns.Text; }
        }

        /// <summary>
        /// Null when the enum combo has no selected value, as after cbTables_SelectedIndexChanged
        /// clears its data source for a table without an enum type.
        /// </summary>
        public int? SelectedEnumValue
        {
            get
            {
                return cbEnumType.SelectedValue == null ? null : (int?)cbEnumType.SelectedValue.ToType<int>();
            }
        }
        #endregion

        #region Custom Variables

        private DataSet _DataSet;
        private DataTable _ReplacementListTable;

        /// <summary>
        /// Table name to offered column names, case-insensitive, rebuilt by SetTableColumnMappings
        /// each time the show-all choice changes.
        /// </summary>
        private Dictionary<string, List<string>> _tableColumnMappings;
        /// <summary>
        /// Filled only by AddTableColumns and AddEnumTable; when it stays empty the form offers
        /// every table and column.
        /// </summary>
        private Dictionary<string, List<string>> _manualColumnMappings = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Tables whose rules carry an enum value; the type fills the enum combo, parses imported
        /// enum text and names enum values on export.
        /// </summary>
        private Dictionary<string, Type> _tableEnumTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        LorreviaProvider _Provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

        /// <summary>
        /// Holds one model per row of _ReplacementListTable, each wrapping its DataRow; every add
        /// or delete must update this list and the table together or the grid and the saved data
        /// diverge.
        /// </summary>
        private List<ReplacementListRowModel> _replacementListRowModels = new List<ReplacementListRowModel>();
        #endregion

        #region Construtors

        public ManageReplacementListForm(DataSet dataset, DataTable replacementListTable)
        {
            // Controls must exist before the handlers below are attached to them.
            InitializeComponent();
            _DataSet = dataset;
            _ReplacementListTable = replacementListTable;

            cbTables.SelectedIndexChanged += cbTables_SelectedIndexChanged;
            cbColumns.SelectedIndexChanged += cbColumns_SelectedIndexChanged;
            cbEnumType.SelectedIndexChanged += cbEnumType_SelectedIndexChanged;
            ckShowAllColumns.CheckedChanged += ckShowAllColumns_CheckedChanged;
            btnAdd.Click += btnAdd_Click;
            columnDelete.MouseClick += columnDelete_MouseClick;
            btnImportExport.AddMenuItem("Import Selected Column", ImportSelectedColumn);
            btnImportExport.AddMenuItem("Import Selected Table", ImportSelectedTable);
            btnImportExport.AddMenuItem("Import All Tables", ImportAll);
            btnImportExport.AddMenuSeparator();
            btnImportExport.AddMenuItem("Export Selected Column", ExportSelectedColumn);
            btnImportExport.AddMenuItem("Export Selected Table", ExportSelectedTable);
            btnImportExport.AddMenuItem("Export All Tables", ExportAll);

            // Runs last so the model list is built from the table just stored.
            SetupBindings();
        }

        /// <summary>
        /// Limits the table and column lists to the given table and columns
        /// </summary>
        public void AddTableColumns(string tableName, params string[] columnNames)
        {
            // Dictionary.Add throws ArgumentException for a table already registered, including
            // one differing only in case, since the dictionary ignores case.
            _manualColumnMappings.Add(tableName, columnNames.ToList());
        }

        public void AddEnumTable(string tableName, Type enumType, params string[] columnNames)
        {
            // Registers the columns and the enum type under the same table key; a second call for
            // the same table throws, and calling this after AddTableColumns for that table also
            // throws.
            _manualColumnMappings.Add(tableName, columnNames.ToList());
            _tableEnumTypes.Add(tableName, enumType);
        }
        #endregion

        #region Methods

        private void SetupBindings()
        {
            // Fails before any model is built when no replacement table is given.
            if (_ReplacementListTable == null)
                throw new ArgumentException("DataSet doesn't contain ReplacementList table.", "dataSet");

            _replacementListRowModels = GetRowModels(_ReplacementListTable);
        }

        private List<ReplacementListRowModel> GetRowModels(DataTable replacementListTable)
        {
            return replacementListTable.Rows.Cast<DataRow>().Select(r => new ReplacementListRowModel(r)).ToList();
        }

        /// <summary>
        /// With showAllColumns every table but ReplacementList is offered with all its columns;
        /// otherwise only registered tables present in the DataSet, each limited to its registered
        /// columns that really exist. Example: a registration of "Orders" with "Status" and "Nope"
        /// offers Orders with just Status. Setting index 0 fires cbTables_SelectedIndexChanged,
        /// which fills the dependent combos; with no tables the list is empty and setting index 0
        /// throws.
        /// </summary>
        private void SetTableColumnMappings(bool showAllColumns)
        {
            //if we want all columns, use them, if not include only the columns that are manually set
            if (showAllColumns)
            {
                //get all tables and columns
                _tableColumnMappings = _DataSet.Tables.OfType<DataTable>()
                    .Where(x => x.TableName != "ReplacementList")
                    .ToDictionary(x => x.TableName, y => y.Columns.OfType<DataColumn>().Select(z => z.ColumnName).ToList(), StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                var manualTables = _manualColumnMappings.Keys.ToArray();

                //get tables that are set as manual
                _tableColumnMappings = _DataSet.Tables.OfType<DataTable>()
                    .Where(x => x.TableName != "ReplacementList" && manualTables.Contains(x.TableName, StringComparer.OrdinalIgnoreCase))
                    .ToDictionary(x => x.TableName, y => y.Columns.OfType<DataColumn>().Where(c => _manualColumnMappings[y.TableName].Contains(c.ColumnName, StringComparer.OrdinalIgnoreCase)).Select(z => z.ColumnName).ToList(), StringComparer.OrdinalIgnoreCase);
            }

            cbTables.Items.Clear();
            cbTables.Items.AddRange(_tableColumnMappings.Keys.OrderBy(x => x).ToArray());
            cbTables.SelectedIndex = 0;
        }

        private void BindGrid()
        {
            // Shows only rules for the selected table, column and enum value, in a sortable list.
            gridReplacementList.DataSource = GetFilteredRowModels(selectedTable: true, selectedColumn: true).ToSortableBindingList();
        }

        private void AddReplacementListRow()
        {
            // NewRow only creates a detached row; it joins the table at the Rows.Add below.
            var dataRow = _ReplacementListTable.NewRow();
            var rowModel = new ReplacementListRowModel(dataRow);

            rowModel.Guid = GuidTools.NewGuid();
            rowModel.DateTimeCreated = rowModel.DateTimeModified = DateTime.Now;
            rowModel.TableName = SelectedTableName;
            rowModel.ColumnName = SelectedColumnName;
            rowModel.OldValue = string.Empty;
            rowModel.NewValue = string.Empty;

            // Rules for tables without an enum type keep whatever EnumValue the new row defaults
            // to.
            if (SelectedEnumValue != null)
                rowModel.EnumValue = SelectedEnumValue;

            _replacementListRowModels.Add(rowModel);
            _ReplacementListTable.Rows.Add(dataRow);
            BindGrid();
        }

        private void DeleteReplacementListRow(ReplacementListRowModel rowModel)
        {
            // The model is dropped as well, so filters, exports and import matching no longer see
            // the rule.
            rowModel.DataRow.Delete();
            _replacementListRowModels.Remove(rowModel);
            BindGrid();
        }

        private IEnumerable<ReplacementListRowModel> GetFilteredRowModels(bool selectedTable, bool selectedColumn)
        {
            List<Func<ReplacementListRowModel, bool>> predicates = new List<Func<ReplacementListRowModel, bool>>();
            // Applied in every mode, so rules whose table or column is gone from the DataSet are
            // never shown, exported or matched on import.
            predicates.Add((rowModel) => { return ColumnExists(rowModel.TableName, rowModel.ColumnName); });

            if (selectedTable || selectedColumn)
            {
                predicates.Add((rowModel) => { return rowModel.TableName.EqualsIgnoreCase(SelectedTableName); });
            }

            // Column mode also implies the table filter above; the enum check is skipped when no
            // enum value is selected.
            if (selectedColumn)
            {
                predicates.Add((rowModel) => 
                {
                    return rowModel.ColumnName.EqualsIgnoreCase(SelectedColumnName) &&
                        (SelectedEnumValue == null ||
                        rowModel.EnumValue == SelectedEnumValue);
                });
            }

            // The query is deferred, so each enumeration re-reads the model list and the current
            // combo selections.
            return _replacementListRowModels.Where((rowModel) =>
            {
                return predicates.All((predicate) => predicate(rowModel));
            });
        }

        /// <summary>
        /// Runs the import with a progress dialog, then merges each imported rule into the form's
        /// rules, filtered by the chosen scope, and shows the collected warnings.
        /// </summary>
        private void Import(bool selectedTable, bool selectedColumn)
        {
            string file;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = false;
                file = GetImportExportFile(dialog);
            }
            // A cancelled dialog returns null, which stops the import.
            if (file.IsNullOrEmpty())
                return;

            ReplacementListImport process = new ReplacementListImport(file);
            using (ProgressDialog prog = new ProgressDialog(process, "Importing replacement list", "Replacement List Import"))
            {
                prog.ShowDialog();
            }

            // Warnings below are appended to the process's own status list, so one report shows
            // both.
            var statusList = process.StatusList;
            // Deferred, so rules created earlier in this loop are found by later imported lines;
            // two lines with the same key update one rule instead of creating two.
            var filteredRowModels = GetFilteredRowModels(selectedTable, selectedColumn);

            //add all missing replacement list rows
            foreach (var model in process.ReplacementListModels)
            {
                //skip if not the selected table with selected columns if those are checked
                if (selectedTable && !model.TableName.EqualsIgnoreCase(SelectedTableName))
                    continue;

                // Order matters: a missing table is warned about even in column mode, while a
                // column mismatch is skipped silently only once the table is known to exist.
                if (!TableExists(model.TableName))
                    statusList.AddWarning($"Table '{model.TableName}' does not exist.");
                else if (selectedColumn && !model.ColumnName.EqualsIgnoreCase(SelectedColumnName))
                    continue;
                else if(!ColumnExists(model.TableName, model.ColumnName))
                    statusList.AddWarning($"Column '{model.ColumnName}' on table '{model.TableName}' does not exist.");
                else
                {
                    int? enumValue = null;
                    // Enum text is parsed by name ignoring case; a name the type lacks makes
                    // Enum.Parse throw, which leaves enumValue null.
                    if(model.EnumValue.HasValue() && _tableEnumTypes.ContainsKey(model.TableName))
                    {
                        try
                        {
                            enumValue = Enum.Parse(_tableEnumTypes[model.TableName], model.EnumValue, true).ToType<int?>();
                        }
                        catch (ArgumentException)
                        {
                            enumValue = null;
                        }
                    }

                    // In column mode with an enum value selected, rules for other enum values, or
                    // unparsed ones, are skipped before any warning.
                    if (selectedColumn && SelectedEnumValue != null && enumValue != SelectedEnumValue)
                        continue;

                    //skip if enum isn't proper
                    if (_tableEnumTypes.ContainsKey(model.TableName) && enumValue == null)
                    {
                        statusList.AddWarning($"Type '{model.EnumValue}' on table '{model.TableName}' does not exist.");
                        continue;
                    }

                    // Rules match on table, column, enum value with null read as 0, and old value
                    // ignoring case; for example an existing rule with no enum value matches an
                    // import whose enum parses to 0.
                    var existing = filteredRowModels.FirstOrDefault(w => w.TableName.EqualsIgnoreCase(model.TableName) &&
                                                                       w.ColumnName.EqualsIgnoreCase(model.ColumnName) &&
                                                                       w.EnumValue.GetValueOrDefault() == enumValue.GetValueOrDefault() &&
                                                                       w.OldValue.EqualsIgnoreCase(model.OldValue));

                    //create a new row if none exists
                    if (existing == null)
                    {
                        // Only identity and creation fields are set here; the shared assignments
                        // below fill both new and matched rules.
                        var dataRow = _ReplacementListTable.NewRow();
                        existing = new ReplacementListRowModel(dataRow);
                        existing.Guid = GuidTools.NewGuid();
                        existing.DateTimeCreated = existing.DateTimeModified = DateTime.Now;
                        _replacementListRowModels.Add(existing);
                        _ReplacementListTable.Rows.Add(dataRow);
                    }
                    existing.DateTimeModified = DateTime.Now;
                    // Takes the names from the DataSet, so rules keep the schema's casing even
                    // when the file differs.
                    existing.TableName = GetTableName(model.TableName);
                    existing.ColumnName = GetColumnName(model.TableName, model.ColumnName);
                    existing.OldValue = model.OldValue;
                    existing.NewValue = model.NewValue;

                    if (enumValue != null)
                        existing.EnumValue = enumValue;
                }
            }

            BindGrid();
            MiscTools.DisplayStatus(statusList, "Replacement List Import");
        }

        private void Export(bool selectedTable, bool selectedColumn)
        {
            string file;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                file = GetImportExportFile(dialog);
            }
            if (file.IsNullOrEmpty())
                return;

            // The enum value is written as its name; GetEnumName gives null for a number the enum
            // does not define.
            var replacementListModels = GetFilteredRowModels(selectedTable, selectedColumn)
                                            .Select(rowModel => new ReplacementListModel
                                            {
                                                TableName = GetTableName(rowModel.TableName),
                                                ColumnName = GetColumnName(rowModel.TableName, rowModel.ColumnName),
                                                EnumValue = rowModel.EnumValue == null || !_tableEnumTypes.ContainsKey(rowModel.TableName) ? null : _tableEnumTypes[rowModel.TableName].GetEnumName(rowModel.EnumValue.Value),
                                                OldValue = rowModel.OldValue,
                                                NewValue = rowModel.NewValue
                                            }).ToList();

            var process = new ReplacementListExport(file, replacementListModels);
            using (ProgressDialog prog = new ProgressDialog(process, "Exporting replacement list", "Replacement List Export"))
            {
                prog.ShowDialog();
            }

            MiscTools.DisplayStatus(process.StatusList, "Replacement List Export");
        }

        /// <summary>
        /// Offers .xlsx and .xls files and returns the chosen path, or null when the user cancels.
        /// </summary>
        private string GetImportExportFile(FileDialog dialog)
        {
            dialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 Workbook (*.xls)|*.xls";
            dialog.AddExtension = true;
            dialog.DefaultExt = "csv";

            if (dialog.ShowDialog() != DialogResult.OK)
                return null;

            return dialog.FileName;
        }

        private bool TableExists(string tableName)
        {
            return _DataSet.Tables.Contains(tableName);
        }

        private bool ColumnExists(string tableName, string columnName)
        {
            return TableExists(tableName) && _DataSet.Tables[tableName].Columns.Contains(columnName);
        }

        private string GetTableName(string modelTableName)
        {
            // Expects the table to exist; callers only pass names already checked by ColumnExists
            // or kept by the filter.
            return _DataSet.Tables[modelTableName].TableName;
        }

        private string GetColumnName(string modelTableName, string modelColumnName)
        {
            // Same precondition for the column, giving the schema's own column name.
            return _DataSet.Tables[modelTableName].Columns[modelColumnName].ColumnName;
        }

        #endregion

        #region Event Handlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Shows every table and column only when no table was registered.
            SetTableColumnMappings(!_manualColumnMappings.Any());
        }

        private void columnDelete_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Maps the clicked grid row back to the model it is bound to.
            var rowModel = gridReplacementList.Rows[e.RowIndex].DataBoundItem.ToType<ReplacementListRowModel>();
            DeleteReplacementListRow(rowModel);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddReplacementListRow();
        }

        private void ckShowAllColumns_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking still shows everything when nothing was registered, since an empty manual
            // list would leave no tables.
            SetTableColumnMappings(ckShowAllColumns.Checked || !_manualColumnMappings.Any());
        }

        private void cbColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindGrid();
        }

        private void cbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbColumns.Items.Clear();
            // Relies on SelectedTableName being a key of _tableColumnMappings, which holds because
            // the combo is filled from those keys.
            cbColumns.Items.AddRange(_tableColumnMappings[SelectedTableName].OrderBy(x=>x).ToArray());
            // Setting the index fires cbColumns_SelectedIndexChanged, which rebinds the grid; a
            // table with no columns throws here.
            cbColumns.SelectedIndex = 0;

            bool hasEnum = _tableEnumTypes.ContainsKey(SelectedTableName);
            // The enum label and combo appear only for tables registered with an enum type.
            lbEnumType.Visible = cbEnumType.Visible = hasEnum;

            if (hasEnum)
                cbEnumType.DataSource = Enum.GetValues(_tableEnumTypes[SelectedTableName]);
            else
                cbEnumType.DataSource = null;
        }

        private void cbEnumType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindGrid();
        }

        private void ImportSelectedColumn(object sender, EventArgs e)
        {
            Import(selectedTable: true, selectedColumn: true);
        }

        private void ImportSelectedTable(object sender, EventArgs e)
        {
            Import(selectedTable: true, selectedColumn: false);
        }

        private void ImportAll(object sender, EventArgs e)
        {
            Import(selectedTable: false, selectedColumn: false);
        }

        private void ExportSelectedColumn(object sender, EventArgs e)
        {
            Export(true, true);
        }

        private void ExportSelectedTable(object sender, EventArgs e)
        {
            Export(true, false);
        }

        private void ExportAll(object sender, EventArgs e)
        {
            Export(false, false);
        }
        #endregion

        #region Designer

        private IContainer components;
        private BTableLayoutPanel bTableLayoutPanel1;
        private BLabel lbTable;
        private BLabel lbColumn;
        private BComboBox cbTables;
        private BComboBox cbColumns;
        private BDataGridViewEdit gridReplacementList;
        private OkCancel okCancel1;
        private BCheckBox ckShowAllColumns;
        private DataGridViewBTextBoxColumn OldValue;
        private DataGridViewBTextBoxColumn NewValue;
        private DataGridViewBTextBoxColumn Guid;
        private DataGridViewBDateTextBoxColumn DateTimeCreated;
        private DataGridViewBDateTextBoxColumn DateTimeModified;
        private DataGridViewBTextBoxColumn TableName;
        private DataGridViewBTextBoxColumn ColumnName;
        private DataGridViewBButtonColumn columnDelete;
        private BButton btnAdd;
        private BComboBox cbEnumType;
        private BLabel lbEnumType;
        private BButtonWithMenu btnImportExport;

        /// <summary>
        /// Releases the designer container's components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-column, six-row panel whose fifth row, holding the grid, takes the
        /// remaining height. The grid binds Guid, dates, table and column but hides them, so only
        /// old value, new value and the delete button show.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.cbEnumType = new BComboBox();
            this.cbTables = new BComboBox();
            this.lbTable = new BLabel();
            this.lbColumn = new BLabel();
            this.cbColumns = new BComboBox();
            this.gridReplacementList = new BDataGridViewEdit();
            this.OldValue = new DataGridViewBTextBoxColumn();
            this.NewValue = new DataGridViewBTextBoxColumn();
            this.Guid = new DataGridViewBTextBoxColumn();
            this.DateTimeCreated = new DataGridViewBDateTextBoxColumn();
            this.DateTimeModified = new DataGridViewBDateTextBoxColumn();
            this.TableName = new DataGridViewBTextBoxColumn();
            this.ColumnName = new DataGridViewBTextBoxColumn();
            this.columnDelete = new DataGridViewBButtonColumn();
            this.okCancel1 = new OkCancel();
            this.ckShowAllColumns = new BCheckBox();
            this.btnAdd = new BButton();
            this.lbEnumType = new BLabel();
            this.btnImportExport = new BButtonWithMenu();
            this.bTableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.gridReplacementList)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = Color.Green;
            this.llHelpVideo.Location = new Point(12, 379);
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 3;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.cbEnumType, 1, 2);
            this.bTableLayoutPanel1.Controls.Add(this.cbTables, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.lbTable, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.lbColumn, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.cbColumns, 1, 1);
            this.bTableLayoutPanel1.Controls.Add(this.gridReplacementList, 0, 4);
            this.bTableLayoutPanel1.Controls.Add(this.okCancel1, 2, 5);
            this.bTableLayoutPanel1.Controls.Add(this.ckShowAllColumns, 1, 3);
            this.bTableLayoutPanel1.Controls.Add(this.btnAdd, 2, 3);
            this.bTableLayoutPanel1.Controls.Add(this.lbEnumType, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.btnImportExport, 0, 5);
            this.bTableLayoutPanel1.Location = new Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 6;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.Size = new Size(510, 389);
            this.bTableLayoutPanel1.TabIndex = 6;
            // 
            // cbEnumType
            // 
            this.bTableLayoutPanel1.SetColumnSpan(this.cbEnumType, 2);
            this.cbEnumType.Dock = DockStyle.Fill;
            this.cbEnumType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbEnumType.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbEnumType.ForeColor = Color.Green;
            this.cbEnumType.FormattingEnabled = true;
            this.cbEnumType.Location = new Point(67, 57);
            this.cbEnumType.Name = "cbEnumType";
            this.cbEnumType.Size = new Size(440, 21);
            this.cbEnumType.TabIndex = 8;
            // 
            // cbTables
            // 
            this.bTableLayoutPanel1.SetColumnSpan(this.cbTables, 2);
            this.cbTables.Dock = DockStyle.Fill;
            this.cbTables.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTables.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbTables.ForeColor = Color.Green;
            this.cbTables.FormattingEnabled = true;
            this.cbTables.Location = new Point(67, 3);
            this.cbTables.Name = "cbTables";
            this.cbTables.Size = new Size(440, 21);
            this.cbTables.TabIndex = 2;
            // 
            // lbTable
            // 
            this.lbTable.Anchor = AnchorStyles.Right;
            this.lbTable.AutoSize = true;
            this.lbTable.BackColor = Color.FromArgb(232, 232, 232);
            this.lbTable.FlatStyle = FlatStyle.System;
            this.lbTable.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbTable.ForeColor = SystemColors.ControlText;
            this.lbTable.Location = new Point(24, 7);
            this.lbTable.Margin = new Padding(0);
            this.lbTable.Name = "lbTable";
            this.lbTable.Size = new Size(40, 13);
            this.lbTable.TabIndex = 0;
            this.lbTable.Text = "Table: ";
            // 
            // lbColumn
            // 
            this.lbColumn.Anchor = AnchorStyles.Right;
            this.lbColumn.AutoSize = true;
            this.lbColumn.BackColor = Color.FromArgb(232, 232, 232);
            this.lbColumn.FlatStyle = FlatStyle.System;
            this.lbColumn.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbColumn.ForeColor = SystemColors.ControlText;
            this.lbColumn.Location = new Point(18, 34);
            this.lbColumn.Margin = new Padding(0);
            this.lbColumn.Name = "lbColumn";
            this.lbColumn.Size = new Size(46, 13);
            this.lbColumn.TabIndex = 1;
            this.lbColumn.Text = "Column:";
            // 
            // cbColumns
            // 
            this.bTableLayoutPanel1.SetColumnSpan(this.cbColumns, 2);
            this.cbColumns.Dock = DockStyle.Fill;
            this.cbColumns.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbColumns.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbColumns.ForeColor = Color.Green;
            this.cbColumns.FormattingEnabled = true;
            this.cbColumns.Location = new Point(67, 30);
            this.cbColumns.Name = "cbColumns";
            this.cbColumns.Size = new Size(440, 21);
            this.cbColumns.TabIndex = 3;
            // 
            // gridReplacementList
            // 
            this.gridReplacementList.AllowUserToAddRows = false;
            this.gridReplacementList.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.FromArgb(236, 245, 251);
            this.gridReplacementList.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.gridReplacementList.AutoGenerateColumns = false;
            this.gridReplacementList.BackgroundColor = Color.Silver;
            this.gridReplacementList.BorderStyle = BorderStyle.Fixed3D;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.FromArgb(207, 221, 240);
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = Color.Black;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.gridReplacementList.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.gridReplacementList.Columns.AddRange(new DataGridViewColumn[] {
            this.OldValue,
            this.NewValue,
            this.Guid,
            this.DateTimeCreated,
            this.DateTimeModified,
            this.TableName,
            this.ColumnName,
            this.columnDelete});
            this.bTableLayoutPanel1.SetColumnSpan(this.gridReplacementList, 3);
            this.gridReplacementList.Dock = DockStyle.Fill;
            this.gridReplacementList.EnableHeadersVisualStyles = false;
            this.gridReplacementList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridReplacementList.GridColor = Color.Silver;
            this.gridReplacementList.Location = new Point(3, 113);
            this.gridReplacementList.MultiSelect = false;
            this.gridReplacementList.Name = "gridReplacementList";
            this.gridReplacementList.RowHeadersVisible = false;
            rowsStyle.BackColor = Color.White;
            this.gridReplacementList.RowsDefaultCellStyle = rowsStyle;
            this.gridReplacementList.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridReplacementList.ShowNewRowString = false;
            this.gridReplacementList.Size = new Size(504, 242);
            this.gridReplacementList.TabIndex = 4;
            // 
            // OldValue
            // 
            this.OldValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.OldValue.DataPropertyName = "OldValue";
            this.OldValue.HeaderText = "Old Value";
            this.OldValue.Name = "OldValue";
            this.OldValue.Resizable = DataGridViewTriState.True;
            // 
            // NewValue
            // 
            this.NewValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NewValue.DataPropertyName = "NewValue";
            this.NewValue.HeaderText = "New Value";
            this.NewValue.Name = "NewValue";
            this.NewValue.Resizable = DataGridViewTriState.True;
            // 
            // Guid
            // 
            this.Guid.DataPropertyName = "Guid";
            this.Guid.HeaderText = "Guid";
            this.Guid.Name = "Guid";
            this.Guid.ReadOnly = true;
            this.Guid.Visible = false;
            // 
            // DateTimeCreated
            // 
            this.DateTimeCreated.DataPropertyName = "DateTimeCreated";
            this.DateTimeCreated.HeaderText = "Date Time Created";
            this.DateTimeCreated.Name = "DateTimeCreated";
            this.DateTimeCreated.ReadOnly = true;
            this.DateTimeCreated.Visible = false;
            // 
            // DateTimeModified
            // 
            this.DateTimeModified.DataPropertyName = "DateTimeModified";
            this.DateTimeModified.HeaderText = "Date Time Modified";
            this.DateTimeModified.Name = "DateTimeModified";
            this.DateTimeModified.ReadOnly = true;
            this.DateTimeModified.Visible = false;
            // 
            // TableName
            // 
            this.TableName.DataPropertyName = "TableName";
            this.TableName.HeaderText = "Table Name";
            this.TableName.MaxInputLength = 255;
            this.TableName.Name = "TableName";
            this.TableName.ReadOnly = true;
            this.TableName.Visible = false;
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "ColumnName";
            this.ColumnName.HeaderText = "Column Name";
            this.ColumnName.MaxInputLength = 255;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Visible = false;
            // 
            // columnDelete
            // 
            this.columnDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.columnDelete.HeaderText = "";
            this.columnDelete.Image = Resource.grid_delete12x11;
            this.columnDelete.MinimumWidth = 22;
            this.columnDelete.Name = "columnDelete";
            this.columnDelete.Resizable = DataGridViewTriState.False;
            this.columnDelete.Width = 22;
            // 
            // okCancel1
            // 
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Dock = DockStyle.Right;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(331, 361);
            this.okCancel1.MaximumSize = new Size(0, 23);
            this.okCancel1.MinimumSize = new Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&Save";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 25);
            this.okCancel1.TabIndex = 5;
            // 
            // ckShowAllColumns
            // 
            this.ckShowAllColumns.Anchor = AnchorStyles.Left;
            this.ckShowAllColumns.AutoSize = true;
            this.ckShowAllColumns.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ckShowAllColumns.Location = new Point(67, 87);
            this.ckShowAllColumns.Name = "ckShowAllColumns";
            this.ckShowAllColumns.ReadOnly = false;
            this.ckShowAllColumns.Size = new Size(144, 17);
            this.ckShowAllColumns.TabIndex = 6;
            this.ckShowAllColumns.Text = "Show All Tables/Columns";
            this.ckShowAllColumns.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Right;
            this.btnAdd.BackColor = Color.WhiteSmoke;
            this.btnAdd.BackColorOverride = Color.WhiteSmoke;
            this.btnAdd.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = Color.Black;
            this.btnAdd.ForeColorOverride = SystemColors.ControlText;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new Point(432, 84);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ReadOnly = false;
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            // 
            // lbEnumType
            // 
            this.lbEnumType.Anchor = AnchorStyles.Right;
            this.lbEnumType.AutoSize = true;
            this.lbEnumType.BackColor = Color.FromArgb(232, 232, 232);
            this.lbEnumType.FlatStyle = FlatStyle.System;
            this.lbEnumType.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbEnumType.ForeColor = SystemColors.ControlText;
            this.lbEnumType.Location = new Point(0, 61);
            this.lbEnumType.Margin = new Padding(0);
            this.lbEnumType.Name = "lbEnumType";
            this.lbEnumType.Size = new Size(64, 13);
            this.lbEnumType.TabIndex = 1;
            this.lbEnumType.Text = "Enum Type:";
            // 
            // btnImportExport
            // 
            this.btnImportExport.BackColor = Color.WhiteSmoke;
            this.btnImportExport.BackColorOverride = Color.WhiteSmoke;
            this.bTableLayoutPanel1.SetColumnSpan(this.btnImportExport, 2);
            this.btnImportExport.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnImportExport.ForeColor = Color.Black;
            this.btnImportExport.ForeColorOverride = SystemColors.ControlText;
            this.btnImportExport.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnImportExport.Location = new Point(3, 361);
            this.btnImportExport.Name = "btnImportExport";
            this.btnImportExport.ReadOnly = false;
            this.btnImportExport.Size = new Size(94, 23);
            this.btnImportExport.TabIndex = 9;
            this.btnImportExport.Text = "Import/Export";
            this.btnImportExport.UseVisualStyleBackColor = false;
            // 
            // ManageReplacementListForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(525, 405);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MinimumSize = new Size(541, 444);
            this.Name = "ManageReplacementListForm";
            this.Text = "Manage Replacement Lists";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.gridReplacementList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
