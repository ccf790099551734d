// Typed DataSet DepartmentAccessDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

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
        }

        public partial class UserGLAccessDataTable : TypedDataTable<UserGLAccessRow>
        {
            public UserGLAccessDataTable() : base("UserGLAccess", builder => new UserGLAccessRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userID = Columns.Add("userID", typeof(long));
                DataColumn c_AccountListGrantsAccess = Columns.Add("AccountListGrantsAccess", typeof(short));
                DataColumn c_ProjectListGrantsAccess = Columns.Add("ProjectListGrantsAccess", typeof(short));
                DataColumn c_fundAccessFrom = Columns.Add("fundAccessFrom", typeof(string));
                DataColumn c_fundAccessTo = Columns.Add("fundAccessTo", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userIDColumn => Columns["userID"];
            public DataColumn AccountListGrantsAccessColumn => Columns["AccountListGrantsAccess"];
            public DataColumn ProjectListGrantsAccessColumn => Columns["ProjectListGrantsAccess"];
            public DataColumn fundAccessFromColumn => Columns["fundAccessFrom"];
            public DataColumn fundAccessToColumn => Columns["fundAccessTo"];
            public UserGLAccessRow NewUserGLAccessRow() => (UserGLAccessRow)NewRow();
            public void AddUserGLAccessRow(UserGLAccessRow row) => Rows.Add(row);
            public UserGLAccessRow FindByid(long id) => (UserGLAccessRow)Rows.Find(new object[] { id });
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

        public partial class UserGLAccessFiltersDataTable : TypedDataTable<UserGLAccessFiltersRow>
        {
            public UserGLAccessFiltersDataTable() : base("UserGLAccessFilters", builder => new UserGLAccessFiltersRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userID = Columns.Add("userID", typeof(long));
                DataColumn c_filterType = Columns.Add("filterType", typeof(int));
                DataColumn c_fromValue = Columns.Add("fromValue", typeof(string));
                DataColumn c_toValue = Columns.Add("toValue", typeof(string));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userIDColumn => Columns["userID"];
            public DataColumn filterTypeColumn => Columns["filterType"];
            public DataColumn fromValueColumn => Columns["fromValue"];
            public DataColumn toValueColumn => Columns["toValue"];
            public UserGLAccessFiltersRow NewUserGLAccessFiltersRow() => (UserGLAccessFiltersRow)NewRow();
            public void AddUserGLAccessFiltersRow(UserGLAccessFiltersRow row) => Rows.Add(row);
            public UserGLAccessFiltersRow FindByid(long id) => (UserGLAccessFiltersRow)Rows.Find(new object[] { id });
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

        public partial class UserRightsDataTable : TypedDataTable<UserRightsRow>
        {
            public UserRightsDataTable() : base("UserRights", builder => new UserRightsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public UserRightsRow NewUserRightsRow() => (UserRightsRow)NewRow();
            public void AddUserRightsRow(UserRightsRow row) => Rows.Add(row);
            public UserRightsRow FindByid(long id) => (UserRightsRow)Rows.Find(new object[] { id });
        }

        public partial class UserRightsRow : DataRow
        {
            internal UserRightsRow(DataRowBuilder builder) : base(builder) { }
            private UserRightsDataTable TypedTable => (UserRightsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
        }

        public partial class UserGroupAppSettingsDataTable : TypedDataTable<UserGroupAppSettingsRow>
        {
            public UserGroupAppSettingsDataTable() : base("UserGroupAppSettings", builder => new UserGroupAppSettingsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_userOrGroup = Columns.Add("userOrGroup", typeof(bool));
                DataColumn c_userOrGroupID = Columns.Add("userOrGroupID", typeof(long));
                DataColumn c_securityAccess = Columns.Add("securityAccess", typeof(int));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn userOrGroupColumn => Columns["userOrGroup"];
            public DataColumn userOrGroupIDColumn => Columns["userOrGroupID"];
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
            public int securityAccess { get => (int)this[TypedTable.securityAccessColumn]; set => this[TypedTable.securityAccessColumn] = value; }
        }

        public partial class GroupsDataTable : TypedDataTable<GroupsRow>
        {
            public GroupsDataTable() : base("Groups", builder => new GroupsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                DataColumn c_isAppSpecificGroup = Columns.Add("isAppSpecificGroup", typeof(short));
                DataColumn c_appSpecificGroupApplication = Columns.Add("appSpecificGroupApplication", typeof(int));
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn isAppSpecificGroupColumn => Columns["isAppSpecificGroup"];
            public DataColumn appSpecificGroupApplicationColumn => Columns["appSpecificGroupApplication"];
            public GroupsRow NewGroupsRow() => (GroupsRow)NewRow();
            public void AddGroupsRow(GroupsRow row) => Rows.Add(row);
            public GroupsRow FindByid(long id) => (GroupsRow)Rows.Find(new object[] { id });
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
