// Typed DataSet DLLsForRealTimeServiceDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.DataSets
{
    [Serializable]
    public partial class DLLsForRealTimeServiceDataSet : DataSet
    {
        public DLLsForRealTimeServiceDataSet()
        {
            DataSetName = "DLLsForRealTimeServiceDataSet";
            // This table is the only one, and the property below finds it by the name its
            // constructor gives it.
            Tables.Add(new DLLsForRealTimeServiceDataTable());
        }

        public DLLsForRealTimeServiceDataTable DLLsForRealTimeService => (DLLsForRealTimeServiceDataTable)Tables["DLLsForRealTimeService"];

        public partial class DLLsForRealTimeServiceDataTable : TypedDataTable<DLLsForRealTimeServiceRow>
        {
            /// <summary>
            /// NewDLLsForRealTimeServiceRow casts the result of NewRow, so it relies on rows being
            /// built through this factory.
            /// </summary>
            public DLLsForRealTimeServiceDataTable() : base("DLLsForRealTimeService", builder => new DLLsForRealTimeServiceRow(builder))
            {
                // The columns allow null. The typed getters below cast the stored value directly,
                // so reading a column left unset throws InvalidCastException.
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_fileName = Columns.Add("fileName", typeof(string));
                DataColumn c_lastUpdateTime = Columns.Add("lastUpdateTime", typeof(System.DateTime));
                DataColumn c_versionNumber = Columns.Add("versionNumber", typeof(string));
                DataColumn c_fileContents = Columns.Add("fileContents", typeof(byte[]));
            }

            /// <summary>
            /// Each accessor looks its column up by name on every call, so these names must match
            /// the ones added in the constructor.
            /// </summary>
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn fileNameColumn => Columns["fileName"];
            public DataColumn lastUpdateTimeColumn => Columns["lastUpdateTime"];
            public DataColumn versionNumberColumn => Columns["versionNumber"];
            public DataColumn fileContentsColumn => Columns["fileContents"];
            public DLLsForRealTimeServiceRow NewDLLsForRealTimeServiceRow() => (DLLsForRealTimeServiceRow)NewRow();
            public void AddDLLsForRealTimeServiceRow(DLLsForRealTimeServiceRow row) => Rows.Add(row);
        }

        public partial class DLLsForRealTimeServiceRow : DataRow
        {
            internal DLLsForRealTimeServiceRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// This cast requires the row to belong to a DLLsForRealTimeServiceDataTable.
            /// </summary>
            private DLLsForRealTimeServiceDataTable TypedTable => (DLLsForRealTimeServiceDataTable)Table;
            /// <summary>
            /// Each setter writes through the typed column. The getter throws on DBNull, so set
            /// every column before reading a row back.
            /// </summary>
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public string fileName { get => (string)this[TypedTable.fileNameColumn]; set => this[TypedTable.fileNameColumn] = value; }
            public System.DateTime lastUpdateTime { get => (System.DateTime)this[TypedTable.lastUpdateTimeColumn]; set => this[TypedTable.lastUpdateTimeColumn] = value; }
            public string versionNumber { get => (string)this[TypedTable.versionNumberColumn]; set => this[TypedTable.versionNumberColumn] = value; }
            public byte[] fileContents { get => (byte[])this[TypedTable.fileContentsColumn]; set => this[TypedTable.fileContentsColumn] = value; }
        }
    }
}
