// Typed DataSet DepartmentAccessDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.Security.GLSecurity
{
    [Serializable]
    public partial class DepartmentAccessDataSet : DataSet
    {
        public DepartmentAccessDataSet()
        {
            DataSetName = "DepartmentAccessDataSet";
            Tables.Add(new UsersDataTable());
            Tables.Add(new UserGLAccessDataTable());
            Tables.Add(new UserGLAccessFiltersDataTable());
            Tables.Add(new UserRightsDataTable());
            Tables.Add(new UserGroupAppSettingsDataTable());
            Tables.Add(new GroupsDataTable());
        }

        public UsersDataTable Users => (UsersDataTable)Tables["Users"];
        public UserGLAccessDataTable UserGLAccess => (UserGLAccessDataTable)Tables["UserGLAccess"];
        public UserGLAccessFiltersDataTable UserGLAccessFilters => (UserGLAccessFiltersDataTable)Tables["UserGLAccessFilters"];
        public UserRightsDataTable UserRights => (UserRightsDataTable)Tables["UserRights"];
        public UserGroupAppSettingsDataTable UserGroupAppSettings => (UserGroupAppSettingsDataTable)Tables["UserGroupAppSettings"];
        public GroupsDataTable Groups => (GroupsDataTable)Tables["Groups"];

        public partial class UsersDataTable : TypedTableBase<UsersRow>
        {
            public UsersDataTable()
            {
                TableName = "Users";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_enterpriseAdmin = Columns.Add("enterpriseAdmin", typeof(bool));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public UsersRow this[int index] => (UsersRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn enterpriseAdminColumn => Columns["enterpriseAdmin"];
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
            public bool enterpriseAdmin { get => (bool)this[TypedTable.enterpriseAdminColumn]; set => this[TypedTable.enterpriseAdminColumn] = value; }
        }

        public partial class UserGLAccessDataTable : TypedTableBase<UserGLAccessRow>
        {
            public UserGLAccessDataTable()
            {
                TableName = "UserGLAccess";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userID = Columns.Add("userID", typeof(long));
                DataColumn c_AccountListGrantsAccess = Columns.Add("AccountListGrantsAccess", typeof(short));
                DataColumn c_ProjectListGrantsAccess = Columns.Add("ProjectListGrantsAccess", typeof(short));
                DataColumn c_fundAccessFrom = Columns.Add("fundAccessFrom", typeof(string));
                DataColumn c_fundAccessTo = Columns.Add("fundAccessTo", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public UserGLAccessRow this[int index] => (UserGLAccessRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn userIDColumn => Columns["userID"];
            public DataColumn AccountListGrantsAccessColumn => Columns["AccountListGrantsAccess"];
            public DataColumn ProjectListGrantsAccessColumn => Columns["ProjectListGrantsAccess"];
            public DataColumn fundAccessFromColumn => Columns["fundAccessFrom"];
            public DataColumn fundAccessToColumn => Columns["fundAccessTo"];
            public UserGLAccessRow NewUserGLAccessRow() => (UserGLAccessRow)NewRow();
            public void AddUserGLAccessRow(UserGLAccessRow row) => Rows.Add(row);
            public UserGLAccessRow FindByid(long id) => (UserGLAccessRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new UserGLAccessDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UserGLAccessRow(builder);
            protected override Type GetRowType() => typeof(UserGLAccessRow);
        }

        public partial class UserGLAccessRow : DataRow
        {
            internal UserGLAccessRow(DataRowBuilder builder) : base(builder) { }
            private UserGLAccessDataTable TypedTable => (UserGLAccessDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long userID { get => (long)this[TypedTable.userIDColumn]; set => this[TypedTable.userIDColumn] = value; }
            public short AccountListGrantsAccess { get => (short)this[TypedTable.AccountListGrantsAccessColumn]; set => this[TypedTable.AccountListGrantsAccessColumn] = value; }
            public short ProjectListGrantsAccess { get => (short)this[TypedTable.ProjectListGrantsAccessColumn]; set => this[TypedTable.ProjectListGrantsAccessColumn] = value; }
            public string fundAccessFrom { get => (string)this[TypedTable.fundAccessFromColumn]; set => this[TypedTable.fundAccessFromColumn] = value; }
            public string fundAccessTo { get => (string)this[TypedTable.fundAccessToColumn]; set => this[TypedTable.fundAccessToColumn] = value; }
        }

        public partial class UserGLAccessFiltersDataTable : TypedTableBase<UserGLAccessFiltersRow>
        {
            public UserGLAccessFiltersDataTable()
            {
                TableName = "UserGLAccessFilters";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userID = Columns.Add("userID", typeof(long));
                DataColumn c_filterType = Columns.Add("filterType", typeof(int));
                DataColumn c_fromValue = Columns.Add("fromValue", typeof(string));
                DataColumn c_toValue = Columns.Add("toValue", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public UserGLAccessFiltersRow this[int index] => (UserGLAccessFiltersRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn userIDColumn => Columns["userID"];
            public DataColumn filterTypeColumn => Columns["filterType"];
            public DataColumn fromValueColumn => Columns["fromValue"];
            public DataColumn toValueColumn => Columns["toValue"];
            public UserGLAccessFiltersRow NewUserGLAccessFiltersRow() => (UserGLAccessFiltersRow)NewRow();
            public void AddUserGLAccessFiltersRow(UserGLAccessFiltersRow row) => Rows.Add(row);
            public UserGLAccessFiltersRow FindByid(long id) => (UserGLAccessFiltersRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new UserGLAccessFiltersDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UserGLAccessFiltersRow(builder);
            protected override Type GetRowType() => typeof(UserGLAccessFiltersRow);
        }

        public partial class UserGLAccessFiltersRow : DataRow
        {
            internal UserGLAccessFiltersRow(DataRowBuilder builder) : base(builder) { }
            private UserGLAccessFiltersDataTable TypedTable => (UserGLAccessFiltersDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long userID { get => (long)this[TypedTable.userIDColumn]; set => this[TypedTable.userIDColumn] = value; }
            public int filterType { get => (int)this[TypedTable.filterTypeColumn]; set => this[TypedTable.filterTypeColumn] = value; }
            public string fromValue { get => (string)this[TypedTable.fromValueColumn]; set => this[TypedTable.fromValueColumn] = value; }
            public string toValue { get => (string)this[TypedTable.toValueColumn]; set => this[TypedTable.toValueColumn] = value; }
        }

        public partial class UserRightsDataTable : TypedTableBase<UserRightsRow>
        {
            public UserRightsDataTable()
            {
                TableName = "UserRights";
                DataColumn c_id = Columns.Add("id", typeof(long));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public UserRightsRow this[int index] => (UserRightsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public UserRightsRow NewUserRightsRow() => (UserRightsRow)NewRow();
            public void AddUserRightsRow(UserRightsRow row) => Rows.Add(row);
            public UserRightsRow FindByid(long id) => (UserRightsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new UserRightsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UserRightsRow(builder);
            protected override Type GetRowType() => typeof(UserRightsRow);
        }

        public partial class UserRightsRow : DataRow
        {
            internal UserRightsRow(DataRowBuilder builder) : base(builder) { }
            private UserRightsDataTable TypedTable => (UserRightsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
        }

        public partial class UserGroupAppSettingsDataTable : TypedTableBase<UserGroupAppSettingsRow>
        {
            public UserGroupAppSettingsDataTable()
            {
                TableName = "UserGroupAppSettings";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userOrGroup = Columns.Add("userOrGroup", typeof(bool));
                DataColumn c_userOrGroupID = Columns.Add("userOrGroupID", typeof(long));
                DataColumn c_securityAccess = Columns.Add("securityAccess", typeof(int));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public UserGroupAppSettingsRow this[int index] => (UserGroupAppSettingsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn userOrGroupColumn => Columns["userOrGroup"];
            public DataColumn userOrGroupIDColumn => Columns["userOrGroupID"];
            public DataColumn securityAccessColumn => Columns["securityAccess"];
            public UserGroupAppSettingsRow NewUserGroupAppSettingsRow() => (UserGroupAppSettingsRow)NewRow();
            public void AddUserGroupAppSettingsRow(UserGroupAppSettingsRow row) => Rows.Add(row);
            public UserGroupAppSettingsRow FindByid(long id) => (UserGroupAppSettingsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new UserGroupAppSettingsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UserGroupAppSettingsRow(builder);
            protected override Type GetRowType() => typeof(UserGroupAppSettingsRow);
        }

        public partial class UserGroupAppSettingsRow : DataRow
        {
            internal UserGroupAppSettingsRow(DataRowBuilder builder) : base(builder) { }
            private UserGroupAppSettingsDataTable TypedTable => (UserGroupAppSettingsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public bool userOrGroup { get => (bool)this[TypedTable.userOrGroupColumn]; set => this[TypedTable.userOrGroupColumn] = value; }
            public long userOrGroupID { get => (long)this[TypedTable.userOrGroupIDColumn]; set => this[TypedTable.userOrGroupIDColumn] = value; }
            public int securityAccess { get => (int)this[TypedTable.securityAccessColumn]; set => this[TypedTable.securityAccessColumn] = value; }
        }

        public partial class GroupsDataTable : TypedTableBase<GroupsRow>
        {
            public GroupsDataTable()
            {
                TableName = "Groups";
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_isAppSpecificGroup = Columns.Add("isAppSpecificGroup", typeof(short));
                DataColumn c_appSpecificGroupApplication = Columns.Add("appSpecificGroupApplication", typeof(int));
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public GroupsRow this[int index] => (GroupsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn isAppSpecificGroupColumn => Columns["isAppSpecificGroup"];
            public DataColumn appSpecificGroupApplicationColumn => Columns["appSpecificGroupApplication"];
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
            public short isAppSpecificGroup { get => (short)this[TypedTable.isAppSpecificGroupColumn]; set => this[TypedTable.isAppSpecificGroupColumn] = value; }
            public int appSpecificGroupApplication { get => (int)this[TypedTable.appSpecificGroupApplicationColumn]; set => this[TypedTable.appSpecificGroupApplicationColumn] = value; }
        }
    }
}
