/*
 * Loads one table of rows matching a parent record by foreign key, built on DetailsLoaderBasic.
 * Every constructor chains to the four-argument one, which registers the single table with the
 * base. On the base's worker, OnDoWork queries the rows through DataTools.GetDataSet unless the
 * table was seeded from the parent, moves the result into the work DataSet and then raises the
 * base DoWork event.
 */
using System;
using System.Data;
using System.Collections.Generic;

using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;

namespace MelveTor.Tools
{
    public class DetailsLoaderDataTable : DetailsLoaderBasic
    {
        /// <summary>
        /// These names are joined with ", " to form the column list of the query.
        /// </summary>
        private List<string> _SelectFields = new List<string>();
        private string _ForeignKeyField;
        /// <summary>
        /// When set, this replaces the parent's key as the filter value and the column default; the
        /// completion still compares the key the base captured.
        /// </summary>
        private string _ForeignKeyValue = null;

        public List<string> SelectFields
        {
            get { return _SelectFields; }
        }

        public string ForeignKeyField
        {
            get { return _ForeignKeyField; }
            set
            {
                if (_ForeignKeyField == value)
                {
                    return;
                }
                _ForeignKeyField = value;
            }
        }

        public string ForeignKeyValue
        {
            get { return _ForeignKeyValue; }
            set
            {
                if (_ForeignKeyValue == value)
                {
                    return;
                }
                _ForeignKeyValue = value;
            }
        }

        public DetailsLoaderDataTable(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string tableName,
            string foreignKeyField, string[] selectFields, string foreignKeyValue)
            : this(parent, databaseInfo, tableName, foreignKeyField, selectFields)
        {
            ForeignKeyValue = foreignKeyValue;
        }

        public DetailsLoaderDataTable(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string tableName,
            string foreignKeyField, string[] selectFields)
            : this(parent, databaseInfo, tableName, foreignKeyField)
        {
            SelectFields.InsertRange(0, selectFields);
        }

        public DetailsLoaderDataTable(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string tableName,
            string foreignKeyField, string foreignKeyValue)
            : this(parent, databaseInfo, tableName, foreignKeyField)
        {
            ForeignKeyValue = foreignKeyValue;
        }

        public DetailsLoaderDataTable(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string tableName, string foreignKeyField)
            : base(parent, databaseInfo, new string[] { tableName })
        {
            this.ForeignKeyField = foreignKeyField;
        }

        protected override void OnDoWork(LorreviaConnection connection, DataSet dataSet, object recordKey, object[] arguments, ref object[] results)
        {
            if (!string.IsNullOrEmpty(ForeignKeyValue))
            {
                // Only the local recordKey changes, so the base DoWork event also receives the
                // override.
                recordKey = ForeignKeyValue;
            }

            if (this.TableNames.Count > 0)
            {
                string tableName = this.TableNames[0];

                // A table seeded from the parent by LoadDetails is kept and not queried again.
                if (!dataSet.Tables.Contains(tableName))
                {
                    DataSet fullSet = null;
                    string whereClause = this.AdditionalWhereClause;
                    // A per-table clause wins over AdditionalWhereClause, and an empty per-table
                    // clause drops the general one, because the empty check comes after this
                    // choice.
                    if (AdditionalWhereClauses.ContainsKey(tableName))
                    {
                        whereClause = AdditionalWhereClauses[tableName];
                    }
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        // recordKey.ToString() throws when the key is null and no override is set.
                        fullSet = DataTools.GetDataSet(this.DBInfo, string.Join(", ", SelectFields), tableName, this.ForeignKeyField,
                            recordKey.ToString(), this.OrderByClause, whereClause);
                    }
                    else
                    {
                        fullSet = DataTools.GetDataSet(this.DBInfo, string.Join(", ", SelectFields), tableName, this.ForeignKeyField,
                            recordKey.ToString(), this.OrderByClause);
                    }

                    int tableIndx = fullSet.Tables.IndexOf(tableName);
                    if (tableIndx >= 0)
                    {
                        DataTable table = fullSet.Tables[tableIndx];
                        // The table is removed from fullSet first because a DataTable can belong
                        // to only one DataSet.
                        fullSet.Tables.Remove(table);
                        dataSet.Tables.Add(table);

                        if (table.Columns.Contains(ForeignKeyField))
                        {
                            // Rows added later then get the key as their foreign key value.
                            table.Columns[ForeignKeyField].DefaultValue = recordKey;
                        }
                    }
                }
            }
            base.OnDoWork(connection, dataSet, recordKey, arguments, ref results);
        }

        protected override void OnWorkCompleted(Dictionary<string, DataTable> dictTables, object recordKey, object[] arguments, object[] results)
        {
            base.OnWorkCompleted(dictTables, recordKey, arguments, results);
        }
    }
}
