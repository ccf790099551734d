/*
 * Lets the user write one new value into one column across a chosen set of rows. It also enables
 * menu items, raises row-selection events and sets up the hide-inactive checkbox. SetFields runs
 * on the UI thread: it asks for a population, checks it, builds sorted column lists and mask
 * dictionaries for the set-fields form, and asks for confirmation. It then passes an object array
 * to a ProgressDialog, whose background worker runs SetFieldsBackgroundWorker_DoWork. DoWork
 * writes audit rows, audit detail rows and the update in one transaction and returns a two-element
 * result array, which SetFields reads to report the outcome. The cancel handler and DoWork share
 * the setFieldsCommand field, so a cancel reaches whichever statement is running.
 */
#region Usings
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.Tools.Data;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.TableViewInformation;
using MelveTor.Threading;
using MelveTor.Tools;
#endregion

#region Namespaces
namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// This class provides provides many functions that are expected
	/// from a normal table view function, such as
	/// quick search, printing, faster load times etc...
	/// </summary>
	public partial class TableView : BRALANORUserControl, IMainControl, IEscapeToControl, IThemedControl
	{
        #region Set Fields

        /// <summary>
        /// Every early return before the progress dialog leaves the database untouched. The user's
        /// choices are carried forward in local variables, which are then packed into the worker's
        /// argument array.
        /// </summary>
        private void SetFields()
        {
            // When a handler is attached, none of the built-in checks, dialogs or database work
            // below run.
            if (SetFieldsClicked != null)
            {
                SetFieldsClicked(this, new EventArgs());
            }
            else
            {
                // The access check runs only when SetFieldsSecurityItem is set, and a failed check
                // returns without a message from this method.
                if (SetFieldsSecurityItem != null && !SecurityManager.HasAccess(SetFieldsSecurityItem, true))
                {
                    return;
                }

                // AllRecords is only a starting value; it is replaced by the dialog's choice,
                // which is reached only when the dialog returns OK.
                Population population = Population.AllRecords;
                using (GetPopulation gp = new GetPopulation())
                {
                    if (gp.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    population = gp.Population;
                }

                // Block, MarkedRecords and CurrentRecord are checked here for something to act on.
                // Range is checked later, once the table information is known. AllRecords needs no
                // check.
                if (population == Population.Block)
                {
                    if (Block == null || Block.IsClear)
                    {
                        BMessageBox.Show("You currently do not have a Block defined.", "Set Fields Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (population == Population.MarkedRecords)
                {
                    if (CountMarkedRecords(true) == 0)
                    {
                        BMessageBox.Show("You currently do not have any marked records set.", "Set Fields Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (population == Population.CurrentRecord)
                {
                    if (GetSelectedDataRow() == null)
                    {
                        BMessageBox.Show("You currently do not have a record selected.", "Set Fields Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The table information object used to navigate or derive information
                TableInformation ti = null;
                // The global dictionary, keyed by table name, takes precedence over the view's own
                // TableInformation. The code below reads ti without a null check, so one of the
                // two sources has to supply it.
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
                {
                    ti = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
                }
                else if (tableViewInformationObject.TableInformation != null)
                {
                    ti = tableViewInformationObject.TableInformation;
                }

                // Set the range before doing the set fields dialog
                if (population == Population.Range)
                {
                    // SetupPopulationRange is expected to fill ti.Range; when both ends come back
                    // null, nothing lies in the range and the operation stops.
                    PopulationPicker.SetupPopulationRange(ti.TableName);
                    if (ti.Range.StartValue == null && ti.Range.EndValue == null)
                    {
                        BMessageBox.Show("No records exist within the defined range. The Population will not be set to 'Range'", "Error", 
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // defaultIndex is never changed, so SetItemList always receives 0.
                int defaultIndex = 0;
                List<string> friendlyNames = new List<string>();
                List<Type> dataTypes = new List<Type>();

                // We want display values to be in alpha order, so we need to sort them
                // Populate a SortedList with "DisplayName, DATABASECOLUMNNAME" 
                // so that we have DisplayName sorted and can use the associated
                // DATABASECOLUMNAME for the value
                SortedList<string, string> columnInformation = new SortedList<string, string>();
                // The SortedList is keyed by display name, so two entries sharing a DisplayName
                // would make Add throw. For example, keys CUSTNO->"Customer Number" and
                // ADDR1->"Address" end up ordered Address, Customer Number.
                foreach (string key in ti.SetFieldsCollection.Keys)
                {
                    columnInformation.Add(ti.SetFieldsCollection[key].DisplayName, key);
                }

                // friendlyNames follows the same sorted order as columnInformation.Keys. An index
                // chosen in the form therefore maps to both a display name and, through
                // columnInformation, a database column.
                foreach (string key in columnInformation.Keys)
                {
                    friendlyNames.Add(key);
                }

                Dictionary<string, string[]> indexBasedFields = new Dictionary<string, string[]>();
                Dictionary<string, ColumnStringsTypes> indexBasedColumnFieldTypes = new Dictionary<string, ColumnStringsTypes>();

                Dictionary<string, string> searchMasks = null;
                Dictionary<string, string[]> searchMasksCollections = null;
                Dictionary<string, string> setFieldMask = new Dictionary<string, string>();

                // Looping by index keeps Keys[i] and Values[i] paired, and dataTypes is filled in
                // that same order, so dataTypes[i] belongs to the i-th sorted display name.
                for (int i = 0; i < columnInformation.Values.Count; i++)
                {
                    string columnName = columnInformation.Values[i];
                    // With an alternate search field, columnName switches to that field's column
                    // for the data type, index values and masks. setFieldMask still uses the
                    // original entry's description text.
                    if (ti.SetFieldsCollection[columnName].UseAlternateSearchField)
                    {
                        // Annoying.  Unlike the mapping dictionaries, layouts and fields from different tables
                        // work on the database column convention for 'lookups'.  There is an additional field
                        // that stores the 'description' value from the lookup.  We don't care about this
                        // so we will convert the column being referenced back to the actual 'seedling' column
                        // within the SetFieldArgs class
                        columnName = ti.SetFieldsCollection[columnInformation.Values[i]].AlternateSearchField.DataBaseColumnName;
                    }
                    // The alternate column must itself be present in SetFieldsCollection.
                    // setFieldMask maps description text to display name, so two columns with the
                    // same SetFieldDescriptionText would make its Add throw.
                    dataTypes.Add(ti.SetFieldsCollection[columnName].DataType);

                    // These columns may have extra information about how to set them based on rowIndex
                    setFieldMask.Add(ti.SetFieldsCollection[columnInformation.Values[i]].SetFieldDescriptionText, columnInformation.Keys[i]);
                    // Index-based fields pass their string list and string type to the form, keyed
                    // by display name.
                    if (ti.SetFieldsCollection[columnName].IsIndexBasedField)
                    {
                        indexBasedFields[columnInformation.Keys[i]] = ti.SetFieldsCollection[columnName].IndexBasedStringValues;
                        indexBasedColumnFieldTypes[columnInformation.Keys[i]] = ti.SetFieldsCollection[columnName].ColumnStringType;
                    }

                    // Setup search mask information, if its there
                    if (ti.SetFieldsCollection[columnName].SearchMaskDelegate != null)
                    {
                        // The mask dictionary is created lazily and ignores case, so it stays
                        // null, and the form receives null, when no column has a mask.
                        if (searchMasks == null)
                        {
                            searchMasks = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                        }
                        // The delegate's mask is added before the static SearchMask. Because later
                        // adds are skipped for an existing key, a column with both keeps the
                        // delegate's mask.
                        string searchMask = ti.SetFieldsCollection[columnName].SearchMaskDelegate();
                        if (!searchMasks.ContainsKey(columnInformation.Keys[i]))
                        {
                            searchMasks.Add(columnInformation.Keys[i], searchMask);
                        }
                    }
                    if (!string.IsNullOrEmpty(ti.SetFieldsCollection[columnName].SearchMask))
                    {
                        if (searchMasks == null)
                        {
                            searchMasks = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                        }
                        string searchMask = ti.SetFieldsCollection[columnName].SearchMask;
                        if (!searchMasks.ContainsKey(columnInformation.Keys[i]))
                        {
                            searchMasks.Add(columnInformation.Keys[i], searchMask);
                        }
                    }

                    // Setup search masks information, if its there
                    if (ti.SetFieldsCollection[columnName].SearchMasksDelegate != null)
                    {
                        // Mask collections follow the same lazy, case-insensitive pattern,
                        // converting the delegate's list to an array.
                        if (searchMasksCollections == null)
                        {
                            searchMasksCollections = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                        }
                        List<string> masks = ti.SetFieldsCollection[columnName].SearchMasksDelegate();
                        if (!searchMasksCollections.ContainsKey(columnInformation.Keys[i]))
                        {
                            searchMasksCollections.Add(columnInformation.Keys[i], masks.ToArray());
                        }
                    }
                }

                string selectedColumnName = string.Empty;
                string targetColumnName = string.Empty;
                string tableName = string.Empty;
                string populationWarningText = string.Empty;
                // The record type name comes from the view's own TableInformation and supplies the
                // wording of the title, confirmation and result messages.
                string setFieldDisplayValue = tableViewInformationObject.TableInformation.RecordTypeName;
                string displayColumnName = string.Empty;
                object newValue = null;
                string auditDescription = string.Empty;

                // The form is disposed when this block ends; only the values copied into the
                // locals below are used afterwards.
                using (TableViewSetFieldsForm fieldsForm = new TableViewSetFieldsForm(tableViewInformationObject.TableInformation, columnInformation))
                {
                    // Each text starts with a space so "Set Field on" + text reads, for example,
                    // "Set Field on the current X". The same text is reused in the progress
                    // message.
                    if (population == Population.CurrentRecord)
                    {
                        populationWarningText = " the current " + setFieldDisplayValue;
                    }
                    else if (population == Population.MarkedRecords)
                    {
                        populationWarningText = " all marked " + StringTools.MakePlural(setFieldDisplayValue);
                    }
                    else if (population == Population.Block)
                    {
                        populationWarningText = " blocked " + StringTools.MakePlural(setFieldDisplayValue);
                    }
                    else if (population == Population.AllRecords)
                    {
                        populationWarningText = " all " + StringTools.MakePlural(setFieldDisplayValue);
                    }
                    else if (population == Population.Range)
                    {
                        populationWarningText = " range of " + StringTools.MakePlural(setFieldDisplayValue);
                    }

                    fieldsForm.TitleText = "Set Field on" + populationWarningText;
                    // The data types and lists are passed in the sorted display-name order that
                    // SelectedListIndex refers back to.
                    fieldsForm.SetItemList(dataTypes.ToArray(), defaultIndex, indexBasedFields, setFieldMask, indexBasedColumnFieldTypes,
                        searchMasks, searchMasksCollections);

                    if (fieldsForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        // Set the TableName, ColumnName and Value Objects
                        selectedColumnName = columnInformation[friendlyNames[fieldsForm.SelectedListIndex]];
                        // Both names start as the column behind the chosen display name.
                        // selectedColumnName keeps indexing SetFieldsCollection, while
                        // targetColumnName may be replaced below by a column in another table.
                        targetColumnName = columnInformation[friendlyNames[fieldsForm.SelectedListIndex]];

                        // Means its from a lookup
                        tableName = ti.SetFieldsCollection[targetColumnName].GetTableName(ti);

                        // This might be a lookup, so we need to go through our setfields collection to check to see if
                        // it is from a lookup
                        if (ti.SetFieldsCollection[targetColumnName].SetFieldRequiresAdminAccess &&
                            !ApplicationGlobal.User.EnterpriseAdministrator &&
                            ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess)
                        {
                            // This is reached for admin-only columns when the user is neither an
                            // enterprise administrator nor holds administrator access for this
                            // application type.
                            BMessageBox.Show("You must be an Administrator to do a Set Fields on the column '" + ti.SetFieldsCollection[targetColumnName].DisplayName + "'.",
                                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // After this point targetColumnName may be a column name in another table,
                        // which is the column actually updated and audited.
                        if (ti.SetFieldsCollection[targetColumnName].IsFromOtherTable)
                        {
                            targetColumnName = ti.SetFieldsCollection[targetColumnName].OtherTableColumnName;
                        }

                        // If this is a search mask, (e.g. 9/27/2010 -> 20100927), then we want to display
                        // the "Lookup" version.  To ensure this, we need to iterater through the setFieldMask 
                        // to see when we find the value                        
                        displayColumnName = friendlyNames[fieldsForm.SelectedListIndex];
                        newValue = fieldsForm.Value;
                        // The audit text defaults to the display name. It is replaced by the first
                        // setFieldMask key whose value equals that display name, ignoring case,
                        // which is the description text added for the column in the loop above.
                        auditDescription = displayColumnName;
                        foreach (string key in setFieldMask.Keys)
                        {
                            if (setFieldMask[key].Equals(friendlyNames[fieldsForm.SelectedListIndex], StringComparison.InvariantCultureIgnoreCase))
                            {
                                auditDescription = key;
                                break;
                            }
                        }

                        // The additional info text, when present, is appended after a blank line.
                        string confirmText = "This utility may affect many " + StringTools.MakePlural(setFieldDisplayValue) + ".  Do you wish to continue?";
                        if (!string.IsNullOrEmpty(ti.SetFieldsCollection[selectedColumnName].SetFieldAdditionalInfoText))
                        {
                            confirmText = confirmText + "\n\n" + ti.SetFieldsCollection[selectedColumnName].SetFieldAdditionalInfoText;
                        }
                        // Any answer other than Yes cancels without changes.
                        if (BMessageBox.Show(confirmText, "Confirm Set Fields", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }

                        // See if there are any validations that need to be done
                        if (ti.SetFieldsCollection[selectedColumnName].ValidateSetFieldValue != null)
                        {
                            // Validation receives the target column, which may belong to another
                            // table, together with the value. A failed ErrorCode is displayed and
                            // the operation stops.
                            ErrorCode ec = ti.SetFieldsCollection[selectedColumnName].ValidateSetFieldValue(ApplicationGlobal.ApplicationDatabaseSettings, targetColumnName, newValue);
                            if (!ec.Success)
                            {
                                MiscTools.DisplayError(ec, true);
                                return;
                            }
                        }
                    }
                }

                // The argument order must match the indexing in SetFieldsBackgroundWorker_DoWork:
                // population, selected column, target column, value, display name, audit text,
                // table name and selected row. The row is read here on the UI thread; DoWork only
                // uses it for CurrentRecord.
                using (ProgressDialog pd = new ProgressDialog("Updating " + populationWarningText + " with new value.", "Set Fields", 
                    new object[] 
                    {
                        population, selectedColumnName, targetColumnName, newValue, displayColumnName, auditDescription, tableName, GetSelectedDataRow()
                    }))
                {
                    // A marquee is used because the worker reports no progress count.
                    pd.SetStartAsMarqueeProgressMode();
                    // Both handlers are attached before ShowDialog so they are in place while the
                    // dialog runs the work.
                    pd.BackgroundWorker.DoWork += new DoWorkEventHandler(SetFieldsBackgroundWorker_DoWork);
                    pd.CancelEvent += new EventHandler(SetFieldsBackgroundWorker_CancelEvent);
                    pd.ShowDialog();

                    // The result array is read only when the run was neither an error nor
                    // cancelled.
                    if (pd.Result == CompletionResult.Error)
                    {
                        BMessageBox.ShowError("Set Fields Utility failed.");
                        return;
                    }

                    if (pd.Result == CompletionResult.Cancelled)
                    {
                        BMessageBox.Show("Set Fields Utility Cancelled.", "Set Fields Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // An essentially unnecessary failsafe
                    object[] results = (object[])pd.ProgressWorkerResult;
                    // The array is the one DoWork sets, or one built from a handling
                    // SetFieldExecutingAsync: [0] is the row count and [1] is an exception or
                    // null.
                    int numUpdated = DataTools.ToType<int>(results[0]);
                    Exception exc = null;
                    if (results[1] != null)
                    {
                        exc = (Exception)results[1];
                    }
                    // A positive count takes precedence over any exception. An exception is only
                    // shown when the count is zero.
                    if (numUpdated > 0)
                    {
                        string recordText = "records";
                        // For example, 1 gives "1 ... record", while 1234 gives "1,234 ...
                        // records" under a culture that groups with commas.
                        if (numUpdated == 1)
                        {
                            recordText = "record";
                        }
                        // The caches are reloaded only when at least one row changed.
                        ReloadTableViewCachesAsync();
                        BMessageBox.Show(
                            string.Format("Successfully updated {0} {1} {2} with the new '" + displayColumnName + "' value.",
                                numUpdated.ToString("n0"), ti.RecordTypeName.Trim(), recordText),
                                    "Set Fields Completed Successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (exc != null)
                    {
                        BMessageBoxWithDetails.Show("Set Fields Utility failed.", "Set Fields Error", exc, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        BMessageBox.Show(
                            "There were no " + StringTools.MakePlural(setFieldDisplayValue) + " that were affected by this utility.",
                            "Set Fields Completed Successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Raised by the progress dialog on cancel. setFieldsCommand is reassigned for each
        /// statement in DoWork, so the command cancelled is whichever one was most recently
        /// created.
        /// </summary>
        private void SetFieldsBackgroundWorker_CancelEvent(object sender, EventArgs e)
        {
            // Attempt to interrupt if the set fields command is executing
            if (setFieldsCommand != null)
            {
                setFieldsCommand.Cancel();
            }

            // Attempt to interrupt if the audit update command is executing
            if (setFieldsUpdateAudiCommand != null)
            {
                setFieldsUpdateAudiCommand.Cancel();
            }
        }

        /// <summary>
        /// Runs on the worker thread with the array built in SetFields, builds the where clause and
        /// either lets a SetFieldExecutingAsync handler do the work or runs the three statements
        /// itself. It always ends by setting e.Result to a count and an exception.
        /// </summary>
        private void SetFieldsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            Population population = (Population)args[0];
            string columnName = (string)args[1];
            string targetColumnName = (string)args[2];
            object newValue = args[3];
            string displayColumnName = (string)args[4];
            string auditDescription = (string)args[5];
            string tableName = (string)args[6];
            DataRow selectedRow = null;
            // args[7] is only read for CurrentRecord; other populations ignore it.
            if (population == Population.CurrentRecord)
            {
                selectedRow = (DataRow)args[7];
            }

            // This provider delimits names and values for the where clause. The statements below
            // use the open connection's provider instead.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(tableViewInformationObject.ConnectionInformation.DBType);
            // For Population.AllRecords the where clause stays empty, so the update, audit and detail
            // inserts apply to every row in the table.
            string wc = string.Empty;
            switch (population)
            {
                case Population.CurrentRecord:
                    // The clause compares the delimited key column with the delimited key value of
                    // the row captured on the UI thread, matching that single record.
                    object keyValue = selectedRow[tableViewInformationObject.TableInformation.KeyField];
                    wc = string.Format(" {0} = {1} ", provider.DelimitColumn(tableViewInformationObject.TableInformation.TableName,
                        tableViewInformationObject.TableInformation.KeyField),
                        provider.DelimitValue(keyValue));
                    break;
                case Population.MarkedRecords:
                    // Alternate marking compares a per-user expression built from the table, key
                    // field and user id with 1. Otherwise the marked column and the user's
                    // MarkingId produce the condition.
                    if (TableViewInformation.TableInformation.UseAlternateMarking)
                    {
                        wc = AlternateMarkTools.GetMarkedRecordCountString(provider, TableViewInformation.TableInformation.TableName,
                            TableViewInformation.TableInformation.KeyField, user.Id) + "=1";
                    }
                    else
                    {
                        string markedColumnString = tableViewInformationObject.TableInformation.GetSortColumnString(provider, tableViewInformationObject.MarkedFieldName);
                        string markedString = MarkTools.GetIsMarkedString(tableViewInformationObject.TableInformation.TableName, markedColumnString, this.user.MarkingId);
                        wc = markedString;
                    }
                    break;
                case Population.Block:
                    // Block and Range share GetSqlWhereClauseForBlock, with Range passing the
                    // Range object instead of the Block.
                    wc = tableViewInformationObject.GetSqlWhereClauseForBlock(Block);
                    break;
                case Population.Range:
                    wc = tableViewInformationObject.GetSqlWhereClauseForBlock(Range);
                    break;
                default:
                    break;
            }

            // The extra clause is ANDed on, and the parentheses stop an OR in the population
            // clause from binding to it. For example, "a=1 OR b=2" plus "c=3" becomes "(a=1 OR
            // b=2) AND c=3". With AllRecords the extra clause stands alone.
            if (!string.IsNullOrEmpty(tableViewInformationObject.TableInformation.SetFieldsCollection[columnName].SetFieldAdditionalWhereClause))
            {
                if (!string.IsNullOrEmpty(wc))
                {
                    wc = "(" + wc + ") AND " + tableViewInformationObject.TableInformation.SetFieldsCollection[columnName].SetFieldAdditionalWhereClause;
                }
                else
                {
                    wc = tableViewInformationObject.TableInformation.SetFieldsCollection[columnName].SetFieldAdditionalWhereClause;
                }
            }

            // The args are built from the selected column's entry, not the target column, and
            // carry the final where clause.
            SetFieldArgs sfa = new SetFieldArgs(tableViewInformationObject.TableInformation.SetFieldsCollection[columnName],
                newValue, wc);
            sfa.OperationText = auditDescription;

            // The handler runs on the worker thread. When it sets Handled, its counts become the
            // result, and neither the database work nor OnAfterSetFieldsRan runs here.
            if (SetFieldExecutingAsync != null)
            {
                SetFieldExecutingAsync(sfa);
                if (sfa.Handled)
                {
                    e.Result = new object[] { sfa.TotalRecordsAffected, sfa.ProcessException };
                    return;
                }
            }

            int updatedRecords = 0;
            Exception exc = null;
            // The update sets only the target column, limited by the same where clause used for
            // the audit rows.
            SqlUpdateCommandString cs = new SqlUpdateCommandString(tableViewInformationObject.TableInformation.TableName,
                wc, tableViewInformationObject.TableInformation.DatabaseType);
            cs.AddField(targetColumnName, newValue);

            // A connect timeout is appended to the configured connection string for this
            // connection.
            string connectionString = tableViewInformationObject.TableInformation.ConnectionInformation.ConnectionString + "; Connect Timeout=9999";            
            using (LorreviaConnection conn = new LorreviaConnection(tableViewInformationObject.ConnectionInformation.DBType, connectionString))
            {
                conn.Open();
                // The audit insert, detail insert and update share one transaction. Any exception
                // rolls back all three and is stored in exc rather than thrown, so the worker
                // finishes normally and the exception reaches SetFields through the result.
                IDbTransaction transaction = conn.BeginTransaction();
                try
                {
                    DataTools.SetIndexedViewSettings(conn, transaction);

                    // The guid links the Audit rows inserted here to the detail rows inserted
                    // next. The detail insert finds its headers by this guid.
                    Guid guid = Guid.NewGuid();
                    // Inserts one Audit row per table row matching the where clause, using the key
                    // as referenceId; {8} supplies the audit type. No WHERE is added when wc is
                    // empty.
                    string auditString = string.Format("Insert INTO Audit ({0}) SELECT {1}, {2}, {3}, {4}, {5}, {8} FROM {6} {7}",
                        conn.Provider.DelimitColumns("referenceId, referenceTable, userName, description, guid, auditType"),
                        conn.Provider.DelimitColumn(tableViewInformationObject.TableInformation.KeyField),
                        conn.Provider.DelimitValue(tableViewInformationObject.TableInformation.TableName),
                        conn.Provider.DelimitValue(user.Username),
                        conn.Provider.DelimitValue("Set Fields '" + auditDescription + "'"),
                        conn.Provider.DelimitValue(guid),
                        tableViewInformationObject.TableInformation.TableName,
                        string.IsNullOrEmpty(wc) ? string.Empty : " WHERE " + wc,
                        conn.Provider.DelimitValue((int)MelveTor.Data.Auditing.AuditTypes.SetField));
                    using (setFieldsCommand = new LorreviaCommand(conn.Provider.DatabaseType, auditString, conn, transaction))
                    {
                        setFieldsCommand.ExecuteNonQuery();
                    }

                    // These defaults supply the detail rows' old and new values and are replaced
                    // below according to the column's data type.
                    string fromSelectColumn = conn.Provider.DelimitColumn(tableViewInformationObject.TableInformation.TableName, targetColumnName);
                    string addedValueColumn = conn.Provider.DelimitValue(newValue);

                    // varchar(255) is for 'setField's that convert a date into a numeric format YYYYMMDD for 
                    // the internal storage.  We remove these date fields later on.  We don't want to show
                    // a bunch of numeric strings
                    bool isSearchMaskField = tableViewInformationObject.TableInformation.SetFieldsCollection[columnName].IsIndexBasedField;
                    // The empty array is the default when the column is not index-based.
                    string[] searchMaskArrayValues = new string[0];
                    if (isSearchMaskField)
                    {
                        searchMaskArrayValues = tableViewInformationObject.TableInformation.SetFieldsCollection[columnName].IndexBasedStringValues;
                    }

                    // Check 'em out.  We need to make some exceptions here (grrrr ...)
                    // The specific exceptions are DataTypes and Search Mask style values
                    Type dataType = tableViewInformationObject.TableInformation.SetFieldsCollection[columnName].DataType;
                    // String columns keep the raw column and the delimited new value.
                    if (dataType == typeof(string))
                    {
                    }
                    else if (dataType == typeof(DateTime))
                    {
                        // Dates are written as text on both sides. A stored 2010-09-07 becomes
                        // "9/7/2010" through SQL, while the new value becomes "09/07/2010" through
                        // .NET formatting. A null new value is recorded as an empty string.
                        string delimitedColumn = conn.Provider.DelimitColumn(tableViewInformationObject.TableInformation.TableName, targetColumnName);
                        fromSelectColumn = string.Format(
                            " ( CONVERT(VARCHAR, MONTH({0})) + '/' + CONVERT(VARCHAR, DAY({0})) + '/' + CONVERT(VARCHAR, YEAR({0})) ) ", delimitedColumn);
                        if (newValue != null)
                        {
                            addedValueColumn = string.Format(
                                " CONVERT(VARCHAR(255), {0}) ", conn.Provider.DelimitValue(DataTools.ToType<DateTime>(newValue).ToString("MM/dd/yyyy")));
                        }
                        else
                        {
                            addedValueColumn = conn.Provider.DelimitValue(string.Empty);
                        }

                    }
                    else if (isSearchMaskField)
                    {
                        // The stored index is mapped to its text. With values {"Open","Closed"}
                        // this gives "col = CASE x WHEN 0 THEN 'Open' WHEN 1 THEN 'Closed' ELSE ''
                        // END", where the leading "name =" names the selected expression. A new
                        // value of 1 is recorded as 'Closed', and an index outside the array
                        // throws and rolls back.
                        string setFieldColumn = conn.Provider.DelimitColumn(tableViewInformationObject.TableInformation.TableName, targetColumnName);
                        fromSelectColumn = string.Format(" {0} = CASE {1} ", targetColumnName, setFieldColumn);
                        for (int i = 0; i < searchMaskArrayValues.Length; i++)
                        {
                            fromSelectColumn += string.Format("WHEN {0} THEN {1} ", i.ToString(), conn.Provider.DelimitValue(searchMaskArrayValues[i]));
                        }
                        fromSelectColumn += " ELSE '' END ";
                        addedValueColumn = conn.Provider.DelimitValue(searchMaskArrayValues[DataTools.ToType<int>(newValue)]);
                    }
                    else
                    {
                        // Other types are converted to VARCHAR(255) on both sides so the values
                        // fit the detail row's text columns.
                        fromSelectColumn = string.Format(" CONVERT(VARCHAR(255), {0}) ", conn.Provider.DelimitColumn(tableViewInformationObject.TableInformation.TableName, targetColumnName));
                        addedValueColumn = string.Format(" CONVERT(VARCHAR(255), {0}) ", conn.Provider.DelimitValue(newValue));
                    }

                    // Produces one detail row per Audit row carrying this guid by joining Audit to
                    // the table on its key. It runs before the update, so fromSelectColumn still
                    // reads the old values. The display name is cut to 60 characters, so a
                    // 75-character name keeps its first 60.
                    string auditDetailInsertString = string.Format(
                        "INSERT INTO AuditDetails ({0}) SELECT {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8} FROM Audit " +
                        "JOIN {9} ON {10}={11} WHERE {12}={13}",
                        conn.Provider.DelimitColumns("auditId, referenceId, referenceTable, dbColumnName, displayColumnName, oldValue, newValue, auditType"),
                        conn.Provider.DelimitColumn("Audit", "id"),
                        conn.Provider.DelimitColumn("Audit", "referenceId"),
                        conn.Provider.DelimitColumn("Audit", "referenceTable"),
                        conn.Provider.DelimitValue(targetColumnName),
                        conn.Provider.DelimitValue(displayColumnName.Substring(0, Math.Min(displayColumnName.Length, 60))),
                        fromSelectColumn,
                        addedValueColumn,
                        conn.Provider.DelimitValue((int)MelveTor.Data.Auditing.AuditTypes.SetField),
                        tableViewInformationObject.TableInformation.TableName,
                        conn.Provider.DelimitColumn(tableViewInformationObject.TableInformation.TableName,
                        tableViewInformationObject.TableInformation.KeyField),
                        conn.Provider.DelimitColumn("Audit", "referenceId"),
                        conn.Provider.DelimitColumn("Audit", "guid"),
                        conn.Provider.DelimitValue(guid));

                    using (setFieldsCommand = new LorreviaCommand(conn.Provider.DatabaseType, auditDetailInsertString, conn, transaction))
                    {
                        // The 999 timeout applies only to the detail insert; the other two
                        // commands keep their default.
                        setFieldsCommand.CommandTimeout = 999;
                        setFieldsCommand.CommandText = auditDetailInsertString;
                        setFieldsCommand.ExecuteNonQuery();
                    }

                    // The update runs last so the audit rows captured the prior values. Its
                    // affected-row count is the count reported to the user.
                    using (setFieldsCommand = new LorreviaCommand(conn.Provider.DatabaseType, cs.ToString(), conn, transaction))
                    {
                        updatedRecords = setFieldsCommand.ExecuteNonQuery();
                    }

                    // The commit is reached only when all three statements succeed.
                    transaction.Commit();
                }
                catch (Exception error)
                {
                    exc = error;
                    transaction.Rollback();
                }
            }

            // Called after both success and rollback with the where clause used, but not when a
            // handler took over.
            OnAfterSetFieldsRan(updatedRecords, exc, wc);

            e.Result = new object[] { updatedRecords, exc };
        }

        /// <summary>
        /// Called on the worker thread; the base does nothing.
        /// </summary>
        protected virtual void OnAfterSetFieldsRan(int totalAffected, Exception e, string whereClause)
        {

        }

        #endregion

        #region Side/Top Menu Methods

        #region UpdateNavigationMenuState

        /// <summary>
        /// Walks the menu tree recursively. An item with drop-down children is recursed into and
        /// skips its own enable step, and the quick search menu is enabled first. Every other item
        /// is passed through MenuOpening, which decides its final state.
        /// </summary>
        public void UpdateNavigationMenuState(ToolStripItemCollection menuItems)
        {
            foreach (ToolStripItem tsMenuItem in menuItems)
            {
                if (tsMenuItem is ToolStripMenuItem)
                {
                    if (MainFormControl != null && (MainFormControl.QuickSearchMenu == tsMenuItem))
                    {
                        tsMenuItem.Enabled = true;
                    }
                    if (((ToolStripMenuItem)tsMenuItem).DropDownItems.Count > 0)
                    {
                        UpdateNavigationMenuState(((ToolStripMenuItem)tsMenuItem).DropDownItems);
                        continue;
                    }
                }

                // The base MenuOpening overwrites enable on every path, so this starting value
                // only matters to overrides that read it.
                bool enable = this.Visible;
                MenuOpening(tsMenuItem, ref enable);
                tsMenuItem.Enabled = enable;
            }
        }

        #endregion

        #region MenuOpening

        /// <summary>
        /// The virtual MenuOpening method is a way to bind your own functions to the selected
        /// tool strip menu item.
        /// </summary>
        /// <param name="tsMenuItem"></param>
        /// <param name="enable"></param>
        protected virtual void MenuOpening(ToolStripItem tsMenuItem, ref bool enable)
        {
            // Items inside the quick search menu's drop-down are always enabled.
            if (MainFormControl != null && tsMenuItem.Owner != null &&
                tsMenuItem.Owner is ToolStripDropDownMenu &&
                (MainFormControl.QuickSearchMenu == ((ToolStripDropDownMenu)tsMenuItem.Owner).OwnerItem))
            {
                enable = true;
                return;
            }

            // Only these four names are enabled by the base; every other item is disabled.
            if (tsMenuItem.Name == "PageUp" || tsMenuItem.Name == "PageDown" ||
                tsMenuItem.Name == "Index" || tsMenuItem.Name == "Search")
            {
                enable = true;
                return;
            }

            enable = false;            
        }

        #endregion

        #region OnClosing

        /// <summary>
        /// A hook for derived classes; the base does nothing.
        /// </summary>
        public virtual void OnParentFormClosing(FormClosingEventArgs e)
        {

        }

        #endregion

        #endregion

        #region OnRowSelected

        /// <summary>
        /// Inserts the link column at position 0, frozen and showing "Go " in every row, so
        /// clicking it raises the row-selected flow.
        /// </summary>
        public void AddGotoColumn()
        {
            DataGridViewBLinkLabelColumn linkColumn = new DataGridViewBLinkLabelColumn();
            linkColumn.AllowReadOnlyClick = true;
            linkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            linkColumn.Frozen = true;
            linkColumn.MouseClick += new MouseClick(linkColumn_MouseClick);
            linkColumn.Text = "Go ";
            linkColumn.TrackVisitedState = false;
            linkColumn.UseColumnTextForLinkValue = true;
            dataGridViewRecords.Columns.Insert(0, linkColumn);
        }

        private void linkColumn_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Acts on the first selected grid row, fetched from the data cache by its index and
            // the grid's row count, rather than on the clicked cell's row.
            OnRowSelected(tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count));
        }

        /// <summary>
        /// A virtual method (meaning it can be overridden) that allows
        /// you to run a specific method (in this case raises the 
        /// RecordSelected event) when a row is checked.  Pass to this
        /// method the row that has been selected.  This method 
        /// simply 'calls' the RecordSelected Event Handler   
        /// </summary>
        /// <param name="selectedRow"></param>
        /// <returns></returns>
        public bool OnRowSelected(DataRow selectedRow)
        {
            // Nothing happens without RecordSelected subscribers, and false is returned. With
            // subscribers the filter string is cleared even when the row is null, and true is
            // returned either way.
            if (RecordSelected != null)
            {
                ClearFilterString();

                if (selectedRow != null)
                {
                    // Used for XML serialization purposes only
                    selectedRow.Table.TableName = TableName;
                    // The table is renamed to TableName first, so the table name subscribers see
                    // matches this view.
                    RecordSelected(selectedRow);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Gos to row in GIS.
        /// This is reponsible for both Parcel-related RecordSelected events, as well as the GotoLocation RecordSelected
        /// events.  
        /// </summary>
        /// <param name="selectedRow">The selected row.</param>
        /// <returns></returns>
        public bool OnRowSelectedForGIS(DataRow selectedRow)
        {
            // Requires RecordSelected subscribers, though this method does not raise that event
            // itself. It returns false when there is no main form.
            if (RecordSelected != null)
            {
                ClearFilterString();

                if (selectedRow != null)
                {
                    // Used for XML serialization purposes only
                    selectedRow.Table.TableName = TableName;

                    if (ApplicationGlobal.MainForm == null)
                    {
                        return false;
                    }

                    bool handled = false;
                    if (GotoRowInGis != null)
                    {
                        // A GotoRowInGis handler returning true ends the search early. Otherwise
                        // the views are scanned.
                        handled = GotoRowInGis(this, selectedRow);
                        if (handled)
                        {
                            return true;
                        }
                    }

                    // The outer loop continues after a match, so every GIS control with a matching
                    // parcel view selects its node and zooms. The break only leaves that control's
                    // inner list.
                    foreach (IMainControl o in ApplicationGlobal.MainForm.Startup.ViewDictionary.Values)
                    {
                        if (o is IGISControl)
                        {
                            IGISControl gisCntrl = (IGISControl)o;
                            foreach (ParcelRelatedTableView prtv in gisCntrl.GetParcelTableViews())
                            {
                                if (prtv.TableView == this && selectedRow.Table.Columns.Contains(prtv.ParcelColumnName))
                                {
                                    string parcelNo = DataTools.ToType<string>(selectedRow[prtv.ParcelColumnName]);
                                    ApplicationGlobal.MainForm.SelectNode(((IMainControl)gisCntrl).ControlName);
                                    gisCntrl.ZoomToParcel(parcelNo);
                                    break;
                                }
                            }
                        }
                    }
                }

                // Returns true when subscribers exist, whether or not any GIS control zoomed.
                return true;
            }
            return false;
        }

        #endregion

        #region Hide Inactive

        /// <summary>
        /// The checkbox applies when the view has an inactive field that is in the table's index
        /// columns, or when it is forced visible.
        /// </summary>
        private void UpdateShowHideInactiveState()
        {
            // If this table doesn't have an 'Inactive' field, is null, or does not have this field indexed
            // we do not want to show this checkbox.  If we force the hide inactive check box to be visible
            // or not
            if (((tableViewInformationObject != null) && 
                (tableViewInformationObject.TableInformation != null) &&
                !string.IsNullOrEmpty(tableViewInformationObject.InactiveFieldName) &&
                tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(tableViewInformationObject.InactiveFieldName)) ||
                this.TableViewInit.ForceShowHideInactiveCheckbox)
            {
                // AlwaysHideInactive, without the force flag, hides the checkbox and still applies
                // the filter.
                if (this.TableViewInit.AlwaysHideInactive && !this.TableViewInit.ForceShowHideInactiveCheckbox)
                {
                    ckHideInactive.Visible = false;
                    ckHideInactive.Checked = true;
                    ModifyWhereToHideInactive(true);
                }
                else
                {
                    ckHideInactive.Visible = true;
                    // The per-table user setting wins; the application default applies only when
                    // no setting is stored yet.
                    bool hideInactive = ApplicationGlobal.ApplicationConstants.DefaultHideInactiveStatus;
                    if (ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable.ContainsKey(
                        tableViewInformationObject.TableName))
                    {
                        hideInactive = DataTools.ToType<bool>(ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[tableViewInformationObject.TableName]);
                    }
                    else
                    {
                        // The default is stored so later calls for this table read it back as the
                        // user's setting.
                        ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[
                        tableViewInformationObject.TableName] = hideInactive;
                    }
                    ckHideInactive.Checked = hideInactive;
                    ModifyWhereToHideInactive(hideInactive);
                }
            }
            else
            {
                // Without an applicable inactive field, the checkbox is hidden and the filter is
                // turned off.
                ckHideInactive.Visible = false;
                ModifyWhereToHideInactive(false);
            }
        }

        #endregion
    }
}
#endregion
