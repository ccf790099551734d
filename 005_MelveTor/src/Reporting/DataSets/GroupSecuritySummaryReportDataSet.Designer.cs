// Typed DataSet GroupSecuritySummaryReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Reporting.DataSets
{
    [Serializable]
    public partial class GroupSecuritySummaryReportDataSet : DataSet
    {
        public GroupSecuritySummaryReportDataSet()
        {
            DataSetName = "GroupSecuritySummaryReportDataSet";
            Tables.Add(new GroupsDataTable());
            Tables.Add(new UserGroupAppSettingsDataTable());
            Tables.Add(new GroupMembershipDataTable());
            Tables.Add(new GroupPrivilegesDataTable());
            Tables.Add(new GroupAppSecurityLevelDataTable());
        }

        public GroupsDataTable Groups => (GroupsDataTable)Tables["Groups"];
        public UserGroupAppSettingsDataTable UserGroupAppSettings => (UserGroupAppSettingsDataTable)Tables["UserGroupAppSettings"];
        public GroupMembershipDataTable GroupMembership => (GroupMembershipDataTable)Tables["GroupMembership"];
        public GroupPrivilegesDataTable GroupPrivileges => (GroupPrivilegesDataTable)Tables["GroupPrivileges"];
        public GroupAppSecurityLevelDataTable GroupAppSecurityLevel => (GroupAppSecurityLevelDataTable)Tables["GroupAppSecurityLevel"];

        public partial class GroupsDataTable : TypedDataTable<GroupsRow>
        {
            public GroupsDataTable() : base("Groups", builder => new GroupsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_name = Columns.Add("name", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn nameColumn => Columns["name"];
            public GroupsRow NewGroupsRow() => (GroupsRow)NewRow();
            public void AddGroupsRow(GroupsRow row) => Rows.Add(row);
            public GroupsRow FindByid(long id) => (GroupsRow)Rows.Find(new object[] { id });
        }

        public partial class GroupsRow : DataRow
        {
            internal GroupsRow(DataRowBuilder builder) : base(builder) { }
            private GroupsDataTable TypedTable => (GroupsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string name { get => (string)this[TypedTable.nameColumn]; set => this[TypedTable.nameColumn] = value; }
        }

        public partial class UserGroupAppSettingsDataTable : TypedDataTable<UserGroupAppSettingsRow>
        {
            public UserGroupAppSettingsDataTable() : base("UserGroupAppSettings", builder => new UserGroupAppSettingsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userOrGroup = Columns.Add("userOrGroup", typeof(bool));
                DataColumn c_userOrGroupID = Columns.Add("userOrGroupID", typeof(long));
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_securityAccess = Columns.Add("securityAccess", typeof(int));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userOrGroupColumn => Columns["userOrGroup"];
            public DataColumn userOrGroupIDColumn => Columns["userOrGroupID"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn securityAccessColumn => Columns["securityAccess"];
            public UserGroupAppSettingsRow NewUserGroupAppSettingsRow() => (UserGroupAppSettingsRow)NewRow();
            public void AddUserGroupAppSettingsRow(UserGroupAppSettingsRow row) => Rows.Add(row);
            public UserGroupAppSettingsRow FindByid(long id) => (UserGroupAppSettingsRow)Rows.Find(new object[] { id });
        }

        public partial class UserGroupAppSettingsRow : DataRow
        {
            internal UserGroupAppSettingsRow(DataRowBuilder builder) : base(builder) { }
            private UserGroupAppSettingsDataTable TypedTable => (UserGroupAppSettingsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public bool userOrGroup { get => (bool)this[TypedTable.userOrGroupColumn]; set => this[TypedTable.userOrGroupColumn] = value; }
            public long userOrGroupID { get => (long)this[TypedTable.userOrGroupIDColumn]; set => this[TypedTable.userOrGroupIDColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public int securityAccess { get => (int)this[TypedTable.securityAccessColumn]; set => this[TypedTable.securityAccessColumn] = value; }
        }

        public partial class GroupMembershipDataTable : TypedDataTable<GroupMembershipRow>
        {
            public GroupMembershipDataTable() : base("GroupMembership", builder => new GroupMembershipRow(builder))
            {
                DataColumn c_GroupId = Columns.Add("GroupId", typeof(long));
                DataColumn c_Name = Columns.Add("Name", typeof(string));
                DataColumn c_userName = Columns.Add("userName", typeof(string));
            }

            public DataColumn GroupIdColumn => Columns["GroupId"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn userNameColumn => Columns["userName"];
            public GroupMembershipRow NewGroupMembershipRow() => (GroupMembershipRow)NewRow();
            public void AddGroupMembershipRow(GroupMembershipRow row) => Rows.Add(row);
        }

        public partial class GroupMembershipRow : DataRow
        {
            internal GroupMembershipRow(DataRowBuilder builder) : base(builder) { }
            private GroupMembershipDataTable TypedTable => (GroupMembershipDataTable)Table;
            public long GroupId { get => (long)this[TypedTable.GroupIdColumn]; set => this[TypedTable.GroupIdColumn] = value; }
            public string Name { get => (string)this[TypedTable.NameColumn]; set => this[TypedTable.NameColumn] = value; }
            public string userName { get => (string)this[TypedTable.userNameColumn]; set => this[TypedTable.userNameColumn] = value; }
        }

        public partial class GroupPrivilegesDataTable : TypedDataTable<GroupPrivilegesRow>
        {
            public GroupPrivilegesDataTable() : base("GroupPrivileges", builder => new GroupPrivilegesRow(builder))
            {
                DataColumn c_AccessType = Columns.Add("AccessType", typeof(string));
                DataColumn c_name = Columns.Add("name", typeof(string));
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_categoryText = Columns.Add("categoryText", typeof(string));
                DataColumn c_description = Columns.Add("description", typeof(string));
                DataColumn c_Application = Columns.Add("Application", typeof(int));
                DataColumn c_AppName = Columns.Add("AppName", typeof(string));
            }

            public DataColumn AccessTypeColumn => Columns["AccessType"];
            public DataColumn nameColumn => Columns["name"];
            public DataColumn idColumn => Columns["id"];
            public DataColumn categoryTextColumn => Columns["categoryText"];
            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn ApplicationColumn => Columns["Application"];
            public DataColumn AppNameColumn => Columns["AppName"];
            public GroupPrivilegesRow NewGroupPrivilegesRow() => (GroupPrivilegesRow)NewRow();
            public void AddGroupPrivilegesRow(GroupPrivilegesRow row) => Rows.Add(row);
        }

        public partial class GroupPrivilegesRow : DataRow
        {
            internal GroupPrivilegesRow(DataRowBuilder builder) : base(builder) { }
            private GroupPrivilegesDataTable TypedTable => (GroupPrivilegesDataTable)Table;
            public string AccessType { get => (string)this[TypedTable.AccessTypeColumn]; set => this[TypedTable.AccessTypeColumn] = value; }
            public string name { get => (string)this[TypedTable.nameColumn]; set => this[TypedTable.nameColumn] = value; }
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string categoryText { get => (string)this[TypedTable.categoryTextColumn]; set => this[TypedTable.categoryTextColumn] = value; }
            public string description { get => (string)this[TypedTable.descriptionColumn]; set => this[TypedTable.descriptionColumn] = value; }
            public int Application { get => (int)this[TypedTable.ApplicationColumn]; set => this[TypedTable.ApplicationColumn] = value; }
            public string AppName { get => (string)this[TypedTable.AppNameColumn]; set => this[TypedTable.AppNameColumn] = value; }
        }

        public partial class GroupAppSecurityLevelDataTable : TypedDataTable<GroupAppSecurityLevelRow>
        {
            public GroupAppSecurityLevelDataTable() : base("GroupAppSecurityLevel", builder => new GroupAppSecurityLevelRow(builder))
            {
                DataColumn c_groupId = Columns.Add("groupId", typeof(long));
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_AppName = Columns.Add("AppName", typeof(string));
                DataColumn c_securityLevel = Columns.Add("securityLevel", typeof(string));
            }

            public DataColumn groupIdColumn => Columns["groupId"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn AppNameColumn => Columns["AppName"];
            public DataColumn securityLevelColumn => Columns["securityLevel"];
            public GroupAppSecurityLevelRow NewGroupAppSecurityLevelRow() => (GroupAppSecurityLevelRow)NewRow();
            public void AddGroupAppSecurityLevelRow(GroupAppSecurityLevelRow row) => Rows.Add(row);
        }

        public partial class GroupAppSecurityLevelRow : DataRow
        {
            internal GroupAppSecurityLevelRow(DataRowBuilder builder) : base(builder) { }
            private GroupAppSecurityLevelDataTable TypedTable => (GroupAppSecurityLevelDataTable)Table;
            public long groupId { get => (long)this[TypedTable.groupIdColumn]; set => this[TypedTable.groupIdColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public string AppName { get => (string)this[TypedTable.AppNameColumn]; set => this[TypedTable.AppNameColumn] = value; }
            public string securityLevel { get => (string)this[TypedTable.securityLevelColumn]; set => this[TypedTable.securityLevelColumn] = value; }
        }
    }
}
