namespace LanbeLia.Settings
{
    #region Namespace
    using System;
    using MelveTor;
    using MelveTor.Data;
    using MelveTor.Data.SqlClient;
    using MelveTor.Tools;
    #endregion

    /// <summary>
    /// Represents all of the database settings used by the system.
    /// </summary>
    [Serializable()]
    public class DatabaseSettings : MelveTor.Interfaces.ICopyable<DatabaseSettings>
    {
        // used to control firing events like ConnectionStringChanged and ServerChanged, for example.
        private bool eventsEnabled = true;
        /// <summary>
        /// Marked optional so settings serialized before this field existed still load. Binary
        /// deserialization runs no field initializers, so in that case this is null, not
        /// string.Empty.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
        private string _NetCommonDirectory = string.Empty;
        /// <summary>
        /// Gets or sets the location of the .Net Common directory for use when compiling code.
        /// </summary>
        public string NetCommonDirectory
        {
            get { return _NetCommonDirectory; }
            set { _NetCommonDirectory = value; }
        }

        /// <summary>
        /// This property has been deprecated and is no longer used.
        /// </summary>
        [Obsolete("This property is no longer being used.", true)]
        public bool UseBralanorDefaultConnection
        {
            get { return _UseBralanorDefaultConnection; }
            set { _UseBralanorDefaultConnection = value; }
        }

        /// <summary>
        /// The obsolete property above is this field's only user. Any code that touches that
        /// property fails to build. The field stays as part of the serialized shape.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        private bool _UseBralanorDefaultConnection;

        /// <summary>
        /// This property has been deprecated a nd is no longer used.
        /// </summary>
        [Obsolete("This property is no longer being used.", true)]
        public bool AdminUseBralanorDefaultConnection
        {
            get { return _AdminUseBralanorDefaultConnection; }
            set { _AdminUseBralanorDefaultConnection = value; }
        }

        /// <summary>
        /// Like the field above, this is used only by its obsolete property and stays for the
        /// serialized shape.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        private bool _AdminUseBralanorDefaultConnection;

        /// <summary>
        /// Controls which getters below return stored values and which return the DbDefaultTools
        /// values. Streams older than version 4 leave it at the enum's zero value.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        private DatabaseConfigurationType _DatabaseConfigurationType;

        public DatabaseConfigurationType DatabaseConfigurationType
        {
            get { return _DatabaseConfigurationType; }
            set { _DatabaseConfigurationType = value; }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        private bool _UseDifferentSettingsAsAdmin;

        /// <summary>
        /// Gets or sets value indicating to use a different set of database settings than you normally have when you sign on as an admin.
        /// </summary>
        public bool UseDifferentSettingsAsAdmin
        {
            // While a debugger is attached this always reads true. The getters below then pick the
            // user fields over the admin fields, and Copy stores true in the copy.
            get
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    return true;
                }
                return _UseDifferentSettingsAsAdmin;
            }
            set
            {
                // Setting the same value returns early. The setter raises no event either way.
                if (_UseDifferentSettingsAsAdmin == value)
                {
                    return;
                }
                _UseDifferentSettingsAsAdmin = value;
            }
        }

