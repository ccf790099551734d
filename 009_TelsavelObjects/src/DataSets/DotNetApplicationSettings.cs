using System;
using System.Data;

namespace Telsavel.Objects.DataSets
{
    /// <summary>
    /// Typed settings set of the real-time service, kept in UnitSettings.xml: the units, each unit's
    /// application database rows, the remote site (address, port, DLL folder, e-mail) and the error
    /// e-mail addresses. Null strings read as empty and null values as their default.
    /// </summary>
    public class DotNetApplicationSettings : DataSet
    {
        /// <summary>
        /// Both row accessors look the relation up by this name, so it must match the name given to
        /// Relations.Add below.
        /// </summary>
        public const string UnitApplicationSettingsRelation = "FK_Unit_ApplicationSettings";

        public UnitDataTable Unit { get; private set; }
        public ApplicationSettingsDataTable ApplicationSettings { get; private set; }
        public RemoteSiteDataTable RemoteSite { get; private set; }
        public ErrorEmailAddressesDataTable ErrorEmailAddresses { get; private set; }

        public DotNetApplicationSettings()
        {
            DataSetName = "DotNetApplicationSettings";
            // All four tables must already belong to this set before the relation is added,
            // because a relation over tables outside the set is rejected.
            Tables.Add(Unit = new UnitDataTable());
            Tables.Add(ApplicationSettings = new ApplicationSettingsDataTable());
            Tables.Add(RemoteSite = new RemoteSiteDataTable());
            Tables.Add(ErrorEmailAddresses = new ErrorEmailAddressesDataTable());
            // No constraint: application rows of a lost unit stay readable, so they can be recovered.
            Relations.Add(UnitApplicationSettingsRelation, Unit.UnitIdColumn, ApplicationSettings.UnitIdColumn, false);
        }

        /// <summary>
        /// Base for the typed tables: columns are passed as name/type pairs, e.g. ("UnitId",
        /// typeof(int), "UnitName", typeof(string)) gives two columns. An odd count throws
        /// IndexOutOfRangeException, and a pair in the wrong order throws InvalidCastException.
        /// </summary>
        public abstract class SettingsTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected SettingsTable(string tableName, params object[] columns)
            {
                TableName = tableName;
                for (int i = 0; i < columns.Length; i += 2)
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }

            /// <summary>
            /// Rows.Count also counts rows marked deleted until AcceptChanges, and reading a field
            /// of such a row throws DeletedRowInaccessibleException.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>
            /// DataTable builds the arrays that GetChildRows returns from this type, which is why
            /// the casts to typed row arrays, as in GetApplicationSettingsRows, succeed.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }

        public abstract class SettingsRow : DataRow
        {
            protected SettingsRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// DBNull reads as an empty string, so a null value and an empty one look alike here;
            /// the Is...Null methods tell them apart.
            /// </summary>
            protected string GetString(string column) { return IsNull(column) ? string.Empty : (string)this[column]; }

            /// <summary>
            /// DBNull reads as default(T), e.g. 0 or false. The cast unboxes, so T must match the
            /// column type exactly; reading an int column as long throws InvalidCastException.
            /// </summary>
            protected T Get<T>(string column) { return IsNull(column) ? default(T) : (T)this[column]; }
        }

        public class UnitDataTable : SettingsTable<UnitRow>
        {
            public UnitDataTable() : base("Unit", "UnitId", typeof(int), "UnitName", typeof(string), "NORDEVEXUnitId", typeof(string),
                "UseAlternateLicenseInformation", typeof(bool), "AlternateLicenseFile", typeof(string),
                "RunSchemaUpdateOnStartupIfNecessary", typeof(bool), "HideUnusedApplications", typeof(bool),
                "DefaultAdminDatabaseServer", typeof(string), "DefaultAdminDatabaseName", typeof(string),
                "DefaultAdminUserName", typeof(string), "DefaultAdminPassword", typeof(string), "DefaultAdminDatabaseType", typeof(int))
            {
                // New units are numbered 1, 2, 3, and so on with the default step of 1.
                UnitIdColumn.AutoIncrement = true;
                UnitIdColumn.AutoIncrementSeed = 1;
                // As the key, UnitId must be unique and not null; adding a second row with an
                // existing UnitId throws ConstraintException.
                PrimaryKey = new[] { UnitIdColumn };
            }

            public DataColumn UnitIdColumn { get { return Columns["UnitId"]; } }
            public DataColumn HideUnusedApplicationsColumn { get { return Columns["HideUnusedApplications"]; } }

