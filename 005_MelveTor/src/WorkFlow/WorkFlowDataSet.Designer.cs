// Typed DataSet WorkFlowDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.WorkFlow
{
    [Serializable]
    public partial class WorkFlowDataSet : DataSet
    {
        public WorkFlowDataSet()
        {
            DataSetName = "WorkFlowDataSet";
            Tables.Add(new WorkFlowRecordsDataTable());
            Tables.Add(new WorkFlowHistoryDataTable());
            Tables.Add(new FlowGroupsDataTable());
            Tables.Add(new FlowGroupPropertiesDataTable());
            Tables.Add(new FlowLevelsDataTable());
            Tables.Add(new FlowLevelPropertiesDataTable());
            Tables.Add(new FlowLinksDataTable());
            Tables.Add(new FlowLinkPropertiesDataTable());
            Tables.Add(new FlowUsersDataTable());
            Tables.Add(new FlowDepartmentsDataTable());
            Tables.Add(new FlowLinksUserFieldValuesDataTable());
            Tables.Add(new FlowDistributionsDataTable());
            Relations.Add(new DataRelation("FK_FlowGroups_FlowGroupProperties", Tables["FlowGroups"].Columns["id"], Tables["FlowGroupProperties"].Columns["flowGroupID"], false));
            Relations.Add(new DataRelation("FK_FlowGroups_FlowLevels", Tables["FlowGroups"].Columns["id"], Tables["FlowLevels"].Columns["flowGroupID"], false));
            Relations.Add(new DataRelation("FK_FlowGroups_FlowLinks", Tables["FlowGroups"].Columns["id"], Tables["FlowLinks"].Columns["flowGroupID"], false));
            Relations.Add(new DataRelation("ParentFlowLevel", Tables["FlowLevels"].Columns["id"], Tables["FlowLinks"].Columns["parentFlowID"], false));
            Relations.Add(new DataRelation("ChildFlowLevel", Tables["FlowLevels"].Columns["id"], Tables["FlowLinks"].Columns["childFlowID"], false));
            Relations.Add(new DataRelation("FK_FlowLevels_FlowLevelProperties", Tables["FlowLevels"].Columns["id"], Tables["FlowLevelProperties"].Columns["flowLevelID"], false));
            Relations.Add(new DataRelation("FK_FlowLevels_FlowUsers", Tables["FlowLevels"].Columns["id"], Tables["FlowUsers"].Columns["flowLevelID"], false));
            Relations.Add(new DataRelation("FK_FlowLevels_FlowDistributions", Tables["FlowLevels"].Columns["id"], Tables["FlowDistributions"].Columns["flowLevelID"], false));
            Relations.Add(new DataRelation("FK_FlowUsers_FlowDepartments", Tables["FlowUsers"].Columns["id"], Tables["FlowDepartments"].Columns["flowUserID"], false));
            Relations.Add(new DataRelation("FK_FlowGroups_FlowDepartments", Tables["FlowGroups"].Columns["id"], Tables["FlowDepartments"].Columns["flowGroupID"], false));
            Relations.Add(new DataRelation("FK_FlowLinks_FlowLinkProperties", Tables["FlowLinks"].Columns["id"], Tables["FlowLinkProperties"].Columns["flowLinkID"], false));
            Relations.Add(new DataRelation("FK_FlowLinks_FlowLinksUserFieldValues", Tables["FlowLinks"].Columns["id"], Tables["FlowLinksUserFieldValues"].Columns["flowLinkID"], false));
        }

        public WorkFlowRecordsDataTable WorkFlowRecords => (WorkFlowRecordsDataTable)Tables["WorkFlowRecords"];
        public WorkFlowHistoryDataTable WorkFlowHistory => (WorkFlowHistoryDataTable)Tables["WorkFlowHistory"];
        public FlowGroupsDataTable FlowGroups => (FlowGroupsDataTable)Tables["FlowGroups"];
        public FlowGroupPropertiesDataTable FlowGroupProperties => (FlowGroupPropertiesDataTable)Tables["FlowGroupProperties"];
        public FlowLevelsDataTable FlowLevels => (FlowLevelsDataTable)Tables["FlowLevels"];
        public FlowLevelPropertiesDataTable FlowLevelProperties => (FlowLevelPropertiesDataTable)Tables["FlowLevelProperties"];
        public FlowLinksDataTable FlowLinks => (FlowLinksDataTable)Tables["FlowLinks"];
        public FlowLinkPropertiesDataTable FlowLinkProperties => (FlowLinkPropertiesDataTable)Tables["FlowLinkProperties"];
        public FlowUsersDataTable FlowUsers => (FlowUsersDataTable)Tables["FlowUsers"];
        public FlowDepartmentsDataTable FlowDepartments => (FlowDepartmentsDataTable)Tables["FlowDepartments"];
        public FlowLinksUserFieldValuesDataTable FlowLinksUserFieldValues => (FlowLinksUserFieldValuesDataTable)Tables["FlowLinksUserFieldValues"];
        public FlowDistributionsDataTable FlowDistributions => (FlowDistributionsDataTable)Tables["FlowDistributions"];

        public partial class WorkFlowRecordsDataTable : TypedDataTable<WorkFlowRecordsRow>
        {
            public WorkFlowRecordsDataTable() : base("WorkFlowRecords", builder => new WorkFlowRecordsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_creationApplication = Columns.Add("creationApplication", typeof(int));
                c_creationApplication.DefaultValue = 0;
                DataColumn c_currentWorkFlowLevelID = Columns.Add("currentWorkFlowLevelID", typeof(long));
                c_currentWorkFlowLevelID.DefaultValue = (long)-1;
                DataColumn c_workFlowType = Columns.Add("workFlowType", typeof(int));
                c_workFlowType.DefaultValue = 0;
                DataColumn c_currentApplication = Columns.Add("currentApplication", typeof(int));
                c_currentApplication.DefaultValue = 0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn creationApplicationColumn => Columns["creationApplication"];
            public DataColumn currentWorkFlowLevelIDColumn => Columns["currentWorkFlowLevelID"];
            public DataColumn workFlowTypeColumn => Columns["workFlowType"];
            public DataColumn currentApplicationColumn => Columns["currentApplication"];
            public WorkFlowRecordsRow NewWorkFlowRecordsRow() => (WorkFlowRecordsRow)NewRow();
            public void AddWorkFlowRecordsRow(WorkFlowRecordsRow row) => Rows.Add(row);
            public WorkFlowRecordsRow FindByid(long id) => (WorkFlowRecordsRow)Rows.Find(new object[] { id });
        }

        public partial class WorkFlowRecordsRow : DataRow
        {
            internal WorkFlowRecordsRow(DataRowBuilder builder) : base(builder) { }
            private WorkFlowRecordsDataTable TypedTable => (WorkFlowRecordsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public int creationApplication { get => (int)this[TypedTable.creationApplicationColumn]; set => this[TypedTable.creationApplicationColumn] = value; }
            public long currentWorkFlowLevelID { get => (long)this[TypedTable.currentWorkFlowLevelIDColumn]; set => this[TypedTable.currentWorkFlowLevelIDColumn] = value; }
            public int workFlowType { get => (int)this[TypedTable.workFlowTypeColumn]; set => this[TypedTable.workFlowTypeColumn] = value; }
            public int currentApplication { get => (int)this[TypedTable.currentApplicationColumn]; set => this[TypedTable.currentApplicationColumn] = value; }
        }

        public partial class WorkFlowHistoryDataTable : TypedDataTable<WorkFlowHistoryRow>
        {
            public WorkFlowHistoryDataTable() : base("WorkFlowHistory", builder => new WorkFlowHistoryRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_associatedRecordID = Columns.Add("associatedRecordID", typeof(long));
                c_associatedRecordID.DefaultValue = (long)-1;
                DataColumn c_entryDate = Columns.Add("entryDate", typeof(System.DateTime));
                DataColumn c_currentApprovalLevelID = Columns.Add("currentApprovalLevelID", typeof(long));
                c_currentApprovalLevelID.DefaultValue = (long)-1;
                DataColumn c_newApprovalLevelID = Columns.Add("newApprovalLevelID", typeof(long));
                c_newApprovalLevelID.DefaultValue = (long)-1;
                DataColumn c_briefReason = Columns.Add("briefReason", typeof(string));
                c_briefReason.DefaultValue = "";
                DataColumn c_notes = Columns.Add("notes", typeof(string));
                c_notes.DefaultValue = "";
                DataColumn c_entryUserName = Columns.Add("entryUserName", typeof(string));
                c_entryUserName.DefaultValue = "";
                DataColumn c_entryUserID = Columns.Add("entryUserID", typeof(long));
                c_entryUserID.DefaultValue = (long)-1;
                DataColumn c_workFlowType = Columns.Add("workFlowType", typeof(int));
                c_workFlowType.DefaultValue = 0;
                DataColumn c_changeType = Columns.Add("changeType", typeof(int));
                c_changeType.DefaultValue = 0;
                DataColumn c_fromWeb = Columns.Add("fromWeb", typeof(short));
                c_fromWeb.DefaultValue = (short)0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn associatedRecordIDColumn => Columns["associatedRecordID"];
            public DataColumn entryDateColumn => Columns["entryDate"];
            public DataColumn currentApprovalLevelIDColumn => Columns["currentApprovalLevelID"];
            public DataColumn newApprovalLevelIDColumn => Columns["newApprovalLevelID"];
            public DataColumn briefReasonColumn => Columns["briefReason"];
            public DataColumn notesColumn => Columns["notes"];
            public DataColumn entryUserNameColumn => Columns["entryUserName"];
            public DataColumn entryUserIDColumn => Columns["entryUserID"];
            public DataColumn workFlowTypeColumn => Columns["workFlowType"];
            public DataColumn changeTypeColumn => Columns["changeType"];
            public DataColumn fromWebColumn => Columns["fromWeb"];
            public WorkFlowHistoryRow NewWorkFlowHistoryRow() => (WorkFlowHistoryRow)NewRow();
            public void AddWorkFlowHistoryRow(WorkFlowHistoryRow row) => Rows.Add(row);
            public WorkFlowHistoryRow FindByid(long id) => (WorkFlowHistoryRow)Rows.Find(new object[] { id });
        }

        public partial class WorkFlowHistoryRow : DataRow
        {
            internal WorkFlowHistoryRow(DataRowBuilder builder) : base(builder) { }
            private WorkFlowHistoryDataTable TypedTable => (WorkFlowHistoryDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long associatedRecordID { get => (long)this[TypedTable.associatedRecordIDColumn]; set => this[TypedTable.associatedRecordIDColumn] = value; }
            public System.DateTime entryDate { get => (System.DateTime)this[TypedTable.entryDateColumn]; set => this[TypedTable.entryDateColumn] = value; }
            public long currentApprovalLevelID { get => (long)this[TypedTable.currentApprovalLevelIDColumn]; set => this[TypedTable.currentApprovalLevelIDColumn] = value; }
            public long newApprovalLevelID { get => (long)this[TypedTable.newApprovalLevelIDColumn]; set => this[TypedTable.newApprovalLevelIDColumn] = value; }
            public string briefReason { get => (string)this[TypedTable.briefReasonColumn]; set => this[TypedTable.briefReasonColumn] = value; }
            public string notes { get => (string)this[TypedTable.notesColumn]; set => this[TypedTable.notesColumn] = value; }
            public string entryUserName { get => (string)this[TypedTable.entryUserNameColumn]; set => this[TypedTable.entryUserNameColumn] = value; }
            public long entryUserID { get => (long)this[TypedTable.entryUserIDColumn]; set => this[TypedTable.entryUserIDColumn] = value; }
            public int workFlowType { get => (int)this[TypedTable.workFlowTypeColumn]; set => this[TypedTable.workFlowTypeColumn] = value; }
            public int changeType { get => (int)this[TypedTable.changeTypeColumn]; set => this[TypedTable.changeTypeColumn] = value; }
            public short fromWeb { get => (short)this[TypedTable.fromWebColumn]; set => this[TypedTable.fromWebColumn] = value; }
        }

        public partial class FlowGroupsDataTable : TypedDataTable<FlowGroupsRow>
        {
            public FlowGroupsDataTable() : base("FlowGroups", builder => new FlowGroupsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_groupName = Columns.Add("groupName", typeof(string));
                c_groupName.DefaultValue = "";
                DataColumn c_isDefaultGroup = Columns.Add("isDefaultGroup", typeof(short));
                c_isDefaultGroup.DefaultValue = (short)0;
                DataColumn c_inactive = Columns.Add("inactive", typeof(short));
                c_inactive.DefaultValue = (short)0;
                DataColumn c_workFlowType = Columns.Add("workFlowType", typeof(int));
                c_workFlowType.DefaultValue = 0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn groupNameColumn => Columns["groupName"];
            public DataColumn isDefaultGroupColumn => Columns["isDefaultGroup"];
            public DataColumn inactiveColumn => Columns["inactive"];
            public DataColumn workFlowTypeColumn => Columns["workFlowType"];
            public FlowGroupsRow NewFlowGroupsRow() => (FlowGroupsRow)NewRow();
            public void AddFlowGroupsRow(FlowGroupsRow row) => Rows.Add(row);
            public FlowGroupsRow FindByid(long id) => (FlowGroupsRow)Rows.Find(new object[] { id });
        }

        public partial class FlowGroupsRow : DataRow
        {
            internal FlowGroupsRow(DataRowBuilder builder) : base(builder) { }
            private FlowGroupsDataTable TypedTable => (FlowGroupsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string groupName { get => (string)this[TypedTable.groupNameColumn]; set => this[TypedTable.groupNameColumn] = value; }
            public short isDefaultGroup { get => (short)this[TypedTable.isDefaultGroupColumn]; set => this[TypedTable.isDefaultGroupColumn] = value; }
            public short inactive { get => (short)this[TypedTable.inactiveColumn]; set => this[TypedTable.inactiveColumn] = value; }
            public int workFlowType { get => (int)this[TypedTable.workFlowTypeColumn]; set => this[TypedTable.workFlowTypeColumn] = value; }
            public FlowGroupPropertiesRow[] GetFlowGroupPropertiesRows() => (FlowGroupPropertiesRow[])GetChildRows(Table.ChildRelations["FK_FlowGroups_FlowGroupProperties"]);
            public FlowLevelsRow[] GetFlowLevelsRows() => (FlowLevelsRow[])GetChildRows(Table.ChildRelations["FK_FlowGroups_FlowLevels"]);
            public FlowLinksRow[] GetFlowLinksRows() => (FlowLinksRow[])GetChildRows(Table.ChildRelations["FK_FlowGroups_FlowLinks"]);
        }

        public partial class FlowGroupPropertiesDataTable : TypedDataTable<FlowGroupPropertiesRow>
        {
            public FlowGroupPropertiesDataTable() : base("FlowGroupProperties", builder => new FlowGroupPropertiesRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_fieldName = Columns.Add("fieldName", typeof(string));
                c_fieldName.DefaultValue = "";
                DataColumn c_value = Columns.Add("value", typeof(string));
                c_value.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn fieldNameColumn => Columns["fieldName"];
            public DataColumn valueColumn => Columns["value"];
            public FlowGroupPropertiesRow NewFlowGroupPropertiesRow() => (FlowGroupPropertiesRow)NewRow();
            public void AddFlowGroupPropertiesRow(FlowGroupPropertiesRow row) => Rows.Add(row);
            public FlowGroupPropertiesRow FindByid(long id) => (FlowGroupPropertiesRow)Rows.Find(new object[] { id });
        }

        public partial class FlowGroupPropertiesRow : DataRow
        {
            internal FlowGroupPropertiesRow(DataRowBuilder builder) : base(builder) { }
            private FlowGroupPropertiesDataTable TypedTable => (FlowGroupPropertiesDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public string fieldName { get => (string)this[TypedTable.fieldNameColumn]; set => this[TypedTable.fieldNameColumn] = value; }
            public string value { get => (string)this[TypedTable.valueColumn]; set => this[TypedTable.valueColumn] = value; }
            public FlowGroupsRow FlowGroupsRow { get => (FlowGroupsRow)GetParentRow(Table.ParentRelations["FK_FlowGroups_FlowGroupProperties"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowGroups_FlowGroupProperties"]); }
        }

        public partial class FlowLevelsDataTable : TypedDataTable<FlowLevelsRow>
        {
            public FlowLevelsDataTable() : base("FlowLevels", builder => new FlowLevelsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_name = Columns.Add("name", typeof(string));
                c_name.DefaultValue = "";
                DataColumn c_flowRow = Columns.Add("flowRow", typeof(int));
                c_flowRow.DefaultValue = 0;
                DataColumn c_nodeType = Columns.Add("nodeType", typeof(int));
                c_nodeType.DefaultValue = 0;
                DataColumn c_dontSendEmailsToLevel = Columns.Add("dontSendEmailsToLevel", typeof(int));
                c_dontSendEmailsToLevel.DefaultValue = 0;
                DataColumn c_nodeCategory = Columns.Add("nodeCategory", typeof(int));
                c_nodeCategory.DefaultValue = 0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn nameColumn => Columns["name"];
            public DataColumn flowRowColumn => Columns["flowRow"];
            public DataColumn nodeTypeColumn => Columns["nodeType"];
            public DataColumn dontSendEmailsToLevelColumn => Columns["dontSendEmailsToLevel"];
            public DataColumn nodeCategoryColumn => Columns["nodeCategory"];
            public FlowLevelsRow NewFlowLevelsRow() => (FlowLevelsRow)NewRow();
            public void AddFlowLevelsRow(FlowLevelsRow row) => Rows.Add(row);
            public FlowLevelsRow FindByid(long id) => (FlowLevelsRow)Rows.Find(new object[] { id });
        }

        public partial class FlowLevelsRow : DataRow
        {
            internal FlowLevelsRow(DataRowBuilder builder) : base(builder) { }
            private FlowLevelsDataTable TypedTable => (FlowLevelsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public string name { get => (string)this[TypedTable.nameColumn]; set => this[TypedTable.nameColumn] = value; }
            public int flowRow { get => (int)this[TypedTable.flowRowColumn]; set => this[TypedTable.flowRowColumn] = value; }
            public int nodeType { get => (int)this[TypedTable.nodeTypeColumn]; set => this[TypedTable.nodeTypeColumn] = value; }
            public int dontSendEmailsToLevel { get => (int)this[TypedTable.dontSendEmailsToLevelColumn]; set => this[TypedTable.dontSendEmailsToLevelColumn] = value; }
            public int nodeCategory { get => (int)this[TypedTable.nodeCategoryColumn]; set => this[TypedTable.nodeCategoryColumn] = value; }
            public FlowGroupsRow FlowGroupsRow { get => (FlowGroupsRow)GetParentRow(Table.ParentRelations["FK_FlowGroups_FlowLevels"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowGroups_FlowLevels"]); }
            public FlowLinksRow[] GetFlowLinksRowsByParentFlowLevel() => (FlowLinksRow[])GetChildRows(Table.ChildRelations["ParentFlowLevel"]);
            public FlowLinksRow[] GetFlowLinksRowsByChildFlowLevel() => (FlowLinksRow[])GetChildRows(Table.ChildRelations["ChildFlowLevel"]);
            public FlowLevelPropertiesRow[] GetFlowLevelPropertiesRows() => (FlowLevelPropertiesRow[])GetChildRows(Table.ChildRelations["FK_FlowLevels_FlowLevelProperties"]);
            public FlowUsersRow[] GetFlowUsersRows() => (FlowUsersRow[])GetChildRows(Table.ChildRelations["FK_FlowLevels_FlowUsers"]);
            public FlowDistributionsRow[] GetFlowDistributionsRows() => (FlowDistributionsRow[])GetChildRows(Table.ChildRelations["FK_FlowLevels_FlowDistributions"]);
        }

        public partial class FlowLevelPropertiesDataTable : TypedDataTable<FlowLevelPropertiesRow>
        {
            public FlowLevelPropertiesDataTable() : base("FlowLevelProperties", builder => new FlowLevelPropertiesRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_flowLevelID = Columns.Add("flowLevelID", typeof(long));
                c_flowLevelID.DefaultValue = (long)-1;
                DataColumn c_fieldName = Columns.Add("fieldName", typeof(string));
                c_fieldName.DefaultValue = "";
                DataColumn c_value = Columns.Add("value", typeof(string));
                c_value.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn flowLevelIDColumn => Columns["flowLevelID"];
            public DataColumn fieldNameColumn => Columns["fieldName"];
            public DataColumn valueColumn => Columns["value"];
            public FlowLevelPropertiesRow NewFlowLevelPropertiesRow() => (FlowLevelPropertiesRow)NewRow();
            public void AddFlowLevelPropertiesRow(FlowLevelPropertiesRow row) => Rows.Add(row);
            public FlowLevelPropertiesRow FindByid(long id) => (FlowLevelPropertiesRow)Rows.Find(new object[] { id });
        }

        public partial class FlowLevelPropertiesRow : DataRow
        {
            internal FlowLevelPropertiesRow(DataRowBuilder builder) : base(builder) { }
            private FlowLevelPropertiesDataTable TypedTable => (FlowLevelPropertiesDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public long flowLevelID { get => (long)this[TypedTable.flowLevelIDColumn]; set => this[TypedTable.flowLevelIDColumn] = value; }
            public string fieldName { get => (string)this[TypedTable.fieldNameColumn]; set => this[TypedTable.fieldNameColumn] = value; }
            public string value { get => (string)this[TypedTable.valueColumn]; set => this[TypedTable.valueColumn] = value; }
            public FlowLevelsRow FlowLevelsRow { get => (FlowLevelsRow)GetParentRow(Table.ParentRelations["FK_FlowLevels_FlowLevelProperties"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowLevels_FlowLevelProperties"]); }
        }

        public partial class FlowLinksDataTable : TypedDataTable<FlowLinksRow>
        {
            public FlowLinksDataTable() : base("FlowLinks", builder => new FlowLinksRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_parentFlowID = Columns.Add("parentFlowID", typeof(long));
                c_parentFlowID.DefaultValue = (long)-1;
                DataColumn c_childFlowID = Columns.Add("childFlowID", typeof(long));
                c_childFlowID.DefaultValue = (long)-1;
                DataColumn c_name = Columns.Add("name", typeof(string));
                c_name.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn parentFlowIDColumn => Columns["parentFlowID"];
            public DataColumn childFlowIDColumn => Columns["childFlowID"];
            public DataColumn nameColumn => Columns["name"];
            public FlowLinksRow NewFlowLinksRow() => (FlowLinksRow)NewRow();
            public void AddFlowLinksRow(FlowLinksRow row) => Rows.Add(row);
            public FlowLinksRow FindByid(long id) => (FlowLinksRow)Rows.Find(new object[] { id });
        }

        public partial class FlowLinksRow : DataRow
        {
            internal FlowLinksRow(DataRowBuilder builder) : base(builder) { }
            private FlowLinksDataTable TypedTable => (FlowLinksDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public long parentFlowID { get => (long)this[TypedTable.parentFlowIDColumn]; set => this[TypedTable.parentFlowIDColumn] = value; }
            public long childFlowID { get => (long)this[TypedTable.childFlowIDColumn]; set => this[TypedTable.childFlowIDColumn] = value; }
            public string name { get => (string)this[TypedTable.nameColumn]; set => this[TypedTable.nameColumn] = value; }
            public FlowGroupsRow FlowGroupsRow { get => (FlowGroupsRow)GetParentRow(Table.ParentRelations["FK_FlowGroups_FlowLinks"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowGroups_FlowLinks"]); }
            public FlowLevelsRow FlowLevelsRowByParentFlowLevel { get => (FlowLevelsRow)GetParentRow(Table.ParentRelations["ParentFlowLevel"]); set => SetParentRow(value, Table.ParentRelations["ParentFlowLevel"]); }
            public FlowLevelsRow FlowLevelsRowByChildFlowLevel { get => (FlowLevelsRow)GetParentRow(Table.ParentRelations["ChildFlowLevel"]); set => SetParentRow(value, Table.ParentRelations["ChildFlowLevel"]); }
            public FlowLinkPropertiesRow[] GetFlowLinkPropertiesRows() => (FlowLinkPropertiesRow[])GetChildRows(Table.ChildRelations["FK_FlowLinks_FlowLinkProperties"]);
            public FlowLinksUserFieldValuesRow[] GetFlowLinksUserFieldValuesRows() => (FlowLinksUserFieldValuesRow[])GetChildRows(Table.ChildRelations["FK_FlowLinks_FlowLinksUserFieldValues"]);
        }

        public partial class FlowLinkPropertiesDataTable : TypedDataTable<FlowLinkPropertiesRow>
        {
            public FlowLinkPropertiesDataTable() : base("FlowLinkProperties", builder => new FlowLinkPropertiesRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_flowLinkID = Columns.Add("flowLinkID", typeof(long));
                c_flowLinkID.DefaultValue = (long)-1;
                DataColumn c_fieldName = Columns.Add("fieldName", typeof(string));
                c_fieldName.DefaultValue = "";
                DataColumn c_value = Columns.Add("value", typeof(string));
                c_value.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn flowLinkIDColumn => Columns["flowLinkID"];
            public DataColumn fieldNameColumn => Columns["fieldName"];
            public DataColumn valueColumn => Columns["value"];
            public FlowLinkPropertiesRow NewFlowLinkPropertiesRow() => (FlowLinkPropertiesRow)NewRow();
            public void AddFlowLinkPropertiesRow(FlowLinkPropertiesRow row) => Rows.Add(row);
            public FlowLinkPropertiesRow FindByid(long id) => (FlowLinkPropertiesRow)Rows.Find(new object[] { id });
        }

        public partial class FlowLinkPropertiesRow : DataRow
        {
            internal FlowLinkPropertiesRow(DataRowBuilder builder) : base(builder) { }
            private FlowLinkPropertiesDataTable TypedTable => (FlowLinkPropertiesDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public long flowLinkID { get => (long)this[TypedTable.flowLinkIDColumn]; set => this[TypedTable.flowLinkIDColumn] = value; }
            public string fieldName { get => (string)this[TypedTable.fieldNameColumn]; set => this[TypedTable.fieldNameColumn] = value; }
            public string value { get => (string)this[TypedTable.valueColumn]; set => this[TypedTable.valueColumn] = value; }
            public FlowLinksRow FlowLinksRow { get => (FlowLinksRow)GetParentRow(Table.ParentRelations["FK_FlowLinks_FlowLinkProperties"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowLinks_FlowLinkProperties"]); }
        }

        public partial class FlowUsersDataTable : TypedDataTable<FlowUsersRow>
        {
            public FlowUsersDataTable() : base("FlowUsers", builder => new FlowUsersRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_flowLevelID = Columns.Add("flowLevelID", typeof(long));
                c_flowLevelID.DefaultValue = (long)-1;
                DataColumn c_userName = Columns.Add("userName", typeof(string));
                c_userName.DefaultValue = "";
                DataColumn c_userID = Columns.Add("userID", typeof(long));
                c_userID.DefaultValue = (long)-1;
                DataColumn c_allDepartments = Columns.Add("allDepartments", typeof(short));
                c_allDepartments.DefaultValue = (short)0;
                DataColumn c_isBackupUser = Columns.Add("isBackupUser", typeof(short));
                c_isBackupUser.DefaultValue = (short)0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn flowLevelIDColumn => Columns["flowLevelID"];
            public DataColumn userNameColumn => Columns["userName"];
            public DataColumn userIDColumn => Columns["userID"];
            public DataColumn allDepartmentsColumn => Columns["allDepartments"];
            public DataColumn isBackupUserColumn => Columns["isBackupUser"];
            public FlowUsersRow NewFlowUsersRow() => (FlowUsersRow)NewRow();
            public void AddFlowUsersRow(FlowUsersRow row) => Rows.Add(row);
            public FlowUsersRow FindByid(long id) => (FlowUsersRow)Rows.Find(new object[] { id });
        }

        public partial class FlowUsersRow : DataRow
        {
            internal FlowUsersRow(DataRowBuilder builder) : base(builder) { }
            private FlowUsersDataTable TypedTable => (FlowUsersDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public long flowLevelID { get => (long)this[TypedTable.flowLevelIDColumn]; set => this[TypedTable.flowLevelIDColumn] = value; }
            public string userName { get => (string)this[TypedTable.userNameColumn]; set => this[TypedTable.userNameColumn] = value; }
            public long userID { get => (long)this[TypedTable.userIDColumn]; set => this[TypedTable.userIDColumn] = value; }
            public short allDepartments { get => (short)this[TypedTable.allDepartmentsColumn]; set => this[TypedTable.allDepartmentsColumn] = value; }
            public short isBackupUser { get => (short)this[TypedTable.isBackupUserColumn]; set => this[TypedTable.isBackupUserColumn] = value; }
            public FlowLevelsRow FlowLevelsRow { get => (FlowLevelsRow)GetParentRow(Table.ParentRelations["FK_FlowLevels_FlowUsers"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowLevels_FlowUsers"]); }
            public FlowDepartmentsRow[] GetFlowDepartmentsRows() => (FlowDepartmentsRow[])GetChildRows(Table.ChildRelations["FK_FlowUsers_FlowDepartments"]);
        }

        public partial class FlowDepartmentsDataTable : TypedDataTable<FlowDepartmentsRow>
        {
            public FlowDepartmentsDataTable() : base("FlowDepartments", builder => new FlowDepartmentsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_department = Columns.Add("department", typeof(string));
                c_department.DefaultValue = "";
                DataColumn c_flowUserID = Columns.Add("flowUserID", typeof(long));
                c_flowUserID.DefaultValue = (long)-1;
                DataColumn c_isForGroup = Columns.Add("isForGroup", typeof(short));
                c_isForGroup.DefaultValue = (short)0;
                DataColumn c_isBackupDepartment = Columns.Add("isBackupDepartment", typeof(short));
                c_isBackupDepartment.DefaultValue = (short)0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn departmentColumn => Columns["department"];
            public DataColumn flowUserIDColumn => Columns["flowUserID"];
            public DataColumn isForGroupColumn => Columns["isForGroup"];
            public DataColumn isBackupDepartmentColumn => Columns["isBackupDepartment"];
            public FlowDepartmentsRow NewFlowDepartmentsRow() => (FlowDepartmentsRow)NewRow();
            public void AddFlowDepartmentsRow(FlowDepartmentsRow row) => Rows.Add(row);
            public FlowDepartmentsRow FindByid(long id) => (FlowDepartmentsRow)Rows.Find(new object[] { id });
        }

        public partial class FlowDepartmentsRow : DataRow
        {
            internal FlowDepartmentsRow(DataRowBuilder builder) : base(builder) { }
            private FlowDepartmentsDataTable TypedTable => (FlowDepartmentsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public string department { get => (string)this[TypedTable.departmentColumn]; set => this[TypedTable.departmentColumn] = value; }
            public long flowUserID { get => (long)this[TypedTable.flowUserIDColumn]; set => this[TypedTable.flowUserIDColumn] = value; }
            public short isForGroup { get => (short)this[TypedTable.isForGroupColumn]; set => this[TypedTable.isForGroupColumn] = value; }
            public short isBackupDepartment { get => (short)this[TypedTable.isBackupDepartmentColumn]; set => this[TypedTable.isBackupDepartmentColumn] = value; }
            public FlowUsersRow FlowUsersRow { get => (FlowUsersRow)GetParentRow(Table.ParentRelations["FK_FlowUsers_FlowDepartments"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowUsers_FlowDepartments"]); }
            public FlowGroupsRow FlowGroupsRow { get => (FlowGroupsRow)GetParentRow(Table.ParentRelations["FK_FlowGroups_FlowDepartments"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowGroups_FlowDepartments"]); }
        }

        public partial class FlowLinksUserFieldValuesDataTable : TypedDataTable<FlowLinksUserFieldValuesRow>
        {
            public FlowLinksUserFieldValuesDataTable() : base("FlowLinksUserFieldValues", builder => new FlowLinksUserFieldValuesRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_flowLinkID = Columns.Add("flowLinkID", typeof(long));
                c_flowLinkID.DefaultValue = (long)-1;
                DataColumn c_value = Columns.Add("value", typeof(string));
                c_value.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn flowLinkIDColumn => Columns["flowLinkID"];
            public DataColumn valueColumn => Columns["value"];
            public FlowLinksUserFieldValuesRow NewFlowLinksUserFieldValuesRow() => (FlowLinksUserFieldValuesRow)NewRow();
            public void AddFlowLinksUserFieldValuesRow(FlowLinksUserFieldValuesRow row) => Rows.Add(row);
            public FlowLinksUserFieldValuesRow FindByid(long id) => (FlowLinksUserFieldValuesRow)Rows.Find(new object[] { id });
        }

        public partial class FlowLinksUserFieldValuesRow : DataRow
        {
            internal FlowLinksUserFieldValuesRow(DataRowBuilder builder) : base(builder) { }
            private FlowLinksUserFieldValuesDataTable TypedTable => (FlowLinksUserFieldValuesDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public long flowLinkID { get => (long)this[TypedTable.flowLinkIDColumn]; set => this[TypedTable.flowLinkIDColumn] = value; }
            public string value { get => (string)this[TypedTable.valueColumn]; set => this[TypedTable.valueColumn] = value; }
            public FlowLinksRow FlowLinksRow { get => (FlowLinksRow)GetParentRow(Table.ParentRelations["FK_FlowLinks_FlowLinksUserFieldValues"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowLinks_FlowLinksUserFieldValues"]); }
        }

        public partial class FlowDistributionsDataTable : TypedDataTable<FlowDistributionsRow>
        {
            public FlowDistributionsDataTable() : base("FlowDistributions", builder => new FlowDistributionsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_flowGroupID = Columns.Add("flowGroupID", typeof(long));
                c_flowGroupID.DefaultValue = (long)-1;
                DataColumn c_flowLevelID = Columns.Add("flowLevelID", typeof(long));
                c_flowLevelID.DefaultValue = (long)-1;
                DataColumn c_flowUserID = Columns.Add("flowUserID", typeof(long));
                c_flowUserID.DefaultValue = (long)-1;
                DataColumn c_fromValue = Columns.Add("fromValue", typeof(string));
                c_fromValue.DefaultValue = "";
                DataColumn c_toValue = Columns.Add("toValue", typeof(string));
                c_toValue.DefaultValue = "";
                DataColumn c_filterType = Columns.Add("filterType", typeof(int));
                c_filterType.DefaultValue = 0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn flowGroupIDColumn => Columns["flowGroupID"];
            public DataColumn flowLevelIDColumn => Columns["flowLevelID"];
            public DataColumn flowUserIDColumn => Columns["flowUserID"];
            public DataColumn fromValueColumn => Columns["fromValue"];
            public DataColumn toValueColumn => Columns["toValue"];
            public DataColumn filterTypeColumn => Columns["filterType"];
            public FlowDistributionsRow NewFlowDistributionsRow() => (FlowDistributionsRow)NewRow();
            public void AddFlowDistributionsRow(FlowDistributionsRow row) => Rows.Add(row);
            public FlowDistributionsRow FindByid(long id) => (FlowDistributionsRow)Rows.Find(new object[] { id });
        }

        public partial class FlowDistributionsRow : DataRow
        {
            internal FlowDistributionsRow(DataRowBuilder builder) : base(builder) { }
            private FlowDistributionsDataTable TypedTable => (FlowDistributionsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long flowGroupID { get => (long)this[TypedTable.flowGroupIDColumn]; set => this[TypedTable.flowGroupIDColumn] = value; }
            public long flowLevelID { get => (long)this[TypedTable.flowLevelIDColumn]; set => this[TypedTable.flowLevelIDColumn] = value; }
            public long flowUserID { get => (long)this[TypedTable.flowUserIDColumn]; set => this[TypedTable.flowUserIDColumn] = value; }
            public string fromValue { get => (string)this[TypedTable.fromValueColumn]; set => this[TypedTable.fromValueColumn] = value; }
            public string toValue { get => (string)this[TypedTable.toValueColumn]; set => this[TypedTable.toValueColumn] = value; }
            public int filterType { get => (int)this[TypedTable.filterTypeColumn]; set => this[TypedTable.filterTypeColumn] = value; }
            public FlowLevelsRow FlowLevelsRow { get => (FlowLevelsRow)GetParentRow(Table.ParentRelations["FK_FlowLevels_FlowDistributions"]); set => SetParentRow(value, Table.ParentRelations["FK_FlowLevels_FlowDistributions"]); }
        }
    }
}