        /// <summary>
        /// Gets or sets the database type.
        /// </summary>
        public DatabaseType DatabaseType
        {
            // This value is not stored in this object. It is read from and written to the global
            // license, so every instance shares it and Copy does not carry it. With no license the
            // getter always returns MsSql and a set value is dropped, yet TypeChanged still fires.
            get
            {
                if (ApplicationGlobal.License != null)
                {
                    return ApplicationGlobal.License.DatabaseType;   
                }
                else
                {
                    return DatabaseType.Microsoft_SQL;
                }
            }

            set
            {
                if (ApplicationGlobal.License != null)
                {
                    ApplicationGlobal.License.DatabaseType = value;   
                }
                OnTypeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Binary deserialization skips this initializer. Streams older than version 2 therefore
        /// yield the enum's zero value, not MsSql.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private DatabaseType _AdminDatabaseType = DatabaseType.Microsoft_SQL;

        /// <summary>
        /// Gets or sets the admin database type.
        /// </summary>
        public DatabaseType AdminDatabaseType
        {
            get { return _AdminDatabaseType; }
            set { _AdminDatabaseType = value; }
        }

        private string _DatabaseServer;

        /// <summary>
        /// Gets or sets the database server.
        /// </summary>
        public string DatabaseServer
        {
            // The server is resolved in this order. A local default configuration always uses the
            // default server name. A network default always uses the admin server. Otherwise the
            // user server is returned only when UseDifferentSettingsAsAdmin is true, and the admin
            // server otherwise.
            get 
            {
                if (_DatabaseConfigurationType == DatabaseConfigurationType.LocalDefault)
                {
                    return MelveTor.Tools.DbDefaultTools.DefaultSrvName();
                }
                if (_DatabaseConfigurationType == DatabaseConfigurationType.NetworkDefault)
                {
                    return _AdminDatabaseServer;   
                }
                if (UseDifferentSettingsAsAdmin)
                {
                    return _DatabaseServer;
                }
                return _AdminDatabaseServer;
            }

            // The setter always stores the raw field and raises all three events. It does so even
            // when the getter would return some other server.
            set 
            { 
                _DatabaseServer = value;
                OnServerChanged(this, new EventArgs());
                OnConnectionStringChanged(this, new EventArgs());
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _AdminDatabaseServer;

        /// <summary>
        /// Gets or sets the admin database server.
        /// </summary>
        public string AdminDatabaseServer
        {
            get
            {
                // A local default configuration overrides any stored admin server.
                if (_DatabaseConfigurationType == DatabaseConfigurationType.LocalDefault)
                {
                    return MelveTor.Tools.DbDefaultTools.DefaultSrvName();
                }
                return _AdminDatabaseServer;
            }

            set 
            { 
                _AdminDatabaseServer = value;
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }
        
        private string _DatabaseLogin;

        /// <summary>
        /// Gets or sets the database login.
        /// </summary>
        public string DatabaseLogin
        {
            // Any configuration other than Custom returns the default login, whatever is stored.
            // Under Custom the user login is used only when UseDifferentSettingsAsAdmin is true,
            // and the admin login otherwise.
            get 
            {
                if (_DatabaseConfigurationType != DatabaseConfigurationType.Custom)
                {
                    return MelveTor.Tools.DbDefaultTools.DefaultN();
                }
                if (UseDifferentSettingsAsAdmin)
                {
                    return _DatabaseLogin;
                }
                return _AdminDatabaseLogin;
            }

            set 
            { 
                _DatabaseLogin = value;
                OnLoginChanged(this, new EventArgs());
                OnConnectionStringChanged(this, new EventArgs());
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _AdminDatabaseLogin;

        /// <summary>
        /// Gets or sets the admin database login.
        /// </summary>
        public string AdminDatabaseLogin
        {
            get
            {
                // Outside Custom the stored admin login is ignored.
                if (_DatabaseConfigurationType != DatabaseConfigurationType.Custom)
                {
                    return MelveTor.Tools.DbDefaultTools.DefaultN();
                }
                return _AdminDatabaseLogin;
            }

            set 
            { 
                _AdminDatabaseLogin = value;
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _AdminDatabaseName;

        /// <summary>
        /// Gets or sets the admin database name.
        /// </summary>
        public string AdminDatabaseName
        {
            get { return _AdminDatabaseName; }

            set 
            { 
                _AdminDatabaseName = value;
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        private string _DatabasePassword;

        /// <summary>
        /// Gets or sets the database password.
        /// </summary>
        public string DatabasePassword
        {
            // Resolution matches DatabaseLogin, with the default password outside Custom.
            get 
            {
                if (_DatabaseConfigurationType != DatabaseConfigurationType.Custom)
                {
                    return MelveTor.Tools.DbDefaultTools.DefaultP();
                }
                if (UseDifferentSettingsAsAdmin)
                {
                    return _DatabasePassword;
                }
                return _AdminDatabasePassword;
            }

            set 
            { 
                _DatabasePassword = value;
                OnPasswordChanged(this, new EventArgs());
                OnConnectionStringChanged(this, new EventArgs());
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _AdminDatabasePassword;

        /// <summary>
        /// Gets or sets the admin database password.
        /// </summary>
        public string AdminDatabasePassword
        {
            get
            {
                // Outside Custom the stored admin password is ignored.
                if (_DatabaseConfigurationType != DatabaseConfigurationType.Custom)
                {
                    return MelveTor.Tools.DbDefaultTools.DefaultP();
                }
                return _AdminDatabasePassword;
            }

            set 
            { 
                _AdminDatabasePassword = value;
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        private string _DatabasePath;

        /// <summary>
        /// Gets or sets the database path.
        /// </summary>
        public string DatabasePath
        {
            get { return _DatabasePath; }

            // This raises only PathChanged. None of the connection strings built here read the
            // path.
            set 
            { 
                _DatabasePath = value;
                OnPathChanged(this, new EventArgs());
            }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _AdminDatabasePath;

        /// <summary>
        /// Gets or sets the admin database path.
        /// </summary>
        public string AdminDatabasePath
        {
            get { return _AdminDatabasePath; }

            set 
            { 
                _AdminDatabasePath = value;
                OnAdminConnectionStringChanged(this, new EventArgs());
            }
        }

        private string _BackupFolder = "C:\\";

        /// <summary>
        /// Gets or sets the database backup folder.
        /// </summary>
        public string BackupFolder
        {
            get { return _BackupFolder; }
            set { _BackupFolder = value; }
        }

        private string _DataFolder = string.Empty;

        /// <summary>
        /// Gets or sets the SQL data folder.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DataFolder
        {
            // The folder is read lazily from an MS SQL server on first use and then cached. An
            // empty result is not cached, so every get repeats the server query until a folder is
            // found. Other database types stay empty unless set. The property is excluded from
            // XML, so an instance loaded that way always re-reads the folder.
            get
            {
                if (string.IsNullOrEmpty(_DataFolder))
                {
                    if (!string.IsNullOrEmpty(DatabaseServer))
                    {
                        if (DatabaseType == DatabaseType.Microsoft_SQL)
                        {
                            _DataFolder = DataTools.GetDefaultMSSQLDataFolder(DatabaseServer, DatabaseLogin, DatabasePassword);
                        }
                    }
                }
                return _DataFolder;
            }

            set { _DataFolder = value; }
        }

        private string _AdminBackupFolder = "C:\\";

        /// <summary>
        /// Gets or sets the database admin backup folder.
        /// </summary>
        public string AdminBackupFolder
        {
            get { return _AdminBackupFolder; }
            set { _AdminBackupFolder = value; }
        }

        private string _AdminDataFolder = string.Empty;

        /// <summary>
        /// Gets or sets the ADMIN SQL data folder.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string AdminDataFolder
        {
            // This uses the same lazy, cached read as DataFolder, with the admin server, login and
            // password.
            get
            {
                if (string.IsNullOrEmpty(_AdminDataFolder))
                {
                    if (AdminDatabaseServer.HasNonWhiteSpaceValue())
                    {
                        if (DatabaseType == DatabaseType.Microsoft_SQL)
                        {
                            _AdminDataFolder = DataTools.GetDefaultMSSQLDataFolder(AdminDatabaseServer, AdminDatabaseLogin, AdminDatabasePassword);
                        }
                    }
                }
                return _AdminDataFolder;
            }

            set { _AdminDataFolder = value; }
        }

        /// <summary>
        /// Gets the admin connection string.
        /// </summary>
        public string AdminConnectionString
        {
            get
            {
                return GetAdminConnectionString(AdminDatabaseName);
            }
        }

        /// <summary>
        /// Gets the connection string for the current User.
        /// </summary>
        public string ConnectionString
        {
            // The result is empty when no user is signed in or the user has no database name for
            // this application type. Callers must treat empty as "no connection".
            get
            {
                if (ApplicationGlobal.User != null)
                {
                    if (ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
                    {
                        return GetConnectionString(ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType]);
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the database connection information for this system.
        /// </summary>
        public DatabaseConnectionInformation ConnectionInformation
        {
            // The database name stays empty when the user has no entry for this application type.
            // Reading DataFolder here can trigger a server query.
            get
            {
                string database = string.Empty;
                if (ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
                {
                    database = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
                }

                DatabaseConnectionInformation dbInfo = new DatabaseConnectionInformation(DatabaseType,
                                                                                        ApplicationGlobal.ApplicationConstants.ApplicationType, DatabaseServer, 
                                                                                        database, DatabaseLogin, DatabasePassword, DataFolder);
                return dbInfo;
            }
        }

        /// <summary>
        /// Gets the admin database connection information for this system.
        /// </summary>
        public DatabaseConnectionInformation AdminConnectionInformation
        {
            get
            {
                DatabaseConnectionInformation dbInfo = new DatabaseConnectionInformation(AdminDatabaseType,
                                                                                         ApplicationType.None, AdminDatabaseServer,
                                                                                         AdminDatabaseName, AdminDatabaseLogin, AdminDatabasePassword, AdminDataFolder);
                return dbInfo;
            }
        }

        /// <summary>
        /// The ConnectionString attribute without the database initial catalog.  
        /// This is useful for determining the backup path on the server.
        /// </summary>
        public string ConnectionStringWithoutDatabase
        {
            get
            {
                return GetConnectionString("");
            }
        }

        /// <summary>
        /// Gets the OLE DB connection string from the information contained in this class.
        /// </summary>
        public string OleDbConnectionString
        {
            get
            {
                // The user's database names are indexed directly. A signed-in user with an entry
                // for the current application type is required.
                return GetOleDbConnectionString(ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType]);
            }
        }

        /// <summary>
        /// Gets the full database name from the information contained in this class.
        /// </summary>
        public string FullDatabaseName
        {
            get
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType, ApplicationGlobal.ApplicationConstants.ApplicationType);
                // This needs the same signed-in user and application-type entry as
                // OleDbConnectionString.
                return provider.GetFullDatabaseName(ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType]);
            }
        }

        #region Constructor

        /// <summary>
        /// Creates an instance of the DatabaseSettings class.
        /// </summary>
        public DatabaseSettings() 
        {
            Init();
        }

        #endregion

        #region Other Methods

        // Used to initialize values.
        private void Init()
        {
            // These start as empty strings rather than null. Binary deserialization skips the
            // constructor, so a loaded instance can still hold null here.
            _DatabaseLogin = "";
            _DatabasePassword = "";
            _DatabaseServer = "";
        }

        // Gets the connection string from the data members in this class.
        private string GetConnectionString(string databaseName)
        {
            // The resolved properties are used, not the raw fields, so the configuration type and
            // the admin switch both apply.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType, ApplicationGlobal.ApplicationConstants.ApplicationType);
            return provider.GetConnectionString(DatabaseServer, databaseName, DatabaseLogin, DatabasePassword);
        }

        // Gets the connection string from the admin data members in this class.
        private string GetAdminConnectionString(string databaseName)
        {
            // Admin connections always use ApplicationType.None, whatever the program's type.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminDatabaseType, ApplicationType.None);
            return provider.GetConnectionString(AdminDatabaseServer, databaseName, AdminDatabaseLogin, AdminDatabasePassword);
        }

        // Gets the OLE DB connection string from the information contained in this class.
        private string GetOleDbConnectionString(string databaseName)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType, ApplicationGlobal.ApplicationConstants.ApplicationType);
            return provider.GetOleDbConnectionString(DatabaseServer, databaseName, DatabaseLogin, DatabasePassword);
        }

        /// <summary>
        /// Sets the application's database server name, login, and password based on the server name
        /// specified in the database connection information that was passed in.
        /// </summary>
        public void SetApplicationDatabaseConnectionServerInformation(DatabaseConnectionInformation dbInfo)
        {
            // Each setter except DataFolder raises its own events. Listeners can therefore see a
            // new server with the old login. Call SuspendEvents first to avoid these intermediate
            // notifications. The type goes to the license, not to this object.
            DatabaseType = dbInfo.DBType;
            DatabaseServer = dbInfo.ServerName;
            DatabaseLogin = dbInfo.DatabaseUser;
            DatabasePassword = dbInfo.DatabasePassword;
            DataFolder = dbInfo.DataFolder;
        }

        /// <summary>
        /// Suspends the events.
        /// </summary>
        public void SuspendEvents()
        {
            // Suspending is not counted: one ResumeEvents re-enables events after any number of
            // suspends. Changes made while suspended are not replayed.
            this.eventsEnabled = false;
        }

        /// <summary>
        /// Resumes raising of the events.
        /// </summary>
        public void ResumeEvents()
        {
            this.eventsEnabled = true;
        }

        /// <summary>
        /// Forces the SQL Data folder to be re-read from the database.
        /// </summary>
        public void ForceReReadSqlDataFolder()
        {
            // Clearing both folders makes the next get of each one query its server again.
            DataFolder = string.Empty;
            AdminDataFolder = string.Empty;
        }

        #endregion

        #region Event Wrappers

        /// <summary>
        /// Used to raise to TypeChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnTypeChanged(object sender, EventArgs e)
        {
            // Handlers run synchronously on the caller's thread. While events are suspended,
            // nothing is queued.
            if (this.eventsEnabled && this.TypeChanged != null)
            {
                this.TypeChanged(sender, e);
            }
        }

        /// <summary>
        /// Used to raise to ServerChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnServerChanged(object sender, EventArgs e)
        {
            if (this.eventsEnabled && this.ServerChanged != null)
            {
                this.ServerChanged(sender, e);
            }
        }

        /// <summary>
        /// Used to raise to LoginChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnLoginChanged(object sender, EventArgs e)
        {
            if (this.eventsEnabled && this.LoginChanged != null)
            {
                this.LoginChanged(sender, e);
            }
        }

        /// <summary>
        /// Used to raise to PasswordChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnPasswordChanged(object sender, EventArgs e)
        {
            if (this.eventsEnabled && this.PasswordChanged != null)
            {
                this.PasswordChanged(sender, e);
            }
        }

        /// <summary>
        /// Used to raise to PathChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnPathChanged(object sender, EventArgs e)
        {
            if (this.eventsEnabled && this.PathChanged != null)
            {
                this.PathChanged(sender, e);
            }
        }

        /// <summary>
        /// Used to raise to ConnectionStringChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnConnectionStringChanged(object sender, EventArgs e)
        {
            if (this.eventsEnabled && this.ConnectionStringChanged != null)
            {
                this.ConnectionStringChanged(sender, e);
            }
        }

        /// <summary>
        /// Used to raise to AdminConnectionStringChanged event.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void OnAdminConnectionStringChanged(object sender, EventArgs e)
        {
            if (this.eventsEnabled && this.AdminConnectionStringChanged != null)
            {
                this.AdminConnectionStringChanged(sender, e);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is raised when the Type property is changed.
        /// </summary>
        public event EventHandler TypeChanged;

        /// <summary>
        /// This event is raised when the Server property is changed.
        /// </summary>
        public event EventHandler ServerChanged;

        /// <summary>
        /// This event is raised when the Login property is changed.
        /// </summary>
        public event EventHandler LoginChanged;

        /// <summary>
        /// This event is raised when the Password property is changed.
        /// </summary>
        public event EventHandler PasswordChanged;

        /// <summary>
        /// This event is raised when the Path property is changed.
        /// </summary>
        public event EventHandler PathChanged;

        /// <summary>
        /// This event is raised when the ConnectionString property is changed.
        /// </summary>
        public event EventHandler ConnectionStringChanged;

        /// <summary>
        /// This event is raised when the AdminConnectionString property is changed.
        /// </summary>
        public event EventHandler AdminConnectionStringChanged;

        #endregion

        /// <summary>
        /// This copies resolved property values, not raw fields. The copy's user login, password
        /// and server come from the user fields only when UseDifferentSettingsAsAdmin is true, and
        /// from the admin fields otherwise. Outside Custom, the default login and password end up
        /// in the copy's raw fields. The new instance has no listeners, so its setter events reach
        /// no one. Reading DataFolder here can query the server.
        /// </summary>
        public DatabaseSettings Copy()
        {
            DatabaseSettings newSettings = new DatabaseSettings();
            // remember NetCommonDirectory
            newSettings.NetCommonDirectory = NetCommonDirectory;
            newSettings.UseDifferentSettingsAsAdmin = this.UseDifferentSettingsAsAdmin;
            if (UseDifferentSettingsAsAdmin)
            {
                newSettings.DatabaseLogin = DatabaseLogin;
                newSettings.DatabasePassword = DatabasePassword;
                newSettings.DatabaseServer = DatabaseServer;
            }
            else
            {
                newSettings.DatabaseLogin = AdminDatabaseLogin;
                newSettings.DatabasePassword = AdminDatabasePassword;
                newSettings.DatabaseServer = AdminDatabaseServer;
            }
            
            newSettings.AdminDatabaseLogin = AdminDatabaseLogin;
            newSettings.AdminDatabasePassword = AdminDatabasePassword;
            newSettings.AdminDatabaseServer = AdminDatabaseServer;
            newSettings.DatabaseConfigurationType = this.DatabaseConfigurationType;
            newSettings.BackupFolder = this.BackupFolder;
            newSettings.AdminBackupFolder = this.AdminBackupFolder;
            newSettings.DatabasePath = this.DatabasePath;
            newSettings.DataFolder = this.DataFolder;
            newSettings.AdminDatabaseType = this.AdminDatabaseType;
            newSettings.AdminDatabasePath = this.AdminDatabasePath;
            newSettings.AdminDatabaseName = this.AdminDatabaseName;
            return newSettings;
        }

        /// <summary>
        /// The copy shares the same handler delegates. Its changes are therefore reported to the
        /// same listeners, with the copy as sender.
        /// </summary>
        public DatabaseSettings DeepCopy()
        {
            DatabaseSettings newSettings = this.Copy();
            newSettings.AdminConnectionStringChanged = this.AdminConnectionStringChanged;
            newSettings.ConnectionStringChanged = this.ConnectionStringChanged;
            newSettings.LoginChanged = this.LoginChanged;
            newSettings.PasswordChanged = this.PasswordChanged;
            newSettings.PathChanged = this.PathChanged;
            newSettings.TypeChanged = this.TypeChanged;
            return newSettings;
        }
    }
}
