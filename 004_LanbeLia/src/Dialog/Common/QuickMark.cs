/*
 * Lets the user pick a visible column of a table view, enter a value, and set the current user's
 * mark on every row matching that value, then refreshes the grid that shows the view. Choosing a
 * column in comboSortIndex builds an input control suited to that column and keeps it in
 * valueControl. The Mark Record click reads that control, builds an exact and a prefix WHERE
 * clause, counts rows for both, runs an UPDATE with one of them, and fetches the first matching
 * key to locate the record's position. The constructor must run InitializeComponent before
 * LoadSortIndexFields, because the combo's SelectedIndexChanged handler is only wired there and it
 * is what creates valueControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using MelveTor;
using MelveTor.Data;
using MelveTor.TableViewInformation;

using LanbeLia.Controls;
using LanbeLia.Data;
using LanbeLia.Settings;
using MelveTor.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Common
{
    /// <summary>
    /// Dialog built on a table view description, its row cache and the grid that displays it; all
    /// database work goes through the connection information of tviObject.TableInformation.
    /// </summary>
    public class QuickMark : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Describes the table, columns, mark field and unique key that every query here is built
        /// from.
        /// </summary>
        private MelveTor.TableViewInformation.TableViewInformationBase tviObject = null;
        /// <summary>
        /// Input control for the chosen column, replaced on each combo selection and read by
        /// btnMarkRecord_Click; it stays null if the combo never gets a selection.
        /// </summary>
        private Control valueControl = null;
        /// <summary>
        /// Row cache of the grid; it is invalidated after marking so the grid reloads the changed
        /// mark values.
        /// </summary>
        private MelveTor.Data.TableViewCache tableViewDataCache = null;
        private LanbeLia.Controls.Internal.BDoubleBufferDataGridView dataGridViewRecords = null;

        private System.ComponentModel.IContainer components;

        private LanbeLia.Controls.Common.BLabel stcStartLabel;
        private LanbeLia.Controls.Common.BPanel valuePanel;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BLabel stcSortLabel;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BComboBox comboSortIndex;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BButton btnMarkRecord;

        /// <summary>
        /// Column name the grid is sorted on when the dialog opens, used to preselect that column
        /// in the combo.
        /// </summary>
        private string initialSelectedColumn = string.Empty;

        #region Initialization
        public QuickMark(MelveTor.TableViewInformation.TableViewInformationBase tableViewInformationObject, 
            MelveTor.Data.TableViewCache tableViewDataCache, 
            LanbeLia.Controls.Internal.BDoubleBufferDataGridView dataGridViewRecords)
            : base(true)
        {
            InitializeComponent();

            this.tviObject = tableViewInformationObject;
            // Read from the parameter before the field is set, so a null cache throws here rather
            // than later.
            this.initialSelectedColumn = tableViewDataCache.SortColumnName;
            this.tableViewDataCache = tableViewDataCache;
            this.dataGridViewRecords = dataGridViewRecords;

            LoadSortIndexFields();
        }

        /// <summary>
        /// Fills the combo with every visible column except the mark field itself, as
        /// Display=header text and Value=column name, then selects the grid's sort column or the
        /// first entry.
        /// </summary>
        private void LoadSortIndexFields()
        {


            // Clearing leaves SelectedIndex at -1, so the later assignment is always a change and
            // fires comboSortIndex_SelectedIndexChanged.
            comboSortIndex.Items.Clear();

            if (tviObject == null)
            {
                return;
            }

            foreach (var col in tviObject.GetTableViewColumns())
            {
                if (col != null && !col.HeaderText.Equals(tviObject.MarkedFieldName, StringComparison.InvariantCultureIgnoreCase) && col.Visible)
                {
                    comboSortIndex.Items.Add(new LanbeLia.UserInterface.ControlTools.DisplayValuePair(col.HeaderText, col.Name));
                }

            }

            // The lookup is by column name, not header text; the index is taken after all adds
            // because the combo is Sorted and inserts items in display order.
            var itemToFind = comboSortIndex.Items.Cast<LanbeLia.UserInterface.ControlTools.DisplayValuePair>().FirstOrDefault(dvp => dvp.Value.Equals(initialSelectedColumn));

            int indexToSetTo = 0;

            if (itemToFind != null)
            {
                indexToSetTo = comboSortIndex.Items.IndexOf(itemToFind);
            }

            comboSortIndex.DisplayMember = "Display";
            comboSortIndex.ValueMember = "Value";


            // Either branch selects an item, which builds valueControl; with no eligible columns
            // nothing is selected and the Mark button returns early.
            if (comboSortIndex.Items.Count > indexToSetTo)
            {
                comboSortIndex.SelectedIndex = indexToSetTo;
            }
            else if (comboSortIndex.Items.Count > 0)
            {
                comboSortIndex.SelectedIndex = 0;
            }
        }

        #endregion
        #region Searching
        /// <summary>
        /// Counts rows for the exact clause and, only when it differs, for the prefix clause,
        /// reusing one open connection for both queries.
        /// </summary>
        private void GetRecordCounts(string whereClause, string whereLikeClause, ref int numRecords, ref int numLikeRecords)
        {
            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(tviObject.TableInformation.ConnectionInformation.DBType);

            // The From Clause represents the JOIN
            string fromClause = tviObject.TableInformation.GetFromClause(provider);

            // Build SQL
            string sql = string.Format("SELECT COUNT(1) FROM {0} WHERE {1}", fromClause, whereClause);

            using (LanbeLia.Data.SqlClient.LorreviaConnection dbConnection = new LanbeLia.Data.SqlClient.LorreviaConnection(tviObject.TableInformation.ConnectionInformation.ConnectionString))
            {
                dbConnection.Open();

                // Indexed View has to be checked for below
                if (tviObject.TableInformation.IsSqlView || tviObject.TableInformation.IsSqlViewBaseTable)
                {
                    // Applied before the first query so both COUNT statements run with the same
                    // settings.
                    DataTools.SetIndexedViewSettings(dbConnection);
                }

                // Count
                numRecords = DataTools.ToType<int>(DataTools.ExecuteScalar(dbConnection, sql));
                // Defaults the prefix count to the exact count so DateTime and numeric searches,
                // whose two clauses are identical, need only one query.
                numLikeRecords = numRecords;

                // If Different Where Likes then run again
                if (whereLikeClause != whereClause)
                {
                    sql = string.Format("SELECT COUNT(1) FROM {0} WHERE {1}", fromClause, whereLikeClause);
                    numLikeRecords = DataTools.ToType<int>(DataTools.ExecuteScalar(dbConnection, sql));
                }
            }
        }

        /// <summary>
        /// Builds an exact clause and a prefix (LIKE) clause for the sort column; for value "Smi"
        /// on a text column they are col = DelimitValue("Smi") and col LIKE DelimitValue("Smi%").
        /// Returns false only for an empty string, after showing a balloon on valueControl.
        /// </summary>
        private bool GetWhereClauses(Type type, MelveTor.Data.SqlClient.LorreviaProvider provider, object value, string sortColumnString, out string whereClause, out string whereLikeClause)
        {
            whereClause = string.Empty;
            whereLikeClause = string.Empty;

            if (type == typeof(String))
            {
                if (value.ToString().Length > 0)
                {
                    whereClause = sortColumnString + " = " + provider.DelimitValue(value.ToString());
                    whereLikeClause = sortColumnString + " LIKE " + provider.DelimitValue(value.ToString() + "%");
                }
                else
                {
                    string toolTipMessage = "You must enter a value first";
                    string toolTipCaption = "Error";

                    var toolTip = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                    toolTip.Format(valueControl, BalloonTipType.MessageBalloon, toolTipCaption, toolTipMessage, BalloonAlignment.TopRight, BalloonTipIcon.Info);
                    toolTip.Show();
                    return false;
                }
            }
            else if (type == typeof(DateTime))
            {
                // Dates match on calendar day only, so any time of day on that day qualifies;
                // there is no prefix form.
                DateTime dt = DataTools.ToType<DateTime>(value);
                whereClause = "year(" + sortColumnString + ") = " + provider.DelimitValue(dt.Year) + " " +
                              "AND month(" + sortColumnString + ") = " + provider.DelimitValue(dt.Month) + " " +
                              "AND day(" + sortColumnString + ") = " + provider.DelimitValue(dt.Day);
                whereLikeClause = whereClause;
            }
            else if ((type == typeof(Int32)) || (type == typeof(Int16)) || (type == typeof(double)) || (type == typeof(decimal)) ||
                     (type == typeof(bool)))
            {
                // Numeric and bool columns compare exactly, and a missing value searches for NULL
                // instead of building "= null".
                if (value == null || value == DBNull.Value)
                {
                    whereClause = sortColumnString + " IS NULL ";
                }
                else
                {
                    whereClause = sortColumnString + " = " + provider.DelimitValue(value);
                }
                whereLikeClause = whereClause;
            }
            else
            {
                // Any other type falls back to text-style equality and prefix matching on the
                // value's string form.
                whereClause = sortColumnString + " = " + provider.DelimitValue(value.ToString());
                whereLikeClause = sortColumnString + " LIKE " + provider.DelimitValue(value.ToString() + "%");
            }
            return true;
        }

        /// <summary>
        /// Returns the type of the column actually searched: the alternate search field when one is
        /// configured, otherwise the column itself; typeof(String) when the resolved name is not an
        /// index column.
        /// </summary>
        private System.Type GetColumnDataType(LanbeLia.UserInterface.ControlTools.DisplayValuePair listValue)
        {
            Type controlTypeToAddToGroup = typeof(String);
            if (tviObject.TableInformation.IndexColumns.ContainsKey(listValue.Value.ToString()))
            {
                string columnName = listValue.Value.ToString();
                if (tviObject.TableInformation.IndexColumns[columnName].UseAlternateSearchField)
                {
                    columnName = tviObject.TableInformation.IndexColumns[columnName].AlternateSearchField.DataBaseColumnName;
                }

                if (tviObject.TableInformation.IndexColumns.ContainsKey(columnName))
                {
                    controlTypeToAddToGroup = tviObject.TableInformation.GetColumnDataTypes(columnName).DataType;
                }
            }

            return controlTypeToAddToGroup;
        }

        #endregion
        #region UI
        /// <summary>
        /// Rebuilds the value input for the newly chosen column and puts it in valuePanel,
        /// replacing the previous one.
        /// </summary>
        private void comboSortIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboSortIndex.SelectedItem == null ||
                !(comboSortIndex.SelectedItem is LanbeLia.UserInterface.ControlTools.DisplayValuePair))
            {
                return;
            }

            LanbeLia.UserInterface.ControlTools.DisplayValuePair listValue = (LanbeLia.UserInterface.ControlTools.DisplayValuePair)comboSortIndex.SelectedItem;

            string columnName = listValue.Value.ToString();

            // Alternate search fields redirect the input to another database column, so its type,
            // masks and delegates are used below.
            if (tviObject.TableInformation.IndexColumns.ContainsKey(columnName) && tviObject.TableInformation.IndexColumns[columnName].UseAlternateSearchField)
            {
                columnName = tviObject.TableInformation.IndexColumns[columnName].AlternateSearchField.DataBaseColumnName;
            }

            if (!tviObject.TableInformation.IndexColumns.ContainsKey(columnName))
            {
                // Both ways to reach this branch (the column is not an index column, or its
                // alternate is not) make GetColumnDataType return typeof(String).
                valueControl = LanbeLia.UserInterface.ControlManager.GetControl(GetColumnDataType(listValue));
                valueControl.Name = "controlStart";
                valueControl.Dock = DockStyle.Fill;
                valuePanel.Controls.Clear();
                valuePanel.Controls.Add(valueControl);
                return;
            }

            Type controlType = tviObject.TableInformation.GetColumnDataTypes(columnName).DataType;

            // If IndexBased set it to a combobox
            if (tviObject.TableInformation.IndexColumns[columnName].IsIndexBasedField)
            {
                // Index-based fields pick from a fixed list, so a combo replaces the column's own
                // data type.
                controlType = typeof(LanbeLia.Controls.Common.BComboBox);
            }

            string[] theMasks = null;
            if (tviObject.TableInformation.IndexColumns[columnName].SearchMaskDelegate != null)
            {
                theMasks = new string[] { tviObject.TableInformation.IndexColumns[columnName].SearchMaskDelegate() };
            }

            if (tviObject.TableInformation.IndexColumns[columnName].SearchMasksDelegate != null)
            {
                // When both mask delegates are set, the multi-mask list wins because it is
                // assigned last.
                theMasks = tviObject.TableInformation.IndexColumns[columnName].SearchMasksDelegate().ToArray();
            }

            valueControl = null;
            // Control choice runs in priority order: a custom search control, a combo filled from
            // CustomComboBoxValuesSearchDelegate, a masked control (not for DateTime), then a
            // control for the data type.
            if (tviObject.TableInformation.IndexColumns[columnName] != null && tviObject.TableInformation.IndexColumns[columnName].GetCustomSearchControl != null)
            {
                var res = tviObject.TableInformation.IndexColumns[columnName].GetCustomSearchControl(tviObject.TableInformation.IndexColumns[columnName], columnName);

                // A custom result that is not a Control is ignored and the later choices are
                // tried.
                if (res is Control)
                {
                    valueControl = res as Control;
                }
            }

            if (valueControl == null)
            {
                if (tviObject.TableInformation.IndexColumns[columnName] != null && tviObject.TableInformation.IndexColumns[columnName].CustomComboBoxValuesSearchDelegate != null)
                {
                    LanbeLia.Controls.Common.BComboBox cb = new LanbeLia.Controls.Common.BComboBox();
                    cb.Items.Clear();
                    cb.BeginUpdate();
                    cb.DataSource = tviObject.TableInformation.IndexColumns[columnName].CustomComboBoxValuesSearchDelegate();
                    cb.DisplayMember = "Display";
                    cb.ValueMember = "Value";
                    cb.EndUpdate();

                    valueControl = cb;
                }
                else if (theMasks != null && controlType != typeof(DateTime))
                {
                    valueControl = LanbeLia.UserInterface.ControlManager.GetControl(theMasks);
                }
                else
                {
                    valueControl = LanbeLia.UserInterface.ControlManager.GetControl(controlType);
                }
            }

            // Name and Dock are set after every branch so each kind of control fills valuePanel
            // the same way.
            valueControl.Name = "controlStart";
            valueControl.Dock = DockStyle.Fill;

            // If IndexBased Insert the Index Elements into the Combobox That we just created.
            if (valueControl is LanbeLia.Controls.Common.BComboBox)
            {
                // Only index-based fields get the fixed string list; AcceptsCustomStrings keeps
                // the list but turns IndexBased back off so other text is allowed too.
                if (tviObject.TableInformation.IndexColumns[columnName].IsIndexBasedField)
                {
                    ((valueControl as LanbeLia.Controls.Common.BComboBox)).IndexBased = true;
                    (valueControl as LanbeLia.Controls.Common.BComboBox).Items.Clear();
                    (valueControl as LanbeLia.Controls.Common.BComboBox).Items.AddRange(tviObject.TableInformation.IndexColumns[columnName].IndexBasedStringValues);

                    if (tviObject.TableInformation.IndexColumns[columnName].ColumnStringType == MelveTor.ColumnStringsTypes.AcceptsCustomStrings)
                    {
                        (valueControl as LanbeLia.Controls.Common.BComboBox).IndexBased = false;
                    }
                }

                // Preselects the first entry so a combo never starts with an empty value.
                if ((valueControl as LanbeLia.Controls.Common.BComboBox).Items.Count > 0)
                {
                    (valueControl as LanbeLia.Controls.Common.BComboBox).SelectedIndex = 0;
                }
            }

            // Add it to the groups control
            valuePanel.Controls.Clear();
            valuePanel.Controls.Add(valueControl);
        }

        /// <summary>
        /// Marks the rows matching the entered value, then refreshes the grid and resets the input
        /// for the next entry.
        /// </summary>
        private void btnMarkRecord_Click(object sender, EventArgs e)
        {

            if (comboSortIndex.SelectedItem == null ||
                !(comboSortIndex.SelectedItem is LanbeLia.UserInterface.ControlTools.DisplayValuePair))
            {
                return;
            }

            var listPair = (LanbeLia.UserInterface.ControlTools.DisplayValuePair)comboSortIndex.SelectedItem;

            if (tviObject.TableName == null || tviObject == null)
            {
                return;
            }

            string whereClause = string.Empty, whereLikeClause = string.Empty;
            MelveTor.Data.SqlClient.LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(tviObject.ConnectionInformation.DBType);
            // Read before any ModifyDataBeforeSearch change, which then alters only this local
            // copy.
            object value = LanbeLia.UserInterface.ControlManager.GetValue(valueControl);
            // The type follows the alternate search field when one is set, matching the column
            // that sortColumnString names below.
            Type type = GetColumnDataType(listPair);

            string sortColumnString = tviObject.TableInformation.GetSortColumnString(provider, listPair.Value.ToString());
            if (tviObject.TableInformation.IndexColumns.ContainsKey(listPair.Value.ToString()) && tviObject.TableInformation.IndexColumns[listPair.Value.ToString()].UseAlternateSearchField)
            {
                sortColumnString = tviObject.TableInformation.GetSortColumnString(provider, 
                    tviObject.TableInformation.IndexColumns[listPair.Value.ToString()].AlternateSearchField.DataBaseColumnName);
            }

            if (tviObject.TableInformation.IndexColumns.ContainsKey(listPair.Value.ToString()) && tviObject.TableInformation.IndexColumns[listPair.Value.ToString()].ModifyDataBeforeSearch != null)
            {
                // Passed by ref so the column can rewrite the value, for example reformat it,
                // before it goes into the SQL.
                tviObject.TableInformation.IndexColumns[listPair.Value.ToString()].ModifyDataBeforeSearch(ref value);
            }

            if (!GetWhereClauses(type, provider, value, sortColumnString, out whereClause, out whereLikeClause))
            {
                return;
            }

            int numRecords = 0;
            int numLikeRecords = 0;

            GetRecordCounts(whereClause, whereLikeClause, ref numRecords, ref numLikeRecords);

            // Zero prefix matches stops here before any UPDATE; the message reads the control
            // again rather than the possibly modified value.
            if (numLikeRecords == 0)
            {
                string toolTipMessage = "No records found with a '" + listPair.Display + "' containing the value '" + DataTools.ToType<string>(LanbeLia.UserInterface.ControlManager.GetValue(valueControl)) + "'.";
                string toolTipCaption = "Error";

                var toolTip = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                toolTip.Format(valueControl, BalloonTipType.MessageBalloon, toolTipCaption, toolTipMessage, BalloonAlignment.TopRight, BalloonTipIcon.Info);
                toolTip.Show();
                return;
            }


            // Mark
            string markingString = string.Empty;
            string fromClause = tviObject.TableInformation.GetFromClause(provider);
            DataRow selectedRow = null;

            using (LanbeLia.Data.SqlClient.LorreviaConnection dbConnection = new LanbeLia.Data.SqlClient.LorreviaConnection(tviObject.TableInformation.ConnectionInformation.ConnectionString))
            {
                dbConnection.Open();

                // Indexed View has to be checked for below
                if (tviObject.TableInformation.IsSqlView || tviObject.TableInformation.IsSqlViewBaseTable)
                {
                    DataTools.SetIndexedViewSettings(dbConnection);
                }

                string tableName = tviObject.TableName;
                string markFieldName = tviObject.MarkedFieldName;
                // MarkTools builds the SET assignment for the mark field using the signed-in
                // user's MarkingId.
                string newMarkValue = MarkTools.GetSetMarkedString(provider, tableName, markFieldName, ApplicationGlobal.User.MarkingId);

                // Build SQL
                string updateSql = "UPDATE " + tableName;
                updateSql += " SET " + newMarkValue;
                updateSql += " FROM " + fromClause;

                // A single exact hit marks only that row; otherwise the prefix clause is used.
                // Exact 1 and prefix 4 marks one row; exact 0 and prefix 5 marks five; exact 2 and
                // prefix 2 marks both through LIKE, since "x%" also matches "x".
                string criteriaToSelect = (numRecords == 1) ? whereClause : whereLikeClause;
                updateSql += " WHERE " + criteriaToSelect;

                // Execute Command
                DataTools.ExecuteNonQuery(dbConnection, null, updateSql);


                // Now get data so we can display the Position Information in the title bar.
                string selectSql = string.Format("SELECT Top 1 {0} FROM {1} WHERE {2}",
                                                  provider.DelimitColumn(tviObject.TableName, tviObject.UniqueKeyName),
                                                  fromClause,
                                                  criteriaToSelect);

                // Only the unique key of the first match is fetched, to locate the record's
                // position in the grid.
                selectedRow = DataTools.GetDataRow(dbConnection, selectSql);
            }

            if (selectedRow != null)
            {
                // The position query is built from the chosen column name, the value after any
                // ModifyDataBeforeSearch change, and the fetched key.
                markingString = tviObject.GetSqlCountCommandForRecordPosition(listPair.Value.ToString(), value, selectedRow[tviObject.UniqueKeyName]);
            }

            int selectedRowIndex = 0;
            if (!String.IsNullOrEmpty(markingString))
            {
                selectedRowIndex = tableViewDataCache.GetSelectedRecordIndex(markingString, dataGridViewRecords.Rows.Count);
                // All cached rows are discarded, since marked records can lie at and after the
                // marked record's position.
                tableViewDataCache.Invalidate(0, dataGridViewRecords.Rows.Count, true);
            }
            else
            {
                // Without a position string the whole cache is still discarded so the new marks
                // show.
                tableViewDataCache.Invalidate(0, dataGridViewRecords.Rows.Count, true);
            }

            // Repaints the grid so it requests rows again from the invalidated cache.
            dataGridViewRecords.Invalidate();

            // Clear SearchBox
            if (numLikeRecords <= 2)
            {
                // A search matching one or two rows is cleared for the next entry; broader
                // searches keep the text so it can be refined.
                LanbeLia.UserInterface.ControlManager.SetValue(valueControl, null);
            }

            // Focus returns to the input so the next value can be typed straight away.
            valueControl.Focus();



        }
        #endregion
        #region Code Generated By Designer
        /// <summary>
        /// Disposes the designer's component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the dialog's controls and wires the combo's SelectedIndexChanged
        /// and the Mark button's Click, which the constructor relies on when it selects the initial
        /// column.
        /// </summary>
        private void InitializeComponent()
        {
            this.stcStartLabel = new LanbeLia.Controls.Common.BLabel();
            this.valuePanel = new LanbeLia.Controls.Common.BPanel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.stcSortLabel = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.comboSortIndex = new LanbeLia.Controls.Common.BComboBox();
            this.btnMarkRecord = new LanbeLia.Controls.Common.BButton();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // stcStartLabel
            // 
            this.stcStartLabel.AutoSize = true;
            this.stcStartLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.stcStartLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stcStartLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcStartLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stcStartLabel.Location = new System.Drawing.Point(10, 145);
            this.stcStartLabel.Name = "stcStartLabel";
            this.stcStartLabel.Size = new System.Drawing.Size(37, 13);
            this.stcStartLabel.TabIndex = 3;
            this.stcStartLabel.Text = "&Value:";
            // 
            // valuePanel
            // 
            this.valuePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.valuePanel.Location = new System.Drawing.Point(80, 142);
            this.valuePanel.Name = "valuePanel";
            this.valuePanel.Size = new System.Drawing.Size(206, 21);
            this.valuePanel.TabIndex = 4;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(243, 177);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&Close";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 7;
            // 
            // stcSortLabel
            // 
            this.stcSortLabel.AutoSize = true;
            this.stcSortLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.stcSortLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stcSortLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcSortLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stcSortLabel.Location = new System.Drawing.Point(12, 118);
            this.stcSortLabel.Name = "stcSortLabel";
            this.stcSortLabel.Size = new System.Drawing.Size(62, 13);
            this.stcSortLabel.TabIndex = 1;
            this.stcSortLabel.Text = "Sort Index:";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 169);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(407, 2);
            this.bevelLine1.TabIndex = 6;
            this.bevelLine1.TabStop = false;            
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(6, 27);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(395, 33);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Quick Mark allows you to mark several records in a row based on the values you ent" +
                "er.";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.bLabel2);
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Quick Mark Info";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(407, 97);
            this.groupPanel1.TabIndex = 0;
            // 
            // bLabel2
            // 
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(6, 66);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(395, 20);
            this.bLabel2.TabIndex = 1;
            this.bLabel2.Text = "** Note: Changing the sort index will *NOT* resort the table.";
            // 
            // comboSortIndex
            // 
            this.comboSortIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSortIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSortIndex.ForeColor = System.Drawing.Color.Green;
            this.comboSortIndex.FormattingEnabled = true;
            this.comboSortIndex.Location = new System.Drawing.Point(80, 115);
            this.comboSortIndex.Name = "comboSortIndex";
            this.comboSortIndex.Size = new System.Drawing.Size(206, 21);
            this.comboSortIndex.Sorted = true;
            this.comboSortIndex.TabIndex = 2;
            this.comboSortIndex.SelectedIndexChanged += new System.EventHandler(this.comboSortIndex_SelectedIndexChanged);
            // 
            // btnMarkRecord
            // 
            this.btnMarkRecord.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarkRecord.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarkRecord.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarkRecord.ForeColor = System.Drawing.Color.Black;
            this.btnMarkRecord.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarkRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarkRecord.Location = new System.Drawing.Point(292, 140);
            this.btnMarkRecord.Name = "btnMarkRecord";
            this.btnMarkRecord.ReadOnly = false;
            this.btnMarkRecord.Size = new System.Drawing.Size(121, 23);
            this.btnMarkRecord.TabIndex = 5;
            this.btnMarkRecord.Text = "&Mark Record";
            this.btnMarkRecord.UseVisualStyleBackColor = false;
            this.btnMarkRecord.Click += new System.EventHandler(this.btnMarkRecord_Click);
            // 
            // QuickMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(431, 214);
            this.ControlBox = false;
            this.Controls.Add(this.btnMarkRecord);
            this.Controls.Add(this.comboSortIndex);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.stcSortLabel);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.valuePanel);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.stcStartLabel);
            this.Name = "QuickMark";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Quick Mark";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
      
    }
}
