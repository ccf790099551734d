// Typed DataSet UserSecurityReportDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Reporting.DataSets
{
    [Serializable]
    public partial class UserSecurityReportDataSet : DataSet
    {
        public UserSecurityReportDataSet()
        {
            DataSetName = "UserSecurityReportDataSet";
            Tables.Add(new UsersDataTable());
            Tables.Add(new GroupsDataTable());
            Tables.Add(new GroupUsersDataTable());
            Tables.Add(new UserRightsDataTable());
            Tables.Add(new SecurityRightsDataTable());
            Tables.Add(new SecurityRightCatsDataTable());
            Tables.Add(new UserGroupAppSettingsDataTable());
            Tables.Add(new highestAccessRightDataTable());
            Relations.Add(new DataRelation("FK_Users_UserRights", Tables["Users"].Columns["id"], Tables["UserRights"].Columns["userId"], false));
            Relations.Add(new DataRelation("FK_Groups_UserRights", Tables["Groups"].Columns["id"], Tables["UserRights"].Columns["userId"], false));
            Relations.Add(new DataRelation("FK_Users_GroupUsers", Tables["Users"].Columns["id"], Tables["GroupUsers"].Columns["userID"], false));
            Relations.Add(new DataRelation("FK_Groups_GroupUsers", Tables["Groups"].Columns["id"], Tables["GroupUsers"].Columns["groupID"], false));
            Relations.Add(new DataRelation("FK_UserRights_SecurityRights", Tables["UserRights"].Columns["securityID"], Tables["SecurityRights"].Columns["securityID"], false));
            Relations.Add(new DataRelation("FK_Users_UserGroupAppSettings", Tables["Users"].Columns["id"], Tables["UserGroupAppSettings"].Columns["userOrGroupID"], false));
        }

        public UsersDataTable Users => (UsersDataTable)Tables["Users"];
        public GroupsDataTable Groups => (GroupsDataTable)Tables["Groups"];
        public GroupUsersDataTable GroupUsers => (GroupUsersDataTable)Tables["GroupUsers"];
        public UserRightsDataTable UserRights => (UserRightsDataTable)Tables["UserRights"];
        public SecurityRightsDataTable SecurityRights => (SecurityRightsDataTable)Tables["SecurityRights"];
        public SecurityRightCatsDataTable SecurityRightCats => (SecurityRightCatsDataTable)Tables["SecurityRightCats"];
        public UserGroupAppSettingsDataTable UserGroupAppSettings => (UserGroupAppSettingsDataTable)Tables["UserGroupAppSettings"];
        public highestAccessRightDataTable highestAccessRight => (highestAccessRightDataTable)Tables["highestAccessRight"];

        public partial class UsersDataTable : TypedDataTable<UsersRow>
        {
            public UsersDataTable() : base("Users", builder => new UsersRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_enterpriseAdmin = Columns.Add("enterpriseAdmin", typeof(bool));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn enterpriseAdminColumn => Columns["enterpriseAdmin"];
            public UsersRow NewUsersRow() => (UsersRow)NewRow();
            public void AddUsersRow(UsersRow row) => Rows.Add(row);
            public UsersRow FindByid(long id) => (UsersRow)Rows.Find(new object[] { id });
        }

        public partial class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder builder) : base(builder) { }
            private UsersDataTable TypedTable => (UsersDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public bool enterpriseAdmin { get => (bool)this[TypedTable.enterpriseAdminColumn]; set => this[TypedTable.enterpriseAdminColumn] = value; }
            public UserRightsRow[] GetUserRightsRows() => (UserRightsRow[])GetChildRows(Table.ChildRelations["FK_Users_UserRights"]);
            public GroupUsersRow[] GetGroupUsersRows() => (GroupUsersRow[])GetChildRows(Table.ChildRelations["FK_Users_GroupUsers"]);
            public UserGroupAppSettingsRow[] GetUserGroupAppSettingsRows() => (UserGroupAppSettingsRow[])GetChildRows(Table.ChildRelations["FK_Users_UserGroupAppSettings"]);
        }

        public partial class GroupsDataTable : TypedDataTable<GroupsRow>
        {
            public GroupsDataTable() : base("Groups", builder => new GroupsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public GroupsRow NewGroupsRow() => (GroupsRow)NewRow();
            public void AddGroupsRow(GroupsRow row) => Rows.Add(row);
            public GroupsRow FindByid(long id) => (GroupsRow)Rows.Find(new object[] { id });
        }

        public partial class GroupsRow : DataRow
        {
            internal GroupsRow(DataRowBuilder builder) : base(builder) { }
            private GroupsDataTable TypedTable => (GroupsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public UserRightsRow[] GetUserRightsRows() => (UserRightsRow[])GetChildRows(Table.ChildRelations["FK_Groups_UserRights"]);
            public GroupUsersRow[] GetGroupUsersRows() => (GroupUsersRow[])GetChildRows(Table.ChildRelations["FK_Groups_GroupUsers"]);
        }

        public partial class GroupUsersDataTable : TypedDataTable<GroupUsersRow>
        {
            public GroupUsersDataTable() : base("GroupUsers", builder => new GroupUsersRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userID = Columns.Add("userID", typeof(long));
                DataColumn c_groupID = Columns.Add("groupID", typeof(long));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userIDColumn => Columns["userID"];
            public DataColumn groupIDColumn => Columns["groupID"];
            public GroupUsersRow NewGroupUsersRow() => (GroupUsersRow)NewRow();
            public void AddGroupUsersRow(GroupUsersRow row) => Rows.Add(row);
            public GroupUsersRow FindByid(long id) => (GroupUsersRow)Rows.Find(new object[] { id });
        }

        public partial class GroupUsersRow : DataRow
        {
            internal GroupUsersRow(DataRowBuilder builder) : base(builder) { }
            private GroupUsersDataTable TypedTable => (GroupUsersDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long userID { get => (long)this[TypedTable.userIDColumn]; set => this[TypedTable.userIDColumn] = value; }
            public long groupID { get => (long)this[TypedTable.groupIDColumn]; set => this[TypedTable.groupIDColumn] = value; }
            public UsersRow UsersRow { get => (UsersRow)GetParentRow(Table.ParentRelations["FK_Users_GroupUsers"]); set => SetParentRow(value, Table.ParentRelations["FK_Users_GroupUsers"]); }
            public GroupsRow GroupsRow { get => (GroupsRow)GetParentRow(Table.ParentRelations["FK_Groups_GroupUsers"]); set => SetParentRow(value, Table.ParentRelations["FK_Groups_GroupUsers"]); }
        }

        public partial class UserRightsDataTable : TypedDataTable<UserRightsRow>
        {
            public UserRightsDataTable() : base("UserRights", builder => new UserRightsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_userId = Columns.Add("userId", typeof(long));
                DataColumn c_userOrGroup = Columns.Add("userOrGroup", typeof(bool));
                DataColumn c_securityID = Columns.Add("securityID", typeof(int));
                DataColumn c_categoryID = Columns.Add("categoryID", typeof(int));
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_hasAccess = Columns.Add("hasAccess", typeof(bool));
                DataColumn c_hasAccessString = Columns.Add("hasAccessString", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userIdColumn => Columns["userId"];
            public DataColumn userOrGroupColumn => Columns["userOrGroup"];
            public DataColumn securityIDColumn => Columns["securityID"];
            public DataColumn categoryIDColumn => Columns["categoryID"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn hasAccessColumn => Columns["hasAccess"];
            public DataColumn hasAccessStringColumn => Columns["hasAccessString"];
            public UserRightsRow NewUserRightsRow() => (UserRightsRow)NewRow();
            public void AddUserRightsRow(UserRightsRow row) => Rows.Add(row);
            public void RemoveUserRightsRow(UserRightsRow row) => Rows.Remove(row);
            public UserRightsRow FindByid(long id) => (UserRightsRow)Rows.Find(new object[] { id });
        }

        public partial class UserRightsRow : DataRow
        {
            internal UserRightsRow(DataRowBuilder builder) : base(builder) { }
            private UserRightsDataTable TypedTable => (UserRightsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long userId { get => (long)this[TypedTable.userIdColumn]; set => this[TypedTable.userIdColumn] = value; }
            public bool userOrGroup { get => (bool)this[TypedTable.userOrGroupColumn]; set => this[TypedTable.userOrGroupColumn] = value; }
            public int securityID { get => (int)this[TypedTable.securityIDColumn]; set => this[TypedTable.securityIDColumn] = value; }
            public int categoryID { get => (int)this[TypedTable.categoryIDColumn]; set => this[TypedTable.categoryIDColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public bool hasAccess { get => (bool)this[TypedTable.hasAccessColumn]; set => this[TypedTable.hasAccessColumn] = value; }
            public string hasAccessString { get => (string)this[TypedTable.hasAccessStringColumn]; set => this[TypedTable.hasAccessStringColumn] = value; }
            public UsersRow UsersRow { get => (UsersRow)GetParentRow(Table.ParentRelations["FK_Users_UserRights"]); set => SetParentRow(value, Table.ParentRelations["FK_Users_UserRights"]); }
            public GroupsRow GroupsRow { get => (GroupsRow)GetParentRow(Table.ParentRelations["FK_Groups_UserRights"]); set => SetParentRow(value, Table.ParentRelations["FK_Groups_UserRights"]); }
            public SecurityRightsRow[] GetSecurityRightsRows() => (SecurityRightsRow[])GetChildRows(Table.ChildRelations["FK_UserRights_SecurityRights"]);
        }

        public partial class SecurityRightsDataTable : TypedDataTable<SecurityRightsRow>
        {
            public SecurityRightsDataTable() : base("SecurityRights", builder => new SecurityRightsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_categoryID = Columns.Add("categoryID", typeof(int));
                DataColumn c_securityID = Columns.Add("securityID", typeof(int));
                DataColumn c_description = Columns.Add("description", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn categoryIDColumn => Columns["categoryID"];
            public DataColumn securityIDColumn => Columns["securityID"];
            public DataColumn descriptionColumn => Columns["description"];
            public SecurityRightsRow NewSecurityRightsRow() => (SecurityRightsRow)NewRow();
            public void AddSecurityRightsRow(SecurityRightsRow row) => Rows.Add(row);
            public SecurityRightsRow FindByid(long id) => (SecurityRightsRow)Rows.Find(new object[] { id });
        }

        public partial class SecurityRightsRow : DataRow
        {
            internal SecurityRightsRow(DataRowBuilder builder) : base(builder) { }
            private SecurityRightsDataTable TypedTable => (SecurityRightsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public int categoryID { get => (int)this[TypedTable.categoryIDColumn]; set => this[TypedTable.categoryIDColumn] = value; }
            public int securityID { get => (int)this[TypedTable.securityIDColumn]; set => this[TypedTable.securityIDColumn] = value; }
            public string description { get => (string)this[TypedTable.descriptionColumn]; set => this[TypedTable.descriptionColumn] = value; }
            public UserRightsRow UserRightsRow { get => (UserRightsRow)GetParentRow(Table.ParentRelations["FK_UserRights_SecurityRights"]); set => SetParentRow(value, Table.ParentRelations["FK_UserRights_SecurityRights"]); }
        }

        public partial class SecurityRightCatsDataTable : TypedDataTable<SecurityRightCatsRow>
        {
            public SecurityRightCatsDataTable() : base("SecurityRightCats", builder => new SecurityRightCatsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_categoryID = Columns.Add("categoryID", typeof(int));
                DataColumn c_categoryText = Columns.Add("categoryText", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn categoryIDColumn => Columns["categoryID"];
            public DataColumn categoryTextColumn => Columns["categoryText"];
            public SecurityRightCatsRow NewSecurityRightCatsRow() => (SecurityRightCatsRow)NewRow();
            public void AddSecurityRightCatsRow(SecurityRightCatsRow row) => Rows.Add(row);
            public SecurityRightCatsRow FindByid(long id) => (SecurityRightCatsRow)Rows.Find(new object[] { id });
        }

        public partial class SecurityRightCatsRow : DataRow
        {
            internal SecurityRightCatsRow(DataRowBuilder builder) : base(builder) { }
            private SecurityRightCatsDataTable TypedTable => (SecurityRightCatsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public int categoryID { get => (int)this[TypedTable.categoryIDColumn]; set => this[TypedTable.categoryIDColumn] = value; }
            public string categoryText { get => (string)this[TypedTable.categoryTextColumn]; set => this[TypedTable.categoryTextColumn] = value; }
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
                DataColumn c_AccessType = Columns.Add("AccessType", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userOrGroupColumn => Columns["userOrGroup"];
            public DataColumn userOrGroupIDColumn => Columns["userOrGroupID"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn securityAccessColumn => Columns["securityAccess"];
            public DataColumn AccessTypeColumn => Columns["AccessType"];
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
            public string AccessType { get => (string)this[TypedTable.AccessTypeColumn]; set => this[TypedTable.AccessTypeColumn] = value; }
            public UsersRow UsersRow { get => (UsersRow)GetParentRow(Table.ParentRelations["FK_Users_UserGroupAppSettings"]); set => SetParentRow(value, Table.ParentRelations["FK_Users_UserGroupAppSettings"]); }
        }

        public partial class highestAccessRightDataTable : TypedDataTable<highestAccessRightRow>
        {
            public highestAccessRightDataTable() : base("highestAccessRight", builder => new highestAccessRightRow(builder))
            {
                DataColumn c_userId = Columns.Add("userId", typeof(long));
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_highestAccess = Columns.Add("highestAccess", typeof(string));
            }

            public DataColumn userIdColumn => Columns["userId"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn highestAccessColumn => Columns["highestAccess"];
            public highestAccessRightRow NewhighestAccessRightRow() => (highestAccessRightRow)NewRow();
            public void AddhighestAccessRightRow(highestAccessRightRow row) => Rows.Add(row);
        }

        public partial class highestAccessRightRow : DataRow
        {
            internal highestAccessRightRow(DataRowBuilder builder) : base(builder) { }
            private highestAccessRightDataTable TypedTable => (highestAccessRightDataTable)Table;
            public long userId { get => (long)this[TypedTable.userIdColumn]; set => this[TypedTable.userIdColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public string highestAccess { get => (string)this[TypedTable.highestAccessColumn]; set => this[TypedTable.highestAccessColumn] = value; }
        }
    }
}
