/*
 * Loads detail tables for the current record of an IDetailsLoader parent and merges them into the
 * parent's DataSet, or only hands them to WorkCompleted when there is no parent. LoadDetails seeds
 * a DataSet with tables the parent already holds, then runs DoDetailsWork on a BThreadPool, a
 * BackgroundWorker or the calling thread. DoDetailsWork opens a connection and lets OnDoWork (a
 * subclass override or the DoWork event) fill tables, then sets schema defaults and negative
 * auto-increment keys. RunWorkerCompleted keeps the result only if the record key captured before
 * the work still equals the parent's key. The table, key, clause and decryption settings must be
 * in place before LoadDetails, because the worker reads them.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;

using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security.Cryptography;
using MelveTor.Threading;
using MelveTor.Interfaces;

namespace MelveTor.Tools
{
    public class DetailsLoaderBasic
    {
        public event DetailsWorkCompletedEvent WorkCompleted;
        public event DetailsDoWorkEvent DoWork;

        /// <summary>
        /// When false, LoadDetails runs both the work and the completion on the calling thread, so
        /// an exception from the work reaches its caller directly.
        /// </summary>
        private bool _LoadAsync = true;
        private bool _LoadSchema = true;
        /// <summary>
        /// This value is passed to the parent's table lookup, and it also makes
        /// CheckForExistingDataTable report no existing table, so nothing is seeded from the
        /// parent.
        /// </summary>
        private bool _ForceReload = false;
        /// <summary>
        /// When false, a matching result is not merged into the parent's DataSet, but WorkCompleted
        /// still receives the detached tables.
        /// </summary>
        private bool _AddToDataSet = true;

        private BThreadPool _ThreadPool;
        private DatabaseConnectionInformation _DBInfo;
        private List<string> _TableNames = new List<string>();
        /// <summary>
        /// Maps a table name to its key column, matching names without regard to case, unlike
        /// TableNames and AdditionalWhereClauses; tables added through the constructor or
        /// AddTableName default to "id".
        /// </summary>
        private Dictionary<string, string> _PrimaryKeys = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        private Dictionary<string, string> _AdditionalWhereClauses = new Dictionary<string, string>();
        /// <summary>
        /// Lets the database work and the merge go ahead while the parent's Visible is false.
        /// </summary>
        private bool _LoadIfParentHidden = false;
        /// <summary>
        /// Tables named here replace the parent's table object of that name instead of being merged
        /// into it.
        /// </summary>
        private List<string> _OverwriteTableNameList = new List<string>();
        private object[] _Arguments = null;
        private string _OrderByClause = null;
        private string _AdditionalWhereClause = null;
        private IDetailsLoader detailsParent = null;
        /// <summary>
        /// Maps a table name to the columns whose Base64 values are decrypted on completion;
        /// AddFieldToDecrypt fills it.
        /// </summary>
        private Dictionary<string, List<string>> encryptedFieldsDictionary = new Dictionary<string, List<string>>();

        public bool LoadAsync
        {
            get { return _LoadAsync; }
            set
            {
                if (_LoadAsync == value)
                {
                    return;
                }
                _LoadAsync = value;
            }
        }

        public bool LoadSchema
        {
            get { return _LoadSchema; }
            set
            {
                if (_LoadSchema == value)
                {
                    return;
                }
                _LoadSchema = value;
            }
        }

        public bool ForceReload
        {
            get { return _ForceReload; }
            set
            {
                if (_ForceReload == value)
                {
                    return;
                }
                _ForceReload = value;
            }
        }

        public bool AddToDataSet
        {
            get { return _AddToDataSet; }
            set
            {
                if (_AddToDataSet == value)
                {
                    return;
                }
                _AddToDataSet = value;
            }
        }

        public BThreadPool ThreadPool
        {
            get
            {
                return this._ThreadPool;
            }
            set
            {
                if (this._ThreadPool == value)
                {
                    return;
                }
                this._ThreadPool = value;
            }
        }

        public DatabaseConnectionInformation DBInfo
        {
            get
            {
                return this._DBInfo;
            }
            set
            {
                if (this._DBInfo == value)
                {
                    return;
                }
                this._DBInfo = value;
            }
        }

        public List<string> TableNames
        {
            get
            {
                return this._TableNames;
            }
            set
            {
                if (this._TableNames == value)
                {
                    return;
                }
                this._TableNames = value;
            }
        }

        protected Dictionary<string, string> PrimaryKeys
        {
            get
            {
                return this._PrimaryKeys;
            }
            set
            {
                if (this._PrimaryKeys == value)
                {
                    return;
                }
                this._PrimaryKeys = value;
            }
        }

        public Dictionary<string, string> AdditionalWhereClauses
        {
            get
            {
                return this._AdditionalWhereClauses;
            }
            set
            {
                if (this._AdditionalWhereClauses == value)
                {
                    return;
                }
                this._AdditionalWhereClauses = value;
            }
        }

        public bool LoadIfParentHidden
        {
            get { return _LoadIfParentHidden; }
            set
            {
                if (_LoadIfParentHidden == value)
                {
                    return;
                }
                _LoadIfParentHidden = value;
            }
        }

        public object[] Arguments
        {
            get { return _Arguments; }
            set
            {
                if (_Arguments == value)
                {
                    return;
                }
                _Arguments = value;
            }
        }

        public string OrderByClause
        {
            get { return _OrderByClause; }
            set
            {
                if (this._OrderByClause == value)
                {
                    return;
                }
                this._OrderByClause = value;
            }
        }

        public string AdditionalWhereClause
        {
            get { return _AdditionalWhereClause; }
            set
            {
                if (this._AdditionalWhereClause == value)
                {
                    return;
                }
                this._AdditionalWhereClause = value;
            }
        }

        public List<string> OverwriteTableNameList
        {
            get
            {
                return this._OverwriteTableNameList;
            }
            set
            {
                if (this._OverwriteTableNameList == value)
                {
                    return;
                }
                this._OverwriteTableNameList = value;
            }
        }

        public DetailsLoaderBasic(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string[] tableNames, object[] arguments)
            : this(parent, databaseInfo, tableNames)
        {
            this.Arguments = arguments;
        }

        public DetailsLoaderBasic(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string[] tableNames)
        {
            // Inserting into the empty list keeps the given order and any duplicates; a null array
            // throws ArgumentNullException.
            this.TableNames.InsertRange(0, tableNames);
            this.detailsParent = parent;
            this.DBInfo = databaseInfo;
            foreach (string tableName in this.TableNames)
            {
                // The ContainsKey guard lets duplicate names, or names that differ only in case,
                // share one "id" entry instead of throwing.
                if (!this.PrimaryKeys.ContainsKey(tableName))
                {
                    this.PrimaryKeys.Add(tableName, "id");
                }
            }
        }

        public void AddTableName(string tableName)
        {
            // The list check is case-sensitive but the key dictionary is not, so adding "orders"
            // after "Orders" lists both and keeps the key already set.
            if (!this.TableNames.Contains(tableName))
            {
                this.TableNames.Add(tableName);
                if (!this.PrimaryKeys.ContainsKey(tableName))
                {
                    this.PrimaryKeys.Add(tableName, "id");
                }
            }
        }

        public void SetPrimaryKey(string tableName, string primaryKey)
        {
            if (!this.TableNames.Contains(tableName))
            {
                this.TableNames.Add(tableName);
            }
            if (!this.PrimaryKeys.ContainsKey(tableName))
            {
                this.PrimaryKeys.Add(tableName, primaryKey);
            }
            else
            {
                this.PrimaryKeys[tableName] = primaryKey;
            }
        }

        public void SetAdditionalWhereClause(string tableName, string whereClause)
        {
            // A table first added here gets no default "id" key, unlike one added through
            // AddTableName.
            if (!this.TableNames.Contains(tableName))
            {
                this.TableNames.Add(tableName);
            }
            if (!this.AdditionalWhereClauses.ContainsKey(tableName))
            {
                this.AdditionalWhereClauses.Add(tableName, whereClause);
            }
            else
            {
                this.AdditionalWhereClauses[tableName] = whereClause;
            }
        }

        public bool CheckForExistingDataTable(string tableName, ref DataTable tableRet)
        {
            // Returns true only when a parent exists, the parent supplies the table and
            // ForceReload is false; tableRet keeps whatever the parent gave even when ForceReload
            // turns the answer to false.
            tableRet = null;
            if (this.detailsParent == null)
            {
                return false;
            }
            if (!this.detailsParent.CheckBindingSourcesForTable(out tableRet, tableName, ForceReload))
            {
                return false;
            }
            if (ForceReload)
            {
                return false;
            }
            return true;
        }

        public void LoadDetails()
        {
            DataSet detailsData = new DataSet();

            foreach (string tableName in this.TableNames)
            {
                DataTable existingDat = null;
                if (this.CheckForExistingDataTable(tableName, ref existingDat))
                {
                    // A DataTable can belong to only one DataSet, so a table already in the
                    // parent's DataSet is copied: Clone takes the schema, Merge takes the rows,
                    // and then the parent's table is emptied. A table in no DataSet is moved in as
                    // it is.
                    if (existingDat.DataSet != null)
                    {
                        DataTable cloneDat = existingDat.Clone();
                        detailsData.Tables.Add(cloneDat);
                        cloneDat.BeginLoadData();
                        cloneDat.Merge(existingDat, false);
                        cloneDat.EndLoadData();
                        existingDat.Clear();
                    }
                    else
                    {
                        detailsData.Tables.Add(existingDat);
                    }
                }
            }

            // The worker receives a one-element array holding the seeded DataSet, and
            // DoDetailsWork unpacks it.
            object[] info = new object[] { detailsData };
            if (LoadAsync)
            {
                if (ThreadPool != null)
                {
                    ThreadPool.QueueWorkItem(this.threadPoolItem_DoWork, this.threadPoolItem_RunWorkerCompleted, info);
                }
                else
                {
                    // Without a pool each call gets its own BackgroundWorker, which raises
                    // RunWorkerCompleted on the synchronization context that was current when
                    // RunWorkerAsync was called.
                    var threadPoolItem = new BackgroundWorker();
                    threadPoolItem.DoWork += detailsWorker_DoWork;
                    threadPoolItem.RunWorkerCompleted += detailsWorker_RunWorkerCompleted;
                    threadPoolItem.RunWorkerAsync(info);
                }
            }
            else
            {
                // This path calls the same handlers directly, so an exception from the work
                // propagates to the caller of LoadDetails, and the completion builds its own
                // arguments with no error.
                DoWorkEventArgs e = new DoWorkEventArgs(info);
                this.detailsWorker_DoWork(this, e);
                this.detailsWorker_RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(e.Result, null, e.Cancel));
            }
        }

        public void AddFieldToDecrypt(string tableName, string columnName)
        {
            // Each column is kept once per table; table names are matched case-sensitively, and
            // completion looks them up by each result table's name.
            if (encryptedFieldsDictionary.ContainsKey(tableName))
            {
                List<string> encryptedFields = encryptedFieldsDictionary[tableName];
                if (!encryptedFields.Contains(columnName))
                {
                    encryptedFields.Add(columnName);
                    encryptedFieldsDictionary[tableName] = encryptedFields;
                }
            }
            else
            {
                List<string> encryptedFields = new List<string>();
                encryptedFields.Add(columnName);
                encryptedFieldsDictionary.Add(tableName, encryptedFields);
            }
        }

        /// <summary>
        /// Both DoWork adapters only unpack the argument and store the four-element result, and
        /// both completion adapters pass that result on to RunWorkerCompleted.
        /// </summary>
        private void threadPoolItem_DoWork(ThreadPoolWorkerEventArgs e)
        {
            object results;
            this.DoDetailsWork(e.Argument, out results);
            e.Results = results;
        }

        private void detailsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object results;
            this.DoDetailsWork(e.Argument, out results);
            e.Result = results;
        }

        private void threadPoolItem_RunWorkerCompleted(ThreadPoolWorkerEventArgs e)
        {
            // A failed load has no results; its error is raised here, as BackgroundWorker's Result
            // does.
            if (e.Error != null)
                throw new System.Reflection.TargetInvocationException(e.Error);
            this.RunWorkerCompleted(e.Results);
        }

        private void detailsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.RunWorkerCompleted(e.Result);
        }

        private void DoDetailsWork(object Argument, out object Result)
        {
            object[] argument = (object[])Argument;
            DataSet detailsData = (DataSet)argument[0];
            // The parent's key is read before any loading and travels in the result, so the
            // completion can tell whether the parent moved to another record in the meantime.
            object recordKey = null;
            if (detailsParent != null)
            {
                recordKey = detailsParent.RecordKey;
            }

            // A hidden parent skips the database: the seeded tables come back with an empty
            // results array, and the completion later drops them unless the parent is visible and
            // on the same key by then.
            if (this.detailsParent != null && !this.detailsParent.Visible && !this.LoadIfParentHidden)
            {
                Result = new object[] {
                    detailsData,
                    recordKey,
                    Arguments,
                    new object[0]
                };
                return;
            }
            // This stays null when OnDoWork neither sets it nor completes.
            object[] results = null;

            using (LorreviaConnection connection = new LorreviaConnection(DBInfo))
            {
                connection.Open();
                // An exception from the DoWork handler reaches the caller, as a failed Open does.
                // Only a load for a parent with no record key ignores it, as RunWorkerCompleted
                // then just removes its tables from the parent (DetailsLoaderDataTable throws on a
                // null key).
                try
                {
                    this.OnDoWork(connection, detailsData, recordKey, this.Arguments, ref results);
                }
                catch when (recordKey == null && detailsParent != null)
                {
                }
            }

            // Every name in TableNames ends up as a table: a missing one is added empty so the
            // completion sees it, and a loaded one gets defaults and key setup.
            foreach (string tableName in this.TableNames)
            {
                if (!detailsData.Tables.Contains(tableName))
                {
                    detailsData.Tables.Add(tableName);
                }
                else
                {
                    if (this.LoadSchema)
                    {
                        if (this.detailsParent != null)
                        {
                            this.detailsParent.SetTableDefaultsFromSchema(detailsData.Tables[tableName]);
                        }
                        else
                        {
                            DataTable schemaTable = null;
                            using (LorreviaConnection connection = new LorreviaConnection(DBInfo))
                            {
                                connection.Open();
                                try
                                {
                                    schemaTable = DataSetTools.GetTableSchema(tableName, null, connection);
                                    schemaTable.TableName = detailsData.Tables[tableName].TableName;
                                }
                                catch
                                {
                                }
                            }
                            // Only columns that have no default take the schema's default; a new
                            // DataColumn's DefaultValue is DBNull.Value.
                            foreach (DataColumn column in detailsData.Tables[tableName].Columns)
                            {
                                if (schemaTable.Columns.Contains(column.ColumnName))
                                {
                                    if (column.DefaultValue == null || column.DefaultValue == DBNull.Value)
                                    {
                                        column.DefaultValue = schemaTable.Columns[column.ColumnName].DefaultValue;
                                    }
                                }
                            }
                        }
                    }

                    if (this.PrimaryKeys.ContainsKey(tableName))
                    {
                        string primaryKey = this.PrimaryKeys[tableName];
                        if (detailsData.Tables[tableName].Columns.Contains(primaryKey))
                        {
                            // An existing single-column key is kept even when it is on another
                            // column; only a missing or composite key is replaced.
                            if (detailsData.Tables[tableName].PrimaryKey == null || detailsData.Tables[tableName].PrimaryKey.Length != 1)
                            {
                                detailsData.Tables[tableName].PrimaryKey = new DataColumn[] { detailsData.Tables[tableName].Columns[primaryKey] };
                            }
                            // A seed and step of -1 give rows added on the client the keys -1, -2,
                            // -3 and so on, which stay negative and distinct.
                            detailsData.Tables[tableName].Columns[primaryKey].AutoIncrement = true;
                            detailsData.Tables[tableName].Columns[primaryKey].Unique = true;
                            detailsData.Tables[tableName].Columns[primaryKey].AutoIncrementStep = -1;
                            detailsData.Tables[tableName].Columns[primaryKey].AutoIncrementSeed = -1;
                        }
                    }
                }
            }

            // RunWorkerCompleted reads this layout: [0] the DataSet, [1] the captured key, [2]
            // Arguments, [3] the handler results.
            Result = new object[] {
                detailsData,
                recordKey,
                Arguments,
                results
            };
        }

        private void RunWorkerCompleted(object Result)
        {
            object[] result = (object[])Result;
            DataSet detailsData = (DataSet)result[0];
            object recordKey = result[1];
            object[] arguments = (object[])result[2];
            object[] results = (object[])result[3];

            Dictionary<string, DataTable> dictTables = new Dictionary<string, DataTable>(StringComparer.InvariantCultureIgnoreCase);
            // Tables are taken off the work DataSet from the last index down, so removing one does
            // not shift those still to visit, and each can join the parent's DataSet later. Names
            // that collide regardless of case get a number: with "Orders" then "orders", "orders"
            // is seen first and "Orders" becomes "Orders1".
            for (int i = detailsData.Tables.Count - 1; i >= 0; i--)
            {
                DataTable dat = detailsData.Tables[i];
                detailsData.Tables.RemoveAt(i);
                int addCount = 0;
                string newName = dat.TableName;
                while (dictTables.ContainsKey(newName))
                {
                    addCount++;
                    newName = dat.TableName + addCount.ToString();
                }
                if (addCount != 0)
                {
                    dat.TableName = dat.TableName + addCount.ToString();
                }
                dictTables.Add(dat.TableName, dat);
            }

            if (detailsParent == null)
            {
                this.OnWorkCompleted(dictTables, recordKey, arguments, results);
                return;
            }
            DataSet datasetParent = detailsParent.DataSet;

            // key is the parent's key now and recordKey is the key captured before the work; a
            // parent with no current key ends the completion here, with no event and no freeze
            // call.
            object key = detailsParent.RecordKey;
            if (key == null)
                return;

            if (recordKey == null)
            {
                // A load that started with no key removes its tables from the parent; keyMatch
                // then stays false, so nothing is merged and no event is raised.
                foreach (DataTable dat in dictTables.Values)
                {
                    if (datasetParent.Tables.Contains(dat.TableName))
                    {
                        datasetParent.Tables.Remove(dat.TableName);
                    }
                }
            }

            bool keyMatch = false;
            if (recordKey != null)
            {
                // The captured key is converted to the current key's type through DataTools.ToType
                // before Equals, so a load for another record is dropped; the parent must also be
                // visible unless LoadIfParentHidden is set.
                if (key.Equals(DataTools.ToType(recordKey, key.GetType())))
                {
                    if (this.detailsParent.Visible || LoadIfParentHidden)
                    {
                        keyMatch = true;
                    }
                }
            }

            if (keyMatch)
            {
                if (this.AddToDataSet)
                {
                    // The keys are copied first because the loop replaces dictionary entries at
                    // its end.
                    List<string> tableList = new List<string>();
                    foreach (string tableName in dictTables.Keys)
                    {
                        tableList.Add(tableName);
                    }
                    foreach (string tableName in tableList)
                    {
                        DataTable resultTable = dictTables[tableName];

                        if (encryptedFieldsDictionary.ContainsKey(resultTable.TableName))
                        {
                            List<string> encryptedFields = encryptedFieldsDictionary[resultTable.TableName];
                            foreach (string fieldName in encryptedFields)
                            {
                                if (resultTable.Columns.Contains(fieldName))
                                {
                                    // A column already tagged came from the parent's table and
                                    // holds plain text, so its rows are not decrypted again.
                                    bool alreadyDecrypted = resultTable.Columns[fieldName].ExtendedProperties.ContainsKey("EncryptForSaving");
                                    resultTable.Columns[fieldName].ExtendedProperties["EncryptForSaving"] = true;
                                    foreach (DataRow row in resultTable.Rows)
                                    {
                                        // A value that parses as Base64 is taken as encrypted, and
                                        // any other value is left as it is.
                                        bool checkEncrypt = false;
                                        try
                                        {
                                            byte[] bytes = Convert.FromBase64String(row[fieldName].ToString());
                                            checkEncrypt = true;
                                        }
                                        catch
                                        {
                                        }

                                        if (checkEncrypt && !alreadyDecrypted)
                                        {
                                            row[fieldName] = DataEncryptor.Decrypt(row[fieldName].ToString());
                                            // AcceptChanges marks the decrypted value as
                                            // unchanged, so it does not count as an edit of the
                                            // row.
                                            row.AcceptChanges();
                                        }
                                    }
                                }
                            }
                        }

                        if (datasetParent.Tables.Contains(resultTable.TableName))
                        {
                            try
                            {
                                // BeginLoadData suspends constraint checks while rows are cleared
                                // and merged; EndLoadData checks them again and can throw
                                // ConstraintException.
                                datasetParent.Tables[resultTable.TableName].BeginLoadData();
                                datasetParent.Tables[resultTable.TableName].Clear();
                                // A listed table replaces the parent's table object; any other
                                // table keeps the parent's object and merges rows into it with
                                // preserveChanges set to false.
                                if (OverwriteTableNameList.Contains(resultTable.TableName))
                                {
                                    datasetParent.Tables.Remove(resultTable.TableName);
                                    datasetParent.Tables.Add(resultTable);
                                }
                                else
                                {
                                    datasetParent.Tables[resultTable.TableName].Merge(resultTable, false);
                                }
                                datasetParent.Tables[resultTable.TableName].EndLoadData();
                            }
                            catch (Exception)
                            {
                                // On failure the table is put back if Remove succeeded before Add
                                // failed, and loading mode is ended while a constraint error is
                                // ignored; then the original exception is rethrown.
                                if (!datasetParent.Tables.Contains(resultTable.TableName))
                                {
                                    datasetParent.Tables.Add(resultTable);
                                }
                                try
                                {
                                    datasetParent.Tables[resultTable.TableName].EndLoadData();
                                }
                                catch (ConstraintException)
                                {
                                }
                                throw;
                            }
                            foreach (DataColumn column in resultTable.Columns)
                            {
                                if (datasetParent.Tables[resultTable.TableName].Columns.Contains(column.ColumnName))
                                {
                                    // The result's default wins when it is set or when the parent
                                    // column has none; for example, a parent default of 0 stays
                                    // when the result's default is DBNull. MaxLength is copied
                                    // only when the parent's is unlimited (-1).
                                    if (datasetParent.Tables[resultTable.TableName].Columns[column.ColumnName].DefaultValue == null
                                        || datasetParent.Tables[resultTable.TableName].Columns[column.ColumnName].DefaultValue == DBNull.Value
                                        || (column.DefaultValue != null && column.DefaultValue != DBNull.Value))
                                    {
                                        datasetParent.Tables[resultTable.TableName].Columns[column.ColumnName].DefaultValue = column.DefaultValue;
                                        if (datasetParent.Tables[resultTable.TableName].Columns[column.ColumnName].MaxLength < 0 && column.MaxLength > 0)
                                        {
                                            datasetParent.Tables[resultTable.TableName].Columns[column.ColumnName].MaxLength = column.MaxLength;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            datasetParent.Tables.Add(resultTable);
                        }
                        if (dictTables.ContainsKey(resultTable.TableName) && datasetParent.Tables.Contains(resultTable.TableName))
                        {
                            // Handlers then get the parent's own table, which after a merge is not
                            // the same object as resultTable.
                            dictTables[resultTable.TableName] = datasetParent.Tables[resultTable.TableName];
                        }
                    }
                    this.detailsParent.ResetOriginalData(false);
                }
                this.OnWorkCompleted(dictTables, recordKey, arguments, results);
            }
            // This runs whether or not the keys matched, but not after the early returns above.
            DataSetTools.FreezeBoundExpressionColumnControls(datasetParent, false);
        }

        protected virtual void OnDoWork(LorreviaConnection connection, DataSet dataSet, object recordKey, object[] arguments, ref object[] results)
        {
            // Subclasses load their table first and then call this, so the DoWork event sees the
            // filled DataSet on the worker thread.
            if (this.DoWork != null)
            {
                this.DoWork(connection, dataSet, recordKey, arguments, ref results);
            }
        }

        protected virtual void OnWorkCompleted(Dictionary<string, DataTable> dictTables, object recordKey, object[] arguments, object[] results)
        {
            // A disposed parent gets no WorkCompleted; without a parent the event is raised
            // whenever it has subscribers.
            if (this.detailsParent != null && this.detailsParent.IsDisposed)
            {
                return;
            }

            if (this.WorkCompleted != null)
            {
                this.WorkCompleted(dictTables, recordKey, arguments, results);
            }
        }
    }
}
