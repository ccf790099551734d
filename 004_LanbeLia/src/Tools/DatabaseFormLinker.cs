/*
 * Maps a form's controls to database columns for one main table and for sub-dialog fields that
 * each name their own table. GetTableSchema reads a table's column layout, and
 * SetMaxLengthsOnControls uses it to cap each control's input. UpdateControls then loads a DataRow
 * into the fields and marks those values as original, and GetDefaultUpdateSqlString and
 * GetUpdateSqlString turn the fields edited since then into an update command. At each per-field
 * load or save step an event is raised first, and a handler can set its ref flag to take over that
 * field. Static helpers clamp control and grid column limits to a column's type and add an "Add To
 * Report Favorites" menu item, whose text and visibility are worked out each time the menu opens
 * and which writes chosen fields into a shared favorites dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Data;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Security;
using MelveTor.Tools;

namespace LanbeLia.Tools
{

    /// <summary>
    /// Instance state is Fields (Control links on the main table), SubDialogFields (name/value
    /// links carrying their own table), MainTableName and TableNameList. The static members use
    /// only their arguments and ApplicationGlobal. MainTableName should be set before loading or
    /// saving, since both compare table names against it ignoring case.
    /// </summary>
    public class DatabaseFormLinker
    {
        #region Public Properties
        /// <summary>
        /// When non-empty, GetDefaultUpdateSqlString adds this column with
        /// ApplicationGlobal.User.Username to each main-table update; the added field does not
        /// count toward the changed total.
        /// </summary>
        private string _EnteredByFieldName = "";
        public string EnteredByFieldName
        {
            get { return _EnteredByFieldName; }
            set
            {
                if (_EnteredByFieldName == value)
                    return;
                _EnteredByFieldName = value;
            }
        }

        /// <summary>
        /// Lower-cased table names; inside this class only the MainTableName setter changes the
        /// list, but the getter hands out the live list, so outside code can add to it as well.
        /// </summary>
        private List<string> _TableNameList = new List<string>();
        public List<string> TableNameList
        {
            get { return _TableNameList; }
        }

        #region MainTableName Property
        /// <summary>
        /// Stored lower-cased; while it is empty, GetDefaultUpdateSqlString returns false and
        /// builds nothing.
        /// </summary>
        private string _MainTableName = string.Empty;
        public string MainTableName
        {
            get { return _MainTableName; }
            set
            {
                // The comparison is case-sensitive against the stored lower-case name, so
                // assigning "Orders" over "orders" still runs the swap below.
                if (_MainTableName == value)
                    return;

                // The old name must stay in TableNameList while any sub-dialog field still reads
                // that table; _MainTableName still holds the previous value at this point, so the
                // loop tests the outgoing name.
                bool hasMainTableNameInSubdialogFields = false;
                foreach (DataControlNameLink @field in SubDialogFields)
                {
                    if (@field.TableName.ToLower() == _MainTableName.ToLower())
                    {
                        hasMainTableNameInSubdialogFields = true;
                        break;
                    }
                }

                // List.Remove drops only the first matching entry and does nothing when the name
                // is absent, as on the first assignment.
                if (!hasMainTableNameInSubdialogFields)
                    _TableNameList.Remove(_MainTableName);

                // The new name is appended with no duplicate check, lower-cased to match the
                // stored form.
                TableNameList.Add(value.ToLower());

                _MainTableName = value.ToLower();
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Main-table links; SetMaxLengthsOnControls, UpdateControls and GetDefaultUpdateSqlString
        /// process them only when their table argument equals MainTableName ignoring case, while
        /// ControlValueHasChanged checks them always.
        /// </summary>
        private List<DataControlLink> _Fields = new List<DataControlLink>();
        public List<DataControlLink> Fields
        {
            get { return _Fields; }
            set
            {
                // Only a reference check; assigning a list swaps the reference, so later changes
                // to the assigned list are seen here.
                if (_Fields == value)
                    return;

                _Fields = value;
            }
        }
        #endregion

        #region SubDialogFields
        /// <summary>
        /// Each link carries its own TableName and is matched against the table argument of each
        /// call, so sub-dialog fields can target the main table or any other.
        /// </summary>
        private List<DataControlNameLink> _SubDialogFields = new List<DataControlNameLink>();
        public List<DataControlNameLink> SubDialogFields
        {
            get { return _SubDialogFields; }
            set
            {
                if (_SubDialogFields == value)
                    return;

                _SubDialogFields = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Raised for each dirty main-table field while an update is built; a handler that sets the
        /// ref flag has handled the field, and the default AddField is skipped, though the field
        /// still counts as changed.
        /// </summary>
        public event UpdateSqlUpdateCommandStringEvent UpdateSqlCommandString;
        /// <summary>
        /// Sub-dialog counterpart, given the control name and value instead of a Control; a handled
        /// field counts as changed.
        /// </summary>
        public event UpdateSqlUpdateCommandStringEvent2 UpdateSqlCommandString2;
        /// <summary>
        /// Raised for each main-table field while a row is loaded; setting the flag skips the
        /// column check and ControlManager.SetValue, but the field's current value is still marked
        /// as original.
        /// </summary>
        public event UpdateControlEvent UpdateControl;
        /// <summary>
        /// Sub-dialog counterpart of UpdateControl with the same flag rule.
        /// </summary>
        public event UpdateControlEvent2 UpdateControl2;

        #region GetTableSchema
        /// <summary>
        /// Uses the table's registered connection details when the name is in
        /// TableInformationDictionary, otherwise a connection from the parameterless constructor.
        /// Any exception while opening or reading is swallowed and null is returned, so callers
        /// must check for null before passing the result on.
        /// </summary>
        public static DataTable GetTableSchema(string tableName)
        {
            DataTable dt = null;

            TableInformation ti = null;
            // An unregistered name falls through to the default connection below rather than
            // failing here.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName))
                ti = ApplicationGlobal.TableInformationDictionary[tableName];

            try
            {
                if (ti != null)
                {
                    // The using block disposes the connection as soon as the schema has been read,
                    // whether or not reading succeeds.
                    using (LorreviaConnection bcon = new LorreviaConnection(ti.DatabaseType, ti.ConnectionInformation.ConnectionString))
                    {
                        bcon.Open();
                        dt = DataSetTools.GetTableSchema(tableName, ti, bcon);
                    }
                }
                else
                {
                    using (LorreviaConnection bcon = new LorreviaConnection())
                    {
                        bcon.Open();
                        dt = DataSetTools.GetTableSchema(tableName, null, bcon);
                    }
                }
            }
            catch (Exception)
            {
            }

            return dt;
        }
        #endregion

        #region SetControlFieldLength()
        /// <summary>
        /// Takes type and MaxLength from the schema column but passes no schema column on, so
        /// decimal range limits from extended properties are not applied through this overload.
        /// </summary>
        public static void SetControlFieldLength(DataControlLink field, DataColumn column)
        {
            SetControlFieldLength(field.FormControl, column.DataType, column.MaxLength);
        }

        /// <summary>
        /// The null schema column means decimal columns get an edit type but no range.
        /// </summary>
        public static void SetControlFieldLength(Control control, Type dataType, int maxLength)
        {
            SetControlFieldLength(control, dataType, maxLength, null);
        }

        /// <summary>
        /// Narrows a control's input limits to what a column of dataType can hold. Limits only ever
        /// shrink, because each assignment keeps the tighter of the current bound and the type's
        /// bound. A control on a form other than the active window is left alone.
        /// </summary>
        public static void SetControlFieldLength(Control control, Type dataType, int maxLength, DataColumn schemaTableColumn)
        {
            // TopLevelControl is null for a control not yet placed on a form, so such controls
            // pass this test and still get their limits.
            if (control.TopLevelControl != null && control.TopLevelControl != BRALANORForm.GetActiveWindow())
                return;

            // A composite control redirects to its inner control and returns, so none of the type
            // tests below run on the wrapper itself.
            ISetControlFieldLengthCompositeControl controlComposite = control as ISetControlFieldLengthCompositeControl;
            if (controlComposite != null)
                //  Change the property to the primary control to apply the constraints on,
                //  so that drop-downs can be constrained, but sideButtons won't be
                //  constrained.
            {
                SetControlFieldLength(controlComposite.GetControlToSetFieldLengthOn(), dataType, maxLength, schemaTableColumn);
                return;
            }

            // Toggle text boxes are constrained through their EditControl by recursing with the
            // same arguments.
            if (control is BToggleTextBox)
            {
                SetControlFieldLength(((BToggleTextBox)control).EditControl, dataType, maxLength, schemaTableColumn);
            }
            else if (control is BNumberBox)
            {
                // Integer types set the edit type and clamp the range; for example an Int16 column
                // on a box at -100000..100000 ends at -32768..32767, while a box already at 0..10
                // keeps 0..10.
                if (dataType == typeof(System.Int16) || dataType == typeof(int) || dataType == typeof(long))
                {
                    if (dataType == typeof(System.Int16))
                    {
                        ((BNumberBox)control).InputType = BNumberBox.NumEditType.Short;
                        ((BNumberBox)control).Minimum = Math.Max(System.Int16.MinValue, ((BNumberBox)control).Minimum);
                        ((BNumberBox)control).Maximum = Math.Min(System.Int16.MaxValue, ((BNumberBox)control).Maximum);
                    }
                    else if (dataType == typeof(int))
                    {
                        ((BNumberBox)control).InputType = BNumberBox.NumEditType.Integer;
                        ((BNumberBox)control).Minimum = Math.Max(System.Int32.MinValue, ((BNumberBox)control).Minimum);
                        ((BNumberBox)control).Maximum = Math.Min(System.Int32.MaxValue, ((BNumberBox)control).Maximum);
                    }
                    else if (dataType == typeof(long))
                    {
                        ((BNumberBox)control).InputType = BNumberBox.NumEditType.Long;
                        ((BNumberBox)control).Minimum = Math.Max(System.Int64.MinValue, ((BNumberBox)control).Minimum);
                        ((BNumberBox)control).Maximum = Math.Min(System.Int64.MaxValue, ((BNumberBox)control).Maximum);
                    }
                }
                else if (dataType == typeof(double))
                {
                    ((BNumberBox)control).InputType = BNumberBox.NumEditType.Double;
                }
                else if (dataType == typeof(decimal))
                {
                    ((BNumberBox)control).InputType = BNumberBox.NumEditType.Double;

                    // Decimal columns get a range only from _MAX_VALUE and _MIN_VALUE extended
                    // properties on the schema column; these are unboxed as decimal, so they must
                    // be stored as decimal, and converting them to double can round very large or
                    // finely scaled limits.
                    if (schemaTableColumn != null)
                    {
                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MAX_VALUE"))
                            ((BNumberBox)control).Maximum = Math.Min((double)((decimal)schemaTableColumn.ExtendedProperties["_MAX_VALUE"]), ((BNumberBox)control).Maximum);

                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MIN_VALUE"))
                            ((BNumberBox)control).Minimum = Math.Max((double)((decimal)schemaTableColumn.ExtendedProperties["_MIN_VALUE"]), ((BNumberBox)control).Minimum);
                    }
                }
            }
            else if (control is BCalcNumberBox)
            {
                // Same integer clamping as BNumberBox, but no InputType is set on this control.
                if (dataType == typeof(System.Int16) || dataType == typeof(int) || dataType == typeof(long))
                {
                    if (dataType == typeof(System.Int16))
                    {
                        ((BCalcNumberBox)control).Minimum = Math.Max(System.Int16.MinValue, ((BCalcNumberBox)control).Minimum);
                        ((BCalcNumberBox)control).Maximum = Math.Min(System.Int16.MaxValue, ((BCalcNumberBox)control).Maximum);
                    }
                    else if (dataType == typeof(int))
                    {
                        ((BCalcNumberBox)control).Minimum = Math.Max(System.Int32.MinValue, ((BCalcNumberBox)control).Minimum);
                        ((BCalcNumberBox)control).Maximum = Math.Min(System.Int32.MaxValue, ((BCalcNumberBox)control).Maximum);
                    }
                    else if (dataType == typeof(long))
                    {
                        ((BCalcNumberBox)control).Minimum = Math.Max(System.Int64.MinValue, ((BCalcNumberBox)control).Minimum);
                        ((BCalcNumberBox)control).Maximum = Math.Min(System.Int64.MaxValue, ((BCalcNumberBox)control).Maximum);
                    }
                }
                else if (dataType == typeof(double))
                {
                    ((BCalcNumberBox)control).Minimum = Math.Max(double.MinValue, ((BCalcNumberBox)control).Minimum);
                    ((BCalcNumberBox)control).Maximum = Math.Min(double.MaxValue, ((BCalcNumberBox)control).Maximum);
                }
                else if (dataType == typeof(decimal))
                {
                    // As with BNumberBox, a decimal range comes only from the schema column's
                    // extended properties.
                    if (schemaTableColumn != null)
                    {
                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MAX_VALUE"))
                            ((BCalcNumberBox)control).Maximum = Math.Min((double)((decimal)schemaTableColumn.ExtendedProperties["_MAX_VALUE"]), ((BCalcNumberBox)control).Maximum);
                        
                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MIN_VALUE"))
                            ((BCalcNumberBox)control).Minimum = Math.Max((double)((decimal)schemaTableColumn.ExtendedProperties["_MIN_VALUE"]), ((BCalcNumberBox)control).Minimum);
                    }
                }
            }
            else if (control is BDateTextBox ||
                     control is BCheckBox ||
                     control is BNumberBox ||
                     control is BRadioButton ||
                     control is BLabel ||
                     control is BReadOnlyField ||
                     control is ScrollingLabel ||
                     control is BLinkLabel ||
                     control is BTimeTextBox ||
                     control is BTimeSpanTextBox ||
                     control is Button)
            {
            }
            else if (control is BTextBox)
            {
                // DataColumn.MaxLength is -1 when no length is known, which leaves the control's
                // own limit; otherwise the limit only shrinks, e.g. a box at 32767 with a
                // 50-character column becomes 50, and one already at 20 stays 20.
                if (maxLength > 0)
                {
                    if (((BTextBox)control).MaxLength > maxLength)
                        ((BTextBox)control).MaxLength = maxLength;
                }
            }
            else if (control is BComboBox)
            {
                // Index-based combo boxes that have a Tag get no length limit.
                if (control.Tag != null && ((BComboBox)control).IndexBased)
                    return;

                if (maxLength > 0)
                {
                    if (((BComboBox)control).MaxLength > maxLength)
                        ((BComboBox)control).MaxLength = maxLength;
                }
            }
            else if (control is TextBoxBase)
            {
                // Any other TextBoxBase-derived control not caught above gets the same shrink-only
                // rule.
                if (maxLength > 0)
                {
                    if (((TextBoxBase)control).MaxLength > maxLength)
                        ((TextBoxBase)control).MaxLength = maxLength;
                }
            }
        }
        #endregion

        #region SetGridFieldLength()
        /// <summary>
        /// Grid version of SetControlFieldLength; type and length come straight from
        /// schemaTableColumn, which is dereferenced first and so must not be null. No active-window
        /// check is made here.
        /// </summary>
        public static void SetGridColumnFieldLength(DataGridViewColumn column, DataColumn schemaTableColumn)
        {
            Type dataType = schemaTableColumn.DataType;
            int maxLength = schemaTableColumn.MaxLength;

            // Number box columns get an edit type plus a clamped range, as BNumberBox does; an int
            // column sets Integer and clamps to the Int32 bounds.
            if (column is LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn)
            {
                if (dataType == typeof(System.Int16) || dataType == typeof(int) || dataType == typeof(long))
                {
                    if (dataType == typeof(System.Int16))
                    {
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).InputType = Controls.Common.DataGridViewBNumberBoxColumn.NumEditType.Short;
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum = Math.Max(System.Int16.MinValue, ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum);
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum = Math.Min(System.Int16.MaxValue, ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum);
                    }
                    else if (dataType == typeof(int))
                    {
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).InputType = Controls.Common.DataGridViewBNumberBoxColumn.NumEditType.Integer;
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum = Math.Max(System.Int32.MinValue, ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum);
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum = Math.Min(System.Int32.MaxValue, ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum);
                    }
                    else if (dataType == typeof(long))
                    {
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).InputType = Controls.Common.DataGridViewBNumberBoxColumn.NumEditType.Long;
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum = Math.Max(System.Int64.MinValue, ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum);
                        ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum = Math.Min(System.Int64.MaxValue, ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum);
                    }
                }
                else if (dataType == typeof(double))
                {
                    ((Controls.Common.DataGridViewBNumberBoxColumn)column).InputType = Controls.Common.DataGridViewBNumberBoxColumn.NumEditType.Double;
                }
                else if (dataType == typeof(decimal))
                {
                    ((Controls.Common.DataGridViewBNumberBoxColumn)column).InputType = Controls.Common.DataGridViewBNumberBoxColumn.NumEditType.Double;

                    // Decimal range comes only from the _MAX_VALUE and _MIN_VALUE extended
                    // properties, unboxed as decimal.
                    if (schemaTableColumn != null)
                    {
                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MAX_VALUE"))
                            ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum = Math.Min((double)((decimal)schemaTableColumn.ExtendedProperties["_MAX_VALUE"]), ((Controls.Common.DataGridViewBNumberBoxColumn)column).Maximum);

                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MIN_VALUE"))
                            ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum = Math.Max((double)((decimal)schemaTableColumn.ExtendedProperties["_MIN_VALUE"]), ((Controls.Common.DataGridViewBNumberBoxColumn)column).Minimum);
                    }
                }
            }
            else if (column is LanbeLia.Controls.Common.DataGridViewBCalcNumberBoxColumn)
            {
                // Calc number box columns clamp the range without setting an edit type.
                if (dataType == typeof(System.Int16) || dataType == typeof(int) || dataType == typeof(long))
                {
                    if (dataType == typeof(System.Int16))
                    {
                        ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum = Math.Max(System.Int16.MinValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum);
                        ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum = Math.Min(System.Int16.MaxValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum);
                    }
                    else if (dataType == typeof(int))
                    {
                        ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum = Math.Max(System.Int32.MinValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum);
                        ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum = Math.Min(System.Int32.MaxValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum);
                    }
                    else if (dataType == typeof(long))
                    {
                        ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum = Math.Max(System.Int64.MinValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum);
                        ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum = Math.Min(System.Int64.MaxValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum);
                    }
                }
                else if (dataType == typeof(double))
                {
                    ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum = Math.Max(double.MinValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum);
                    ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum = Math.Min(double.MaxValue, ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum);
                }
                else if (dataType == typeof(decimal))
                {
                    // Same extended-property rule for decimal columns as above.
                    if (schemaTableColumn != null)
                    {
                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MAX_VALUE"))
                            ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum = Math.Min((double)((decimal)schemaTableColumn.ExtendedProperties["_MAX_VALUE"]), ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Maximum);

                        if (schemaTableColumn.ExtendedProperties.ContainsKey("_MIN_VALUE"))
                            ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum = Math.Max((double)((decimal)schemaTableColumn.ExtendedProperties["_MIN_VALUE"]), ((Controls.Common.DataGridViewBCalcNumberBoxColumn)column).Minimum);
                    }
                }
            }
            else if (column is LanbeLia.Controls.Common.DataGridViewBDateTextBoxColumn ||
                     column is LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn ||
                     column is LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn ||
                     column is LanbeLia.Controls.Common.DataGridViewBButtonColumn)
            {
            }
            else if (column is LanbeLia.Controls.Common.DataGridViewBTextBoxColumn)
            {
                // MaxInputLength only shrinks, and is skipped when the schema reports no length.
                if (maxLength > 0)
                {
                    if (((LanbeLia.Controls.Common.DataGridViewBTextBoxColumn)column).MaxInputLength > maxLength)
                        ((LanbeLia.Controls.Common.DataGridViewBTextBoxColumn)column).MaxInputLength = maxLength;
                }
            }
            else if (column is LanbeLia.Controls.Common.DataGridViewBComboBoxColumn)
            {
            }
            else if (column is DataGridViewTextBoxColumn)
            {
                // The base DataGridViewTextBoxColumn is tested after the custom text box column,
                // so if the custom column derives from it the custom branch wins.
                if (maxLength > 0)
                {
                    if (((DataGridViewTextBoxColumn)column).MaxInputLength > maxLength)
                        ((DataGridViewTextBoxColumn)column).MaxInputLength = maxLength;
                }
            }
        }
        #endregion

        #region Favorites / Report Favorites

        #region AddReportFavoritesContextMenuToControl(Control parentControl)
        /// <summary>
        /// Gives parentControl a ContextMenu when it has none, optionally prefilled with standard
        /// text box items, then adds the favorites item. A null control is ignored, and an existing
        /// menu is reused as it is.
        /// </summary>
        public static void AddReportFavoritesContextMenuToControl(Control parentControl, bool addStandardMenuItems)
        {
            if (parentControl == null)
                return;

            if (parentControl.ContextMenu == null)
            {
                ContextMenu cm = null;

                if (addStandardMenuItems)
                    cm = new MiscTools.StandardTextBoxContextMenu();
                else
                    cm = new ContextMenu();

                cm.Name = "contextMenuStrip";
                parentControl.ContextMenu = cm;
            }

            AddReportFavoritesContextMenuItem(parentControl, parentControl.ContextMenu);
        }
        #endregion

        #region AddReportFavoritesContextMenuItem()
        /// <summary>
        /// Each call appends a new item and subscribes contextMenu_Popup again; a menu passed twice
        /// therefore gets two items and two handlers, and the handler deals only with the first
        /// favorites item it finds.
        /// </summary>
        public static void AddReportFavoritesContextMenuItem(Control parentControl, ContextMenu contextMenu)
        {
            AddToReportFavoritesMenuItem item = new AddToReportFavoritesMenuItem(parentControl);
            contextMenu.MenuItems.Add(item);

            contextMenu.Popup += new EventHandler(contextMenu_Popup);
        }
        #endregion

        #region AddGridReportFavoritesContextMenuItem
        /// <summary>
        /// Defaults to hooking the Opening event so the item is refreshed each time the strip
        /// opens.
        /// </summary>
        public static void AddGridReportFavoritesContextMenuItem(DataGridView grid, ContextMenuStrip contextMenuStrip)
        {
            AddGridReportFavoritesContextMenuItem(grid, contextMenuStrip, true);
        }

        /// <summary>
        /// Creates and assigns a bare strip when none is given. A strip that already holds a
        /// favorites grid item is left unchanged and the method returns early, so the item, its
        /// separator and the Opening handler are not added twice.
        /// </summary>
        public static void AddGridReportFavoritesContextMenuItem(DataGridView grid, ContextMenuStrip contextMenuStrip, bool addOpeningEvent)
        {
            if (contextMenuStrip == null)
            {
                contextMenuStrip = new ContextMenuStrip();
                contextMenuStrip.Name = "contextMenuStrip";
                contextMenuStrip.ShowCheckMargin = false;
                contextMenuStrip.ShowImageMargin = false;
                grid.ContextMenuStrip = contextMenuStrip;
            }

            AddToReportFavoritesGridMenuItem item = new AddToReportFavoritesGridMenuItem(grid);

            // A separator is added only when other items already exist, so a strip holding only
            // the favorites item has no leading separator.
            if (contextMenuStrip.Items.Count > 0)
            {
                foreach (ToolStripItem tsi in contextMenuStrip.Items)
                {
                    if (tsi is AddToReportFavoritesGridMenuItem)
                        return;
                }

                contextMenuStrip.Items.Add(new ToolStripSeparator());
            }

            contextMenuStrip.Items.Add(item);

            // With false, nothing in this class refreshes the item when the strip opens;
            // contextMenuStrip_Opening is public, so the caller can run it.
            if (addOpeningEvent)
                contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip_Opening);
        }

        /// <summary>
        /// On each opening this resets the favorites item, builds a DataGridFavoriteItem from its
        /// grid and lets the main form's Startup adjust it. It then sets the item's visibility,
        /// text and stored table and column. Opening is cancelled when the item ends up hidden and
        /// is the strip's only item, so an empty menu is not shown.
        /// </summary>
        public static void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is ContextMenuStrip))
                return;

            ContextMenuStrip cm = sender as ContextMenuStrip;
            foreach (ToolStripItem tsi in cm.Items)
            {
                if (tsi is AddToReportFavoritesGridMenuItem)
                {
                    AddToReportFavoritesGridMenuItem item = tsi as AddToReportFavoritesGridMenuItem;
                    item.ClearItemInformation();
                    DataGridFavoriteItem gFavoriteItem = new DataGridFavoriteItem(item.Grid);
                    item.Visible = gFavoriteItem.ShowItem;

                    // The separator just before the item follows its visibility, so hiding the
                    // item leaves no stray separator at the end of the strip.
                    if (cm.Items.Count > 1)
                    {
                        int nItemIndex = cm.Items.IndexOf(item);
                        // The as cast gives null when the previous item is not a separator, so
                        // only a real separator is touched.
                        ToolStripSeparator separator = nItemIndex > 0 ? cm.Items[nItemIndex - 1] as ToolStripSeparator : null;

                        if (nItemIndex > 0 && separator != null)
                            cm.Items[nItemIndex - 1].Visible = item.Visible;
                    }

                    if (!gFavoriteItem.ShowItem && cm.Items.Count < 1)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Startup receives the favorite item before its values are used, so changes it
                    // makes to ShowItem, table or column apply to the text set below.
                    if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                        ApplicationGlobal.MainForm.Startup.OnModifyDataGridFavorite(gFavoriteItem);

                    // Visibility is read again because the hook above can change ShowItem.
                    item.Visible = gFavoriteItem.ShowItem;

                    if (!gFavoriteItem.ShowItem && cm.Items.Count <= 1)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Without both a table and a column the item is hidden; ShowItem itself is not
                    // changed, so the text branch below can still run.
                    if (!gFavoriteItem.HasTableAndColumnSet())
                    {
                        item.Visible = false;
                        if (cm.Items.Count <= 1)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }


                    if (gFavoriteItem.ShowItem)
                    {
                        // The stored column name is kept raw; only the copy used for display
                        // lookup is capitalised.
                        string columnName = gFavoriteItem.ColumnName;
                        
                        // Capitalises the first character before the display lookup, e.g.
                        // "lastName" becomes "LastName"; a one-character name stays as it is.
                        if (columnName.Length > 1)
                            columnName = char.ToUpper(columnName[0]).ToString() + columnName.Substring(1, columnName.Length-1);

                        string display = ApplicationGlobal.FieldManager.GetDisplayString(gFavoriteItem.TableName, columnName);

                        // When the display string equals the column name ignoring case, the text
                        // falls back to table.column, e.g. "person.LastName".
                        if (display.Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                            display = string.Format("{0}.{1}", gFavoriteItem.TableName, columnName);

                        // The ampersand makes A the menu accelerator.
                        item.Text = "&Add To Report Favorites:   " + display;
                        // Stores the uncapitalised ColumnName and the description for the item to
                        // use when clicked.
                        item.SetItemInformation(gFavoriteItem.TableName, gFavoriteItem.ColumnName, gFavoriteItem.ReportWriterDescription);
                    }
                    else if (cm.Items.Count > 1)
                    {
                        // When the item is hidden, its preceding separator is hidden as well.
                        int nItemIndex = cm.Items.IndexOf(item);
                        ToolStripSeparator separator = nItemIndex > 0 ? cm.Items[nItemIndex - 1] as ToolStripSeparator : null;

                        if (nItemIndex > 0 && separator != null)
                            cm.Items[nItemIndex - 1].Visible = false;
                    }
                    // Only the first favorites item in the strip is processed.
                    break;
                }
            }
        }
        #endregion

        #region SetReportFavoritesMenuItemText()
        /// <summary>
        /// Shows the favorites item only when the relevant first binding points at a DataTable,
        /// DataRow or DataRowView, directly or through a BindingSource. A BLabel uses the binding
        /// of its AssociatedControl, falling back to a toggle text box's EditControl binding; any
        /// other control uses its own first binding.
        /// </summary>
        private static void contextMenu_Popup(object sender, EventArgs e)
        {
            if (sender is ContextMenu)
            {
                ContextMenu cm = sender as ContextMenu;

                foreach (MenuItem mi in cm.MenuItems)
                {
                    if (mi is AddToReportFavoritesMenuItem)
                    {
                        AddToReportFavoritesMenuItem item = mi as AddToReportFavoritesMenuItem;
                        if (item.ParentControl is BLabel)
                        {
                            BLabel label = item.ParentControl as BLabel;
                            
                            // A label tied to a toggle text box skips this test because its
                            // binding can come from EditControl below; any other label needs a
                            // bound associated control.
                            if ((label.AssociatedControl is BToggleTextBox) == false)
                                if (label.AssociatedControl == null || label.AssociatedControl.DataBindings == null || label.AssociatedControl.DataBindings.Count == 0)
                                {
                                    item.Visible = false;
                                    return;
                                }

                            bool hasDataSource = false;
                            Binding dataBinding = null;

                            if (label.AssociatedControl.DataBindings.Count > 0)
                                dataBinding = label.AssociatedControl.DataBindings[0];

                            // The EditControl fallback is taken only when the associated control
                            // has no binding of its own.
                            if (dataBinding == null && 
                                label.AssociatedControl is BToggleTextBox &&
                                (label.AssociatedControl as BToggleTextBox).EditControl != null &&
                                (label.AssociatedControl as BToggleTextBox).EditControl.DataBindings.Count > 0)
                            {
                                dataBinding = (label.AssociatedControl as BToggleTextBox).EditControl.DataBindings[0];
                                // hasDataSource is set before the source type is tested, so an
                                // EditControl binding shows the item whatever its source is.
                                hasDataSource = true;
                            }

                            if (dataBinding == null)
                            {
                                item.Visible = false;
                                return;
                            }

                            if (dataBinding.DataSource is DataTable || dataBinding.DataSource is DataRow || dataBinding.DataSource is DataRowView)
                                hasDataSource = true;
                            else if (dataBinding.DataSource is BindingSource)
                            {
                                BindingSource bs = dataBinding.DataSource as BindingSource;

                                if (bs.DataSource is DataTable || bs.DataSource is DataRow || bs.DataSource is DataRowView)
                                    hasDataSource = true;
                            }

                            // A hidden item ends the loop through break; a visible one gets its
                            // text and the handler returns.
                            item.Visible = hasDataSource;
                            if (!item.Visible)
                                break;

                            SetReportFavoritesMenuItemText(item, dataBinding);
                            return;
                        }

                        // For a control that is not a label, its own first binding decides.
                        if (item.ParentControl == null || item.ParentControl.DataBindings == null || item.ParentControl.DataBindings.Count == 0)
                        {
                            item.Visible = false;
                            return;
                        }

                        bool delBindingHasDataSource = false;
                        Binding delDataBinding = item.ParentControl.DataBindings[0];

                        if (delDataBinding.DataSource is DataTable || delDataBinding.DataSource is DataRow || delDataBinding.DataSource is DataRowView)
                            delBindingHasDataSource = true;
                        else if (delDataBinding.DataSource is BindingSource)
                        {
                            BindingSource bs = delDataBinding.DataSource as BindingSource;

                            if (bs.DataSource is DataTable || bs.DataSource is DataRow || bs.DataSource is DataRowView)
                                delBindingHasDataSource = true;
                        }

                        // The same source-type rule as for labels, with no EditControl fallback.
                        item.Visible = delBindingHasDataSource;
                        if (!item.Visible)
                            break;

                        SetReportFavoritesMenuItemText(item, delDataBinding);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the table behind the binding and labels the item with the field's display name.
        /// When no table is found the raw binding member is shown; when a table is found but the
        /// member is empty, the text is left as it was.
        /// </summary>
        private static void SetReportFavoritesMenuItemText(AddToReportFavoritesMenuItem addToReportFavoritesMenuItem, Binding dataBinding)
        {
            // bs is null unless the source is a BindingSource, which is the only branch that reads
            // it.
            BindingSource bs = dataBinding.DataSource as BindingSource;
            
            string tableName = string.Empty;
            if (dataBinding.DataSource is DataTable)
                tableName = (dataBinding.DataSource as DataTable).TableName;
            else if (dataBinding.DataSource is DataRow)
                tableName = (dataBinding.DataSource as DataRow).Table.TableName;
            else if (dataBinding.DataSource is DataRowView)
                tableName = (dataBinding.DataSource as DataRowView).Row.Table.TableName;
            else if (dataBinding.DataSource is BindingSource)
            {
                if (bs.DataSource is DataTable)
                    tableName = (bs.DataSource as DataTable).TableName;
                else if (bs.DataSource is DataRow)
                    tableName = (bs.DataSource as DataRow).Table.TableName;
                else if (bs.DataSource is DataRowView)
                    tableName = (bs.DataSource as DataRowView).Row.Table.TableName;
            }

            if (string.IsNullOrEmpty(tableName))
            {
                addToReportFavoritesMenuItem.Text = "&Add To Report Favorites:   " + dataBinding.BindingMemberInfo.BindingMember;
            }
            else
            {
                if (!string.IsNullOrEmpty(dataBinding.BindingMemberInfo.BindingMember))
                {
                    string columnName = dataBinding.BindingMemberInfo.BindingMember;
                    
                    // Same first-letter capitalisation as the grid item, e.g. "age" becomes "Age"
                    // before the lookup.
                    if (columnName.Length > 1)
                        columnName = char.ToUpper(columnName[0]).ToString() + columnName.Substring(1, columnName.Length - 1);
                    
                    string display = ApplicationGlobal.FieldManager.GetDisplayString(tableName, columnName);
                    addToReportFavoritesMenuItem.Text = "&Add To Report Favorites:   " + display;
                }
            }
        }
        #endregion

        /// <summary>
        /// Resolves the table behind the first binding the same way as the menu text and takes
        /// BindingField, the part of the member path after the last dot, as the field before
        /// passing both on.
        /// </summary>
        public static void UpdateReportFavoritesList(string recordType, string description, System.Windows.Forms.ControlBindingsCollection dataBindings)
        {
            if (dataBindings == null || dataBindings.Count == 0)
                return;

            Binding dataBinding = dataBindings[0];

            BindingSource bs = dataBinding.DataSource as BindingSource;

            string tableName = string.Empty;
            if (dataBinding.DataSource is DataTable)
                tableName = (dataBinding.DataSource as DataTable).TableName;
            else if (dataBinding.DataSource is DataRow)
                tableName = (dataBinding.DataSource as DataRow).Table.TableName;
            else if (dataBinding.DataSource is DataRowView)
                tableName = (dataBinding.DataSource as DataRowView).Row.Table.TableName;
            else if (dataBinding.DataSource is BindingSource)
            {
                if (bs.DataSource is DataTable)
                    tableName = (bs.DataSource as DataTable).TableName;
                else if (bs.DataSource is DataRow)
                    tableName = (bs.DataSource as DataRow).Table.TableName;
                else if (bs.DataSource is DataRowView)
                    tableName = (bs.DataSource as DataRowView).Row.Table.TableName;
            }

            string bindingDataField = dataBinding.BindingMemberInfo.BindingField;
            string bindingDataTable = tableName;

			// For the E911 and MIS application types, the record type becomes the table name.
			if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.E911 || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.MIS)
				recordType = bindingDataTable;

            UpdateReportFavoritesList(recordType, description, bindingDataField, bindingDataTable);
        }

        /// <summary>
        /// Adds one entry to the shared favorites dictionary, keyed by description, whose value
        /// joins table and field, e.g. table "person" and field "Age" give "person@@@%%%Age".
        /// </summary>
        public static void UpdateReportFavoritesList(string recordType, string description, string dataFieldName, string dataTableName)
        {
            // For the Database application type the record type is always the table name,
            // overriding what the caller passed.
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Database)
                recordType = dataTableName;

            string value = dataTableName + "@@@%%%" + dataFieldName;

            // With no description, a table "person" and field "Age" give "person.Age", and
            // recordType "Person" then makes it "Person - person.Age".
            if (string.IsNullOrEmpty(description))
            {
                if (!string.IsNullOrEmpty(dataTableName))
                    description = dataTableName + "." + dataFieldName;
                else
                    description = dataFieldName;
            }

            if (!string.IsNullOrEmpty(recordType))
                description = recordType + " - " + description;

            // One trailing colon is trimmed, e.g. "Person - Age:" becomes "Person - Age".
            if (description.LastIndexOf(":") == description.Length-1)
                description = description.Substring(0, description.Length - 1);

            // A description already present keeps its first value; later adds under the same key
            // are ignored rather than overwriting it.
            if (!ApplicationGlobal.ApplicationDatabaseSettings.ReportDataFieldsFavorites.ContainsKey(description) && !string.IsNullOrEmpty(value.ToString()))
                ApplicationGlobal.ApplicationDatabaseSettings.ReportDataFieldsFavorites.Add(description, value);
        }
        #endregion

        #region GetUpdateSqlString()
        /// <summary>
        /// Builds the full update text for a registered table, with the key field and key value,
        /// quoted by that database type's provider, as the row condition. Returns an empty string
        /// when the table is not registered or no field counted as changed.
        /// </summary>
        public string GetUpdateSqlString(string dbTableName)
        {
            if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(dbTableName))
                return string.Empty;

            TableInformation ti = ApplicationGlobal.TableInformationDictionary[dbTableName];

            MelveTor.Data.SqlClient.LorreviaProvider bp = LorreviaProviderFactory.GetProvider(ti.DatabaseType);

            SqlUpdateCommandString update = new SqlUpdateCommandString(ti.TableName, bp.DelimitColumn(ti.KeyField) + "=" + bp.DelimitValue(ti.KeyValue), ti.DatabaseType);
            if (!GetDefaultUpdateSqlString(update, dbTableName))
                return string.Empty;

            return update.ToString();
        }
        #endregion

        #region SetMaxLengthsOnControls()
        /// <summary>
        /// Call with each table's schema: main-table fields get their control limits plus recorded
        /// type and length; sub-dialog fields for that table only record type and length and are
        /// marked Loaded. Fields whose column is missing from the schema are left untouched, and
        /// schemaTable must not be null.
        /// </summary>
        public void SetMaxLengthsOnControls(DataTable schemaTable, string tableName)
        {
            if (tableName.ToLower() == this.MainTableName.ToLower())
            {
                foreach (DataControlLink field in this.Fields)
                {
                    if (schemaTable.Columns.Contains(field.DatabaseFieldName))
                    {
                        DataColumn column = schemaTable.Columns[field.DatabaseFieldName];

                        SetControlFieldLength(field, column);

                        field.DataType = column.DataType;
                        field.MaxFieldLength = column.MaxLength;
                    }
                }
            }

            foreach (DataControlNameLink field in this.SubDialogFields)
            {
                // Sub-dialog fields are matched by their own TableName, so they are processed even
                // when tableName is the main table.
                if (field.TableName.ToLower() == tableName.ToLower() && schemaTable.Columns.Contains(field.DatabaseFieldName))
                {
                    DataColumn column = schemaTable.Columns[field.DatabaseFieldName];

                    field.MaxFieldLength = column.MaxLength;
                    field.DataType = column.DataType;
                    field.Loaded = true;
                }
            }
        }
        #endregion

        #region GetDefaultUpdateSqlString()
        /// <summary>
        /// Adds each dirty field of dbTableName to update and returns true only if at least one
        /// field counted as changed. Main-table fields count whenever they are dirty; sub-dialog
        /// fields count when a handler took them or AddField returns true.
        /// </summary>
        public bool GetDefaultUpdateSqlString(SqlUpdateCommandString update, string dbTableName)
        {
            int changed = 0;

            if (this.MainTableName == string.Empty)
                return false;

            // Main-table fields are written only when the update targets the main table.
            if (dbTableName.ToLower() == this.MainTableName.ToLower())
            {
                foreach (DataControlLink field in this.Fields)
                {
                    if (field.IsDirty())
                    {
                        changed++;

                        if (!this.OnUpdateSqlUpdateCommandString(update, field.FormControl, field.DatabaseFieldName))
                        {
                            // Reached only when no handler claimed the field, so the control's own
                            // value is written.
                            object value = ControlManager.GetValue(field.FormControl);

                            // A BLabel bound to a decimal column yields text, so the text is
                            // parsed into a double and the number is written instead of the
                            // string.
                            if (field.FormControl.GetType() == typeof(BLabel) && field.DataType == typeof(decimal))
                            {
                                double tempValue = 0;
                                DataTools.StringToDouble(value as string, out tempValue);
                                value = tempValue;
                            }

                            update.AddField(field.DatabaseFieldName, value);
                        }
                    }
                }

                // Added after the dirty fields but not counted, so a main-table update with no
                // dirty fields still returns false.
                if (this.EnteredByFieldName != null & this.EnteredByFieldName != string.Empty)
                    update.AddField(this.EnteredByFieldName, ApplicationGlobal.User.Username);
            }

            foreach (DataControlNameLink field in this.SubDialogFields)
            {
                if (field.IsDirty() && field.TableName.ToLower() == dbTableName.ToLower())
                {
                    // A handled sub-dialog field counts without calling AddField; otherwise it
                    // counts only if AddField reports that it added the field.
                    if (this.OnUpdateSqlUpdateCommandString(update, field.ControlName, field.ControlValue, field.DatabaseFieldName))
                        changed++;
                    else
                        if (update.AddField(field.DatabaseFieldName, field.ControlValue))
                            changed++;
                }
            }

            // With two dirty fields and one handled, this returns true; with none dirty, false,
            // and GetUpdateSqlString then returns an empty string.
            return changed > 0;
        }
        #endregion

        #region UpdateControls()
        /// <summary>
        /// Loads row into every linked field for tableName and marks each loaded value as original,
        /// so IsDirty is false until it is edited again. Missing columns are collected and reported
        /// together after all fields are tried, so one bad field name does not stop the rest from
        /// loading.
        /// </summary>
        public void UpdateControls(DataRow row, string tableName)
        {
            StringBuilder columnsNotFound = new StringBuilder();

            if (tableName.ToLower() == this.MainTableName.ToLower())
            {
                foreach (DataControlLink field in this.Fields)
                {
                    // A handled field skips the column check, so a handler can serve a field the
                    // row does not contain.
                    if (this.OnUpdateControl(row, field.FormControl, field.DatabaseFieldName))
                        field.SetCurValueAsOriginal();
                    else
                    {
                        // Each missing column adds one message line; lines are joined with
                        // newlines.
                        if (!row.Table.Columns.Contains(field.DatabaseFieldName))
                        {
                            if (columnsNotFound.Length > 0)
                                columnsNotFound.Append("\n");

                            columnsNotFound.Append("Error trying to read field '" + field.DatabaseFieldName + "'.  Field not found.");
                        }
                        else
                        {
                            ControlManager.SetValue(field.FormControl, row[field.DatabaseFieldName]);

                            field.SetCurValueAsOriginal();
                            // Repaints so the new value shows at once.
                            field.FormControl.Refresh();
                        }
                    }
                }
            }

            foreach (DataControlNameLink field in this.SubDialogFields)
            {
                if (tableName.ToLower() == field.TableName.ToLower())
                {
                    if (this.OnUpdateControl(row, field.ControlName, field.ControlValue, field.DatabaseFieldName))
                        field.SetCurValueAsOriginal();
                    else
                    {
                        if (!row.Table.Columns.Contains(field.DatabaseFieldName))
                        {
                            if (columnsNotFound.Length > 0)
                                columnsNotFound.Append("\n");

                            columnsNotFound.Append("Error trying to read field '" + field.DatabaseFieldName + "'.  Field not found.");
                        }
                        else
                        {
                            // Sub-dialog values are stored on the link object itself rather than
                            // on a control.
                            field.ControlValue = row[field.DatabaseFieldName];
                            field.SetCurValueAsOriginal();
                        }
                    }
                }
            }

            // One error box lists every field that could not be read.
            if (columnsNotFound.Length > 0)
                BMessageBoxWithDetails.Show("Error reading database: fields not found.", "Error", columnsNotFound.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region ControlValueHasChanged
        /// <summary>
        /// True as soon as any field in either list is dirty, whatever its table; false when both
        /// lists are empty or nothing has changed.
        /// </summary>
        public bool ControlValueHasChanged()
        {
            foreach (DataControlLink field in this.Fields)
                if (field.IsDirty())
                    return true;

            foreach (DataControlNameLink field in this.SubDialogFields)
                if (field.IsDirty())
                    return true;

            return false;
        }
        #endregion

        #region OnUpdateControl()
        /// <summary>
        /// Returns false when no handler is attached, so the default load runs; every handler on
        /// the multicast event shares the same ref flag, and the value left by the last one
        /// decides.
        /// </summary>
        private bool OnUpdateControl(DataRow row, Control control, string databaseFieldName)
        {
            bool handled = false;

            if (this.UpdateControl == null)
                return handled;

            this.UpdateControl(row, control, databaseFieldName, ref handled);

            return handled;
        }
        #endregion

        #region OnUpdateControl()
        /// <summary>
        /// Sub-dialog form of the raise above, with the same flag rule.
        /// </summary>
        private bool OnUpdateControl(DataRow row, string controlName, object controlValue, string databaseFieldName)
        {
            bool handled = false;

            if (this.UpdateControl2 == null)
                return handled;

            this.UpdateControl2(row, controlName, controlValue, databaseFieldName, ref handled);

            return handled;
        }
        #endregion

        #region OnUpdateSqlUpdateCommandString()
        /// <summary>
        /// False with no handler, so the caller falls back to AddField; every handler shares the
        /// ref flag, and the last write decides.
        /// </summary>
        private bool OnUpdateSqlUpdateCommandString(SqlUpdateCommandString update, Control control, string databaseFieldName)
        {
            bool handled = false;

            if (this.UpdateSqlCommandString == null)
                return handled;

            this.UpdateSqlCommandString(update, control, databaseFieldName, ref handled);

            return handled;
        }
        #endregion

        #region OnUpdateSqlUpdateCommandString()
        /// <summary>
        /// Sub-dialog form of the update raise, with the same flag rule.
        /// </summary>
        private bool OnUpdateSqlUpdateCommandString(SqlUpdateCommandString update, string controlName, object controlValue, string databaseFieldName)
        {
            bool handled = false;

            if (this.UpdateSqlCommandString2 == null)
                return handled;

            this.UpdateSqlCommandString2(update, controlName, controlValue, databaseFieldName, ref handled);

            return handled;
        }
        #endregion
    }
}
