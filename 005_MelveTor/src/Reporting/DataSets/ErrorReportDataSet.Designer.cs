// Typed DataSet ErrorReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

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

        public partial class ErrorsDataTable : TypedDataTable<ErrorsRow>
        {
            public ErrorsDataTable() : base("Errors", builder => new ErrorsRow(builder))
            {
                DataColumn c_Message = Columns.Add("Message", typeof(string));
                DataColumn c_Detail = Columns.Add("Detail", typeof(string));
            }

            public DataColumn MessageColumn => Columns["Message"];
            public DataColumn DetailColumn => Columns["Detail"];
            public ErrorsRow NewErrorsRow() => (ErrorsRow)NewRow();
            public void AddErrorsRow(ErrorsRow row) => Rows.Add(row);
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
