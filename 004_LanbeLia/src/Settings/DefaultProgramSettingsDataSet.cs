// Typed DataSet DefaultProgramSettingsDataSet: the DefaultProgramSettings.xml that presets a
// workstation's database settings (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace LanbeLia.Settings
{
    [Serializable]
    public partial class DefaultProgramSettingsDataSet : DataSet
    {
        public DefaultProgramSettingsDataSet()
        {
            // DataSet XML uses this as the root element name.
            DataSetName = "DefaultProgramSettingsDataSet";
            Tables.Add(new DatabaseSettingsDataTable());
        }

        /// <summary>
        /// Looked up by name, so this must stay equal to the table name passed in the table
        /// constructor.
        /// </summary>
        public DatabaseSettingsDataTable DatabaseSettings => (DatabaseSettingsDataTable)Tables["DatabaseSettings"];

        public partial class DatabaseSettingsDataTable : TypedDataTable<DatabaseSettingsRow>
        {
            public DatabaseSettingsDataTable() : base("DatabaseSettings", builder => new DatabaseSettingsRow(builder))
            {
                // These names must match the strings used in the row accessors. They also become
                // the XML element names of each setting.
                foreach (string name in new[] { "AdminDatabaseType", "AdminDatabaseServer", "AdminDatabaseName", "AdminDatabaseLogin", "AdminDatabasePassword", "DatabaseType", "DatabaseServer", "DatabaseLogin", "DatabasePassword", "DataFolder", "BackupFolder", "DefaultNetCommonDirectory" })
                {
                    Columns.Add(name, typeof(string));
                }
                Columns.Add("DatabaseConfigurationType", typeof(int));
                Columns.Add("UseDifferentSettingsAsAdmin", typeof(bool));
                Columns.Add("LoginBRALANOR", typeof(bool));
                // Rows from NewRow start with false. The getter also treats null as false.
                Columns.Add("CreateDbLockFile", typeof(bool)).DefaultValue = false;
            }

            /// <summary>
            /// The cast holds only while the base table builds rows through the factory given in
            /// the constructor.
            /// </summary>
            public DatabaseSettingsRow NewDatabaseSettingsRow() => (DatabaseSettingsRow)NewRow();
            public void AddDatabaseSettingsRow(DatabaseSettingsRow row) => Rows.Add(row);
        }

        public partial class DatabaseSettingsRow : DataRow
        {
            internal DatabaseSettingsRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// A DBNull text column reads as an empty string, so string getters never throw. Only
            /// the IsXxxNull methods tell a missing value from an empty one.
            /// </summary>
            private string Text(string column) => IsNull(column) ? string.Empty : (string)this[column];

            public string AdminDatabaseType { get => Text("AdminDatabaseType"); set => this["AdminDatabaseType"] = value; }
            public string AdminDatabaseServer { get => Text("AdminDatabaseServer"); set => this["AdminDatabaseServer"] = value; }
            public string AdminDatabaseName { get => Text("AdminDatabaseName"); set => this["AdminDatabaseName"] = value; }
            public string AdminDatabaseLogin { get => Text("AdminDatabaseLogin"); set => this["AdminDatabaseLogin"] = value; }
            public string AdminDatabasePassword { get => Text("AdminDatabasePassword"); set => this["AdminDatabasePassword"] = value; }
            public string DatabaseType { get => Text("DatabaseType"); set => this["DatabaseType"] = value; }
            public string DatabaseServer { get => Text("DatabaseServer"); set => this["DatabaseServer"] = value; }
            public string DatabaseLogin { get => Text("DatabaseLogin"); set => this["DatabaseLogin"] = value; }
            public string DatabasePassword { get => Text("DatabasePassword"); set => this["DatabasePassword"] = value; }
            public string DataFolder { get => Text("DataFolder"); set => this["DataFolder"] = value; }
            public string BackupFolder { get => Text("BackupFolder"); set => this["BackupFolder"] = value; }
            public string DefaultNetCommonDirectory { get => Text("DefaultNetCommonDirectory"); set => this["DefaultNetCommonDirectory"] = value; }
            /// <summary>
            /// These casts throw InvalidCastException on DBNull, since only CreateDbLockFile has a
            /// default value; check the matching IsXxxNull method first.
            /// </summary>
            public int DatabaseConfigurationType { get => (int)this["DatabaseConfigurationType"]; set => this["DatabaseConfigurationType"] = value; }
            public bool UseDifferentSettingsAsAdmin { get => (bool)this["UseDifferentSettingsAsAdmin"]; set => this["UseDifferentSettingsAsAdmin"] = value; }
            public bool LoginBRALANOR { get => (bool)this["LoginBRALANOR"]; set => this["LoginBRALANOR"] = value; }
            /// <summary>
            /// Null reads as false here, the same as the column default, so rows that never set
            /// this flag still read cleanly.
            /// </summary>
            public bool CreateDbLockFile { get => !IsNull("CreateDbLockFile") && (bool)this["CreateDbLockFile"]; set => this["CreateDbLockFile"] = value; }

            public bool IsAdminDatabaseNameNull() => IsNull("AdminDatabaseName");
            public bool IsDatabaseServerNull() => IsNull("DatabaseServer");
            public bool IsDataFolderNull() => IsNull("DataFolder");
            public bool IsBackupFolderNull() => IsNull("BackupFolder");
            public bool IsDefaultNetCommonDirectoryNull() => IsNull("DefaultNetCommonDirectory");
            public bool IsDatabaseConfigurationTypeNull() => IsNull("DatabaseConfigurationType");
            public bool IsUseDifferentSettingsAsAdminNull() => IsNull("UseDifferentSettingsAsAdmin");
            public bool IsLoginBRALANORNull() => IsNull("LoginBRALANOR");
        }
    }
}