            /// <summary>
            /// The row is detached until AddUnitRow puts it into the table.
            /// </summary>
            public UnitRow NewUnitRow() { return (UnitRow)NewRow(); }
            public void AddUnitRow(UnitRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new UnitDataTable(); }
            /// <summary>
            /// Without this override NewRow and loading would create plain DataRows, and the casts
            /// to UnitRow would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UnitRow(builder); }
        }

        public class UnitRow : SettingsRow
        {
            internal UnitRow(DataRowBuilder builder) : base(builder) { }

            public int UnitId { get { return Get<int>("UnitId"); } set { this["UnitId"] = value; } }
            public string UnitName { get { return GetString("UnitName"); } set { this["UnitName"] = value; } }
            public string NORDEVEXUnitId { get { return GetString("NORDEVEXUnitId"); } set { this["NORDEVEXUnitId"] = value; } }
            public bool UseAlternateLicenseInformation { get { return Get<bool>("UseAlternateLicenseInformation"); } set { this["UseAlternateLicenseInformation"] = value; } }
            public string AlternateLicenseFile { get { return GetString("AlternateLicenseFile"); } set { this["AlternateLicenseFile"] = value; } }
            public bool RunSchemaUpdateOnStartupIfNecessary { get { return Get<bool>("RunSchemaUpdateOnStartupIfNecessary"); } set { this["RunSchemaUpdateOnStartupIfNecessary"] = value; } }
            public bool HideUnusedApplications { get { return Get<bool>("HideUnusedApplications"); } set { this["HideUnusedApplications"] = value; } }
            public string DefaultAdminDatabaseServer { get { return GetString("DefaultAdminDatabaseServer"); } set { this["DefaultAdminDatabaseServer"] = value; } }
            public string DefaultAdminDatabaseName { get { return GetString("DefaultAdminDatabaseName"); } set { this["DefaultAdminDatabaseName"] = value; } }
            public string DefaultAdminUserName { get { return GetString("DefaultAdminUserName"); } set { this["DefaultAdminUserName"] = value; } }
            public string DefaultAdminPassword { get { return GetString("DefaultAdminPassword"); } set { this["DefaultAdminPassword"] = value; } }
            public int DefaultAdminDatabaseType { get { return Get<int>("DefaultAdminDatabaseType"); } set { this["DefaultAdminDatabaseType"] = value; } }

            /// <summary>
            /// Getters return empty or default values for null, so these checks are the only way to
            /// see that a value was never set.
            /// </summary>
            public bool IsNORDEVEXUnitIdNull() { return IsNull("NORDEVEXUnitId"); }
            public bool IsUseAlternateLicenseInformationNull() { return IsNull("UseAlternateLicenseInformation"); }
            public bool IsAlternateLicenseFileNull() { return IsNull("AlternateLicenseFile"); }
            public bool IsRunSchemaUpdateOnStartupIfNecessaryNull() { return IsNull("RunSchemaUpdateOnStartupIfNecessary"); }
            public bool IsHideUnusedApplicationsNull() { return IsNull("HideUnusedApplications"); }

            public ApplicationSettingsRow[] GetApplicationSettingsRows()
            {
                // A unit without application rows gives an empty array. Application rows whose
                // UnitId matches no unit are never returned here.
                return (ApplicationSettingsRow[])GetChildRows(UnitApplicationSettingsRelation);
            }
        }

        public class ApplicationSettingsDataTable : SettingsTable<ApplicationSettingsRow>
        {
            /// <summary>
            /// This table has no key, so nothing stops two rows with the same UnitId and
            /// ApplicationId.
            /// </summary>
            public ApplicationSettingsDataTable() : base("ApplicationSettings", "UnitId", typeof(int), "ApplicationId", typeof(int),
                "ApplicationName", typeof(string), "DatabaseServer", typeof(string), "DatabaseName", typeof(string),
                "UserName", typeof(string), "Password", typeof(string), "DatabaseType", typeof(int),
                "AltDatabaseServer", typeof(string), "AltDatabaseName", typeof(string), "AltUserName", typeof(string), "AltPassword", typeof(string), "AltDatabaseType", typeof(int),
                "AdminDatabaseServer", typeof(string), "AdminDatabaseName", typeof(string), "AdminUserName", typeof(string), "AdminPassword", typeof(string),
                "AdminDatabaseType", typeof(int), "Disabled", typeof(bool), "UseOverrideDebugDLLsPath", typeof(int), "DebugDLLsPath", typeof(string))
            {
            }

            public DataColumn UnitIdColumn { get { return Columns["UnitId"]; } }
            public DataColumn ApplicationNameColumn { get { return Columns["ApplicationName"]; } }
            public DataColumn DatabaseNameColumn { get { return Columns["DatabaseName"]; } }

