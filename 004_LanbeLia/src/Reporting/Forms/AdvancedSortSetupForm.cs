/*
 * Lets the user build up to six ordered sort fields for a report view and load, save or delete
 * named sorts kept in the AdvancedSort table of the admin database. The constructor pairs each row
 * of designer controls into a SortFieldControlInformation entry, then LoadSort fetches a stored
 * sort string, parses it into SortFields and calls UpdateButtons to show that list on the rows. A
 * sort travels as comma-separated text: GetSortString builds it from SortFields and
 * UpdateViewWithSortString parses it back. Shared state is the SortFields list, the form-level
 * IsDirty flag and ReportOptions.CurrentAdvancedSortFilterName, which is bound to the Current Sort
 * label. CheckForChangesSave runs before a load and on closing; it either keeps an unnamed sort in
 * ApplicationGlobal.TempSort or offers to save a changed named sort.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using MelveTor.Tools;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Data.SqlClient;

using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using static LanbeLia.UserInterface.ControlTools;
using LanbeLia.Controls.Common;

using LanbeLia.Reporting.Other;

using MelveTor.Reporting;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;

namespace LanbeLia.Reporting.Forms
{
    public partial class AdvancedSortSetupForm : BRALANORForm, IAdvancedSortSetupForm
    {
        /// <summary>
        /// Matches the six control rows registered in the constructor; UpdateButtons indexes
        /// SortControls by position up to this bound, so SortFields must never hold more than this
        /// many entries.
        /// </summary>
        public static readonly int MAX_ITEMS = 6;

        #region Members

        private IReportView _ReportView;
        public IReportView ReportView
        {
            get { return _ReportView; }
        }

        /// <summary>
        /// Row i of these controls displays entry i of SortFields, as set up by UpdateButtons.
        /// </summary>
        private List<SortFieldControlInformation> _SortControls = new List<SortFieldControlInformation>();
        public List<SortFieldControlInformation> SortControls
        {
            get { return _SortControls; }
        }

        /// <summary>
        /// Ordered sort keys: the first entry is the primary sort, and each later entry breaks ties
        /// left by the ones before it.
        /// </summary>
        private List<SortFieldData> _SortFields = new List<SortFieldData>();
        public List<SortFieldData> SortFields
        {
            get { return _SortFields; }
        }

        /// <summary>
        /// Describes which tables and columns may be sorted; UpdateViewWithSortString drops any
        /// parsed entry that these rules reject.
        /// </summary>
        private AdvancedSortData _SortData;

        public AdvancedSortData SortData
        {
            get { return _SortData; }
        }

        /// <summary>
        /// Form-level change flag set by Clear Sort and reset after a load or a successful save;
        /// per-field changes are tracked separately on each SortFieldData.
        /// </summary>
        private bool _IsDirty;

        public bool IsDirty
        {
            get { return _IsDirty; }
            set
            {
                if (_IsDirty == value)
                    return;
                _IsDirty = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: SortData and SortControls must exist before LoadSort, because
        /// parsing checks SortData and UpdateButtons indexes SortControls.
        /// </summary>
        public AdvancedSortSetupForm(IReportView reportView)
        {
            InitializeComponent();

            // Store the report view
            _ReportView = reportView;

            // Load the information about what is possible for all tables
            this._SortData = reportView.ReportDataSource.GetAdvancedSortData();

            // Initialize the constructor with all of the things we need to make it work dynamically with all of the lbls, btns etc
            SortControls.Add(new SortFieldControlInformation(this, 0, lbField1, btnAdvanced1, cbSort1, btnClear1));
            SortControls.Add(new SortFieldControlInformation(this, 1, lbField2, btnAdvanced2, cbSort2, btnClear2));
            SortControls.Add(new SortFieldControlInformation(this, 2, lbField3, btnAdvanced3, cbSort3, btnClear3));
            SortControls.Add(new SortFieldControlInformation(this, 3, lbField4, btnAdvanced4, cbSort4, btnClear4));
            SortControls.Add(new SortFieldControlInformation(this, 4, lbField5, btnAdvanced5, cbSort5, btnClear5));
            SortControls.Add(new SortFieldControlInformation(this, 5, lbField6, btnAdvanced6, cbSort6, btnClear6));

            // Bind the current report format to the label
            (rtCurrentSort.EditControl as BReadOnlyField).DataBindings.Add("Text", ReportView.ReportOptions, "CurrentAdvancedSortFilterName");

            // Reloads the sort already named in the report options, or the temporary unnamed sort
            // when that name is empty.
            LoadSort(ReportView.ReportOptions.CurrentAdvancedSortFilterName);
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Runs after base handling every time the form closes, including through the Close button,
        /// so unsaved work is either stashed or offered for saving.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            CheckForChangesSave();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// With no current name, the sort text is copied to the application-wide temporary sort
        /// instead of prompting. With a name, it asks to save only if the form or any field is
        /// marked dirty.
        /// </summary>
        private void CheckForChangesSave()
        {
            if (string.IsNullOrEmpty(ReportView.ReportOptions.CurrentAdvancedSortFilterName))
            {
                // This is a new unnamed filter.  Store it temporarily
                System.Text.StringBuilder sortString = GetSortString();
                // Stores the view's master table, category and report name alongside the text, so
                // LoadSort can check with IsUsed whether the stash belongs to this view.
                ApplicationGlobal.TempSort.MasterTableName = ReportView.MasterTableName;
                ApplicationGlobal.TempSort.ReportCategory = ReportView.ReportCategory;
                ApplicationGlobal.TempSort.ReportName = ReportView.ReportName;
                ApplicationGlobal.TempSort.SortString = sortString.ToString();
            }
            else
            {
                // Scans every field once, noting whether any field holds a value and whether any
                // field has unsaved edits.
                bool foundNotEmpty = false;
                bool foundDirty = false;

                foreach (SortFieldData sfd in SortFields)
                {
                    if (!sfd.IsEmpty())
                        foundNotEmpty = true;
                    if (sfd.IsDirty)
                        foundDirty = true;
                }

                if (string.IsNullOrEmpty(ReportView.ReportOptions.CurrentAdvancedSortFilterName))
                {
                    if (foundNotEmpty)
                    {
                        if (BMessageBox.ShowYesNoQuestion("You have added some sort fields set but have not saved your changes.  Do you wish to save your new Advanced Sort?") == DialogResult.Yes)
                            SaveRecord();
                    }
                }
                else
                {
                    // The non-short-circuit | evaluates both flags; either one counts as an
                    // unsaved change.
                    if (IsDirty|foundDirty)
                    {
                        if (BMessageBox.ShowYesNoQuestion("Changes have been made to '" + ReportView.ReportOptions.CurrentAdvancedSortFilterName + "'.  Do you wish to save?") == DialogResult.Yes)
                        {
                            // Saves over the current name directly, without asking for a save
                            // method.
                            SaveCurrentData(ReportView.ReportOptions.CurrentAdvancedSortFilterName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the current name first. An empty name restores the temporary sort or clears the
        /// form. Otherwise it looks up the row matching name, application and master table. If no
        /// row is found, ClearSortData also blanks the name, so the form ends up unnamed.
        /// </summary>
        private void LoadSort(string sortName)
        {
            ReportView.ReportOptions.CurrentAdvancedSortFilterName = sortName;

            if (string.IsNullOrEmpty(sortName))
            {
                if (ApplicationGlobal.TempSort.IsUsed(ReportView))
                {
                    UpdateViewWithSortString(ApplicationGlobal.TempSort.SortString);
                }
                else
                {
                    ClearSortData();
                }
                return;
            }

            LorreviaProvider prov = LorreviaProviderFactory.GetProvider(ReportView.AdminConnectionInformation.DBType);

            string whereClause = DataTools.CreateWhereClause(prov, 
                new string[] { "sortDescription", "application", "masterTableName" },
                new object[] { sortName, (int)ReportView.ApplicationType, ReportView.MasterTableName });

            string query = string.Format("SELECT * FROM AdvancedSort WHERE {0}", whereClause);
            DataRow dr = DataTools.GetDataRow(ReportView.AdminConnectionInformation, query);

            if (dr == null)
            {
                ClearSortData();
                return;
            }

            // UpdateViewWithSortString appends to SortFields without clearing it, so callers need
            // an empty list first; the constructor starts empty and btnLoad clears the list before
            // calling.
            string sortString = DataTools.ToType<string>(dr["sortString"]);
            UpdateViewWithSortString(sortString);
        }

        /// <summary>
        /// Splits on commas and then on spaces, and keeps only pieces of exactly two words whose
        /// first word splits into exactly two parts on '.'. Example: "[CEView].[HearingDate] DESC,
        /// [CEView].[PaymentYear] ASC" yields table "[CEView]" with columns "[HearingDate]" and
        /// "[PaymentYear]", brackets kept as-is. A piece with two inner spaces, such as "x  DESC",
        /// splits into three parts and is silently skipped.
        /// </summary>
        private void UpdateViewWithSortString(string sortString)
        {
            // By: [CEView].[HearingDate] DESC,  [CEView].[PaymentYear] ASC,  [CEView].[HearingTime] ASC
            string workString = sortString;
            string[] split = workString.Split(new char[] { ',' });
            foreach (string eachSort in split)
            {
                string[] sortInfo = eachSort.Trim().Split(new char[] { ' ' });
                if (sortInfo.Length == 2)
                {
                    string[] tablenameColumnName = sortInfo[0].Split(new char[] { '.' });
                    if (tablenameColumnName.Length == 2)
                    {
                        string tableName = tablenameColumnName[0];
                        string columnName = tablenameColumnName[1];

                        // See if this table is considered sortable on the sort data
                        if (SortData.SortTables.ContainsKey(tableName))
                        {
                            // See if this column matches the correct one
                            if (SortData.SortTables[tableName].ColumnNamesUsageType != ColumnNameUsageType.ExcludeColumnNamesListed || !SortData.SortTables[tableName].ColumnNames.Contains(columnName))
                            {
                                // With an include list, a column passes only if it is listed; any
                                // other usage type passes this check.
                                if (SortData.SortTables[tableName].ColumnNamesUsageType != ColumnNameUsageType.IncludeColumnNamesListed || SortData.SortTables[tableName].ColumnNames.Contains(columnName))
                                {
                                    // Make sure the field is still on the report
                                    if (ReportView.ReportDataSet.Tables[tableName].Columns.Contains(columnName))
                                    {
                                        SortFieldData sd = new SortFieldData(tableName, columnName);
                                        
                                        // Defaults desc
                                        sd.SortOrder = SortOrderType.Descending;
                                        // Any order word other than ASC, in any letter case,
                                        // leaves the field Descending.
                                        if (sortInfo[1].Equals("ASC", StringComparison.InvariantCultureIgnoreCase))
                                            sd.SortOrder = SortOrderType.Ascending;
                                        // Loaded fields start clean, so merely loading a sort
                                        // never triggers a save prompt.
                                        sd.SetAsDirty(false);
                                        SortFields.Add(sd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            UpdateButtons();
        }

        /// <summary>
        /// Blanking the name as well makes a later close treat the form as an unnamed sort that
        /// goes to the temporary store.
        /// </summary>
        private void ClearSortData()
        {
            SortFields.Clear();
            ReportView.ReportOptions.CurrentAdvancedSortFilterName = string.Empty;
            UpdateButtons();
        }

        /// <summary>
        /// Lists the stored sorts for this application and master table, ordered by description,
        /// and returns the chosen row. It returns null when none exist (after an information
        /// message), on Cancel, or when nothing is selected; callers handle null with their own
        /// messages.
        /// </summary>
        private DataRow GetExistingFilterRow()
        {
            // Load the Existing Filters
            LorreviaProvider prov = LorreviaProviderFactory.GetProvider( ReportView.AdminConnectionInformation.DBType );
            string sortQuery = string.Format("SELECT * from AdvancedSort WHERE {0}={1} AND {2}={3} ORDER BY {4}", 
                prov.DelimitColumn("application"), prov.DelimitValue(ReportView.ApplicationType),
                prov.DelimitColumn("masterTableName"), prov.DelimitValue(ReportView.MasterTableName),
                prov.DelimitColumn("sortDescription"));

            DataTable dtSorts = DataTools.GetDataTable(ReportView.AdminConnectionInformation, sortQuery);

            List<DisplayValuePair> dvpList = new List<DisplayValuePair>();
            foreach (DataRow dr in dtSorts.Rows)
            {
                dvpList.Add(new DisplayValuePair(DataTools.ToType<string>(dr["sortDescription"]), dr));
            }
            if (dvpList.Count <= 0)
            {
                BMessageBox.ShowInformation("No Advanced Sort records were found.");
                return null;
            }
            using (GetListItem listForm = new GetListItem(dvpList.ToArray(), "Select an existing Advanced Sort"))
            {
                if (listForm.ShowDialog() == DialogResult.Cancel)
                    return null;
                if (listForm.SelectedValue == null)
                    return null;
                DisplayValuePair dvp = (DisplayValuePair)listForm.SelectedValue;
                return (DataRow)dvp.Value;
            }
        }

        private void SaveRecord()
        {
            string[] saveTypes = new string[] { "New", "Save", "Save As", "Save To" };

            LorreviaProvider prov = LorreviaProviderFactory.GetProvider(ReportView.AdminConnectionInformation.DBType);

            // saveType is the picked index into saveTypes: 0 New, 1 Save, 2 Save As, 3 Save To.
            int saveType = 0;
            using (GetListItem saveForm = new GetListItem(saveTypes, "Select a save method for this Advanced Sort"))
            {
                if (saveForm.ShowDialog() == DialogResult.Cancel)
                    return;
                saveType = saveForm.SelectedIndex;
            }

            // Save needs an existing name, so with none it falls back to New and prompts for one.
            if (saveType == 1 && string.IsNullOrEmpty(ReportView.ReportOptions.CurrentAdvancedSortFilterName))
            {
                // Force a save as if there is not current format
                saveType = 0;
            }

            switch (saveType)
            {
                // Covers any other index, for example -1 when no item was chosen, by doing
                // nothing.
                default:
                    return;
                case 0:     // New
                case 2:     // Save As
                    {
                        using (GetValue gv = new GetValue("Enter an Advanced Sort name", typeof(string), 40))
                        {
                            gv.TitleText = "Enter a Value";
                            if (gv.ShowDialog() == DialogResult.OK)
                            {
                                if (gv.Value == null || string.IsNullOrEmpty( gv.Value.ToString()))
                                {
                                    BMessageBox.ShowError("You must enter a valid Advanced Sort name to save.");
                                }
                                else
                                {
                                    string newName = gv.Value.ToString();
                                    string whereClause = DataTools.CreateWhereClause(prov, 
                                        new string[] {"sortDescription", "application", "masterTableName"},
                                        new object[] {newName, (int)ReportView.ApplicationType, ReportView.MasterTableName});

                                    // Counts existing records with the same name, application and
                                    // master table to decide whether to ask before overwriting.
                                    int count = DataTools.GetRecordCount(ReportView.AdminConnectionInformation, "AdvancedSort", whereClause);
                                    if (count > 0)
                                    {
                                        // Any answer other than No proceeds; SaveCurrentData
                                        // deletes the old record before inserting the new one.
                                        if (BMessageBox.ShowYesNoQuestion("A filter already exists with the name '" + newName + "'.  Do you wish to overwrite it?") != DialogResult.No)
                                        {
                                            // The new name becomes current only if the write
                                            // committed, so a failed save keeps the previous name.
                                            if (SaveCurrentData(newName))
                                                ReportView.ReportOptions.CurrentAdvancedSortFilterName = newName;
                                        }
                                    }
                                    else
                                    {
                                        if (SaveCurrentData(newName))
                                            ReportView.ReportOptions.CurrentAdvancedSortFilterName = newName;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 1: // Save
                    SaveCurrentData(ReportView.ReportOptions.CurrentAdvancedSortFilterName);
                    return;
                case 3: // Save To
                    {
                        DataRow dr = GetExistingFilterRow();
                        if (dr == null)
                        {
                            BMessageBox.ShowError("An existing Advanced Sort was not selected to Save To.");
                            return;
                        }
                        // Save To reuses the chosen record's description as the name, so
                        // SaveCurrentData replaces that record's contents.
                        string newName = DataTools.ToType<string>(dr["sortDescription"]);
                        if (SaveCurrentData(newName))
                            ReportView.ReportOptions.CurrentAdvancedSortFilterName = newName;
                        break;
                    }
            }
        }

        /// <summary>
        /// Replaces a stored sort by deleting any record with the same name, application and master
        /// table, then inserting the current sort string, all in one transaction. On any error it
        /// rolls back, shows the error after the connection is disposed, and returns false. Dirty
        /// flags are cleared only after commit.
        /// </summary>
        private bool SaveCurrentData(string sortName)
        {
            LorreviaProvider prov = LorreviaProviderFactory.GetProvider(ReportView.AdminConnectionInformation.DBType);

            Exception error = null;
            using (LorreviaConnection conn = new LorreviaConnection(ReportView.AdminConnectionInformation))
            {
                conn.Open();
                IDbTransaction trans = conn.BeginTransaction();
                try
                {
                    // Delete any existing one
                    string whereClause = DataTools.CreateWhereClause(prov, 
                        new string[] {"sortDescription", "application", "masterTableName"},
                        new object[] { sortName, (int)ReportView.ApplicationType, ReportView.MasterTableName });

                    string deleteSortFilterQuery = string.Format("DELETE FROM AdvancedSort WHERE {0}", whereClause);
                    DataTools.ExecuteNonQuery(conn, trans, deleteSortFilterQuery);

                    // Now create the sort string
                    System.Text.StringBuilder sortString = GetSortString();

                    // Insert the new Values
                    SqlInsertCommandString insertSortFilterFields = new SqlInsertCommandString("AdvancedSort", conn.DBType);
                    insertSortFilterFields.AddField("sortDescription", sortName);
                    insertSortFilterFields.AddField("application", ReportView.ApplicationType);
                    insertSortFilterFields.AddField("masterTableName", ReportView.MasterTableName);
                    insertSortFilterFields.AddField("sortString", sortString.ToString());
                    DataTools.ExecuteNonQuery(conn, trans, insertSortFilterFields.ToString());

                    trans.Commit();

                    // Clears the form flag and every field's flag so the close check sees nothing
                    // left to save.
                    IsDirty = false;
                    foreach (SortFieldData sfd in SortFields)
                    {
                        sfd.SetAsDirty(false);
                    }
                }
                catch (Exception err)
                {
                    trans.Rollback();
                    error = err;
                }
            }
            if (error != null)
            {
                BMessageBoxWithDetails.ShowError("An unexpected error occurred attempting to save the sort information.", error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins the non-empty fields with ", ", each followed by " ASC" or " DESC". Example: two
        /// fields whose text is A and B, with orders Descending and Ascending, give "A DESC, B
        /// ASC". An empty list gives an empty builder.
        /// </summary>
        private System.Text.StringBuilder GetSortString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (SortFieldData sfd in SortFields)
            {
                if (!sfd.IsEmpty())
                {
                    if (result.Length > 0)
                        result.Append(", ");
                    result.Append(sfd.ToString());
                    result.Append((sfd.SortOrder == SortOrderType.Ascending ? " ASC" : " DESC"));
                }
            }
            return result;
        }

        #endregion

        #region Public Methods

        public void UpdateButtons()
        {
            int index = 0;
            // Display any existing values
            foreach (SortFieldData sfd in SortFields)
            {
                SortControls[index].Button.Text = sfd.ToString();
                // Casts the enum to a list position, which assumes the order combo items are
                // listed in the same order as SortOrderType.
                SortControls[index].ComboBox.SelectedIndex = (int)sfd.SortOrder;
                SortControls[index].EnableFields(true);
                // A field missing its table or column still shows its row, but its order and clear
                // controls stay disabled.
                if (string.IsNullOrEmpty(sfd.TableName) || string.IsNullOrEmpty(sfd.ColumnName))
                {
                    SortControls[index].ComboBox.Enabled = false;
                    SortControls[index].ClearButton.Enabled = false;
                }
                index++;
            }

            // Clear out the rest of the non used values
            for (int i = index; i < MAX_ITEMS; i++)
            {
                SortControls[i].Button.Text = string.Empty;
                SortControls[i].ComboBox.SelectedIndex = 0;
                SortControls[i].EnableFields(false);
            }

            // Show the next one as available to be added
            if (index < MAX_ITEMS)
            {
                SortControls[index].Button.Text = string.Empty;
                SortControls[index].ComboBox.SelectedIndex = 0;
                SortControls[index].EnableFields(true);
                SortControls[index].ComboBox.Enabled = false;
                SortControls[index].ClearButton.Enabled = false;
            }
        }

        #endregion

        #region Button Events

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Runs before anything is cleared so pending edits can be saved or stashed first.
            CheckForChangesSave();

            DataRow dr = GetExistingFilterRow();
            if (dr == null)
                return;

            // Painting is frozen while the rows are rebuilt; the name is set after ClearSortData
            // because that call blanks it.
            FreezePainting(true);
            ClearSortData();
            ReportView.ReportOptions.CurrentAdvancedSortFilterName = DataTools.ToType<string>(dr["sortDescription"]);
            UpdateViewWithSortString(DataTools.ToType<string>(dr["sortString"]));
            FreezePainting(false);
            this.Refresh();

            IsDirty = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearSortData();
            // ClearSortData also blanks the name, so closing afterwards stores this empty sort as
            // the temporary sort.
            IsDirty = true;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow dr = GetExistingFilterRow();
            if (dr == null)
            {
                BMessageBox.ShowError("No Advanced Sort was selected to delete.");
                return;
            }
            string sortDescription = DataTools.ToType<string>(dr["sortDescription"]);
            if (BMessageBox.ShowYesNoQuestion("You have selected to delete '" + sortDescription + "'.  Do you wish to continue?") != DialogResult.Yes)
            {
                return;
            }
            // Deletes by the record's id column rather than by name.
            DataTools.DeleteRecord(ReportView.AdminConnectionInformation, "AdvancedSort", "id", dr["id"]);

            // If the deleted sort was the current one (case-insensitive match), the form resets to
            // an empty, unnamed, clean state.
            if (DataTools.ToType<string>(dr["sortDescription"]).Equals(ReportView.ReportOptions.CurrentAdvancedSortFilterName, StringComparison.InvariantCultureIgnoreCase))
            {
                ReportView.ReportOptions.CurrentAdvancedSortFilterName = string.Empty;
                ClearSortData();
                IsDirty = false;
            }
        }

        private void btnClose_Click( object sender, EventArgs e )
        {
            // Closing raises OnClosing, which performs the unsaved-changes check.
            this.Close();   
        }

        #endregion
    }
}
