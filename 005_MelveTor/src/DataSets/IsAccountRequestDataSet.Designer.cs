// Typed DataSet IsAccountRequestDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Web.DataSets
{
    [Serializable]
    public partial class IsAccountRequestDataSet : DataSet
    {
        public IsAccountRequestDataSet()
        {
            DataSetName = "IsAccountRequestDataSet";
            Tables.Add(new IsAccountRequestDataTable());
            Tables.Add(new IsAccountRequestOptionsDataTable());
            Tables.Add(new IsAccountRequestResultDataTable());
            Tables.Add(new IsUnitGroupsDataTable());
        }

        public IsAccountRequestDataTable IsAccountRequest => (IsAccountRequestDataTable)Tables["IsAccountRequest"];
        public IsAccountRequestOptionsDataTable IsAccountRequestOptions => (IsAccountRequestOptionsDataTable)Tables["IsAccountRequestOptions"];
        public IsAccountRequestResultDataTable IsAccountRequestResult => (IsAccountRequestResultDataTable)Tables["IsAccountRequestResult"];
        public IsUnitGroupsDataTable IsUnitGroups => (IsUnitGroupsDataTable)Tables["IsUnitGroups"];

        public partial class IsAccountRequestDataTable : TypedDataTable<IsAccountRequestRow>
        {
            public IsAccountRequestDataTable() : base("IsAccountRequest", builder => new IsAccountRequestRow(builder))
            {
                DataColumn c_recordId = Columns.Add("recordId", typeof(long));
                DataColumn c_userName = Columns.Add("userName", typeof(string));
                DataColumn c_fullName = Columns.Add("fullName", typeof(string));
                DataColumn c_password = Columns.Add("password", typeof(string));
                DataColumn c_emailAddress = Columns.Add("emailAddress", typeof(string));
                DataColumn c_GroupID = Columns.Add("GroupID", typeof(int));
                DataColumn c_existingNORDEVEXUserName = Columns.Add("existingNORDEVEXUserName", typeof(string));
                c_existingNORDEVEXUserName.DefaultValue = "";
                DataColumn c_readyForCreation = Columns.Add("readyForCreation", typeof(bool));
                c_readyForCreation.DefaultValue = false;
                DataColumn c_result = Columns.Add("result", typeof(string));
            }

            public DataColumn recordIdColumn => Columns["recordId"];
            public DataColumn userNameColumn => Columns["userName"];
            public DataColumn fullNameColumn => Columns["fullName"];
            public DataColumn passwordColumn => Columns["password"];
            public DataColumn emailAddressColumn => Columns["emailAddress"];
            public DataColumn GroupIDColumn => Columns["GroupID"];
            public DataColumn existingNORDEVEXUserNameColumn => Columns["existingNORDEVEXUserName"];
            public DataColumn readyForCreationColumn => Columns["readyForCreation"];
            public DataColumn resultColumn => Columns["result"];
            public IsAccountRequestRow NewIsAccountRequestRow() => (IsAccountRequestRow)NewRow();
            public void AddIsAccountRequestRow(IsAccountRequestRow row) => Rows.Add(row);
        }

        public partial class IsAccountRequestRow : DataRow
        {
            internal IsAccountRequestRow(DataRowBuilder builder) : base(builder) { }
            private IsAccountRequestDataTable TypedTable => (IsAccountRequestDataTable)Table;
            public long recordId { get => (long)this[TypedTable.recordIdColumn]; set => this[TypedTable.recordIdColumn] = value; }
            public string userName { get => (string)this[TypedTable.userNameColumn]; set => this[TypedTable.userNameColumn] = value; }
            public string fullName { get => (string)this[TypedTable.fullNameColumn]; set => this[TypedTable.fullNameColumn] = value; }
            public string password { get => (string)this[TypedTable.passwordColumn]; set => this[TypedTable.passwordColumn] = value; }
            public string emailAddress { get => (string)this[TypedTable.emailAddressColumn]; set => this[TypedTable.emailAddressColumn] = value; }
            public int GroupID { get => (int)this[TypedTable.GroupIDColumn]; set => this[TypedTable.GroupIDColumn] = value; }
            public string existingNORDEVEXUserName { get => (string)this[TypedTable.existingNORDEVEXUserNameColumn]; set => this[TypedTable.existingNORDEVEXUserNameColumn] = value; }
            public bool readyForCreation { get => (bool)this[TypedTable.readyForCreationColumn]; set => this[TypedTable.readyForCreationColumn] = value; }
            public string result { get => (string)this[TypedTable.resultColumn]; set => this[TypedTable.resultColumn] = value; }
        }

        public partial class IsAccountRequestOptionsDataTable : TypedDataTable<IsAccountRequestOptionsRow>
        {
            public IsAccountRequestOptionsDataTable() : base("IsAccountRequestOptions", builder => new IsAccountRequestOptionsRow(builder))
            {
                DataColumn c_unitId = Columns.Add("unitId", typeof(int));
                c_unitId.DefaultValue = 0;
                DataColumn c_previewOnly = Columns.Add("previewOnly", typeof(bool));
                c_previewOnly.DefaultValue = false;
                DataColumn c_addPermissionsForPayroll = Columns.Add("addPermissionsForPayroll", typeof(bool));
                c_addPermissionsForPayroll.DefaultValue = false;
                DataColumn c_massCreateAccounts = Columns.Add("massCreateAccounts", typeof(int));
                c_massCreateAccounts.DefaultValue = 0;
                DataColumn c_retrieveGroupNames = Columns.Add("retrieveGroupNames", typeof(int));
                c_retrieveGroupNames.DefaultValue = 0;
                DataColumn c_retrieveOnlyUnlinkedUsers = Columns.Add("retrieveOnlyUnlinkedUsers", typeof(int));
                c_retrieveOnlyUnlinkedUsers.DefaultValue = 0;
                DataColumn c_setGroupMembershipOnly = Columns.Add("setGroupMembershipOnly", typeof(int));
                c_setGroupMembershipOnly.DefaultValue = 0;
                DataColumn c_retrieveUserGroupMembership = Columns.Add("retrieveUserGroupMembership", typeof(int));
                c_retrieveUserGroupMembership.DefaultValue = 0;
                Columns.Add("sendRegistrationEmails", typeof(bool)).DefaultValue = true;
                Columns.Add("alternateEmailForRegistrations", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("useAlternateEmailForRegistrations", typeof(bool)).DefaultValue = false;
            }

            public DataColumn unitIdColumn => Columns["unitId"];
            public DataColumn previewOnlyColumn => Columns["previewOnly"];
            public DataColumn addPermissionsForPayrollColumn => Columns["addPermissionsForPayroll"];
            public DataColumn massCreateAccountsColumn => Columns["massCreateAccounts"];
            public DataColumn retrieveGroupNamesColumn => Columns["retrieveGroupNames"];
            public DataColumn retrieveOnlyUnlinkedUsersColumn => Columns["retrieveOnlyUnlinkedUsers"];
            public DataColumn setGroupMembershipOnlyColumn => Columns["setGroupMembershipOnly"];
            public DataColumn retrieveUserGroupMembershipColumn => Columns["retrieveUserGroupMembership"];
            public IsAccountRequestOptionsRow NewIsAccountRequestOptionsRow() => (IsAccountRequestOptionsRow)NewRow();
            public void AddIsAccountRequestOptionsRow(IsAccountRequestOptionsRow row) => Rows.Add(row);

            /// <summary>The one row of request options, added with its defaults when the table has none.</summary>
            public IsAccountRequestOptionsRow GetOptionsRow()
            {
                if (Rows.Count == 0)
                {
                    AddIsAccountRequestOptionsRow(NewIsAccountRequestOptionsRow());
                }

                return (IsAccountRequestOptionsRow)Rows[0];
            }
        }

        public partial class IsAccountRequestOptionsRow : DataRow
        {
            internal IsAccountRequestOptionsRow(DataRowBuilder builder) : base(builder) { }
            private IsAccountRequestOptionsDataTable TypedTable => (IsAccountRequestOptionsDataTable)Table;
            public int unitId { get => (int)this[TypedTable.unitIdColumn]; set => this[TypedTable.unitIdColumn] = value; }
            public bool previewOnly { get => (bool)this[TypedTable.previewOnlyColumn]; set => this[TypedTable.previewOnlyColumn] = value; }
            public bool addPermissionsForPayroll { get => (bool)this[TypedTable.addPermissionsForPayrollColumn]; set => this[TypedTable.addPermissionsForPayrollColumn] = value; }
            public int massCreateAccounts { get => (int)this[TypedTable.massCreateAccountsColumn]; set => this[TypedTable.massCreateAccountsColumn] = value; }
            public int retrieveGroupNames { get => (int)this[TypedTable.retrieveGroupNamesColumn]; set => this[TypedTable.retrieveGroupNamesColumn] = value; }
            public int retrieveOnlyUnlinkedUsers { get => (int)this[TypedTable.retrieveOnlyUnlinkedUsersColumn]; set => this[TypedTable.retrieveOnlyUnlinkedUsersColumn] = value; }
            public int setGroupMembershipOnly { get => (int)this[TypedTable.setGroupMembershipOnlyColumn]; set => this[TypedTable.setGroupMembershipOnlyColumn] = value; }
            public int retrieveUserGroupMembership { get => (int)this[TypedTable.retrieveUserGroupMembershipColumn]; set => this[TypedTable.retrieveUserGroupMembershipColumn] = value; }
            public bool sendRegistrationEmails { get => (bool)this["sendRegistrationEmails"]; set => this["sendRegistrationEmails"] = value; }
            public string alternateEmailForRegistrations { get => this["alternateEmailForRegistrations"] as string; set => this["alternateEmailForRegistrations"] = value; }
            public bool useAlternateEmailForRegistrations { get => (bool)this["useAlternateEmailForRegistrations"]; set => this["useAlternateEmailForRegistrations"] = value; }
        }

        public partial class IsAccountRequestResultDataTable : TypedDataTable<IsAccountRequestResultRow>
        {
            public IsAccountRequestResultDataTable() : base("IsAccountRequestResult", builder => new IsAccountRequestResultRow(builder))
            {
                DataColumn c_successful = Columns.Add("successful", typeof(bool));
                DataColumn c_message = Columns.Add("message", typeof(string));
                DataColumn c_recordsInserted = Columns.Add("recordsInserted", typeof(long));
            }

            public DataColumn successfulColumn => Columns["successful"];
            public DataColumn messageColumn => Columns["message"];
            public DataColumn recordsInsertedColumn => Columns["recordsInserted"];
            public IsAccountRequestResultRow NewIsAccountRequestResultRow() => (IsAccountRequestResultRow)NewRow();
            public void AddIsAccountRequestResultRow(IsAccountRequestResultRow row) => Rows.Add(row);
        }

        public partial class IsAccountRequestResultRow : DataRow
        {
            internal IsAccountRequestResultRow(DataRowBuilder builder) : base(builder) { }
            private IsAccountRequestResultDataTable TypedTable => (IsAccountRequestResultDataTable)Table;
            public bool successful { get => (bool)this[TypedTable.successfulColumn]; set => this[TypedTable.successfulColumn] = value; }
            public string message { get => (string)this[TypedTable.messageColumn]; set => this[TypedTable.messageColumn] = value; }
            public long recordsInserted { get => (long)this[TypedTable.recordsInsertedColumn]; set => this[TypedTable.recordsInsertedColumn] = value; }
        }

        public partial class IsUnitGroupsDataTable : TypedDataTable<IsUnitGroupsRow>
        {
            public IsUnitGroupsDataTable() : base("IsUnitGroups", builder => new IsUnitGroupsRow(builder))
            {
                DataColumn c_GroupID = Columns.Add("GroupID", typeof(int));
                DataColumn c_GroupName = Columns.Add("GroupName", typeof(string));
                DataColumn c_isDefaultGroupForCurrentApp = Columns.Add("isDefaultGroupForCurrentApp", typeof(int));
            }

            public DataColumn GroupIDColumn => Columns["GroupID"];
            public DataColumn GroupNameColumn => Columns["GroupName"];
            public DataColumn isDefaultGroupForCurrentAppColumn => Columns["isDefaultGroupForCurrentApp"];
            public IsUnitGroupsRow NewIsUnitGroupsRow() => (IsUnitGroupsRow)NewRow();
            public void AddIsUnitGroupsRow(IsUnitGroupsRow row) => Rows.Add(row);
        }

        public partial class IsUnitGroupsRow : DataRow
        {
            internal IsUnitGroupsRow(DataRowBuilder builder) : base(builder) { }
            private IsUnitGroupsDataTable TypedTable => (IsUnitGroupsDataTable)Table;
            public int GroupID { get => (int)this[TypedTable.GroupIDColumn]; set => this[TypedTable.GroupIDColumn] = value; }
            public string GroupName { get => (string)this[TypedTable.GroupNameColumn]; set => this[TypedTable.GroupNameColumn] = value; }
            public int isDefaultGroupForCurrentApp { get => (int)this[TypedTable.isDefaultGroupForCurrentAppColumn]; set => this[TypedTable.isDefaultGroupForCurrentAppColumn] = value; }
        }
    }
}
