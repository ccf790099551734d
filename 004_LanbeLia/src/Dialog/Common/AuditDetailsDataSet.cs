// Typed DataSet AuditDetailsDataSet: the AuditDetails rows the record audit form lists (its .xsd
// was not part of the first commit; the columns follow the AuditDetails table that AuditManager
// writes).
using System;
using System.Data;
using MelveTor.DataSets;

namespace LanbeLia.Dialog.Common
{
    [Serializable]
    public partial class AuditDetailsDataSet : DataSet
    {
        public AuditDetailsDataSet()
        {
            DataSetName = "AuditDetailsDataSet";
            Tables.Add(new AuditDetailsDataTable());
        }

        public AuditDetailsDataTable AuditDetails => (AuditDetailsDataTable)Tables["AuditDetails"];

        public partial class AuditDetailsDataTable : TypedDataTable<AuditDetailsRow>
        {
            public AuditDetailsDataTable() : base("AuditDetails", builder => new AuditDetailsRow(builder))
            {
                Columns.Add("id", typeof(long));
                Columns.Add("auditId", typeof(long));
                Columns.Add("referenceId", typeof(long));
                Columns.Add("referenceTable", typeof(string));
                Columns.Add("dbColumnName", typeof(string));
                Columns.Add("displayColumnName", typeof(string));
                Columns.Add("oldValue", typeof(string));
                Columns.Add("newValue", typeof(string));
                Columns.Add("auditType", typeof(int));
            }

            public DataColumn referenceIdColumn => Columns["referenceId"];
        }

        public partial class AuditDetailsRow : DataRow
        {
            internal AuditDetailsRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
