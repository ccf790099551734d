// Typed DataSet StatusReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Reporting.DataSets
{
    [Serializable]
    public partial class StatusReportDataSet : DataSet
    {
        public StatusReportDataSet()
        {
            DataSetName = "StatusReportDataSet";
            Tables.Add(new StatusCodesDataTable());
        }

        public StatusCodesDataTable StatusCodes => (StatusCodesDataTable)Tables["StatusCodes"];

        public partial class StatusCodesDataTable : TypedDataTable<StatusCodesRow>
        {
            public StatusCodesDataTable() : base("StatusCodes", builder => new StatusCodesRow(builder))
            {
                DataColumn c_StatusType = Columns.Add("StatusType", typeof(string));
                DataColumn c_Message = Columns.Add("Message", typeof(string));
                DataColumn c_Detail = Columns.Add("Detail", typeof(string));
            }

            public DataColumn StatusTypeColumn => Columns["StatusType"];
            public DataColumn MessageColumn => Columns["Message"];
            public DataColumn DetailColumn => Columns["Detail"];
            public StatusCodesRow NewStatusCodesRow() => (StatusCodesRow)NewRow();
            public void AddStatusCodesRow(StatusCodesRow row) => Rows.Add(row);
        }

        public partial class StatusCodesRow : DataRow
        {
            internal StatusCodesRow(DataRowBuilder builder) : base(builder) { }
            private StatusCodesDataTable TypedTable => (StatusCodesDataTable)Table;
            public string StatusType { get => (string)this[TypedTable.StatusTypeColumn]; set => this[TypedTable.StatusTypeColumn] = value; }
            public string Message { get => (string)this[TypedTable.MessageColumn]; set => this[TypedTable.MessageColumn] = value; }
            public string Detail { get => (string)this[TypedTable.DetailColumn]; set => this[TypedTable.DetailColumn] = value; }
        }
    }
}
