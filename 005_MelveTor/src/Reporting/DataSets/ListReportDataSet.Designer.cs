// Typed DataSet ListReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Reporting.DataSets
{
    [Serializable]
    public partial class ListReportDataSet : DataSet
    {
        public ListReportDataSet()
        {
            DataSetName = "ListReportDataSet";
            Tables.Add(new ListDataTable());
        }

        public ListDataTable List => (ListDataTable)Tables["List"];

        public partial class ListDataTable : TypedDataTable<ListRow>
        {
            public ListDataTable() : base("List", builder => new ListRow(builder))
            {
                DataColumn c_Line = Columns.Add("Line", typeof(string));
            }

            public DataColumn LineColumn => Columns["Line"];
            public ListRow NewListRow() => (ListRow)NewRow();
            public void AddListRow(ListRow row) => Rows.Add(row);
            public ListRow AddListRow(string Line)
            {
                ListRow row = NewListRow();
                row.Line = Line;
                Rows.Add(row);
                return row;
            }
        }

        public partial class ListRow : DataRow
        {
            internal ListRow(DataRowBuilder builder) : base(builder) { }
            private ListDataTable TypedTable => (ListDataTable)Table;
            public string Line { get => (string)this[TypedTable.LineColumn]; set => this[TypedTable.LineColumn] = value; }
        }
    }
}
