/*
 * Holds email server configuration as a list of serializable database connections plus nested
 * hashtables of user email settings, default user settings and email database settings, and moves
 * it through ISerializable, copying and a one-row DataTable.
 * SerializableDatabaseConnectionInformation writes its eight fields under fixed names and reads
 * them back by name, building its connection string through a provider when created from parts.
 * EmailServerSettings serializes by reflecting over its public properties, so adding a public
 * property changes what is written and read. Per-user settings are keyed first by the application
 * type's integer value as text, then by lowercased user name.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

using MelveTor.Interfaces;
using MelveTor.Collections;

using System.Runtime.Serialization;
using MelveTor.Data;
using Newtonsoft.Json;
using System.IO.Compression;
using System.Security.Cryptography;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools.Email
{
      //i need to use this because the databaseconnectioninformation is not serializable (it cant be serialized the way we have it now)
      [Serializable]
      public class SerializableDatabaseConnectionInformation : ISerializable
      {
            

            #region Local Fields

            /// <summary>
            /// Stays Microsoft_SQL when built with the parameterless constructor or when a
            /// deserialized DBType entry is missing or does not hold a DatabaseType.
            /// </summary>
            private DatabaseType _DBType = DatabaseType.Microsoft_SQL;
            /// <summary>
            /// Starts as an empty string, which the parameterless constructor keeps; the
            /// eight-argument constructor and the setter replace it.
            /// </summary>
            private string _ConnectionString="";
            private string _ServerName;
            private string _DatabaseUser;
            private string _DatabasePassword;
            private string _DatabaseName;
            private ApplicationType _ApplicationType;
            private string _DataFolder;
            #endregion //Local Fields

            #region Serializable Constructor
            //needed this to serialize all properties
            protected SerializableDatabaseConnectionInformation(SerializationInfo info, StreamingContext context)
            {
                  // Walks every stored entry instead of asking for each name, so an entry absent
                  // from the stream simply leaves its field at the default and no lookup throws
                  // for a missing name.
                  SerializationInfoEnumerator enumerator = info.GetEnumerator();

                  while(enumerator.MoveNext() == true)
                  {
                        SerializationEntry serializeObj = enumerator.Current;
                        // An entry matches when its name equals the field name or merely contains
                        // it, so a name such as "OldDBType" would also land here; each check is
                        // separate, so one entry could feed more than one field.
                        if((serializeObj.Name == "DBType" || serializeObj.Name.Contains("DBType")))
                        {
                              // The as-cast to a nullable enum yields null for a value that is not
                              // a boxed DatabaseType, such as a string, which skips the assignment
                              // and keeps the default instead of throwing.
                              if((serializeObj.Value as DatabaseType?).HasValue)
                              {
                                    _DBType = ((serializeObj.Value as DatabaseType?).Value);
                              }
                        }
                        if((serializeObj.Name == "ConnectionString" || serializeObj.Name.Contains("ConnectionString")))
                        {
                              // A value that is not a string becomes null through the as-cast,
                              // replacing the empty-string default.
                              _ConnectionString = (serializeObj.Value as string);
                        }
                        if((serializeObj.Name == "ServerName" || serializeObj.Name.Contains("ServerName")))
                        {
                              _ServerName = (serializeObj.Value as string);
                        }
                        if((serializeObj.Name == "DatabaseUser" || serializeObj.Name.Contains("DatabaseUser")))
                        {
                              _DatabaseUser = (serializeObj.Value as string);
                        }
                        if((serializeObj.Name == "DatabasePassword" || serializeObj.Name.Contains("DatabasePassword")))
                        {
                              _DatabasePassword = (serializeObj.Value as string);
                        }
                        if((serializeObj.Name == "DatabaseName" || serializeObj.Name.Contains("DatabaseName")))
                        {
                              _DatabaseName = (serializeObj.Value as string);
                        }
                        if((serializeObj.Name == "ApplicationType" || serializeObj.Name.Contains("ApplicationType")))
                        {
                              // Same nullable as-cast as for DBType: a value that is not an
                              // ApplicationType leaves the field at the enum's default.
                              if((serializeObj.Value as ApplicationType?).HasValue)
                              {
                                    _ApplicationType = ((serializeObj.Value as ApplicationType?).Value);
                              }
                        }
                        if((serializeObj.Name == "DataFolder" || serializeObj.Name.Contains("DataFolder")))
                        {
                              _DataFolder = (serializeObj.Value as string);
                        }

                  }
            }

            #endregion //Serializable Constructor

            #region GetObjectData

            //called by serialization itterates through all the properites and sets it
            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {

                  // Writes the eight fields under the exact names the deserializing constructor
                  // looks for; renaming a key here without matching it there means that field is
                  // not restored on read.
                  info.AddValue("DBType", _DBType);
                  info.AddValue("ConnectionString", _ConnectionString);
                  info.AddValue("ServerName", _ServerName);
                  info.AddValue("DatabaseUser", _DatabaseUser);
                  info.AddValue("DatabasePassword", _DatabasePassword);
                  info.AddValue("DatabaseName", _DatabaseName);
                  info.AddValue("ApplicationType", _ApplicationType);
                  info.AddValue("DataFolder", _DataFolder);
            }

            #endregion //GetObjectData

            #region Properties
            public DatabaseType DBType
            {
                  get
                  {
                        return _DBType;
                  }
                  set
                  {

                        _DBType = value;
                  }
            }

            public string ConnectionString
            {
                  get
                  {
                        return _ConnectionString;
                  }
                  set
                  {
                        _ConnectionString = value;
                  }
            }

            public string ServerName
            {
                  get
                  {
                        return _ServerName;
                  }
                  set
                  {
                        // The equality guard only skips a redundant assignment; this class raises
                        // no change notification.
                        if(_ServerName == value)
                        {
                              return;
                        }
                        _ServerName = value;
                  }
            }
            public string DatabaseUser
            {
                  get
                  {
                        return _DatabaseUser;
                  }
                  set
                  {
                        if(_DatabaseUser == value)
                        {
                              return;
                        }
                        _DatabaseUser = value;
                  }
            }
            public string DatabasePassword
            {
                  get
                  {
                        return _DatabasePassword;
                  }
                  set
                  {
                        if(_DatabasePassword == value)
                        {
                              return;
                        }
                        _DatabasePassword = value;
                  }
            }
            public string DatabaseName
            {
                  get
                  {
                        return _DatabaseName;
                  }
                  set
                  {
                        if(_DatabaseName == value)
                        {
                              return;
                        }
                        _DatabaseName = value;
                  }
            }
            public ApplicationType ApplicationType
            {
                  get
                  {
                        return _ApplicationType;
                  }
                  set
                  {
                        if(_ApplicationType == value)
                        {
                              return;
                        }
                        _ApplicationType = value;
                  }
            }
            public string DataFolder
            {
                  get
                  {
                        return _DataFolder;
                  }
                  set
                  {
                        if(_DataFolder == value)
                        {
                              return;
                        }
                        _DataFolder = value;
                  }
            }
            #endregion //Properties

            #region Constructors

            /// <summary>
            /// Copies the parts into fields, then takes the provider for the given database type
            /// and sets the application type and prefix flag on it before GetConnectionString, so
            /// that call sees them when it builds the string from server, database, user and
            /// password.
            /// </summary>
            public SerializableDatabaseConnectionInformation(DatabaseType dbType, ApplicationType application, string serverName, string databaseName, string dbUser, string dbPassword, string dataFolder, bool useDatabasePrefixInConnectionString)
            {
                  _DBType = dbType;
                  _DatabasePassword = dbPassword;
                  _DatabaseUser = dbUser;
                  _ServerName = serverName;
                  _DatabaseName = databaseName;
                  _ApplicationType = application;
                  _DataFolder = dataFolder;
                  LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbType);
                  provider.ApplicationType = application;
                  provider.UseDatabasePrefixInConnectionString = useDatabasePrefixInConnectionString;
                  // The connection string is computed only here; the setters for server, database
                  // and credentials do not rebuild it, so later edits leave it unchanged until
                  // ConnectionString is assigned directly.
                  _ConnectionString = provider.GetConnectionString(serverName, databaseName, dbUser, dbPassword);
            }
            /// <summary>
            /// Same as the full constructor with the database prefix flag fixed to true;
            /// SerializableFromDBInfo goes through this overload.
            /// </summary>
            public SerializableDatabaseConnectionInformation(DatabaseType dbType, ApplicationType application, string serverName, string databaseName, string dbUser, string dbPassword, string dataFolder)
                : this(dbType, application, serverName, databaseName, dbUser, dbPassword, dataFolder, true)
            {
            }

            /// <summary>
            /// Leaves the connection string empty, DBType at Microsoft_SQL and the other strings
            /// null; XmlSerializer, which the XmlInclude attributes below point to, can only create
            /// instances through a public parameterless constructor like this one.
            /// </summary>
            public SerializableDatabaseConnectionInformation()
            {
            }

            #endregion //Constructors
      }
      /// <summary>
      /// This class is mirrored to the c# Bootstrap file for the email server. Currently this class only tells the c# Bootstrap where the settings file for the BRALANOR systems are,
      ///  eventually this could be used to add activeuser, connectionString, etc as well.
      /// </summary>
      [Serializable]
      [XmlInclude(typeof(EmailDatabaseSettings))]
      [XmlInclude(typeof(List<SerializableDatabaseConnectionInformation>))]
      [XmlInclude(typeof(SerializableHashtableTemplate<EmailDatabaseSettings>))]
      [XmlInclude(typeof(SerializableHashtableTemplate<UserEmailSettings>))]
      public class EmailServerSettings : ICopyable<EmailServerSettings>, IPersistent, INotifyPropertyChanged, ISerializable
      {
            #region Local Fields

            //Location of this .bsasettings file, no longer need this means as we will use the databaseconnectioninformation to find our .bsasettings file
            private string _FileLocation;
            /// <summary>
            /// Initialized here and re-created by the ConnectionsTable getter if it was set to
            /// null, so reads through the property never return null.
            /// </summary>
            private List<SerializableDatabaseConnectionInformation> _ConnectionsTable = new List<SerializableDatabaseConnectionInformation>();
            //this will be a dictionary of all the users that have email settings, the keys are the Id values for each row in the UserEmailSettings table
            // this will be null when we initially use this for the bootstrap because there wont be any users in the database at that point (it will be populated in email manager server later)
            private SerializableHashtableTemplate<SerializableHashtableTemplate<UserEmailSettings>> _DictUserEmailSettings = new SerializableHashtableTemplate<SerializableHashtableTemplate<UserEmailSettings>>();
            //these are stored in a separate table and will be populated by the email manager
            private SerializableHashtableTemplate<UserEmailSettings> _DictDefaultUserEmailSettings = new SerializableHashtableTemplate<UserEmailSettings>();
            //these are stored in a separate table and will be populated by the email manager
            private SerializableHashtableTemplate<EmailDatabaseSettings> _DictEmailDatabaseSettings = new SerializableHashtableTemplate<EmailDatabaseSettings>();
            //these are stored in a separate table and will be populated by the email manager, this is the default email database settings
            private EmailDatabaseSettings _DefaultEmailDatabaseSettings = new EmailDatabaseSettings();


            #endregion //Local Fields


            #region Serializable Constructor
            //needed this to serialize all properties
            protected EmailServerSettings(SerializationInfo info, StreamingContext context)
            {
                  // Properties are fetched once by reflection and each stream entry is matched
                  // against them, so every public property, read-only ones included, takes part.
                  SerializationInfoEnumerator enumerator = info.GetEnumerator();
                  PropertyInfo[] properties = this.GetType().GetProperties();
                  //iterate through all the properties and use the setter to set the property

                  while(enumerator.MoveNext() == true)
                  {
                        SerializationEntry serializeObj = enumerator.Current;
                        // The first property in GetProperties order whose name equals or is
                        // contained in the entry name wins, and the loop breaks even if that
                        // property has no setter, so such an entry is consumed without being
                        // stored; SettingObjectType is one read-only property this applies to.
                        foreach(PropertyInfo prop in properties)
                        {
                              if((serializeObj.Name == prop.Name || serializeObj.Name.Contains(prop.Name)))
                              {
                                    if(prop.CanWrite)
                                    {
                                          // The stored value must be assignable to the property
                                          // type or SetValue throws; setters that raise
                                          // PropertyChanged do so here with no subscribers yet,
                                          // and for DbInfo the value is discarded.
                                          prop.SetValue(this, serializeObj.Value, null);
                                    }
                                    break;
                              }
                        }
                  }
            }
            #endregion //Serializable Constructor

            #region GetObjectData
            //called by serialization itterates through all the properites and sets it
            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                  // Writes one entry per public property under its own name, so the stream carries
                  // FileLocation, SettingObjectType and a null DbInfo along with the collections;
                  // the getters called here also replace any null collection with an empty one
                  // before it is written.
                  PropertyInfo[] properties = this.GetType().GetProperties();

                  foreach(PropertyInfo prop in properties)
                  {
                        info.AddValue(prop.Name, prop.GetValue(this, null));
                  }
            }
            #endregion //GetObjectData

            #region Properties
            public List<SerializableDatabaseConnectionInformation> ConnectionsTable
            {
                  get
                  {
                        if(_ConnectionsTable == null)
                        {
                              _ConnectionsTable = new List<SerializableDatabaseConnectionInformation>();
                        }
                        return _ConnectionsTable;
                  }
                  set
                  {
                        // The reference check skips both the assignment and the event when the
                        // same list is assigned again; adding or removing items inside the list
                        // raises nothing.
                        if(_ConnectionsTable == value)
                        {
                              return;
                        }
                        _ConnectionsTable = value;
                        OnPropertyChanged(new PropertyChangedEventArgs("ConnectionsTable"));
                  }
            }

            #endregion //Properties


            #region Public Methods

            /// <summary>
            /// This method will get the list of users that have email settings informaiton to get the Hashtable of all the email settings
            /// for this users then use the keys if their settings, use the user name returned in the userlist to get a users email settings
            /// </summary>
            /// <param name="appType"></param>
            /// <returns></returns>
            public List<string> GetUsersWithEmailSettingsList(ApplicationType appType)
            {
                  List<string> userList = new List<string>();
                  // Outer keys are the application type's integer value as text, so an enum value
                  // of 2 is looked up as "2"; an application with no entry yields an empty list,
                  // not null.
                  if(!_DictUserEmailSettings.ContainsKey(((int)appType).ToString()))
                  {
                        return userList;
                  }
                  SerializableHashtableTemplate<UserEmailSettings> userEmailSettingsHash = _DictUserEmailSettings[((int)appType).ToString()];
                  // Returns the inner keys as stored; names added through SetUserEmailSettings
                  // come back lowercased.
                  foreach(string userName in userEmailSettingsHash.Keys)
                  {
                        userList.Add(userName);
                  }
                  return userList;
            }
            /// <summary>
            /// This method will return the user email settings if we have email settings for the passed in user and application type
            /// </summary>
            /// <param name="appType"></param>
            /// <param name="userName"></param>
            /// <returns></returns>
            public UserEmailSettings GetUserEmailSettings(ApplicationType appType, string userName)
            {
                  // Returns null both when the application has no table and when the user has no
                  // entry, so the result alone does not tell the two cases apart.
                  if(!_DictUserEmailSettings.ContainsKey(((int)appType).ToString()))
                  {
                        return null;
                  }
                  SerializableHashtableTemplate<UserEmailSettings> userEmailSettingsHash = _DictUserEmailSettings[((int)appType).ToString()];
                  // Lowercasing matches how SetUserEmailSettings stores names, so "ABC" and "abc"
                  // find the same entry; a null userName throws from ToLower.
                  if(!userEmailSettingsHash.ContainsKey(userName.ToLower()))
                  {
                        return null;
                  }
                  return userEmailSettingsHash[userName.ToLower()];

            }
            /// <summary>
            /// Creates the application's inner table on first use, then adds or replaces the entry
            /// under the lowercased name, so a later call for the same user overwrites the earlier
            /// settings; no PropertyChanged is raised.
            /// </summary>
            public void SetUserEmailSettings(ApplicationType appType, string userName, UserEmailSettings emailUserSettings)
            {
                  if(!_DictUserEmailSettings.ContainsKey(((int)appType).ToString()))
                  {
                        _DictUserEmailSettings[((int)appType).ToString()] = new SerializableHashtableTemplate<UserEmailSettings>();
                  }
                  _DictUserEmailSettings[((int)appType).ToString()][userName.ToLower()] = emailUserSettings;
            }
            /// <summary>
            /// Defaults live in a flat table keyed by the same integer-as-text application key, one
            /// entry per application; a missing key returns null.
            /// </summary>
            public UserEmailSettings GetDefaultUserEmailSettings(ApplicationType appType)
            {
                  if(!_DictDefaultUserEmailSettings.ContainsKey(((int)appType).ToString()))
                  {
                        return null;
                  }
                  return _DictDefaultUserEmailSettings[((int)appType).ToString()];
            }
            public void SetDefaultUserEmailSettings(ApplicationType appType, UserEmailSettings emailUserSettings)
            {
                  // Adds or replaces the default for that application without any prior check.
                  _DictDefaultUserEmailSettings[((int)appType).ToString()] = emailUserSettings;
            }

            #endregion //Public Methods

            #region Properties
            /// <summary>
            /// The getter rebuilds an empty table when the field was set to null, so this property
            /// never returns null.
            /// </summary>
            public SerializableHashtableTemplate<SerializableHashtableTemplate<UserEmailSettings>> DictUserEmailSettings
            {
                  get
                  {
                        if(_DictUserEmailSettings == null)
                        {
                              _DictUserEmailSettings = new SerializableHashtableTemplate<SerializableHashtableTemplate<UserEmailSettings>>();
                        }
                        return _DictUserEmailSettings;
                  }
                  set
                  {
                        if(_DictUserEmailSettings == value)
                        {
                              return;
                        }
                        _DictUserEmailSettings = value;
                        OnPropertyChanged(new PropertyChangedEventArgs("DictUserEmailSettings"));
                  }
            }

            public SerializableHashtableTemplate<UserEmailSettings> DictDefaultUserEmailSettings
            {
                  get
                  {
                        if(_DictDefaultUserEmailSettings == null)
                        {
                              _DictDefaultUserEmailSettings = new SerializableHashtableTemplate<UserEmailSettings>();
                        }
                        return _DictDefaultUserEmailSettings;
                  }
                  set
                  {
                        if(_DictDefaultUserEmailSettings == value)
                        {
                              return;
                        }
                        _DictDefaultUserEmailSettings = value;
                        OnPropertyChanged(new PropertyChangedEventArgs("DictDefaultUserEmailSettings"));
                  }
            }
            public SerializableHashtableTemplate<EmailDatabaseSettings> DictEmailDatabaseSettings
            {
                  get
                  {
                        if(_DictEmailDatabaseSettings == null)
                        {
                              _DictEmailDatabaseSettings = new SerializableHashtableTemplate<EmailDatabaseSettings>();
                        }
                        return _DictEmailDatabaseSettings;
                  }
                  set
                  {
                        if(_DictEmailDatabaseSettings == value)
                        {
                              return;
                        }
                        _DictEmailDatabaseSettings = value;
                        OnPropertyChanged(new PropertyChangedEventArgs("DictEmailDatabaseSettings"));
                  }
            }

            /// <summary>
            /// The getter creates a fresh EmailDatabaseSettings when the field is null, which lets
            /// FillCopy call Copy on it without a null check.
            /// </summary>
            public EmailDatabaseSettings DefaultEmailDatabaseSettings
            {
                  get
                  {
                        if(_DefaultEmailDatabaseSettings == null)
                        {
                              _DefaultEmailDatabaseSettings = new EmailDatabaseSettings();
                        }
                        return _DefaultEmailDatabaseSettings;
                  }
                  set
                  {
                        if(_DefaultEmailDatabaseSettings == value)
                        {
                              return;
                        }
                        _DefaultEmailDatabaseSettings = value;
                        OnPropertyChanged(new PropertyChangedEventArgs("DefaultEmailDatabaseSettings"));
                  }
            }
            #endregion

            #region Constructors

            /// <summary>
            /// Only the file location is set; all collections keep their field initializers.
            /// </summary>
            public EmailServerSettings(string fileLocation)
            {
                  _FileLocation = fileLocation;
            }

            public EmailServerSettings()
            {

            }
            #endregion //Constructors

            #region IPersistant Implementation

            /// <summary>
            /// Always reports File, and with no setter the deserializing constructor cannot assign
            /// it.
            /// </summary>
            public SettingObjectType SettingObjectType
            {
                  get
                  {
                        return SettingObjectType.File;
                  }
            }

            /// <summary>
            /// Unlike the collection properties, this setter raises no PropertyChanged.
            /// </summary>
            public string FileLocation
            {
                  get
                  {
                        return _FileLocation;
                  }
                  set
                  {
                        if(_FileLocation == value)
                        {
                              return;
                        }
                        _FileLocation = value;
                  }
            }


            /// <summary>
            /// Excluded from XML serialization; the getter always returns null and the setter
            /// discards its value, yet GetObjectData still writes it as a null entry.
            /// </summary>
            [XmlIgnore]
            public DatabaseConnectionInformation DbInfo
            {
                  get
                  {
                        return null;
                  }
                  set
                  {

                  }
            }

            #endregion //IPersistant Implementation


            #region ILoadSave implementation

            /// <summary>
            /// Empty virtual hooks that subclasses can override; nothing in this class calls them.
            /// </summary>
            public virtual void OnLoading()
            {

            }

            public virtual void OnSaving()
            {

            }

            /// <summary>
            /// Builds a one-row table with one column per public property of the runtime type,
            /// named after the property and typed by its property type, and a row holding the
            /// current values in the same order.
            /// </summary>
            public DataTable GetDataTable()
            {
                  DataTable table = new DataTable();
                  ArrayList defaultValues = new ArrayList();

                  Type t = this.GetType();
                  MemberInfo[] members = t.GetMembers();
                  // GetMembers returns fields, methods, events and properties together; only
                  // properties are kept, and the order they come in sets the column order.
                  for(int i = 0; i < members.GetLength(0); i++)
                  {
                        // Load every declared public property. 
                        if(members[i].MemberType == MemberTypes.Property)
                        {
                              // Create a property object for each property. 
                              PropertyInfo prop = t.GetProperty(members[i].Name);
                              string colName = prop.Name.ToString();
                              Type colType = prop.PropertyType;
                              // If adding the column throws, for instance on a duplicate column
                              // name, its value is not added either, so the values stay aligned
                              // with the columns that exist.
                              try
                              {

                                    table.Columns.Add(colName, colType);
                                    defaultValues.Add(prop.GetValue(this, null));

                              }
                              catch
                              {

                              }

                        }
                  }
                  // The collected values become the single row, matched to columns by position.
                  table.Rows.Add(defaultValues.ToArray());
                  return table;


            }

            #endregion //ILoadSave implementation

            #region ICopyable Implementation

            /// <summary>
            /// Starts from the same file location and lets FillCopy, which subclasses may extend,
            /// fill in the rest.
            /// </summary>
            public virtual EmailServerSettings Copy()
            {
                  EmailServerSettings copy = new EmailServerSettings(_FileLocation);
                  FillCopy(copy);
                  return copy;
            }
            public virtual EmailServerSettings DeepCopy()
            {

                  // Copy already gave the copy its own outer table; this loop goes one level
                  // deeper and gives each application key in the copy a new inner table
                  // constructed from this object's.
                  EmailServerSettings copy = this.Copy();
                  foreach(string appKey in this.DictUserEmailSettings.Keys)
                  {
                        copy.DictUserEmailSettings[appKey] = new SerializableHashtableTemplate<UserEmailSettings>(this.DictUserEmailSettings[appKey]);
                  }
                  return copy;
            }


            #endregion //ICopyable Implementation

            /// <summary>
            /// Joins the application type name, database name and server name, all lowercased, with
            /// "$"; for database "Sales" on server "SQL01" the key ends in "$sales$sql01". It uses
            /// the enum name, not the integer used to key the user-settings tables.
            /// </summary>
            public static string GetConnectionKey(DatabaseConnectionInformation dbInfo)
            {
                  return dbInfo.ApplicationType.ToString().ToLower() + "$" + dbInfo.DatabaseName.ToLower() + "$" + dbInfo.ServerName.ToLower();
            }

            //this is another way to create the key to the settings hashtable to find just like the get connectionKey except you can create with passed params
            public static string GetConnectionKey(ApplicationType appType,string databaseName, string serverName)
            {
                  // Gives the same key as the overload above for the same three values, so either
                  // overload finds the same entry.
                  return appType.ToString().ToLower() + "$" + databaseName.ToLower() + "$" + serverName.ToLower();
            }

            public static DatabaseConnectionInformation DBInfoFromSerializable(SerializableDatabaseConnectionInformation info)
            {
                  // Server and database names are lowercased on conversion, while user, password
                  // and data folder pass through unchanged.
                  return new DatabaseConnectionInformation(info.DBType, info.ApplicationType, info.ServerName.ToLower(), info.DatabaseName.ToLower(), info.DatabaseUser, info.DatabasePassword, info.DataFolder);

            }

            public static SerializableDatabaseConnectionInformation SerializableFromDBInfo(DatabaseConnectionInformation info)
            {
                  // Goes through the seven-argument constructor, so the connection string is built
                  // with the database prefix flag set to true.
                  return new SerializableDatabaseConnectionInformation(info.DBType, info.ApplicationType, info.ServerName.ToLower(), info.DatabaseName.ToLower(), info.DatabaseUser, info.DatabasePassword, info.DataFolder);

            }


            /// <summary>
            /// Each collection in the copy is a new object constructed from this one's and assigned
            /// through the setters, so when called from Copy each raises PropertyChanged with no
            /// subscribers yet; the connection list is a new List holding the same connection
            /// objects.
            /// </summary>
            protected virtual void FillCopy(EmailServerSettings copy)
            {
                  //copy the email DB connection settings
                  copy.ConnectionsTable = new List<SerializableDatabaseConnectionInformation>(this.ConnectionsTable);
                  copy.DictEmailDatabaseSettings = new SerializableHashtableTemplate<EmailDatabaseSettings>(this.DictEmailDatabaseSettings);
                  // Copied through EmailDatabaseSettings.Copy rather than shared by reference; the
                  // getter guarantees a non-null source.
                  copy.DefaultEmailDatabaseSettings = this.DefaultEmailDatabaseSettings.Copy();

                  // copy user settings stuff it has to be hashtables of hashtables to support multiple applications
                  copy.DictUserEmailSettings = new SerializableHashtableTemplate<SerializableHashtableTemplate<UserEmailSettings>>(this.DictUserEmailSettings);
                  copy.DictDefaultUserEmailSettings = new SerializableHashtableTemplate<UserEmailSettings>(this.DictDefaultUserEmailSettings);
            }
            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Checks for null because the event field stays null until a handler is attached;
            /// handlers run synchronously on the calling thread.
            /// </summary>
            public void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                  if(PropertyChanged != null)
                  {
                        PropertyChanged(this, e);
                  }
            }
           

            #endregion
      }
}
