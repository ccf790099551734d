/*
 * Loads one table for a parent record from a typed DataSet type, filtered by a foreign key, built
 * on DetailsLoaderBasic. The constructors pass the single table name to the base; on the base's
 * worker, OnDoWork gets the table from DataSetTools.LoadTableFromTypedDataSet and then raises the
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
    public class DetailsLoaderTypedDataSet : DetailsLoaderBasic
    {
        private Type _DataSetType;
        private string _ForeignKeyField;
        private string _ForeignKeyValue = null;

        public Type DataSetType
        {
            get { return _DataSetType; }
            set
            {
                if (_DataSetType == value)
                {
                    return;
                }
                _DataSetType = value;
            }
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

        public DetailsLoaderTypedDataSet(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string tableName, string foreignKeyField, Type dataSetType, string foreignKeyValue)
            : this(parent, databaseInfo, tableName, foreignKeyField, dataSetType)
        {
            ForeignKeyValue = foreignKeyValue;
        }

        public DetailsLoaderTypedDataSet(IDetailsLoader parent, DatabaseConnectionInformation databaseInfo, string tableName, string foreignKeyField, Type dataSetType)
            : base(parent, databaseInfo, new string[] { tableName })
        {
            this.DataSetType = dataSetType;
            this.ForeignKeyField = foreignKeyField;
        }

        protected override void OnDoWork(LorreviaConnection connection, DataSet dataSet, object recordKey, object[] arguments, ref object[] results)
        {
            if (!string.IsNullOrEmpty(ForeignKeyValue))
            {
                // Only the local recordKey changes, so the value given to the loader, the column
                // default and the DoWork event all use the override.
                recordKey = ForeignKeyValue;
            }

            if (this.TableNames.Count > 0)
            {
                string tableName = this.TableNames[0];

                // The load runs even when the table was seeded from the parent; the loaded table
                // is then not added below, and the seeded rows stay.
                DataTable dataTable = DataSetTools.LoadTableFromTypedDataSet(DBInfo, this.DataSetType, recordKey,
                    this.ForeignKeyField, tableName);

                if (dataTable.Columns.Contains(ForeignKeyField))
                {
                    dataTable.Columns[ForeignKeyField].DefaultValue = recordKey;
                }

                // This check uses the returned table's name; if that differs from TableNames[0],
                // the base later adds an empty table under TableNames[0] as well.
                if (!dataSet.Tables.Contains(dataTable.TableName))
                {
                    dataSet.Tables.Add(dataTable);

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
