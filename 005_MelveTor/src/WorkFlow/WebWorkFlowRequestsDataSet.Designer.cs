// Typed DataSet WebWorkFlowRequestsDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.WorkFlow
{
    [Serializable]
    public partial class WebWorkFlowRequestsDataSet : DataSet
    {
        public WebWorkFlowRequestsDataSet()
        {
            DataSetName = "WebWorkFlowRequestsDataSet";
            Tables.Add(new WebWorkFlowRequestsDataTable());
        }

        public WebWorkFlowRequestsDataTable WebWorkFlowRequests => (WebWorkFlowRequestsDataTable)Tables["WebWorkFlowRequests"];

        public partial class WebWorkFlowRequestsDataTable : TypedDataTable<WebWorkFlowRequestsRow>
        {
            public WebWorkFlowRequestsDataTable() : base("WebWorkFlowRequests", builder => new WebWorkFlowRequestsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_guid = Columns.Add("guid", typeof(System.Guid));
                DataColumn c_associatedRecordID = Columns.Add("associatedRecordID", typeof(long));
                c_associatedRecordID.DefaultValue = (long)-1;
                DataColumn c_dateSent = Columns.Add("dateSent", typeof(System.DateTime));
                DataColumn c_userName = Columns.Add("userName", typeof(string));
                DataColumn c_flowLevelID = Columns.Add("flowLevelID", typeof(long));
                c_flowLevelID.DefaultValue = (long)-1;
                DataColumn c_actionType = Columns.Add("actionType", typeof(int));
                c_actionType.DefaultValue = 0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn guidColumn => Columns["guid"];
            public DataColumn associatedRecordIDColumn => Columns["associatedRecordID"];
            public DataColumn dateSentColumn => Columns["dateSent"];
            public DataColumn userNameColumn => Columns["userName"];
            public DataColumn flowLevelIDColumn => Columns["flowLevelID"];
            public DataColumn actionTypeColumn => Columns["actionType"];
            public WebWorkFlowRequestsRow NewWebWorkFlowRequestsRow() => (WebWorkFlowRequestsRow)NewRow();
            public void AddWebWorkFlowRequestsRow(WebWorkFlowRequestsRow row) => Rows.Add(row);
            public WebWorkFlowRequestsRow AddWebWorkFlowRequestsRow(System.Guid guid, long associatedRecordID, System.DateTime dateSent, string userName, long flowLevelID, int actionType)
            {
                WebWorkFlowRequestsRow row = NewWebWorkFlowRequestsRow();
                row.guid = guid;
                row.associatedRecordID = associatedRecordID;
                row.dateSent = dateSent;
                row.userName = userName;
                row.flowLevelID = flowLevelID;
                row.actionType = actionType;
                Rows.Add(row);
                return row;
            }
            public WebWorkFlowRequestsRow FindByid(long id) => (WebWorkFlowRequestsRow)Rows.Find(new object[] { id });
        }

        public partial class WebWorkFlowRequestsRow : DataRow
        {
            internal WebWorkFlowRequestsRow(DataRowBuilder builder) : base(builder) { }
            private WebWorkFlowRequestsDataTable TypedTable => (WebWorkFlowRequestsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public System.Guid guid { get => (System.Guid)this[TypedTable.guidColumn]; set => this[TypedTable.guidColumn] = value; }
            public long associatedRecordID { get => (long)this[TypedTable.associatedRecordIDColumn]; set => this[TypedTable.associatedRecordIDColumn] = value; }
            public System.DateTime dateSent { get => (System.DateTime)this[TypedTable.dateSentColumn]; set => this[TypedTable.dateSentColumn] = value; }
            public string userName { get => (string)this[TypedTable.userNameColumn]; set => this[TypedTable.userNameColumn] = value; }
            public long flowLevelID { get => (long)this[TypedTable.flowLevelIDColumn]; set => this[TypedTable.flowLevelIDColumn] = value; }
            public int actionType { get => (int)this[TypedTable.actionTypeColumn]; set => this[TypedTable.actionTypeColumn] = value; }
        }
    }
}
