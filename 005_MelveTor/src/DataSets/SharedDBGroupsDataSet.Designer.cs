// Typed DataSet SharedDBGroupsDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.DataSets
{
    [Serializable]
    public partial class SharedDBGroupsDataSet : DataSet
    {
        public SharedDBGroupsDataSet()
        {
            DataSetName = "SharedDBGroupsDataSet";
            Tables.Add(new SharedDatabaseGroupsDataTable());
            Tables.Add(new SharedDatabaseGroupDetailsDataTable());
            Relations.Add(new DataRelation("FK_SharedDatabaseGroups_SharedDatabaseGroupDetails", Tables["SharedDatabaseGroups"].Columns["id"], Tables["SharedDatabaseGroupDetails"].Columns["sharedDatabaseGroupID"], false));
        }

        public SharedDatabaseGroupsDataTable SharedDatabaseGroups => (SharedDatabaseGroupsDataTable)Tables["SharedDatabaseGroups"];
        public SharedDatabaseGroupDetailsDataTable SharedDatabaseGroupDetails => (SharedDatabaseGroupDetailsDataTable)Tables["SharedDatabaseGroupDetails"];

        public partial class SharedDatabaseGroupsDataTable : TypedDataTable<SharedDatabaseGroupsRow>
        {
            public SharedDatabaseGroupsDataTable() : base("SharedDatabaseGroups", builder => new SharedDatabaseGroupsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_sharedDBGroupName = Columns.Add("sharedDBGroupName", typeof(string));
                c_sharedDBGroupName.DefaultValue = "";
                DataColumn c_allowMultipleDatabases = Columns.Add("allowMultipleDatabases", typeof(bool));
                c_allowMultipleDatabases.DefaultValue = false;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn sharedDBGroupNameColumn => Columns["sharedDBGroupName"];
            public DataColumn allowMultipleDatabasesColumn => Columns["allowMultipleDatabases"];
            public SharedDatabaseGroupsRow NewSharedDatabaseGroupsRow() => (SharedDatabaseGroupsRow)NewRow();
            public void AddSharedDatabaseGroupsRow(SharedDatabaseGroupsRow row) => Rows.Add(row);
            public SharedDatabaseGroupsRow FindByid(long id) => (SharedDatabaseGroupsRow)Rows.Find(new object[] { id });
        }

        public partial class SharedDatabaseGroupsRow : DataRow
        {
            internal SharedDatabaseGroupsRow(DataRowBuilder builder) : base(builder) { }
            private SharedDatabaseGroupsDataTable TypedTable => (SharedDatabaseGroupsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string sharedDBGroupName { get => (string)this[TypedTable.sharedDBGroupNameColumn]; set => this[TypedTable.sharedDBGroupNameColumn] = value; }
            public bool IssharedDBGroupNameNull() => IsNull(TypedTable.sharedDBGroupNameColumn);
            public void SetsharedDBGroupNameNull() => this[TypedTable.sharedDBGroupNameColumn] = DBNull.Value;
            public bool allowMultipleDatabases { get => (bool)this[TypedTable.allowMultipleDatabasesColumn]; set => this[TypedTable.allowMultipleDatabasesColumn] = value; }
            public bool IsallowMultipleDatabasesNull() => IsNull(TypedTable.allowMultipleDatabasesColumn);
            public void SetallowMultipleDatabasesNull() => this[TypedTable.allowMultipleDatabasesColumn] = DBNull.Value;
            public SharedDatabaseGroupDetailsRow[] GetSharedDatabaseGroupDetailsRows() => (SharedDatabaseGroupDetailsRow[])GetChildRows(Table.ChildRelations["FK_SharedDatabaseGroups_SharedDatabaseGroupDetails"]);
        }

        public partial class SharedDatabaseGroupDetailsDataTable : TypedDataTable<SharedDatabaseGroupDetailsRow>
        {
            public SharedDatabaseGroupDetailsDataTable() : base("SharedDatabaseGroupDetails", builder => new SharedDatabaseGroupDetailsRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_sharedDatabaseGroupID = Columns.Add("sharedDatabaseGroupID", typeof(long));
                c_sharedDatabaseGroupID.DefaultValue = (long)-1;
                DataColumn c_application = Columns.Add("application", typeof(int));
                c_application.DefaultValue = 0;
                DataColumn c_databaseName = Columns.Add("databaseName", typeof(string));
                c_databaseName.DefaultValue = "";
                DataColumn c_databaseServer = Columns.Add("databaseServer", typeof(string));
                c_databaseServer.DefaultValue = "";
                DataColumn c_databaseLogin = Columns.Add("databaseLogin", typeof(string));
                c_databaseLogin.DefaultValue = "";
                DataColumn c_encryptedDatabasePassword = Columns.Add("encryptedDatabasePassword", typeof(string));
                c_encryptedDatabasePassword.DefaultValue = "";
                DataColumn c_databaseType = Columns.Add("databaseType", typeof(int));
                c_databaseType.DefaultValue = 0;
                DataColumn c_isLinked = Columns.Add("isLinked", typeof(short));
                c_isLinked.DefaultValue = (short)0;
                DataColumn c_databaseDataFolder = Columns.Add("databaseDataFolder", typeof(string));
                c_databaseDataFolder.DefaultValue = "";
                DataColumn c_databaseBackupFolder = Columns.Add("databaseBackupFolder", typeof(string));
                c_databaseBackupFolder.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn sharedDatabaseGroupIDColumn => Columns["sharedDatabaseGroupID"];
            public DataColumn applicationColumn => Columns["application"];
            public DataColumn databaseNameColumn => Columns["databaseName"];
            public DataColumn databaseServerColumn => Columns["databaseServer"];
            public DataColumn databaseLoginColumn => Columns["databaseLogin"];
            public DataColumn encryptedDatabasePasswordColumn => Columns["encryptedDatabasePassword"];
            public DataColumn databaseTypeColumn => Columns["databaseType"];
            public DataColumn isLinkedColumn => Columns["isLinked"];
            public DataColumn databaseDataFolderColumn => Columns["databaseDataFolder"];
            public DataColumn databaseBackupFolderColumn => Columns["databaseBackupFolder"];
            public SharedDatabaseGroupDetailsRow NewSharedDatabaseGroupDetailsRow() => (SharedDatabaseGroupDetailsRow)NewRow();
            public void AddSharedDatabaseGroupDetailsRow(SharedDatabaseGroupDetailsRow row) => Rows.Add(row);
            public SharedDatabaseGroupDetailsRow FindByid(long id) => (SharedDatabaseGroupDetailsRow)Rows.Find(new object[] { id });
        }

        public partial class SharedDatabaseGroupDetailsRow : DataRow
        {
            internal SharedDatabaseGroupDetailsRow(DataRowBuilder builder) : base(builder) { }
            private SharedDatabaseGroupDetailsDataTable TypedTable => (SharedDatabaseGroupDetailsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long sharedDatabaseGroupID { get => (long)this[TypedTable.sharedDatabaseGroupIDColumn]; set => this[TypedTable.sharedDatabaseGroupIDColumn] = value; }
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public bool IsapplicationNull() => IsNull(TypedTable.applicationColumn);
            public void SetapplicationNull() => this[TypedTable.applicationColumn] = DBNull.Value;
            public string databaseName { get => (string)this[TypedTable.databaseNameColumn]; set => this[TypedTable.databaseNameColumn] = value; }
            public bool IsdatabaseNameNull() => IsNull(TypedTable.databaseNameColumn);
            public void SetdatabaseNameNull() => this[TypedTable.databaseNameColumn] = DBNull.Value;
            public string databaseServer { get => (string)this[TypedTable.databaseServerColumn]; set => this[TypedTable.databaseServerColumn] = value; }
            public string databaseLogin { get => (string)this[TypedTable.databaseLoginColumn]; set => this[TypedTable.databaseLoginColumn] = value; }
            public string encryptedDatabasePassword { get => (string)this[TypedTable.encryptedDatabasePasswordColumn]; set => this[TypedTable.encryptedDatabasePasswordColumn] = value; }
            public int databaseType { get => (int)this[TypedTable.databaseTypeColumn]; set => this[TypedTable.databaseTypeColumn] = value; }
            public short isLinked { get => (short)this[TypedTable.isLinkedColumn]; set => this[TypedTable.isLinkedColumn] = value; }
            public bool IsisLinkedNull() => IsNull(TypedTable.isLinkedColumn);
            public void SetisLinkedNull() => this[TypedTable.isLinkedColumn] = DBNull.Value;
            public string databaseDataFolder { get => (string)this[TypedTable.databaseDataFolderColumn]; set => this[TypedTable.databaseDataFolderColumn] = value; }
            public string databaseBackupFolder { get => (string)this[TypedTable.databaseBackupFolderColumn]; set => this[TypedTable.databaseBackupFolderColumn] = value; }
            public SharedDatabaseGroupsRow SharedDatabaseGroupsRow { get => (SharedDatabaseGroupsRow)GetParentRow(Table.ParentRelations["FK_SharedDatabaseGroups_SharedDatabaseGroupDetails"]); set => SetParentRow(value, Table.ParentRelations["FK_SharedDatabaseGroups_SharedDatabaseGroupDetails"]); }
        }
    }
}
