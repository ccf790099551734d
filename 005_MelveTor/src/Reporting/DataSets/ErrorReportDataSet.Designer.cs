// Typed DataSet ErrorReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.Reporting.DataSets
{
    [Serializable]
    public partial class ErrorReportDataSet : DataSet
    {
        public ErrorReportDataSet()
        {
            DataSetName = "ErrorReportDataSet";
            Tables.Add(new ErrorsDataTable());
        }

        public ErrorsDataTable Errors => (ErrorsDataTable)Tables["Errors"];

        public partial class ErrorsDataTable : TypedTableBase<ErrorsRow>
        {
            public ErrorsDataTable()
            {
                TableName = "Errors";
                DataColumn c_Message = Columns.Add("Message", typeof(string));
                DataColumn c_Detail = Columns.Add("Detail", typeof(string));
            }

            public int Count => Rows.Count;
            public ErrorsRow this[int index] => (ErrorsRow)Rows[index];
            public DataColumn MessageColumn => Columns["Message"];
            public DataColumn DetailColumn => Columns["Detail"];
            public ErrorsRow NewErrorsRow() => (ErrorsRow)NewRow();
            public void AddErrorsRow(ErrorsRow row) => Rows.Add(row);
            protected override DataTable CreateInstance() => new ErrorsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ErrorsRow(builder);
            protected override Type GetRowType() => typeof(ErrorsRow);
        }

        public partial class ErrorsRow : DataRow
        {
            internal ErrorsRow(DataRowBuilder builder) : base(builder) { }
            private ErrorsDataTable TypedTable => (ErrorsDataTable)Table;
            public string Message { get => (string)this[TypedTable.MessageColumn]; set => this[TypedTable.MessageColumn] = value; }
            public string Detail { get => (string)this[TypedTable.DetailColumn]; set => this[TypedTable.DetailColumn] = value; }
        }
    }
}
