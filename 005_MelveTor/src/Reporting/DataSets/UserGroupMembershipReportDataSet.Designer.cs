// Typed DataSet UserGroupMembershipReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.Reporting.DataSets
{
    [Serializable]
    public partial class UserGroupMembershipReportDataSet : DataSet
    {
        public UserGroupMembershipReportDataSet()
        {
            DataSetName = "UserGroupMembershipReportDataSet";
            Tables.Add(new UsersDataTable());
            Tables.Add(new GroupsDataTable());
        }

        public UsersDataTable Users => (UsersDataTable)Tables["Users"];
        public GroupsDataTable Groups => (GroupsDataTable)Tables["Groups"];

        public partial class UsersDataTable : TypedTableBase<UsersRow>
        {
            public UsersDataTable()
            {
                TableName = "Users";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_applicationSecurityLevel = Columns.Add("applicationSecurityLevel", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public UsersRow this[int index] => (UsersRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn applicationSecurityLevelColumn => Columns["applicationSecurityLevel"];
            public UsersRow NewUsersRow() => (UsersRow)NewRow();
            public void AddUsersRow(UsersRow row) => Rows.Add(row);
            public UsersRow FindByid(long id) => (UsersRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new UsersDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UsersRow(builder);
            protected override Type GetRowType() => typeof(UsersRow);
        }

        public partial class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder builder) : base(builder) { }
            private UsersDataTable TypedTable => (UsersDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string applicationSecurityLevel { get => (string)this[TypedTable.applicationSecurityLevelColumn]; set => this[TypedTable.applicationSecurityLevelColumn] = value; }
        }

        public partial class GroupsDataTable : TypedTableBase<GroupsRow>
        {
            public GroupsDataTable()
            {
                TableName = "Groups";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_applicationSecurityLevel = Columns.Add("applicationSecurityLevel", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public GroupsRow this[int index] => (GroupsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn applicationSecurityLevelColumn => Columns["applicationSecurityLevel"];
            public GroupsRow NewGroupsRow() => (GroupsRow)NewRow();
            public void AddGroupsRow(GroupsRow row) => Rows.Add(row);
            public GroupsRow FindByid(long id) => (GroupsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new GroupsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new GroupsRow(builder);
            protected override Type GetRowType() => typeof(GroupsRow);
        }

        public partial class GroupsRow : DataRow
        {
            internal GroupsRow(DataRowBuilder builder) : base(builder) { }
            private GroupsDataTable TypedTable => (GroupsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string applicationSecurityLevel { get => (string)this[TypedTable.applicationSecurityLevelColumn]; set => this[TypedTable.applicationSecurityLevelColumn] = value; }
        }
    }
}