            public ApplicationSettingsRow NewApplicationSettingsRow() { return (ApplicationSettingsRow)NewRow(); }
            public void AddApplicationSettingsRow(ApplicationSettingsRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new ApplicationSettingsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ApplicationSettingsRow(builder); }
        }

        public class ApplicationSettingsRow : SettingsRow
        {
            internal ApplicationSettingsRow(DataRowBuilder builder) : base(builder) { }

            public int UnitId { get { return Get<int>("UnitId"); } set { this["UnitId"] = value; } }
            public int ApplicationId { get { return Get<int>("ApplicationId"); } set { this["ApplicationId"] = value; } }
            public string ApplicationName { get { return GetString("ApplicationName"); } set { this["ApplicationName"] = value; } }
            public string DatabaseServer { get { return GetString("DatabaseServer"); } set { this["DatabaseServer"] = value; } }
            public string DatabaseName { get { return GetString("DatabaseName"); } set { this["DatabaseName"] = value; } }
            public string UserName { get { return GetString("UserName"); } set { this["UserName"] = value; } }
            public string Password { get { return GetString("Password"); } set { this["Password"] = value; } }
            public int DatabaseType { get { return Get<int>("DatabaseType"); } set { this["DatabaseType"] = value; } }
            public string AltDatabaseServer { get { return GetString("AltDatabaseServer"); } set { this["AltDatabaseServer"] = value; } }
            public string AltDatabaseName { get { return GetString("AltDatabaseName"); } set { this["AltDatabaseName"] = value; } }
            public string AltUserName { get { return GetString("AltUserName"); } set { this["AltUserName"] = value; } }
            public string AltPassword { get { return GetString("AltPassword"); } set { this["AltPassword"] = value; } }
            public int AltDatabaseType { get { return Get<int>("AltDatabaseType"); } set { this["AltDatabaseType"] = value; } }
            public string AdminDatabaseServer { get { return GetString("AdminDatabaseServer"); } set { this["AdminDatabaseServer"] = value; } }
            public string AdminDatabaseName { get { return GetString("AdminDatabaseName"); } set { this["AdminDatabaseName"] = value; } }
            public string AdminUserName { get { return GetString("AdminUserName"); } set { this["AdminUserName"] = value; } }
            public string AdminPassword { get { return GetString("AdminPassword"); } set { this["AdminPassword"] = value; } }
            public int AdminDatabaseType { get { return Get<int>("AdminDatabaseType"); } set { this["AdminDatabaseType"] = value; } }
            public bool Disabled { get { return Get<bool>("Disabled"); } set { this["Disabled"] = value; } }
            public int UseOverrideDebugDLLsPath { get { return Get<int>("UseOverrideDebugDLLsPath"); } set { this["UseOverrideDebugDLLsPath"] = value; } }
            public string DebugDLLsPath { get { return GetString("DebugDLLsPath"); } set { this["DebugDLLsPath"] = value; } }

            /// <summary>
            /// Null when no unit has this UnitId, which the relation without a constraint allows.
            /// </summary>
            public UnitRow UnitRow { get { return (UnitRow)GetParentRow(UnitApplicationSettingsRelation); } }
        }

        public class RemoteSiteDataTable : SettingsTable<RemoteSiteRow>
        {
            /// <summary>
            /// No key is set, so nothing limits this table to a single row.
            /// </summary>
            public RemoteSiteDataTable() : base("RemoteSite", "IpAddress", typeof(string), "PortNumber", typeof(int),
                "DllLocation", typeof(string), "GetDLLsFromAdminDatabase", typeof(int), "DynamicIpAddress", typeof(string),
                "NotifyOnDynamicIpAddressChange", typeof(bool), "SendEmailOnStartupError", typeof(int), "EmailSystemType", typeof(int),
                "EmailSMTPServer", typeof(string), "EmailSMTPPort", typeof(int), "EmailSMTPFromAddress", typeof(string),
                "EmailSMTPFromName", typeof(string), "EmailSMTPUserName", typeof(string), "EmailSMTPPassword", typeof(string),
                "EmailSMTPUseCustomCredentials", typeof(bool), "EmailSMTPEnableSsl", typeof(bool))
            {
                // Setting a longer DynamicIpAddress throws ArgumentException.
                DynamicIpAddressColumn.MaxLength = 50;
            }

            public DataColumn DynamicIpAddressColumn { get { return Columns["DynamicIpAddress"]; } }
            public DataColumn NotifyOnDynamicIpAddressChangeColumn { get { return Columns["NotifyOnDynamicIpAddressChange"]; } }

