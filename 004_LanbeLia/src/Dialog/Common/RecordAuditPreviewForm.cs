/*
 * Shows the field-level changes of one audit record in a read-only grid dialog. The caller passes
 * the audit trail type and record to the constructor and should set DisplayName, ShowActionColumn
 * and ShowReferenceNumber before the form is shown, because OnShown reads them to build the title
 * and then calls LoadGrid. LoadGrid adds one grid row per ungrouped detail and folds grouped or
 * deleted details into per-table, per-action counts kept in DetailItemHolder objects, which become
 * summary rows after the detail rows. The grid's CellFormatting handler then turns the first
 * column's raw table name into a readable record type, optionally followed by the row's reference
 * id.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveTor;
using System.Collections.Generic;
using System.ComponentModel;
using MelveTor.Data.Auditing;
using MelveTor.Tools;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Common
{
    public class RecordAuditPreviewForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Properties
        private string _DisplayName = string.Empty;
        private bool _ShowActionColumn = false;
        private bool _ShowReferenceNumber = false;
        /// <summary>
        /// Source of the rows LoadGrid builds; its ReferenceTable marks which table's own
        /// non-delete changes are listed in full.
        /// </summary>
        private MelveTor.Data.Auditing.AuditRecord auditRecord;
        private MelveTor.RecordManagement.AuditTrailType auditType;

        private IContainer components = null;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BDataGridViewReadOnly gridChanges;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn recordType;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn action;
        private DataGridViewTextBoxColumn Field;
        private DataGridViewTextBoxColumn oldValue;
        private DataGridViewTextBoxColumn newValue;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn spanColumns;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn referenceId;

        /// <summary>
        /// Read in OnShown for the window title, so it must be set before the form is shown.
        /// </summary>
        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                if (_DisplayName == value) return;
                _DisplayName = value;
            }
        }

        /// <summary>
        /// Only consulted at the end of LoadGrid; the Action column stays hidden when this is
        /// false.
        /// </summary>
        public bool ShowActionColumn
        {
            get { return _ShowActionColumn; }
            set
            {
                if (_ShowActionColumn == value) return;
                _ShowActionColumn = value;
            }
        }

        /// <summary>
        /// Adds "/Reference #" to the first column header and makes CellFormatting append each
        /// row's reference id.
        /// </summary>
        public bool ShowReferenceNumber
        {
            get { return _ShowReferenceNumber; }
            set
            {
                if (_ShowReferenceNumber == value) return;
                _ShowReferenceNumber = value;
            }
        }
        #endregion

        #region Constructors
        public RecordAuditPreviewForm(MelveTor.RecordManagement.AuditTrailType auditTrailType,
            MelveTor.Data.Auditing.AuditRecord auditRecord)
        {
            InitializeComponent();
            this.auditRecord = auditRecord;
            this.auditType = auditTrailType;

            // Column 0 is the Record Type column; document audits hide it.
            if (auditType == MelveTor.RecordManagement.AuditTrailType.DocumentAudit)
                this.gridChanges.Columns[0].Visible = false;

            // Attached after InitializeComponent so the grid exists; it rewrites column 0 whenever
            // a cell is formatted for display.
            this.gridChanges.CellFormatting += new DataGridViewCellFormattingEventHandler(gridChanges_CellFormatting);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Skips the title and grid load when hosted in the designer.
            if (this.DesignMode) return;

            // Document audits wrap the display name in quotes in the title; other audit types show
            // it bare.
            if (auditType == MelveTor.RecordManagement.AuditTrailType.DocumentAudit)
                this.Text = "\"" + DisplayName.ToTitleCase() + "\" Changes Preview";
            else
                this.Text = DisplayName.ToTitleCase() + " Changes Preview";

            if (ShowReferenceNumber)
                this.gridChanges.Columns[0].HeaderText += "/Reference #";

            // Lets pending window messages, such as the form's first paint, run before the grid
            // load starts.
            Application.DoEvents();
            // A load failure is reported in a message box instead of propagating, so the form
            // stays open with whatever rows were already added.
            try
            {
                LoadGrid();
            }
            catch (Exception ex)
            {
                LanbeLia.UserInterface.BMessageBox.ShowError("Unable to load audit preview: " + ex.Message);
            }
        }

        private void gridChanges_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Negative indexes mean header cells, which keep their text.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            bool suppressEvent = false;
            // The global hook gets the first chance; if it sets suppressEvent, the default
            // formatting below is skipped.
            if (ApplicationGlobal.RecordAuditPreviewFormCellFormatting != null)
            {
                ApplicationGlobal.RecordAuditPreviewFormCellFormatting(this.gridChanges, e, ref suppressEvent);
                if (suppressEvent) return;
            }

            // Only non-empty Record Type cells are rewritten; all other columns show their raw
            // values.
            if (e.ColumnIndex == 0 && e.Value != null && e.Value != DBNull.Value)
            {
                string tableName = e.Value.ToType<string>();
                string formattedValue = tableName;
                // The lookup uses the cell text as stored, and summary rows store lower-cased
                // table names, so dictionary keys must match that case for those rows.
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName) == true)
                {
                    // Get from the user defined dictionary before using the default formatting.
                    formattedValue = ApplicationGlobal.TableInformationDictionary[tableName].RecordTypeName;
                }
                else if (tableName.ToUpper() == tableName)
                {
                    // An all-uppercase name keeps only its first letter capitalised, e.g.
                    // "ORDERLINE" becomes "Orderline".
                    string firstLetter = tableName.Substring(0, 1).ToUpper();
                    tableName = firstLetter + tableName.Substring(1).ToLower();
                    formattedValue = tableName;
                }
                else
                {
                    // A mixed-case name gets its first letter capitalised, e.g. "orderLine"
                    // becomes "OrderLine", before SpaceString is applied; single-character names
                    // skip the capitalisation.
                    if (tableName.Length > 1)
                    {
                        string firstLetter = tableName.Substring(0, 1).ToUpper();
                        tableName = firstLetter + tableName.Substring(1);
                    }
                    tableName = tableName.SpaceString();
                    formattedValue = tableName;
                }

                // Produces text such as "Customer:  42"; a string id is shown as-is, and an empty
                // one as "N/A".
                if (ShowReferenceNumber)
                {
                    formattedValue += ":  ";
                    var spanColumns = this.gridChanges.Rows[e.RowIndex].Cells["referenceId"].Value;

                    if (spanColumns is string)
                    {
                        formattedValue += spanColumns as string;
                        if (string.IsNullOrEmpty(spanColumns as string))
                            formattedValue += "N/A";
                    }
                    else
                    {
                        // Non-string ids are converted to a nullable long; summary rows store null
                        // in this column.
                        long? referenceNumber = this.gridChanges.Rows[e.RowIndex].Cells["referenceId"].Value.ToType<long?>();

                        if (referenceNumber != null)
                            formattedValue += referenceNumber.Value.ToString();
                        else
                            formattedValue += "N/A";
                    }
                }

                // Only the displayed text changes; the cell's value remains the raw table name.
                e.Value = formattedValue;
            }
        }

        #endregion


        #region Methods
        /// <summary>
        /// Loads the control grid.
        /// </summary>
        public void LoadGrid()
        {
            // Summary counts keyed by lower-cased table name and then by action; referenceIdDict
            // records, per table, every id already counted under any action.
            Dictionary<string, Dictionary<MelveTor.Data.Auditing.AuditTypes, DetailItemHolder>>
                holderDictionary = new Dictionary<string, Dictionary<AuditTypes, DetailItemHolder>>();
           Dictionary<string, List<object>> referenceIdDict = new Dictionary<string, List<object>>();

            foreach (AuditDetailItem item in auditRecord.Details)
            {
                // Lower-casing makes table names that differ only in case share one group.
                string tableName = item.ReferenceTable.ToLower();
                // Only grouped or deleted items with ShowDetailForDeletedItem false can be
                // summarised; every other item falls through to a detail row.
                if (item.GroupDetailsInPreviewWindow || item.AuditType == AuditTypes.DeleteRecord)
                {
                    if (item.ShowDetailForDeletedItem == false)
                    {
                        if (!referenceIdDict.ContainsKey(tableName))
                            referenceIdDict.Add(tableName, new List<object>());

                        // An id already counted for the same table and action adds no row and no
                        // count.
                        if (holderDictionary.ContainsKey(tableName) &&
                            holderDictionary[tableName].ContainsKey(item.AuditType) &&
                            referenceIdDict[tableName].Contains(item.ReferenceId) == true)
                            continue;

                        // The record's own table is not summarised unless the change is a delete;
                        // such items fall through to detail rows.
                        if (tableName.Equals(auditRecord.ReferenceTable.ToLower()) == false || item.AuditType == AuditTypes.DeleteRecord)
                        {
                            // Example: deletes on "orderline" with ids 5, 6, 5: the first creates
                            // the holder at 1, id 6 lands here and raises it to 2, and the second
                            // 5 is dropped at the duplicate check.
                            if (holderDictionary.ContainsKey(tableName) &&
                            holderDictionary[tableName].ContainsKey(item.AuditType) &&
                            referenceIdDict[tableName].Contains(item.ReferenceId) == false)
                            {
                                holderDictionary[tableName][item.AuditType].TotalCount += 1;
                                referenceIdDict[tableName].Add(item.ReferenceId);
                                continue;
                            }
                            else if (holderDictionary.ContainsKey(tableName) &&
                                holderDictionary[tableName].ContainsKey(item.AuditType) == false &&
                                referenceIdDict[tableName].Contains(item.ReferenceId) == false)
                            {
                                // Table already grouped but this action is new, so a second holder
                                // for the table starts at 1.
                                holderDictionary[tableName].Add(item.AuditType,
                                    new DetailItemHolder(tableName, item.AuditType));

                                holderDictionary[tableName][item.AuditType].TotalCount = 1;
                                referenceIdDict[tableName].Add(item.ReferenceId);
                                continue;
                            }
                            else
                            {
                                // An id already counted under another action for this table adds
                                // nothing more.
                                if (holderDictionary.ContainsKey(tableName))
                                    continue;

                                // First grouped item for this table creates both dictionary
                                // levels.
                                holderDictionary.Add(tableName, new Dictionary<AuditTypes, DetailItemHolder>());

                                holderDictionary[tableName].Add(item.AuditType,
                                    new DetailItemHolder(tableName, item.AuditType));

                                holderDictionary[tableName][item.AuditType].TotalCount = 1;
                                referenceIdDict[tableName].Add(item.ReferenceId);
                                continue;
                            }
                        }
                    }
                }
                // Values are positional and must follow the column order recordType, action,
                // Field, oldValue, newValue, spanColumns, referenceId; spanColumns false marks a
                // detail row.
                gridChanges.Rows.Add(item.ReferenceTable, GetAuditTypeString(item.AuditType),
                    item.DisplayColumnName, item.OldValue, item.NewValue, false, item.ReferenceId);
            }

            // Summary rows are added after all detail rows, one per table and action.
            foreach (var groupedItem in holderDictionary.Values)
            {
                foreach (var detailedItem in groupedItem.Values)
                {
                    // "n0" adds thousands separators, so 1200 shows as "1,200"; the earlier
                    // example yields "2 Detail items deleted."
                    string changeText = detailedItem.TotalCount.ToString("n0");
                    if (detailedItem.TotalCount > 1)
                        changeText += " Detail items ";
                    else
                        changeText += " Detail item ";

                    // Action types other than the three listed get no verb appended.
                    switch (detailedItem.AuditType)
                    {
                        case AuditTypes.InsertRecord:
                            changeText += "added."; break;
                        case AuditTypes.UpdateRecord:
                            changeText += "modified."; break;
                        case AuditTypes.DeleteRecord:
                            changeText += "deleted."; break;
                    }

                    // Summary rows carry the lower-cased table name, empty value cells,
                    // spanColumns true and a null reference id.
                    gridChanges.Rows.Add(detailedItem.TableName, GetAuditTypeString(detailedItem.AuditType),
                        changeText, string.Empty, string.Empty, true, null);
                }
            }

            // The Action column is hidden in the designer settings and only revealed here.
            if (ShowActionColumn)
                gridChanges.Columns[1].Visible = true;

            gridChanges.Refresh();
        }


        /// <summary>
        /// Counts the distinct reference ids grouped under one table and one action.
        /// </summary>
        public class DetailItemHolder
        {
            private MelveTor.Data.Auditing.AuditTypes _AuditType;
            private int _TotalCount;
            private string _TableName;

            public MelveTor.Data.Auditing.AuditTypes AuditType
            {
                get { return _AuditType; }
                set
                {
                    if (_AuditType == value) return;
                    _AuditType = value;
                }
            }

            public int TotalCount
            {
                get { return _TotalCount; }
                set
                {
                    if (_TotalCount == value) return;
                    _TotalCount = value;
                }
            }

            public string TableName
            {
                get { return _TableName; }
                set
                {
                    if (_TableName == value) return;
                    _TableName = value;
                }
            }

            public DetailItemHolder(string tableName, MelveTor.Data.Auditing.AuditTypes auditType)
            {
                this.TableName = tableName;
                this.AuditType = auditType;
                // A new holder already represents one item.
                this.TotalCount = 1;
            }
        }

        /// <summary>
        /// Any audit type besides insert, update and delete maps to an empty string.
        /// </summary>
        private string GetAuditTypeString(AuditTypes auditType)
        {
            switch (auditType)
            {
                case AuditTypes.InsertRecord:
                    return "Added";
                case AuditTypes.UpdateRecord:
                    return "Modified";
                case AuditTypes.DeleteRecord:
                    return "Deleted";
            }
            return string.Empty;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases designer-created components before the base form disposes.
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
        /// Column order matters: code elsewhere in this class refers to columns 0 and 1 by index,
        /// and Rows.Add fills cells positionally in this order.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle fieldCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle oldValueCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle newValueCellStyle = new DataGridViewCellStyle();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.gridChanges = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.recordType = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.action = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.Field = new DataGridViewTextBoxColumn();
            this.oldValue = new DataGridViewTextBoxColumn();
            this.newValue = new DataGridViewTextBoxColumn();
            this.spanColumns = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.referenceId = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.gridChanges)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupPanel1.BorderColor = SystemColors.ControlDark;
            this.groupPanel1.ContentColor = Color.LightGray;
            this.groupPanel1.Controls.Add(this.gridChanges);
            this.groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = Color.Gray;
            this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Change Details";
            this.groupPanel1.Location = new Point(13, 13);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new Size(677, 297);
            this.groupPanel1.TabIndex = 0;
            // 
            // gridChanges
            // 
            this.gridChanges.AllowCustomStyle = false;
            this.gridChanges.AllowUserToAddRows = false;
            this.gridChanges.AllowUserToDeleteRows = false;
            this.gridChanges.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = Color.FromArgb(236, 245, 251);
            this.gridChanges.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.gridChanges.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridChanges.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridChanges.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridChanges.BackgroundColor = Color.Silver;
            this.gridChanges.BorderStyle = BorderStyle.Fixed3D;
            this.gridChanges.CellBorderStyle = DataGridViewCellBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(207, 221, 240);
            headerCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = Color.Black;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.gridChanges.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.gridChanges.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridChanges.Columns.AddRange(new DataGridViewColumn[] {
                this.recordType,
                this.action,
                this.Field,
                this.oldValue,
                this.newValue,
                this.spanColumns,
                this.referenceId});
            this.gridChanges.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridChanges.EnableHeadersVisualStyles = false;
            this.gridChanges.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridChanges.GridColor = Color.Silver;
            this.gridChanges.Location = new Point(6, 24);
            this.gridChanges.MultiSelect = false;
            this.gridChanges.Name = "gridChanges";
            this.gridChanges.ReadOnly = true;
            this.gridChanges.RowHeadersVisible = false;
            this.gridChanges.RowLineCount = 1;
            rowsCellStyle.BackColor = Color.White;
            this.gridChanges.RowsDefaultCellStyle = rowsCellStyle;
            this.gridChanges.RowTemplate.Height = 18;
            this.gridChanges.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridChanges.Size = new Size(665, 267);
            this.gridChanges.TabIndex = 0;
            this.gridChanges.UseDataBindings = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(13, 321);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(677, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.BackColor = Color.WhiteSmoke;
            this.btnClose.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = Color.Black;
            this.btnClose.ForeColorOverride = SystemColors.ControlText;
            this.btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClose.Location = new Point(615, 332);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // recordType
            // 
            this.recordType.HeaderText = "Record Type";
            this.recordType.Name = "recordType";
            this.recordType.ReadOnly = true;
            // 
            // action
            // 
            this.action.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.action.HeaderText = "Action";
            this.action.Name = "action";
            this.action.ReadOnly = true;
            this.action.Visible = false;
            this.action.Width = 90;
            // 
            // Field
            // 
            fieldCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            fieldCellStyle.ForeColor = Color.Maroon;
            fieldCellStyle.WrapMode = DataGridViewTriState.True;
            this.Field.DefaultCellStyle = fieldCellStyle;
            this.Field.FillWeight = 130F;
            this.Field.HeaderText = "Field";
            this.Field.Name = "Field";
            this.Field.ReadOnly = true;
            this.Field.Resizable = DataGridViewTriState.True;
            // 
            // oldValue
            // 
            oldValueCellStyle.ForeColor = Color.Maroon;
            oldValueCellStyle.WrapMode = DataGridViewTriState.True;
            this.oldValue.DefaultCellStyle = oldValueCellStyle;
            this.oldValue.FillWeight = 95F;
            this.oldValue.HeaderText = "Old Value";
            this.oldValue.Name = "oldValue";
            this.oldValue.ReadOnly = true;
            this.oldValue.Resizable = DataGridViewTriState.True;
            // 
            // newValue
            // 
            newValueCellStyle.ForeColor = Color.Maroon;
            newValueCellStyle.WrapMode = DataGridViewTriState.True;
            this.newValue.DefaultCellStyle = newValueCellStyle;
            this.newValue.FillWeight = 95F;
            this.newValue.HeaderText = "New Value";
            this.newValue.Name = "newValue";
            this.newValue.ReadOnly = true;
            this.newValue.Resizable = DataGridViewTriState.True;
            // 
            // spanColumns
            // 
            this.spanColumns.HeaderText = "Span";
            this.spanColumns.Name = "spanColumns";
            this.spanColumns.ReadOnly = true;
            this.spanColumns.Visible = false;
            // 
            // referenceId
            // 
            this.referenceId.HeaderText = "referenceId";
            this.referenceId.Name = "referenceId";
            this.referenceId.ReadOnly = true;
            this.referenceId.Visible = false;
            // 
            // RecordAuditPreviewForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(702, 367);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "RecordAuditPreviewForm";
            this.Text = "View current changes";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridChanges)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
