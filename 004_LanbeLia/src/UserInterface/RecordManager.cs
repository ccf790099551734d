/*
 * Adapts RecordManagerBase to a WinForms record view. It reads the user, schemas, table
 * information and table views from ApplicationGlobal and works on the view's
 * BindingSourceDictionary, whose values are the BindingSources bound to its DataTables, DataViews,
 * DataRows or DataSets. Saving is bracketed by SuspendBindings, which freezes painting, clears
 * grid bindings and records the frozen grids in frozenGridList, then ResumeBindings, with
 * UnfreezeGrids later releasing those grids. Required and unique field checks read optional
 * properties on each bound control by reflection and report the first failure in a balloon tip. A
 * column edit ends the row edit and calls UpdatedRelatedExpressions, which re-reads every binding
 * whose expression column depends on the changed column, following dependencies recursively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Data.Auditing;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.TableViewInformation;
using MelveTor.Tools.LegacyTools;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;

namespace LanbeLia.UserInterface
{
    public class RecordManager : RecordManagerBase
    {
        /// <summary>
        /// Each of the four constructors passes its arguments unchanged to RecordManagerBase. They
        /// differ only in whether add-record field information and table view information are
        /// supplied.
        /// </summary>
        public RecordManager(IRecordView recordView, TableInformation tableInfo) : 
				base (recordView, tableInfo)
        {
        }
        public RecordManager(IRecordView recordView, TableInformation tableInfo, TableViewInformationBase tableViewInfoBase) :
				base (recordView, tableInfo, tableViewInfoBase)
        {
        }
        public RecordManager(IRecordView recordView, TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo) :
				base (recordView, tableInfo, addRecordFieldInfo)
        {
        }
        public RecordManager(IRecordView recordView, TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo, TableViewInformationBase tableViewInfoBase) :
				base (recordView, tableInfo, addRecordFieldInfo, tableViewInfoBase)
        {
        }

        /// <summary>
        /// Columns, by table, that the form adds for its own use and that saving leaves out.
        /// </summary>
        private readonly Dictionary<string, List<string>> _SaveFieldExclusions = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        public Dictionary<string, List<string>> SaveFieldExclusions
        {
            get { return _SaveFieldExclusions; }
        }

        /// <summary>
        /// The table key is matched case-insensitively because of the dictionary's comparer, but
        /// List.Contains compares field names case-sensitively. So adding "Notes" under "Orders"
        /// and "notes" under "ORDERS" yields one table entry holding two field names. The list for
        /// a table is created on the first exclusion added for it.
        /// </summary>
        public void AddFieldExclusionForSave(string fieldName, string tableName)
        {
            if (!_SaveFieldExclusions.ContainsKey(tableName)) { _SaveFieldExclusions.Add(tableName, new List<string>()); }
            if (!_SaveFieldExclusions[tableName].Contains(fieldName)) { _SaveFieldExclusions[tableName].Add(fieldName); }
        }

        /// <summary>
        /// ShowSearchWindow copies this value into the table information's InactiveIsValid while
        /// the search or lookup dialog is open, then puts the previous value back.
        /// </summary>
        private bool _WhenSearchingInactiveIsValid;
        public bool WhenSearchingInactiveIsValid
        {
            get { return _WhenSearchingInactiveIsValid; }
            set
            {
                if (_WhenSearchingInactiveIsValid == value) { return; }
                _WhenSearchingInactiveIsValid = value;
            }
        }


        private string _CustomAuditReferenceTableName = string.Empty;
        public string CustomAuditReferenceTableName
        {
            get { return _CustomAuditReferenceTableName; }
            set
            {
                if (_CustomAuditReferenceTableName == value) { return; }
                _CustomAuditReferenceTableName = value;
            }
        }

        private AddAuditRowToGridDelegate _AddAuditRowToGridDelegate;
        public AddAuditRowToGridDelegate AddAuditRowToGridDelegate
        {
            get { return _AddAuditRowToGridDelegate; }
            set { _AddAuditRowToGridDelegate = value; }
        }

        /// <summary>
        /// Passed to the TableViewInformationHelper by ShowRecordList and by ShowSearchWindow in
        /// lookup mode; it defaults to true.
        /// </summary>
        private bool _AllowIndexChange = true;
        public bool AllowIndexChange
        {
            get { return _AllowIndexChange; }
            set
            {
                if (_AllowIndexChange == value) { return; }
                _AllowIndexChange = value;
            }
        }

        /// <summary>
        /// These come from ApplicationGlobal, so every RecordManager shares them, and schemas
        /// cached by UpdateControlsFromSchema are visible to all instances.
        /// </summary>
        public override User CurrentUser
        {
            get { return ApplicationGlobal.User; }
        }

        public override Dictionary<string, DataTable> TableSchemaDictionary
        {
            get { return ApplicationGlobal.TableSchemaDictionary; }
        }

        /// <summary>
        /// Copied onto the audit summary form in ShowAuditSummary just before it is shown.
        /// </summary>
        private bool _ShowAuditDisplayOptionDropDown = true;
        public bool ShowAuditDisplayOptionDropDown
        {
            get { return _ShowAuditDisplayOptionDropDown; }
            set
            {
                if (_ShowAuditDisplayOptionDropDown == value) { return; }
                _ShowAuditDisplayOptionDropDown = value;
            }
        }

        /// <summary>
        /// The public wrapper reaches the protected override below, so it also freezes view
        /// painting and clears grid bindings, not only the binding sources.
        /// </summary>
        public void SuspendBinding()
        {
            SuspendBindings();
        }

        /// <summary>
        /// Resumes only binding sources that are currently suspended. It leaves the grids frozen;
        /// UnfreezeGrids releases them.
        /// </summary>
        public void ResumeBinding()
        {
            ResumeBindings();
        }

        /// <summary>
        /// skipControl is written on both paths. It is the inverse of CanEnterKeyAdvancedToControl,
        /// so a control the view accepts is not skipped.
        /// </summary>
        public void AdvancedToControl(Control control, ref bool skipControl)
        {
            if (recordView.CanEnterKeyAdvancedToControl(control))
            {
                skipControl = false;
                return;
            }
            skipControl = true;
        }

        /// <summary>
        /// Works in two passes over the view's binding sources: first to learn whether anything is
        /// bound to tableName at all, then to size the bound controls from the schema. Table names
        /// are compared through ToLower, so "Orders" and "orders" match. When no source matches,
        /// the method returns before any schema is loaded.
        /// </summary>
        public static void UpdateControlsFromSchema(string tableName, IRecordView recordView)
        {
            bool bUpdateNeeded = false;
            if (recordView.BindingSourceDictionary != null)
            {
                foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                {
                    // Each clause reads "not this source type, or it names tableName". A source
                    // must pass all four, so a DataTable named "orders" matches "Orders". A
                    // DataSet whose DataMember is not among its tables fails. A DataSource of none
                    // of the four types, such as a nested BindingSource or null, passes every
                    // clause and counts as a match.
                    if ((!(bindingSource.DataSource is DataTable) || ((DataTable)bindingSource.DataSource).TableName.ToLower() == tableName.ToLower()) &&
                        (!(bindingSource.DataSource is DataRow) || ((DataRow)bindingSource.DataSource).Table.TableName.ToLower() == tableName.ToLower()) &&
                        (!(bindingSource.DataSource is DataSet) || (((DataSet)bindingSource.DataSource).Tables.Contains(bindingSource.DataMember) && ((DataSet)bindingSource.DataSource).Tables[bindingSource.DataMember].TableName.ToLower() == tableName.ToLower())) &&
                        (!(bindingSource.DataSource is DataView) || ((DataView)bindingSource.DataSource).Table.TableName.ToLower() == tableName.ToLower()))
                    {
                        bUpdateNeeded = true;
                        break;
                    }
                }
            }
            if (!bUpdateNeeded) { return; }
            // The schema is fetched once per table name and kept in the shared dictionary under
            // the requested name. Its TableName is overwritten to that name. If GetTableSchema
            // returns null nothing is cached, and the next call queries again.
            if (!ApplicationGlobal.TableSchemaDictionary.ContainsKey(tableName))
            {
                DataTable tableSchema = DatabaseFormLinker.GetTableSchema(tableName);
                if (tableSchema != null)
                {
                    tableSchema.TableName = tableName;
                    ApplicationGlobal.TableSchemaDictionary[tableName] = tableSchema;
                }
            }

            if (ApplicationGlobal.TableSchemaDictionary.ContainsKey(tableName) && recordView.BindingSourceDictionary != null)
            {
                DataTable tableSchema = ApplicationGlobal.TableSchemaDictionary[tableName];
                foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                {
                    // The same four-clause test as the first pass, negated, so only sources bound
                    // to tableName have their controls adjusted.
                    if (!((!(bindingSource.DataSource is DataTable) || ((DataTable)bindingSource.DataSource).TableName.ToLower() == tableName.ToLower()) &&
                        (!(bindingSource.DataSource is DataRow) || ((DataRow)bindingSource.DataSource).Table.TableName.ToLower() == tableName.ToLower()) &&
                        (!(bindingSource.DataSource is DataSet) || (((DataSet)bindingSource.DataSource).Tables.Contains(bindingSource.DataMember) && ((DataSet)bindingSource.DataSource).Tables[bindingSource.DataMember].TableName.ToLower() == tableName.ToLower())) &&
                        (!(bindingSource.DataSource is DataView) || ((DataView)bindingSource.DataSource).Table.TableName.ToLower() == tableName.ToLower())))
                    {
                        continue;
                    }
                    foreach (Binding binding in bindingSource.CurrencyManager.Bindings)
                    {
                        if (tableSchema != null)
                        {
                            // Only bindings whose field exists in the schema are touched. The
                            // control's length limit is set from the column's type and MaxLength,
                            // and bindings to other fields keep their current settings.
                            if (tableSchema.Columns.Contains(binding.BindingMemberInfo.BindingField))
                            {
                                DataColumn tableSchemaColumn = tableSchema.Columns[binding.BindingMemberInfo.BindingField];
                                DatabaseFormLinker.SetControlFieldLength(binding.Control, tableSchemaColumn.DataType, tableSchemaColumn.MaxLength, tableSchemaColumn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the table has no registered information.
        /// </summary>
        protected override TableInformation GetTableInfo(string tableName)
        {
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName)) { return ApplicationGlobal.TableInformationDictionary[tableName]; }
            return null;
        }
        /// <summary>
        /// The LanbeLia connection class is returned through the MelveTor LorreviaConnection type
        /// declared by the base, so callers see it only as the base type.
        /// </summary>
        public override MelveTor.Data.SqlClient.LorreviaConnection GetNewDefaultConnection()
        {
            return new LanbeLia.Data.SqlClient.LorreviaConnection();
        }
        /// <summary>
        /// Table view information comes from the application-wide manager, not from this instance.
        /// </summary>
        protected override TableViewInformationBaseObject GetTableViewInformation(string tableName)
        {
            TableViewInformationBaseObject tableViewInfoBase = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(tableName);

            return tableViewInfoBase;
        }
        /// <summary>
        /// Runs the static overload once for each table in the view's DataSet. Each call checks for
        /// bound controls and loads the schema if needed.
        /// </summary>
        public override void UpdateControlsFromSchema(IRecordView recordView)
        {
            foreach (DataTable table in recordView.DataSet.Tables)
            {
                UpdateControlsFromSchema(table.TableName, recordView);
            }
        }

        /// <summary>
        /// Rewrites the old and new values of a changed column to match the kind of control bound
        /// to it. A check box gets both values converted with SingleCharToBool, and an index-based
        /// combo box gets both converted with SingleCharToInt. Both are always converted together,
        /// so they stay the same type for comparison. Columns with no audit control link, no
        /// control type or another control type keep their raw values.
        /// </summary>
        protected override void UpdateValuesForPervasiveOnColumnChanged(DataColumnChangeEventArgs e, ref object oldValue, ref object newValue)
        {
            var auditControlInfo = auditControlHelper.GetAuditControlLink(e.Row.Table.TableName, e.Column.ColumnName);
            if (auditControlInfo == null || auditControlInfo.ControlType == null)
            {   // No Control or the System is not based on the Control Type
                return;
            }
            if (auditControlInfo.ControlType == typeof(BCheckBox))
            {
                oldValue = PervasiveTools.SingleCharToBool(oldValue);
                newValue = PervasiveTools.SingleCharToBool(newValue);
            }
            else if (auditControlInfo.ControlType == typeof(BComboBox) && auditControlInfo.ComboBoxIndexBased)
            {
                oldValue = PervasiveTools.SingleCharToInt(oldValue);
                newValue = PervasiveTools.SingleCharToInt(newValue);
            }
        }

        /// <summary>
        /// The bound controls of a column are kept as a List&lt;Control&gt; under the column's
        /// "Controls" extended property. Any of them exposing an EditMode property gets it set to
        /// false through reflection. Controls without that property, and null entries, are left
        /// alone.
        /// </summary>
        protected override void SetEditModeOnColumnBoundControl(DataColumn dataColumn)
        {
            if (dataColumn.ExtendedProperties.Contains("Controls"))
            {
                List<Control> controlsList = dataColumn.ExtendedProperties["Controls"] as List<Control>;
                foreach (Control control in controlsList)
                {
                    if (control != null)
                    {
                        Type type = control.GetType();
                        System.Reflection.PropertyInfo EditMode = type.GetProperty("EditMode");
                        if (EditMode != null) { EditMode.SetValue(control, false, null); }
                    }
                }
            }
        }

        /// <summary>
        /// Every path ends the row's edit. When the row's table has a BindingSource, ListChanged
        /// notifications are switched off for the commit and back on after it. The bindings that
        /// depend on the changed column are then re-read selectively by UpdatedRelatedExpressions,
        /// instead of through a general list change.
        /// </summary>
        protected override void EndRowEditOnColumnChange(DataRow row, DataColumn column)
        {
            BindingSource bindingSource = null;
            if (recordView.BindingSourceDictionary.ContainsKey(row.Table))
            {
                bindingSource = recordView.BindingSourceDictionary[row.Table] as BindingSource;
                if (bindingSource != null)
                {
                    bindingSource.RaiseListChangedEvents = false;
                    row.EndEdit();
                    bindingSource.RaiseListChangedEvents = true;
                    UpdatedRelatedExpressions(column.ColumnName, bindingSource, recordView.DataSet);
                }
                else { row.EndEdit(); }
            }
            else { row.EndEdit(); }
        }


        /// <summary>
        /// Walks every binding of every binding source and applies checks only to controls whose
        /// reflected RequiredField property is true. ValidateField, if present, can switch a
        /// required control's check off, and it counts as true when absent. The first failure shows
        /// a balloon tip on that control, focuses it if visible and returns false. The connection
        /// and transaction are used only for the uniqueness query.
        /// </summary>
        public override bool CheckRequiredFields(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            if (recordView.BindingSourceDictionary != null)
            {
                foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                {
                    foreach (Binding binding in bindingSource.CurrencyManager.Bindings)
                    {
                        if (binding.Control != null)
                        {
                            Type type = binding.Control.GetType();
                            System.Reflection.PropertyInfo propertyRequiredField = type.GetProperty("RequiredField");
                            if (propertyRequiredField != null)
                            {
                                // Reflected property values go through DataTools.ToType, so
                                // controls may expose these flags as any type it can convert to
                                // bool.
                                bool bIsRequiredField = MelveTor.Tools.DataTools.ToType<bool>(propertyRequiredField.GetValue(binding.Control, null));
                                if (bIsRequiredField)
                                {
                                    bool requiredFieldChecksValidate = true;
                                    System.Reflection.PropertyInfo propertyToValidate = type.GetProperty("ValidateField");
                                    if (propertyToValidate != null)
                                    {
                                        requiredFieldChecksValidate = MelveTor.Tools.DataTools.ToType<bool>(propertyToValidate.GetValue(binding.Control, null));
                                    }
                                    if (requiredFieldChecksValidate)
                                    {
                                        string sFieldValue = MelveTor.Tools.DataTools.ToType<string>(ControlManager.GetValue(binding.Control));
                                        // When the control reports no value, the bound column of
                                        // the current row is read instead. A field therefore
                                        // counts as filled if either the control or the row holds
                                        // a value. This fallback needs a current DataRowView at a
                                        // valid position.
                                        if (string.IsNullOrEmpty(sFieldValue) && bindingSource.Position >= 0 && bindingSource.Current != null &&
                                            bindingSource.Current is DataRowView)
                                        {
                                            DataRowView rowView = bindingSource.Current as DataRowView;
                                            if (rowView != null && rowView.Row != null && rowView.Row.Table != null)
                                            {
                                                if (rowView.Row.Table.Columns.Contains(binding.BindingMemberInfo.BindingField))
                                                {
                                                    object value = rowView.Row[binding.BindingMemberInfo.BindingField];
                                                    // A DateTime equal to DateTime.MinValue is treated
                                                    // as empty, so an unset date column fails the
                                                    // required check like a blank string.
                                                    if (value is DateTime && ((DateTime)value).ToType<DateTime>() == DateTime.MinValue)
                                                    {
                                                        sFieldValue = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        sFieldValue = MelveTor.Tools.StringTools.GetString(rowView.Row[binding.BindingMemberInfo.BindingField]);
                                                    }
                                                }
                                            }
                                        }
                                        string errorMessage = string.Empty;
                                        // The default empty-value text is replaced by the
                                        // control's EmptyValueMessage only when that property
                                        // exists and yields a non-empty string.
                                        if (string.IsNullOrEmpty(sFieldValue))
                                        {
                                            errorMessage = "You must enter a value before you can save.";
                                            System.Reflection.PropertyInfo propertyEmptyValueMessage = type.GetProperty("EmptyValueMessage");
                                            if (propertyEmptyValueMessage != null)
                                            {
                                                string message = string.Empty;
                                                message = MelveTor.Tools.DataTools.ToType<string>(propertyEmptyValueMessage.GetValue(binding.Control, null));
                                                if (message != string.Empty) { errorMessage = message; }
                                            }
                                        }

                                        bool bIsRequiredFieldUnique = false;
                                        System.Reflection.PropertyInfo propertyRequireUnique = type.GetProperty("RequireUnique");
                                        if (propertyRequireUnique != null)
                                        {
                                            bIsRequiredFieldUnique = MelveTor.Tools.DataTools.ToType<bool>(propertyRequireUnique.GetValue(binding.Control, null));
                                        }
                                        // Uniqueness is checked only for a non-empty value, since
                                        // an empty one already has an error message. The value is
                                        // checked against the table resolved from the binding's
                                        // data source and bound field, within the caller's
                                        // transaction.
                                        if (bIsRequiredFieldUnique && string.IsNullOrEmpty(errorMessage))
                                        {
                                            DataTable tableRet = ControlTools.GetDataTableFromDataSource(binding.DataSource, binding.BindingMemberInfo.BindingMember);
                                            // When no table can be resolved for a unique field,
                                            // the check fails without a balloon tip or focus
                                            // change.
                                            if (tableRet == null) { return false; }
                                            string tableName = tableRet.TableName;
                                            bool isUnique = base.CheckRecordFieldUnique(connection, transaction, tableName, binding.BindingMemberInfo.BindingField, sFieldValue);
                                            if (!isUnique)
                                            {
                                                // As with the empty-value text, a non-empty
                                                // NotUniqueMessage on the control replaces this
                                                // default.
                                                errorMessage = "This value is already in use.";
                                                System.Reflection.PropertyInfo propertyNotUniqueMessage = type.GetProperty("NotUniqueMessage");
                                                if (propertyNotUniqueMessage != null)
                                                {
                                                    string message = string.Empty;
                                                    message = MelveTor.Tools.DataTools.ToType<string>(propertyNotUniqueMessage.GetValue(binding.Control, null));
                                                    if (message != string.Empty) { errorMessage = message; }
                                                }
                                            }
                                        }

                                        // Only the first failing control is reported; checking
                                        // stops at the return below.
                                        if (errorMessage != string.Empty)
                                        {
                                            string balloonTipTitle = "Error";
                                            var balloon = BalloonTip.GetBallonTip();
                                            balloon.Format(binding.Control, BalloonTipType.MessageBalloon, balloonTipTitle,
                                                                    errorMessage, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                                            balloon.Show();

                                            if (binding.Control.Visible) { binding.Control.Select(); binding.Control.Focus(); }
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the view has no binding sources or every required control passed.
            return true;
        }
        /// <summary>
        /// The resets are posted to the base class's context field, so they run later on that
        /// context rather than inside the current call. ResetCurrentItem is called twice on each
        /// source.
        /// </summary>
        protected override void ResetBindingSourceItems()
        {
            if (recordView.BindingSourceDictionary != null)
            {
                context.Post(delegate
                {
                    foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                    {
                        bindingSource.ResetCurrentItem();
                        bindingSource.ResetCurrentItem();
                    }
                }, null);
            }
        }

        /// <summary>
        /// Holds the grids that ClearGridBindings(false) left frozen so UnfreezeGrids can release
        /// them. It is emptied at the start of each freezing ClearGridBindings call.
        /// </summary>
        private List<BDoubleBufferDataGridView> frozenGridList = new List<BDoubleBufferDataGridView>();
        /// <summary>
        /// Works out a table name for each binding source and registers its bound controls in the
        /// audit cache under that name. A nested BindingSource contributes its own DataMember. A
        /// DataSet contributes the table named by DataMember if present. Any other source, or a
        /// DataSet without that table, is registered under an empty name.
        /// </summary>
        protected override void AddBoundControlsToAuditCache()
        {
            foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
            {
                string tableName = string.Empty;
                if (bindingSource.DataSource is BindingSource)
                {
                    tableName = ((BindingSource)bindingSource.DataSource).DataMember;
                }
                else if (bindingSource.DataSource is DataTable)
                {
                    tableName = (bindingSource.DataSource as DataTable).TableName;
                }
                else if (bindingSource.DataSource is DataRow)
                {
                    tableName = (bindingSource.DataSource as DataRow).Table.TableName;
                }
                else if (bindingSource.DataSource is DataSet)
                {
                    if ((bindingSource.DataSource as DataSet).Tables.Contains(bindingSource.DataMember))
                    {
                        tableName = (bindingSource.DataSource as DataSet).Tables[bindingSource.DataMember].TableName;
                    }
                }
                else if (bindingSource.DataSource is DataView)
                {
                    tableName = (bindingSource.DataSource as DataView).Table.TableName;
                }
                auditControlHelper.AddBoundControlsToCache(tableName, bindingSource);
            }
        }
        /// <summary>
        /// Only clears the painting freeze and leaves the list as is, so a second call sets the
        /// same grids to false again.
        /// </summary>
        protected override void UnfreezeGrids()
        {
            foreach (BDoubleBufferDataGridView paintingWasFrozenOnGridView in frozenGridList)
            {
                paintingWasFrozenOnGridView.FreezePainting = false;
            }
        }
        /// <summary>
        /// The order is freeze the view's painting, then detach and freeze the grids (refilling
        /// frozenGridList), then suspend each binding source.
        /// </summary>
        protected override void SuspendBindings()
        {
            recordView.FreezePainting(true);

            ClearGridBindings(false);

            if (recordView.DataSet.Tables.Count > 0 &&
                recordView.DataSet.Tables.Count > 0 &&
                recordView.BindingSourceDictionary != null)
            {
                foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                {
                    bindingSource.SuspendBinding();
                }
            }
        }
        protected override void ResumeBindings()
        {
            // Only sources that report IsBindingSuspended are resumed, so calling this without a
            // prior suspend does nothing to them.
            if (recordView.DataSet.Tables.Count > 0 && recordView.BindingSourceDictionary != null)
            {
                foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                {
                    if (bindingSource.IsBindingSuspended) { bindingSource.ResumeBinding(); }
                }
            }
        }
        /// <summary>
        /// With dontFreeze false, the frozen-grid list is rebuilt, read-only fields on expression
        /// columns are frozen, and each grid found is detached and recorded as frozen. With
        /// dontFreeze true, the same fields and grids are unfrozen after detaching, and the
        /// existing list is kept. A grid is found through its table's "Control" extended property.
        /// </summary>
        protected override void ClearGridBindings(bool dontFreeze)
        {
            if (recordView.BindingSourceDictionary != null)
            {
                List<BDoubleBufferDataGridView> gridList = new List<BDoubleBufferDataGridView>();
                // Clearing only on the freezing path keeps the record of frozen grids intact when
                // this runs with dontFreeze true.
                if (!dontFreeze) { frozenGridList.Clear(); }
                foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
                {
                    DataTable table = null;
                    if (bindingSource.DataSource is DataTable)
                    {
                        table = bindingSource.DataSource as DataTable;
                    }
                    else if (bindingSource.DataSource is DataView)
                    {
                        table = ((DataView)bindingSource.DataSource).Table;
                    }
                    else if (bindingSource.DataSource is DataSet && ((DataSet)bindingSource.DataSource).Tables.Contains(bindingSource.DataMember))
                    {
                        table = ((DataSet)bindingSource.DataSource).Tables[bindingSource.DataMember];
                    }

                    if (table != null)
                    {
                        if (table.ExtendedProperties.Contains("Control"))
                        {
                            Control control = table.ExtendedProperties["Control"] as Control;
                            if (control != null)
                            {
                                if (control is BDoubleBufferDataGridView)
                                {
                                    BDoubleBufferDataGridView gridView = table.ExtendedProperties["Control"] as BDoubleBufferDataGridView;
                                    gridList.Add(gridView);
                                }
                            }
                        }
                        foreach (DataColumn column in table.Columns)
                        {
                            // Only computed columns (non-empty Expression) have their
                            // BReadOnlyField controls frozen or unfrozen. Other controls in the
                            // list are ignored.
                            if (column.ExtendedProperties.Contains("Controls") && !string.IsNullOrEmpty(column.Expression))
                            {
                                List<Control> controlsList = column.ExtendedProperties["Controls"] as List<Control>;
                                foreach (Control control in controlsList)
                                {
                                    // Disposed controls are skipped because they may still be
                                    // listed in the column's extended properties.
                                    if (control.IsDisposed) { continue; }
                                    if (control is BReadOnlyField)
                                    {
                                        BReadOnlyField readOnlyField = control as BReadOnlyField;
                                        if (dontFreeze) { readOnlyField.FreezePainting = false; }
                                        else { readOnlyField.FreezePainting = true; }
                                    }
                                }
                            }
                        }
                    }
                }
                // Grids are detached only after every binding source has been examined. A grid
                // reached through several sources is then detached once per time it was collected.
                foreach (BDoubleBufferDataGridView gridView in gridList)
                {
                    gridView.ClearDataBindings();
                    if (dontFreeze) { gridView.FreezePainting = false; }
                    else { frozenGridList.Add(gridView); }
                }
            }
        }

        /// <summary>
        /// At the start of a save (true), list change notifications are muted; at the end (false),
        /// they are restored. Both cases call ResetBindings(false) so bound controls re-read their
        /// values without treating the schema as changed.
        /// </summary>
        protected override void UpdateBindingsForSave(bool startOfSave)
        {
            foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
            {
                bindingSource.RaiseListChangedEvents = !startOfSave;
                bindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Only DialogResult.Yes confirms. Any other result, including closing the dialog, returns
        /// false. The check-box variant is passed the title twice.
        /// </summary>
        protected override bool GetConfirmation(string message, string title, bool useCheckBox)
        {
            if (useCheckBox)
            {
                DialogResult result = BMessageBox.ShowCheckBoxConfirmation(message, title, title);
                if (result == DialogResult.Yes) { return true; }
            }
            else
            {
                DialogResult result = BMessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) { return true; }
            }
            return false;
        }
        /// <summary>
        /// Hides the balloon returned by BalloonTip.GetBallonTip(), the same call
        /// CheckRequiredFields uses to show its errors.
        /// </summary>
        protected override void HideBalloonTips()
        {
            BalloonTip.GetBallonTip().Hide();
        }

        protected override void CancelBindingSourceEdits()
        {
            foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
            {
                bindingSource.CancelEdit();
            }
        }
        /// <summary>
        /// Finds the open table view for this record's table, or for the alternate SQL view table
        /// when that flag is set. It starts an asynchronous cache reload that is not awaited.
        /// Nothing happens without a main form, its Startup, or a matching table view.
        /// </summary>
        protected override void ReloadTableViewCaches()
        {
            MainForm mainForm = ControlManager.GetMainForm();
            if (mainForm != null && mainForm.Startup != null)
            {
                TableView tableView = mainForm.GetTableViewFromTableName(tableViewInfo.TableName);     
                if (base.TableInfo.UseAlternateSqlViewTable)
                {
                    tableView = mainForm.GetTableViewFromTableName(base.TableInfo.AlternativeSqlViewTableInformation.TableName);
                }
                if (tableView != null)
                {
                    tableView.ReloadTableViewCachesAsync();
                }
            }
        }

        /// <summary>
        /// Resolves each binding source's table from its DataSource and compares names
        /// case-insensitively. On the first match, tableRet is set. With removeTable, the entry
        /// keyed by that DataSource is removed and the method returns at once, so enumeration does
        /// not continue over the changed dictionary. Without a match, tableRet keeps whatever the
        /// caller passed in.
        /// </summary>
        protected override void FindTableInBindingSource(ref DataTable tableRet, string tableName, bool removeTable)
        {
            foreach (BindingSource bindingSource in recordView.BindingSourceDictionary.Values)
            {
                DataTable table = null;
                if (bindingSource.DataSource is DataTable)
                {
                    table = bindingSource.DataSource as DataTable;
                }
                else if (bindingSource.DataSource is DataView)
                {
                    table = ((DataView)bindingSource.DataSource).Table;
                }
                else if (bindingSource.DataSource is DataRow)
                {
                    table = ((DataRow)bindingSource.DataSource).Table;
                }
                else if (bindingSource.DataSource is DataSet && ((DataSet)bindingSource.DataSource).Tables.Contains(bindingSource.DataMember))
                {
                    table = ((DataSet)bindingSource.DataSource).Tables[bindingSource.DataMember];
                }

                if (table != null && table.TableName.ToLower() == tableName.ToLower())
                {
                    tableRet = table;
                    if (removeTable) { recordView.BindingSourceDictionary.Remove(bindingSource.DataSource); return; }
                    else { break; }
                }
            }
        }

        /// <summary>
        /// Shows a lookup dialog with inactive records visible, then restores AlwaysHideInactive
        /// and the view's WhereClause in a finally block. Neither change made for or by the lookup
        /// persists. The out values are null unless a record is selected.
        /// </summary>
        protected override bool ShowRecordList(out object selectedKey, out object sortColumnValue)
        {
            selectedKey = null;
            sortColumnValue = null;

            // When the table uses an alternate SQL view, the lookup runs against that view's
            // information instead of this manager's.
            TableViewInformationBase tableViewInfo = this.tableViewInfo as TableViewInformationBase;
            if (TableInfo.UseAlternateSqlViewTable)
            {
                tableViewInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(TableInfo.AlternativeSqlViewTableInformation.TableName);
            }
            TableViewInformationHelper helper = new TableViewInformationHelper(tableViewInfo);
            helper.HideEditAndClearButtons = true;
            helper.AllowIndexChange = AllowIndexChange;
            SearchResultsReturnType searchResults;
            bool currentAlwaysHideInactiveValue = tableViewInfo.TableInformation.AlwaysHideInactive;
            tableViewInfo.TableInformation.AlwaysHideInactive = false;
            string originalWhereClause = string.Empty;
            originalWhereClause = tableViewInfo.WhereClause;
            try
            {
                searchResults = helper.DoLookup(tableViewInfo.TableInformation.SortField, tableViewInfo.TableInformation.SortValue);
            }
            finally
            {
                tableViewInfo.TableInformation.AlwaysHideInactive = currentAlwaysHideInactiveValue;
                tableViewInfo.WhereClause = originalWhereClause;
            }

            // No selection means false with both out values left null.
            if (!searchResults.RecordSelected) { return false; }

            selectedKey = searchResults.SelectedKey;
            sortColumnValue = searchResults.SortColumnValue;
            // For a sort field using an alternate sort column, the selected row's value for that
            // field is kept as the display value. This happens only when the returned row actually
            // has the column.
            if (TableInfo.IndexColumns[TableInfo.SortField].UseAlternateSortColumn)
            {
                if (searchResults.SelectedRow.Table.Columns.Contains(TableInfo.SortField))
                {
                    TableInfo.AlternateColumnDisplayValue = searchResults.SelectedRow[TableInfo.SortField];
                }
            }

            return true;
        }

        /// <summary>
        /// With bLookup false, it shows a search titled "Search For " plus the plural of
        /// GetRecordType(true). Otherwise it shows a lookup on the sort field. Both run with
        /// inactive records visible and InactiveIsValid set from WhenSearchingInactiveIsValid. Only
        /// the lookup uses AllowIndexChange.
        /// </summary>
        protected override bool ShowSearchWindow(bool bLookup, out object selectedKey, out object sortColumnValue)
        {
            selectedKey = null;
            sortColumnValue = null;

            TableViewInformationBase tableViewInfo = this.tableViewInfo as TableViewInformationBase;
            if (TableInfo.UseAlternateSqlViewTable)
            {
                tableViewInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(TableInfo.AlternativeSqlViewTableInformation.TableName);
            }
            TableViewInformationHelper helper = new TableViewInformationHelper(tableViewInfo);
            SearchResultsReturnType searchResults;

            bool currentAlwaysHideInactiveValue = tableViewInfo.TableInformation.AlwaysHideInactive;
            bool currentInactiveIsValidValue = tableViewInfo.TableInformation.InactiveIsValid;
            tableViewInfo.TableInformation.AlwaysHideInactive = false;
            tableViewInfo.TableInformation.InactiveIsValid = WhenSearchingInactiveIsValid;

            if (!bLookup) { searchResults = helper.DoSearch("Search For " + MelveTor.Tools.StringTools.MakePlural(GetRecordType(true))); }
            else
            {
                helper.AllowIndexChange = AllowIndexChange;
                searchResults = helper.DoLookup(tableViewInfo.TableInformation.SortField, tableViewInfo.TableInformation.SortValue);
            }
            // Both table flags are put back before the result is examined, whether or not a record
            // was chosen.
            tableViewInfo.TableInformation.AlwaysHideInactive = currentAlwaysHideInactiveValue;
            tableViewInfo.TableInformation.InactiveIsValid = currentInactiveIsValidValue;

            if (!searchResults.RecordSelected) { return false; }

            selectedKey = searchResults.SelectedKey;
            sortColumnValue = searchResults.SortColumnValue;
            if (TableInfo.IndexColumns[TableInfo.SortField].UseAlternateSortColumn)
            {
                if (searchResults.SelectedRow.Table.Columns.Contains(TableInfo.SortField))
                {
                    TableInfo.AlternateColumnDisplayValue = searchResults.SelectedRow[TableInfo.SortField];
                }
            }

            return true;
        }
        /// <summary>
        /// Returns true whatever SelectIndex returns; the choice, whatever it is, goes out through
        /// selectedIndex.
        /// </summary>
        protected override bool ShowIndexSelectWindow(out string selectedIndex)
        {
            TableViewInformationBase tableViewInfo = this.tableViewInfo as TableViewInformationBase;
            if (TableInfo.UseAlternateSqlViewTable)
            {
                tableViewInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(TableInfo.AlternativeSqlViewTableInformation.TableName);
            }
            TableViewInformationHelper helper = new TableViewInformationHelper(tableViewInfo);

            selectedIndex = helper.SelectIndex();
            return true;
        }

        /// <summary>
        /// The audit field display cache helper is built over this manager's table information.
        /// </summary>
        protected override AuditControlFieldDisplayCacheHelperBase CreateAuditControlFieldDisplayCacheHelper()
        {
            return new AuditControlFieldDisplayCacheHelper(TableInfo);
        }
        /// <summary>
        /// The preview is modal and is disposed by the using block once closed.
        /// </summary>
        protected override void ShowAuditPreviewForm(AuditRecord auditRecord)
        {
            using (RecordAuditPreviewForm auditForm = new RecordAuditPreviewForm(AuditTrailType.RecordAudit, auditRecord))
            {
                auditForm.DisplayName = TableInfo.RecordTypeName;
                auditForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the audit summary on the normal connection, or on the alternate audit trail
        /// connection when that is in use. When the alternate connection is selected but has no
        /// information, nothing is shown. A configured form type replaces RecordAuditSummaryForm.
        /// It is built by Activator with the audit reference table name, key value and connection,
        /// so it needs a constructor taking those three and must derive from RecordAuditSummaryForm
        /// for the cast.
        /// </summary>
        public override void ShowAuditSummary()
        {
            RecordAuditSummaryForm form = null;
            if (!UseAlternateAuditTrailDatabase)
            {
                if (ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType != null)
                {
                    form = (RecordAuditSummaryForm)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType, 
                        new object[] { recordView.GetAuditReferenceTableName(), recordView.GetAuditKeyValue(), ConnectionInfo });
                }
                else
                {
                    form = new RecordAuditSummaryForm(recordView.GetAuditReferenceTableName(), recordView.GetAuditKeyValue(),
                                                                        ConnectionInfo);
                }
            }
            else
            {
                if (AlternateAuditTrailConnectionInformation != null)
                {
                    if (ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType != null)
                    {
                        form = (RecordAuditSummaryForm)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType,
                            new object[] { recordView.GetAuditReferenceTableName(), recordView.GetAuditKeyValue(), AlternateAuditTrailConnectionInformation });
                    }
                    else
                    {
                        form = new RecordAuditSummaryForm(recordView.GetAuditReferenceTableName(), recordView.GetAuditKeyValue(),
                                                                            AlternateAuditTrailConnectionInformation);
                    }
                }
                else { return; }
            }

            // Each optional delegate is copied onto the form only when set, leaving the form's own
            // default otherwise.
            if (FormatAuditDetailsBeforeDisplay != null) { form.FormatAuditDetailsBeforeDisplay = FormatAuditDetailsBeforeDisplay; }

            if (recordView.AuditReportToPrintDelegate != null)
            { form.AuditRecordToPrintDelegate = recordView.AuditReportToPrintDelegate; }
            if (this.FilterAuditRecordsBeforeDisplay != null)
            { form.FilterAuditRecordsBeforeDisplay = FilterAuditRecordsBeforeDisplay; }

            form.ShowPrintButton = recordView.ShowAuditPrintButton;
            form.DisplayName = recordView.GetAuditDisplayName();
            form.ShowDisplayOptionDropDown = ShowAuditDisplayOptionDropDown;
            // Shown modally, then disposed here once the dialog closes.
            form.ShowDialog();
            form.Dispose();
            form = null;
        }

        /// <summary>
        /// Acts only when the record view is itself a Control. Unless forced, focus is left alone
        /// when another visible, enabled control already has it. Otherwise the first control found
        /// by a key press manager gets focus. That manager comes from the main form's Startup when
        /// available, or is a new default. DoEvents then lets pending messages run.
        /// </summary>
        protected override void FocusFirstControlIfNecessary(bool forceFirstControlFocus)
        {
            if (recordView is Control)
            {
                Control mainControl = recordView as Control;
                if (mainControl != null)
                {
                    if (!forceFirstControlFocus)
                    {
                        Control currentFocusedControl = ControlManager.GetFocusedControl();
                        if (currentFocusedControl != null && currentFocusedControl.Visible && currentFocusedControl.Enabled &&
                            !currentFocusedControl.Equals(mainControl))
                        {
                            return;
                        }
                    }

                    KeyPressManager keyPressManager = null;
                    if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                    {
                        keyPressManager = ApplicationGlobal.MainForm.Startup.OnGetNewKeyPressManager(null);
                    }
                    if (keyPressManager == null) { keyPressManager = new KeyPressManager(); }
                    Control firstControl = keyPressManager.GetFirstControl(mainControl);
                    if (firstControl != null) { keyPressManager.FocusControl(firstControl); }
                    Application.DoEvents();
                }
            }
        }
  
        /// <summary>
        /// Repeats the dialog until ValidateNewRecordValue accepts the entry. Anything other than
        /// OK, or a cancel flag from the view, returns false. The dialog is disposed on every exit
        /// path, and value is set only on success.
        /// </summary>
        protected override bool GetValue(out object value)
        {
            value = null;
            GetValue getValue = CreateGetValueDialog();
            getValue.Text = "Add New " + TableInfo.RecordTypeName;
            bool bValidValueEntered = false;
            do
            {
                if (getValue.ShowDialog() != DialogResult.OK) { getValue.Dispose(); return false; }
                bool bCancel = false;
                bValidValueEntered = recordView.ValidateNewRecordValue(getValue.Value, out bCancel);
                if (bCancel) { getValue.Dispose(); return false; }
            } while (!bValidValueEntered);
            value = getValue.Value;
            getValue.Dispose();
            Application.DoEvents();
            return true;
        }

        private GetValue CreateGetValueDialog()
        {
            GetValue getValue = null;
            // Builds a prompt from the field's display name and the record type name.
            string labelText = "Enter the '" + addRecordFieldInfo.DisplayName + "' for the new " + TableInfo.RecordTypeName;
            // A non-empty single mask takes precedence over the mask list, and the field's type is
            // used only when neither is set.
            if (addRecordFieldInfo.Mask != null && addRecordFieldInfo.Mask.Length > 0)
            {
                getValue = new GetValue(labelText, addRecordFieldInfo.Mask);
            }
            else if (addRecordFieldInfo.Masks != null)
            {
                getValue = new GetValue(labelText, addRecordFieldInfo.Masks);
            }
            else
            {
                getValue = new GetValue(labelText, addRecordFieldInfo.Type);
            }
            // MaxLength is applied only to string fields; other types ignore the configured
            // length.
            if (addRecordFieldInfo.Type == typeof(string)) { getValue.MaxLength = addRecordFieldInfo.MaxLength; }
            return getValue;
        }

        /// <summary>
        /// Collects every expression column from all tables in the DataSet once. It then starts the
        /// recursion with empty lists of refreshed bindings and visited column names.
        /// </summary>
        public static void UpdatedRelatedExpressions(string columnName, BindingSource bindingSource, DataSet dataSet)
        {
            List<DataColumn> columnsWithExpressions = new List<DataColumn>();
            foreach (DataTable dataTable in dataSet.Tables)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (!string.IsNullOrEmpty(column.Expression))
                    {
                        columnsWithExpressions.Add(column);
                    }
                }
            }
            List<Binding> updatedBindings = new List<Binding>();
            List<string> columnsUpdated = new List<string>();
            UpdatedRelatedExpressions(columnName, bindingSource, dataSet, columnsWithExpressions, updatedBindings, columnsUpdated);
        }

        /// <summary>
        /// Refreshes every binding that shows columnName or a value computed from it, then recurses
        /// on each column refreshed that way. It uses updatedBindings so no binding is read twice
        /// and columnsUpdated (lowercased) so no column is processed twice. For example, a change
        /// to "Qty" re-reads its own binding, then a "Total" binding whose expression mentions
        /// "qty", then recurses on "Total".
        /// </summary>
        public static void UpdatedRelatedExpressions(string columnName, BindingSource bindingSource, DataSet dataSet,
            List<DataColumn> columnsWithExpressions, List<Binding> updatedBindings, List<string> columnsUpdated)
        {
            // A column named "id" (any case) triggers no refresh at all.
            if (columnName.ToLower() == "id") { return; }

            // The visited check ends cycles: if A's expression uses B and B's uses A, the second
            // visit to A returns at once.
            if (columnsUpdated.Contains(columnName.ToLower())) { return; }
            columnsUpdated.Add(columnName.ToLower());

            for (int i = 0; i < bindingSource.CurrencyManager.Bindings.Count; i++)
            {
                Binding binding = bindingSource.CurrencyManager.Bindings[i];
                if (!updatedBindings.Contains(binding))
                {
                    bool updateBinding = false;
                    // The dependency test applies only when the binding's data source is a
                    // BindingSource positioned on a DataRowView. It needs the binding's field to
                    // be a computed column of that row's table.
                    if (binding.DataSource is BindingSource && ((BindingSource)binding.DataSource).Position >= 0 &&
                        ((BindingSource)binding.DataSource).Current is DataRowView)
                    {
                        DataRowView rowView = (DataRowView)((BindingSource)binding.DataSource).Current;
                        if (rowView.DataView.Table != null)
                        {
                            if (rowView.DataView.Table.Columns.Contains(binding.BindingMemberInfo.BindingField))
                            {
                                if (!string.IsNullOrEmpty(rowView.DataView.Table.Columns[binding.BindingMemberInfo.BindingField].Expression))
                                {
                                    // Get the position of the column name as this could be part of another expression
                                    string expression = rowView.DataView.Table.Columns[binding.BindingMemberInfo.BindingField].Expression.ToLower();
                                    // This test is a plain substring match. "qty" is found in
                                    // "maxqty * 2", so such a binding is also refreshed.
                                    int iPos = expression.IndexOf(columnName.ToLower());
                                    if (iPos > -1)
                                    {
                                        updateBinding = true;
                                    }
                                }
                            }
                        }
                    }
                    if (binding.BindingMemberInfo.BindingField.ToLower() == columnName.ToLower() || updateBinding)
                    {
                        updatedBindings.Add(binding);
                        binding.ReadValue();
                        // Recursion follows only dependents; the binding of the changed column
                        // itself needs no further propagation.
                        if (binding.BindingMemberInfo.BindingField.ToLower() != columnName.ToLower())
                        {
                            UpdatedRelatedExpressions(binding.BindingMemberInfo.BindingField, bindingSource, dataSet, 
                                columnsWithExpressions, updatedBindings, columnsUpdated);
                        }
                    }
                    else
                    {
                        // A binding unrelated to columnName still triggers a scan of all
                        // expression columns. Any column whose expression uses columnName as a
                        // whole word is processed through its own recursive call. The visited list
                        // keeps repeated scans from recursing twice.
                        foreach (DataColumn column in columnsWithExpressions)
                        {
                            if (!column.ColumnName.EqualsIgnoreCase(columnName.ToLower()))
                            {
                                bool update = false;
                                // Only the first occurrence of the name in the expression is
                                // examined.
                                int iPos = column.Expression.ToLower().IndexOf(columnName.ToLower());
                                if (iPos >= 0)
                                {
                                    update = true;
                                    // Check the character before the column name for case where one column name 
                                    // contains the value of another and only one character difference in the column name
                                    if (iPos > 0)
                                    {
                                        // With columnName "Qty" and expression "[MaxQty] + 1", the
                                        // match at index 4 follows 'x', so it is rejected as part
                                        // of a longer name.
                                        char priorChar = column.Expression[iPos - 1];
                                        if (char.IsLetterOrDigit(priorChar))
                                        {
                                            update = false;
                                        }
                                    }
                                    // Check the character after the column name for case where one column name 
                                    // contains the value of another and only one character difference in the column name
                                    if (update && iPos + columnName.Length < column.Expression.Length)
                                    {
                                        // With expression "Qty2 * 3", the character after "Qty" is
                                        // '2', so the match is rejected. For "Qty * 3", it is a
                                        // space and the column is updated.
                                        char nextChar = column.Expression[iPos + columnName.Length];
                                        if (char.IsLetterOrDigit(nextChar))
                                        {
                                            update = false;
                                        }
                                    }
                                }
                                if (update)
                                {
                                    UpdatedRelatedExpressions(column.ColumnName, bindingSource, dataSet,
                                        columnsWithExpressions, updatedBindings, columnsUpdated);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
