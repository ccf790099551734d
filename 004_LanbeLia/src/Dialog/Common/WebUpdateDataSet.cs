// Typed DataSet WebUpdateDataSet: an update log entry's change summary and its entries by
// category, as the advanced update log editor reads and writes them (its .xsd was not part of the
// first commit; the tables and columns follow that editor).
using System;
using System.Data;
using MelveTor.DataSets;

namespace LanbeLia.Dialog.Common
{
    [Serializable]
    public partial class WebUpdateDataSet : DataSet
    {
        public WebUpdateDataSet()
        {
            DataSetName = "WebUpdateDataSet";
            Tables.Add(new UpdateSummaryDataTable());
            Tables.Add(new UpdateEntryDataTable());
        }

        /// <summary>
        /// The typed accessors look tables up by name, so the names passed to the table
        /// constructors must stay "UpdateSummary" and "UpdateEntry"; under any other name these
        /// properties return null.
        /// </summary>
        public UpdateSummaryDataTable UpdateSummary => (UpdateSummaryDataTable)Tables["UpdateSummary"];
        public UpdateEntryDataTable UpdateEntry => (UpdateEntryDataTable)Tables["UpdateEntry"];

        public partial class UpdateSummaryDataTable : TypedDataTable<UpdateSummaryRow>
        {
            public UpdateSummaryDataTable() : base("UpdateSummary", builder => new UpdateSummaryRow(builder))
            {
                Columns.Add("summaryText", typeof(string));
            }

            public UpdateSummaryRow AddUpdateSummaryRow(string summaryText)
            {
                // The cast holds because the table builds its rows through the factory passed to
                // the base constructor.
                UpdateSummaryRow row = (UpdateSummaryRow)NewRow();
                row.summaryText = summaryText;
                Rows.Add(row);
                return row;
            }
        }

        public partial class UpdateSummaryRow : DataRow
        {
            internal UpdateSummaryRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// "as" turns a DBNull or unset cell into null instead of throwing.
            /// </summary>
            public string summaryText { get => this["summaryText"] as string; set => this["summaryText"] = value; }
        }

        public partial class UpdateEntryDataTable : TypedDataTable<UpdateEntryRow>
        {
            public UpdateEntryDataTable() : base("UpdateEntry", builder => new UpdateEntryRow(builder))
            {
                // These column names are also the strings the row properties index by, so renaming
                // one means renaming both.
                Columns.Add("category", typeof(string));
                Columns.Add("detailText", typeof(string));
            }

            public DataColumn categoryColumn => Columns["category"];
            public DataColumn detailTextColumn => Columns["detailText"];
        }

        public partial class UpdateEntryRow : DataRow
        {
            internal UpdateEntryRow(DataRowBuilder builder) : base(builder) { }

            public string category { get => this["category"] as string; set => this["category"] = value; }
            public string detailText { get => this["detailText"] as string; set => this["detailText"] = value; }
        }
    }
}
