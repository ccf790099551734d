/*
 * Abstract base for settings kept in a database table. It holds the connection info, the table
 * name and a filter dictionary whose column/value pairs identify the rows a settings object owns.
 * GetDataTable flattens the public properties of Instance into a one-row DataTable, GetWhereClause
 * turns the filters into an AND-joined equality clause, and both insert builders write one
 * name/value pair plus every filter column. Change tracking attaches BaseSettings_PropertyChanged
 * to an object and, recursively, to the values of its qualifying properties. It records each
 * distinct sender type and property name pair in ChangedSettingsList until that list is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MelveTor.Interfaces;
using MelveTor.Data;

using System.Xml.Serialization;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Collections;

namespace MelveTor.Settings
{
    /// <summary>
    /// T is the concrete settings type, and Instance holds the object of that type whose values
    /// GetDataTable reads.
    /// </summary>
    public abstract class BaseSettings<T> : IBaseSettings, IPersistent, System.ComponentModel.INotifyPropertyChanged
    {

        #region Private Members

        private bool _Saving = false;
        private bool _Loading = false;

        private DatabaseConnectionInformation _DbInfo = null;
        private string _TableName = "";
        private T _Instance = default(T);
        #endregion

        #region Public Events

        /// <summary>
        /// Starts with an empty handler, so OnPropertyChanged can invoke the event without a null
        /// check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion

        #region Public Members

        /// <summary>
        /// Fixed to Database; FileLocation reads as empty and ignores writes because nothing here
        /// is stored in a file.
        /// </summary>
        public SettingObjectType SettingObjectType
        {
            get { return SettingObjectType.Database; }
        }
        
        public string FileLocation
        { get { return string.Empty; } set { } }

        [XmlIgnore]
        public bool Saving
        {
            get { return _Saving; }
            set
            {
                if (_Saving == value)
                    return;

                _Saving = value;
            }
        }

        [XmlIgnore]
        public bool Loading
        {
            get { return _Loading; }
            set
            {
                if (_Loading == value)
                    return;

                _Loading = value;
            }
        }

        [XmlIgnore]
        public DatabaseConnectionInformation DbInfo
        {
            get { return _DbInfo; }
            set
            {
                if (_DbInfo == value)
                    return;

                _DbInfo = value;
            }
        }

        [XmlIgnore]
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName == value)
                    return;

                _TableName = value;
            }
        }

        /// <summary>
        /// Each key serves as a column name in the WHERE clause and insert commands, and with an @
        /// prefix as a SQL parameter name.
        /// </summary>
        Dictionary<string, object> _FilterDictionary = new Dictionary<string, object>();
        [XmlIgnore]
        public Dictionary<string, object> FilterDictionary
        {
            get { return _FilterDictionary; }
            set
            {
                if (_FilterDictionary == value)
                    return;

                _FilterDictionary = value;
            }
        }

        List<ChangedSetting> _ChangedSettingsList = new List<ChangedSetting>();
        [XmlIgnore]
        public List<ChangedSetting> ChangedSettingsList
        {
            get { return _ChangedSettingsList; }
            set
            {
                if (_ChangedSettingsList == value)
                    return;

                _ChangedSettingsList = value;
            }
        }

        [XmlIgnore]
        public T Instance
        {
            get { return _Instance; }
            set
            {
                // While _Instance is null any value, including null, is assigned; after that,
                // Equals decides whether to skip.
                if (_Instance != null && _Instance.Equals(value))
                    return;

                _Instance = value;
            }
        }

        

        private bool _ShouldSaveObject = true;
        [XmlIgnore]
        public virtual bool ShouldSaveObject
        {
            get { return _ShouldSaveObject; }
            set { _ShouldSaveObject = value; }
        }

        [XmlIgnore]
        public virtual bool ShouldLoadObject
        {
            // Returns true unless a derived class overrides it.
            get { return true; }
        }

        private bool _SaveWholeSettingsObject = false;
        [XmlIgnore]
        public bool SaveWholeSettingsObject
        {
            set 
            {
                if (_SaveWholeSettingsObject == value)
                    return;

                _SaveWholeSettingsObject = value;
            }
            // The stored flag is only a fallback: the getter returns true for the listed
            // application types whatever was set. For an AdminDatabase connection the type comes
            // from the "application" filter instead, so a filter of (int)GeneralLedger yields
            // true. With DbInfo null the stored flag is returned.
            get
            {
                if (DbInfo != null)
                {
                    ApplicationType appType = DbInfo.ApplicationType;

                    if (appType == ApplicationType.AdminDatabase)
                    {
                        if (FilterDictionary != null && FilterDictionary.ContainsKey("application"))
                        {
                            appType = DataTools.ToType<ApplicationType>(FilterDictionary["application"]);
                        }
                    }

                    if (appType == ApplicationType.AccountsPayable ||
                        appType == ApplicationType.CashReceipting ||
                        appType == ApplicationType.DrainAssessment ||
                        appType == ApplicationType.FixedAssets ||
                        appType == ApplicationType.FleetManagement ||
                        appType == ApplicationType.GeneralLedger ||
                        appType == ApplicationType.InventoryManagement ||
                        appType == ApplicationType.PurchaseOrder ||
                        appType == ApplicationType.SpecialAssessment ||
                        appType == ApplicationType.WorkOrder ||
                        appType == ApplicationType.FieldInspection ||
                        appType == ApplicationType.BuildingDepartment)
                    {
                        return true;
                    }
                }

                return _SaveWholeSettingsObject;
            }
        }
        #endregion

        #region Constructors

        protected BaseSettings()
        { }

        /// <summary>
        /// Chains to the two-argument constructor first and then adds each filter with
        /// Dictionary.Add, so a repeated key throws ArgumentException.
        /// </summary>
        public BaseSettings(DatabaseConnectionInformation dbInfo, string tableName, params KeyValuePair<string, object>[] filterFields)
            : this(dbInfo, tableName)
        {
            foreach (var kvp in filterFields)
            {
                FilterDictionary.Add(kvp.Key, kvp.Value);
            }
        }

        public BaseSettings(DatabaseConnectionInformation dbInfo, string tableName)
        {
            _DbInfo = dbInfo;
            _TableName = tableName;
        }


        #endregion

        #region Public Virtual Functions

        /// <summary>
        /// Called just before settings are loaded from the persistent storage
        /// </summary>
        public virtual void OnLoading()
        {
        }

        /// <summary>
        /// Called just before settings are saved to the persistent storage
        /// </summary>
        public virtual void OnSaving()
        {
        }

        /// <summary>
        /// Called just after settings are loaded from the persistent storage
        /// </summary>
        public virtual void OnLoaded()
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns a datatable with all the public properties turned into columns and a single row with the values
        /// </summary>
        /// <returns>The converted data table</returns>
        public DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            ArrayList values = new ArrayList();
            // Properties are found on the runtime type, but their values are read from Instance,
            // so Instance must refer to an object of that type before this is called.
            Type objType = this.GetType();
            MemberInfo[] memeberInfoArray = objType.GetMembers();

            for (int i = 0; i < memeberInfoArray.GetLength(0); i++)
            {
                if (memeberInfoArray[i].MemberType == MemberTypes.Property)
                {
                    PropertyInfo info = objType.GetProperty(memeberInfoArray[i].Name);
                    string name = info.Name.ToString();
                    Type type = info.PropertyType;

                    if (type == typeof(DateTime?))
                    {
                        //  We have to handle DateTime? a little bit differently or else the DateTime value will be dropped
                        //  in the database
                        DateTime? dateTime = (DateTime?)info.GetValue(Instance, null);

                        // DataColumn does not accept Nullable<T> types, so the column is declared
                        // as plain DateTime and a missing value is added as null.
                        dt.Columns.Add(name, typeof(DateTime));
                        if (dateTime.HasValue)
                        {
                            values.Add(dateTime.Value);
                        } 
                        else
                        {
                            values.Add(null);
                        }
                    }
                    else
                    {
                        // GetValue runs before Columns.Add, and both run before values.Add. A
                        // property whose getter or column type fails is therefore skipped whole
                        // and the values stay aligned with the columns. Other Nullable property
                        // types are dropped this way because Columns.Add rejects them.
                        try
                        {
                            object value = info.GetValue(Instance, null);
                            dt.Columns.Add(name, type);
                            values.Add(value);
                        }
                        catch { }
                    }
                }
            }
            
            // Builds one row whose cells follow the order in which the columns were added.
            dt.Rows.Add(values.ToArray());

            return dt;
        }

        public string GetWhereClause()
        {
            // With no filters the result is an empty string, not "WHERE". A non-empty result has
            // no leading space, so callers must supply one.
            if (FilterDictionary.Count == 0)
            {
                return "";
            }

            LorreviaProvider provider = null;

            if (DbInfo != null)
            {
                provider = LorreviaProviderFactory.GetProvider(DbInfo.DBType);
            }
            else
            {
                // Without DbInfo, column and value delimiting follows the Microsoft SQL provider.
                provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            }

            string whereClause = "WHERE ";

            List<string> parameters = new List<string>();

            foreach (var parameter in FilterDictionary)
            {
                string columnName = provider.DelimitColumn(parameter.Key);
                string value = provider.DelimitValue(parameter.Value);

                parameters.Add(columnName + "=" + value);
            }

            // For example, filters application=3 and user=5 give WHERE application=3 AND user=5,
            // with each column and value passed through the provider's delimiting.
            whereClause += string.Join(" AND ", parameters.ToArray());

            return whereClause;
        }

        public string GetInsertCommand(string name, string value)
        {
            // Needs DbInfo set, because DBType is read from it directly; filter values become
            // ordinary fields after name and value.
            SqlInsertCommandString command = new SqlInsertCommandString(TableName, DbInfo.DBType);

            command.AddField("name", name);
            command.AddField("value", value);

            foreach (var parameter in FilterDictionary)
            {
                command.AddField(parameter.Key, parameter.Value);
            }

            return command.ToString();
        }

        public LorreviaCommand GetInsertCommandWithParameters(string name, string value)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DbInfo.DBType);

            LorreviaCommand command = new LorreviaCommand(DbInfo.DBType);


            // Each column added to fieldNames gets a placeholder at the same position in
            // fieldValues and a parameter of that name. For example, filter application gives
            // (name, value, application) VALUES (@name, @value, @application). A filter key called
            // name or value would repeat both a column and a placeholder.
            StringBuilder fieldNames = new StringBuilder(" (" 
                + provider.DelimitColumn(TableName, "name")
                + ", "
                + provider.DelimitColumn(TableName, "value"));

            // Opens with the parenthesis that closes the column list, so the two builders can
            // simply be concatenated.
            StringBuilder fieldValues = new StringBuilder(") VALUES (@name, @value");

            command.Parameters.Add(new LorreviaParameter(DbInfo.DBType, "@name", name).InnerParameter);
            command.Parameters.Add(new LorreviaParameter(DbInfo.DBType, "@value", value).InnerParameter);

            foreach (var parameter in FilterDictionary)
            {

                fieldNames.Append(", " + provider.DelimitColumn(TableName, parameter.Key));
                fieldValues.Append(", @" + parameter.Key);

                command.Parameters.Add(new LorreviaParameter(DbInfo.DBType, "@" + parameter.Key, parameter.Value).InnerParameter);
            }
            
            StringBuilder commandText = new StringBuilder("INSERT INTO " + provider.DelimitTable(TableName));

            command.CommandText = commandText.Append(fieldNames.ToString()).Append(fieldValues.ToString()).Append(")").ToString();

            return command;
        }

        #endregion

        #region Property Change Events (to detect what is different than the default settings)

        private static object _lockObject = new object();
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each
        /// BaseSettings&lt;T&gt; has its own lock and cache. The cache maps a runtime type to its
        /// subscribable properties and is filled once per type.
        /// </summary>
        static Dictionary<Type, List<PropertyInfo>> _typePropertiesToSubscribeTo = new Dictionary<Type, List<PropertyInfo>>();

        public void ClearChangedSettingsList()
        {
            // Clears whichever list the ChangedSettingsList setter last assigned.
            _ChangedSettingsList.Clear();
        }
        private IEnumerable<PropertyInfo> GetPropertiesForChangedEvents(Type type)
        {
            lock (_lockObject)
            {
                if (_typePropertiesToSubscribeTo.ContainsKey(type))
                    return _typePropertiesToSubscribeTo[type];

                PropertyInfo[] properties = type.GetProperties();

                List<PropertyInfo> propertiesToSubscribeTo = new List<PropertyInfo>();

                foreach (var property in properties)
                {
                    var attributes = property.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                    // A property qualifies only if it is serialized (no XmlIgnore, inherited ones
                    // included), writable and not Instance. Its declared type must also implement
                    // an interface named INotifyPropertyChanged.
                    if (attributes.Length == 0 && property.CanWrite && !property.Name.Equals("Instance") && property.PropertyType.GetInterface("INotifyPropertyChanged") != null)
                        propertiesToSubscribeTo.Add(property);
                }

                _typePropertiesToSubscribeTo.Add(type, propertiesToSubscribeTo);

                return _typePropertiesToSubscribeTo[type];
            }
        }

        public void SubscribeToPropertyChangedEvents(INotifyPropertyChanged settingsObject)
        {
            // Removing before adding keeps at most one handler from this object on each source,
            // even when subscription is repeated.
            settingsObject.PropertyChanged -= new PropertyChangedEventHandler(BaseSettings_PropertyChanged);
            settingsObject.PropertyChanged += new PropertyChangedEventHandler(BaseSettings_PropertyChanged);


            var properties = GetPropertiesForChangedEvents(settingsObject.GetType());
            
            foreach (var property in properties)
            {
                // Values are read at subscription time, so a nested object assigned later is not
                // tracked until this runs again.
                object propertyValue = property.GetValue(settingsObject, null);

                if (propertyValue != null)
                    SubscribeToPropertyChangedEvents(propertyValue as INotifyPropertyChanged);
            }
        }

        void BaseSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is the object that raised the event, so a nested object's change is
            // recorded under that object's type. Contains uses ChangedSetting's own equality to
            // decide duplicates.
            ChangedSetting cs = new ChangedSetting(sender.GetType(), e.PropertyName);

            if (!ChangedSettingsList.Contains(cs))
            {
                ChangedSettingsList.Add(cs);
            }
        }


        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Raises the event with this as sender, so these changes are recorded under the
            // concrete settings type.
            this.PropertyChanged(this, e);
        }

        #endregion
    }
}
