// Typed DataSet UserGroupMembershipReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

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

        public partial class UsersDataTable : TypedDataTable<UsersRow>
        {
            public UsersDataTable() : base("Users", builder => new UsersRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_applicationSecurityLevel = Columns.Add("applicationSecurityLevel", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn applicationSecurityLevelColumn => Columns["applicationSecurityLevel"];
            public UsersRow NewUsersRow() => (UsersRow)NewRow();
            public void AddUsersRow(UsersRow row) => Rows.Add(row);
            public UsersRow FindByid(long id) => (UsersRow)Rows.Find(new object[] { id });
        }

        public partial class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder builder) : base(builder) { }
            private UsersDataTable TypedTable => (UsersDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string applicationSecurityLevel { get => (string)this[TypedTable.applicationSecurityLevelColumn]; set => this[TypedTable.applicationSecurityLevelColumn] = value; }
        }

        public partial class GroupsDataTable : TypedDataTable<GroupsRow>
        {
            public GroupsDataTable() : base("Groups", builder => new GroupsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_applicationSecurityLevel = Columns.Add("applicationSecurityLevel", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn applicationSecurityLevelColumn => Columns["applicationSecurityLevel"];
            public GroupsRow NewGroupsRow() => (GroupsRow)NewRow();
            public void AddGroupsRow(GroupsRow row) => Rows.Add(row);
            public GroupsRow FindByid(long id) => (GroupsRow)Rows.Find(new object[] { id });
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
