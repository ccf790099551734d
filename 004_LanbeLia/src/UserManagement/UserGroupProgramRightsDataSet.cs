// Typed DataSet UserGroupProgramRightsDataSet: a user's or group's settings and security rights
// for one application, as UserSecuritySetup.LoadDetails fills it from the admin database (its .xsd
// was not part of the first commit). The adapters add the remaining columns of each table.
using System;
using System.Data;
using MelveTor.DataSets;

namespace LanbeLia.UserManagement
{
    [Serializable]
    public partial class UserGroupProgramRightsDataSet : DataSet
    {
        public UserGroupProgramRightsDataSet()
        {
            DataSetName = "UserGroupProgramRightsDataSet";
            Tables.Add(new UserGroupAppSettingsDataTable());
            Tables.Add(new SecurityRightCatsDataTable());
            Tables.Add(new SecurityRightsTempDataTable());
            Relations.Add("SecurityRightCats_SecurityRightsTemp", SecurityRightCats.Columns["categoryId"], SecurityRightsTemp.Columns["categoryID"], false);
        }

        public UserGroupAppSettingsDataTable UserGroupAppSettings => (UserGroupAppSettingsDataTable)Tables["UserGroupAppSettings"];

        public SecurityRightCatsDataTable SecurityRightCats => (SecurityRightCatsDataTable)Tables["SecurityRightCats"];

        public SecurityRightsTempDataTable SecurityRightsTemp => (SecurityRightsTempDataTable)Tables["SecurityRightsTemp"];

        public partial class UserGroupAppSettingsDataTable : TypedDataTable<UserGroupAppSettingsRow>
        {
            public UserGroupAppSettingsDataTable() : base("UserGroupAppSettings", builder => new UserGroupAppSettingsRow(builder))
            {
                Columns.Add("userOrGroup", typeof(bool));
                Columns.Add("userOrGroupID", typeof(int));
                Columns.Add("application", typeof(int));
                Columns.Add("securityAccess", typeof(int));
                Columns.Add("databaseName", typeof(string));
                Columns.Add("allowAutoLogin", typeof(bool));
            }

            public UserGroupAppSettingsRow AddUserGroupAppSettingsRow(bool userOrGroup, int userOrGroupID, int application, int securityAccess, string databaseName, bool allowAutoLogin)
            {
                UserGroupAppSettingsRow row = (UserGroupAppSettingsRow)NewRow();
                row["userOrGroup"] = userOrGroup;
                row["userOrGroupID"] = userOrGroupID;
                row["application"] = application;
                row["securityAccess"] = securityAccess;
                row["databaseName"] = databaseName;
                row["allowAutoLogin"] = allowAutoLogin;
                Rows.Add(row);
                return row;
            }
        }

        public partial class UserGroupAppSettingsRow : DataRow
        {
            internal UserGroupAppSettingsRow(DataRowBuilder builder) : base(builder) { }

            public int securityAccess { get => (int)this["securityAccess"]; set => this["securityAccess"] = value; }
        }

        public partial class SecurityRightCatsDataTable : TypedDataTable<SecurityRightCatsRow>
        {
            public SecurityRightCatsDataTable() : base("SecurityRightCats", builder => new SecurityRightCatsRow(builder))
            {
                Columns.Add("categoryId", typeof(int));
                Columns.Add("categoryText", typeof(string));
            }
        }

        public partial class SecurityRightCatsRow : DataRow
        {
            internal SecurityRightCatsRow(DataRowBuilder builder) : base(builder) { }
        }

        public partial class SecurityRightsTempDataTable : TypedDataTable<SecurityRightsTempRow>
        {
            public SecurityRightsTempDataTable() : base("SecurityRightsTemp", builder => new SecurityRightsTempRow(builder))
            {
                Columns.Add("securityID", typeof(int));
                Columns.Add("categoryID", typeof(int));
                Columns.Add("description", typeof(string));
                Columns.Add("hasAccess", typeof(bool));
                Columns.Add("groupHasAccess", typeof(int));
            }

            public void RemoveSecurityRightsTempRow(SecurityRightsTempRow row) => Rows.Remove(row);
        }

        public partial class SecurityRightsTempRow : DataRow
        {
            internal SecurityRightsTempRow(DataRowBuilder builder) : base(builder) { }

            public int securityID { get => (int)this["securityID"]; set => this["securityID"] = value; }
            public int categoryID { get => (int)this["categoryID"]; set => this["categoryID"] = value; }
            public string description { get => IsNull("description") ? string.Empty : (string)this["description"]; set => this["description"] = value; }
            /// <summary>1 when a group the user belongs to grants the right.</summary>
            public int groupHasAccess { get => IsNull("groupHasAccess") ? 0 : (int)this["groupHasAccess"]; set => this["groupHasAccess"] = value; }
        }
    }
}
