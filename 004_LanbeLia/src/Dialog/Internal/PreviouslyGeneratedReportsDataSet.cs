// Typed DataSet PreviouslyGeneratedReportsDataSet: the PreviouslyGeneratedReports table (its
// .xsd was not part of the first commit; the columns follow CreatePreviouslyGeneratedReportsSchema).
using System;
using System.Data;
using MelveTor.DataSets;

namespace LanbeLia.Dialog.Internal
{
    [Serializable]
    public partial class PreviouslyGeneratedReportsDataSet : DataSet
    {
        /// <summary>
        /// Builds the one table here, so the PreviouslyGeneratedReports property below always finds
        /// it by name.
        /// </summary>
        public PreviouslyGeneratedReportsDataSet()
        {
            DataSetName = "PreviouslyGeneratedReportsDataSet";
            Tables.Add(new PreviouslyGeneratedReportsDataTable());
        }

        public PreviouslyGeneratedReportsDataTable PreviouslyGeneratedReports => (PreviouslyGeneratedReportsDataTable)Tables["PreviouslyGeneratedReports"];

        public partial class PreviouslyGeneratedReportsDataTable : TypedDataTable<PreviouslyGeneratedReportsRow>
        {
            /// <summary>
            /// The lambda is handed to the base as the factory for this table's rows.
            /// </summary>
            public PreviouslyGeneratedReportsDataTable() : base("PreviouslyGeneratedReports", builder => new PreviouslyGeneratedReportsRow(builder))
            {
                DataColumn id = Columns.Add("id", typeof(long));
                id.AutoIncrement = true;
                // The seed and step of -1 number rows created in this table -1, -2, -3 and so on,
                // counting down.
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                Columns.Add("fileName", typeof(string));
                Columns.Add("displayName", typeof(string));
                Columns.Add("type", typeof(string));
                Columns.Add("runDate", typeof(DateTime));
                // With id as the key, Rows.Find works by id and a second row with the same id
                // throws a ConstraintException.
                PrimaryKey = new[] { id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn runDateColumn => Columns["runDate"];
        }

        public partial class PreviouslyGeneratedReportsRow : DataRow
        {
            internal PreviouslyGeneratedReportsRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each getter casts the stored value, so reading a column that holds DBNull throws an
            /// InvalidCastException.
            /// </summary>
            public long id { get => (long)this["id"]; set => this["id"] = value; }
            public string fileName { get => (string)this["fileName"]; set => this["fileName"] = value; }
            public string displayName { get => (string)this["displayName"]; set => this["displayName"] = value; }
            public string type { get => (string)this["type"]; set => this["type"] = value; }
            public DateTime runDate { get => (DateTime)this["runDate"]; set => this["runDate"] = value; }
        }
    }
}