            public RemoteSiteRow NewRemoteSiteRow() { return (RemoteSiteRow)NewRow(); }
            public void AddRemoteSiteRow(RemoteSiteRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new RemoteSiteDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RemoteSiteRow(builder); }
        }

        public class RemoteSiteRow : SettingsRow
        {
            internal RemoteSiteRow(DataRowBuilder builder) : base(builder) { }

            public string IpAddress { get { return GetString("IpAddress"); } set { this["IpAddress"] = value; } }
            /// <summary>
            /// A port that was never set reads as 0.
            /// </summary>
            public int PortNumber { get { return Get<int>("PortNumber"); } set { this["PortNumber"] = value; } }
            public string DllLocation { get { return GetString("DllLocation"); } set { this["DllLocation"] = value; } }
            public int GetDLLsFromAdminDatabase { get { return Get<int>("GetDLLsFromAdminDatabase"); } set { this["GetDLLsFromAdminDatabase"] = value; } }
            public string DynamicIpAddress { get { return GetString("DynamicIpAddress"); } set { this["DynamicIpAddress"] = value; } }
            public bool NotifyOnDynamicIpAddressChange { get { return Get<bool>("NotifyOnDynamicIpAddressChange"); } set { this["NotifyOnDynamicIpAddressChange"] = value; } }
            public int SendEmailOnStartupError { get { return Get<int>("SendEmailOnStartupError"); } set { this["SendEmailOnStartupError"] = value; } }
            public int EmailSystemType { get { return Get<int>("EmailSystemType"); } set { this["EmailSystemType"] = value; } }
            public string EmailSMTPServer { get { return GetString("EmailSMTPServer"); } set { this["EmailSMTPServer"] = value; } }
            public int EmailSMTPPort { get { return Get<int>("EmailSMTPPort"); } set { this["EmailSMTPPort"] = value; } }
            public string EmailSMTPFromAddress { get { return GetString("EmailSMTPFromAddress"); } set { this["EmailSMTPFromAddress"] = value; } }
            public string EmailSMTPFromName { get { return GetString("EmailSMTPFromName"); } set { this["EmailSMTPFromName"] = value; } }
            public string EmailSMTPUserName { get { return GetString("EmailSMTPUserName"); } set { this["EmailSMTPUserName"] = value; } }
            public string EmailSMTPPassword { get { return GetString("EmailSMTPPassword"); } set { this["EmailSMTPPassword"] = value; } }
            public bool EmailSMTPUseCustomCredentials { get { return Get<bool>("EmailSMTPUseCustomCredentials"); } set { this["EmailSMTPUseCustomCredentials"] = value; } }
            public bool EmailSMTPEnableSsl { get { return Get<bool>("EmailSMTPEnableSsl"); } set { this["EmailSMTPEnableSsl"] = value; } }

            public bool IsDllLocationNull() { return IsNull("DllLocation"); }
            public bool IsSendEmailOnStartupErrorNull() { return IsNull("SendEmailOnStartupError"); }
            public bool IsEmailSystemTypeNull() { return IsNull("EmailSystemType"); }
            public bool IsEmailSMTPServerNull() { return IsNull("EmailSMTPServer"); }
            public bool IsEmailSMTPPortNull() { return IsNull("EmailSMTPPort"); }
            public bool IsEmailSMTPFromAddressNull() { return IsNull("EmailSMTPFromAddress"); }
            public bool IsEmailSMTPFromNameNull() { return IsNull("EmailSMTPFromName"); }
            public bool IsEmailSMTPUserNameNull() { return IsNull("EmailSMTPUserName"); }
            public bool IsEmailSMTPPasswordNull() { return IsNull("EmailSMTPPassword"); }
            public bool IsEmailSMTPUseCustomCredentialsNull() { return IsNull("EmailSMTPUseCustomCredentials"); }
            public bool IsEmailSMTPEnableSslNull() { return IsNull("EmailSMTPEnableSsl"); }
        }

        public class ErrorEmailAddressesDataTable : SettingsTable<ErrorEmailAddressesRow>
        {
            public ErrorEmailAddressesDataTable() : base("ErrorEmailAddresses", "emailAddress", typeof(string)) { }

            protected override DataTable CreateInstance() { return new ErrorEmailAddressesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ErrorEmailAddressesRow(builder); }
        }

        public class ErrorEmailAddressesRow : SettingsRow
        {
            internal ErrorEmailAddressesRow(DataRowBuilder builder) : base(builder) { }

            public string emailAddress { get { return GetString("emailAddress"); } set { this["emailAddress"] = value; } }
        }
    }
}
