/*
 * Loads and saves settings objects that implement IBaseSettings, with each object stored as one
 * serialized string in a row whose "name" column holds BASE_SETTINGS_OBJECT_KEY. Loading reads the
 * row for the object's table and where clause, deserializes it, and copies the values onto the
 * caller's existing instance so references to it stay valid. A save either writes the whole object
 * or first merges in the stored copy so that only properties listed as changed override the stored
 * values; both then delete the old row and insert a new one. Both directions call the object's
 * public OnLoading, OnLoaded and OnSaving methods by reflection and set its Loading or Saving flag
 * while they run. Reflection lookups are cached in static dictionaries guarded by one lock, and
 * load errors go to an optional static handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting;
using MelveTor.Tools;
using System.Data;
using System.Reflection;
using System.Xml.Serialization;

namespace MelveTor.Settings
{
    public static class BaseSettingsManager
    {
        /// <summary>
        /// Value of the "name" column that marks the row whose "value" column holds the serialized
        /// settings object; loading deserializes only rows with this name, and saving deletes and
        /// re-inserts only this row.
        /// </summary>
        public static readonly string BASE_SETTINGS_OBJECT_KEY = "_OBJECT_";

        #region Private Member Variables
        /// <summary>
        /// Guards both static lookup dictionaries, which every thread using the manager shares.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// Per-type list of the properties that AssignSettingValues copies: public, writable and
        /// not marked XmlIgnore.
        /// </summary>
        private static Dictionary<Type, List<PropertyInfo>> _typePropertiesToSet = new Dictionary<Type, List<PropertyInfo>>();
        /// <summary>
        /// Per-type answer to whether a type carries DeepCopySettingsObjectAttribute (inherited
        /// attributes included), so the attribute lookup runs once per type.
        /// </summary>
        private static Dictionary<Type, bool> _typesWithDeepCopy = new Dictionary<Type, bool>();
        #endregion

        #region Events
        /// <summary>
        /// Receives load and save failures with the requested object, the loaded object if any, the
        /// raw stored string and the exception; with no subscriber the failure is only seen in the
        /// return value.
        /// </summary>
        public static BaseSettingsManagerErrorHandler BaseSettingsManagerErrorEvent;
        #endregion

        #region Public Methods

        /// <summary>
        /// Loads using a connection opened from the object's own DbInfo.
        /// </summary>
        public static bool Load(object settingsObject)
        {
            return LoadHelper(settingsObject, null, null);
        }
        /// <summary>
        /// Loads over a caller-owned connection and transaction, which this code does not open,
        /// commit or close.
        /// </summary>
        public static bool LoadWithConnection(object settingsObject, LorreviaConnection connection, IDbTransaction transaction)
        {
            return LoadHelper(settingsObject, connection, transaction);
        }

        /// <summary>
        /// Returns false for a non-IBaseSettings object or a failed load, and true when loading is
        /// turned off or the values were copied in; the object itself is updated in place and never
        /// replaced.
        /// </summary>
        private static bool LoadHelper(object settingsObject, LorreviaConnection connection, IDbTransaction transaction)
        {
            IBaseSettings baseSettings = settingsObject as IBaseSettings;
            if (baseSettings == null)
            {
                HandleError(settingsObject, null, string.Empty, null, "Calling BaseSettingsManager.Load() on an object that does not implement IBaseSettings.");
                return false;
            }

            // Returning true here leaves the object, its Loading flag and its changed list as they
            // were.
            if (!baseSettings.ShouldLoadObject)
            {
                return true;
            }

            IBaseSettings settings = null;

            try
            {
                settings = settingsObject as IBaseSettings;
                // Loading stays true while values are copied in below, so the object's own code
                // can tell these assignments from user edits.
                if (settings != null) settings.Loading = true;

                object newSettingsObject;
                // A null connection means LoadBaseSettings opens and disposes its own connection;
                // otherwise the caller's connection and transaction are used.
                if (connection == null)
                {
                    if (!LoadBaseSettings(settingsObject, out newSettingsObject))
                        return false;
                }


                else if (!LoadBaseSettings(settingsObject, connection, transaction, out newSettingsObject))
                    return false;

                if (newSettingsObject == null)
                {
                    HandleError(settingsObject, null, string.Empty, null, "New Settings Object is NULL.");
                    return false;
                }

                // Values are copied onto the existing instance instead of swapping objects, so
                // anyone holding the original reference sees the loaded settings.
                AssignSettingValues(settingsObject, newSettingsObject);

                (settingsObject as IBaseSettings).SubscribeToPropertyChangedEvents(settingsObject as IBaseSettings);

                (settingsObject as IBaseSettings).ClearChangedSettingsList();
            }
            finally
            {
                // Runs on early returns and exceptions too, so Loading never stays set after this
                // method ends.
                if (settings != null)
                    settings.Loading = false;
            }
            return true;
        }

    

        /// <summary>
        /// Checks the property's declared type, not the runtime type of its value; the first answer
        /// for a type is stored and reused.
        /// </summary>
        static bool ShouldDeepCopy(Type type)
        {
            lock (_lockObject)
            {
                if (_typesWithDeepCopy.ContainsKey(type))
                {
                    return _typesWithDeepCopy[type];
                }

                var deepCopyAttributes = type.GetCustomAttributes(typeof(DeepCopySettingsObjectAttribute), true);
                _typesWithDeepCopy.Add(type, deepCopyAttributes.Length > 0);

                return _typesWithDeepCopy[type];
            }
        }

        /// <summary>
        /// Builds the list of public properties that are writable and have no XmlIgnore attribute,
        /// returning the list already stored for the type when one exists.
        /// </summary>
        static IEnumerable<PropertyInfo> GetTypeProperties(Type type)
        {
            lock (_lockObject)
            {
                if (_typePropertiesToSet.ContainsKey(type))
                {
                    return _typePropertiesToSet[type];
                }

                var propertyList = new List<PropertyInfo>();
                var properties = type.GetProperties();

                foreach (var info in properties)
                {
                    var ignoreXmlAttributes = info.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                    if (ignoreXmlAttributes.Length == 0 && info.CanWrite)
                    {
                        propertyList.Add(info);
                    }
                }

                return propertyList;
            }
        }

        /// <summary>
        /// Copies each eligible property from the loaded object onto the target. A deep-copy
        /// property with a non-null loaded value is not replaced; instead its properties are copied
        /// recursively into the target's existing child object, so that child instance is kept. For
        /// example, a deep-copy "Colors" property keeps the target's Colors instance and receives
        /// the loaded Colors values.
        /// </summary>
        static void AssignSettingValues(object settingsObject, object newSettingsObject)
        {
            var type = settingsObject.GetType();
            var properties = GetTypeProperties(type);

            foreach (var propertyInfo in properties)
            {
                var newValue = propertyInfo.GetValue(newSettingsObject, null);
                if (newValue != null && ShouldDeepCopy(propertyInfo.PropertyType))
                {
                    // Get the property from the settings object.
                    object objectToCopyTo = propertyInfo.GetValue(settingsObject, null);

                    // Call again into this same function to make the assignment on an inner property.
                    AssignSettingValues(objectToCopyTo, newValue);
                    continue;
                }

                // Null loaded values and values of non-deep-copy types are assigned directly,
                // replacing the target's value.
                propertyInfo.SetValue(settingsObject, newValue, null);
            }
        }

        /// <summary>
        /// Will save the base settings class passed in to the database using the connection info on the IBaseSettigns class
        /// that should've been defined in the constructor of the class implimenting IBaseSettings
        /// </summary>
        /// <param name="settingsObject"></param>
        public static ErrorCode Save(object settingsObject)
        {
            // A non-IBaseSettings object gets a failed ErrorCode here rather than an error event.
            IBaseSettings baseSettings = settingsObject as IBaseSettings;
            if (baseSettings == null)
            {
                return new ErrorCode(false, "Calling BaseSettingsManager.Save() on an object that does not impliment IBaseSettings!");
            }

            // When saving is turned off, success is returned and nothing is written.
            if (!baseSettings.ShouldSaveObject)
            {
                return new ErrorCode(true);
            }

            try
            {
                baseSettings.Saving = true;
                // This overload opens, commits and closes its own connection and transaction, and
                // clears the changed list on success.
                return SaveBaseSettings(settingsObject);
            }
            finally
            {
                baseSettings.Saving = false;
            }
        }

        /// <summary>
        /// Will save the base settings class passed in to the database using the connection info on the IBaseSettigns class
        /// that should've been defined in the constructor of the class implimenting IBaseSettings
        /// </summary>
        /// <param name="settingsObject"></param>
        public static ErrorCode Save(object settingsObject, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Over a caller-owned connection and transaction nothing is committed here and the
            // changed list is not cleared; the caller must do both.
            ErrorCode ec = new ErrorCode();

            IBaseSettings baseSettings = settingsObject as IBaseSettings;
            if (baseSettings == null)
            {
                return new ErrorCode(false, "Calling BaseSettingsManager.Save() on an object that does not impliment IBaseSettings!");
            }

            if (!baseSettings.ShouldSaveObject)
            {
                return new ErrorCode(true);
            }

            Type type = settingsObject.GetType();
            // InvokeMember needs a public instance method named OnSaving on the runtime type; it
            // runs outside the try, so its exceptions reach the caller before Saving is set.
            type.InvokeMember(
                "OnSaving",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                null,
                settingsObject,
                null);

            try
            {
                baseSettings.Saving = true;
                // A whole-object save writes the instance as it is; otherwise the stored copy is
                // merged in first so only changed properties override it.
                if ((settingsObject as IBaseSettings).SaveWholeSettingsObject)
                {
                    ec.CombineErrorCode(SaveBaseSettingsWholeObjectOnly(settingsObject, connection, transaction));
                }
                else
                {
                    ec.CombineErrorCode(SaveBaseSettings(settingsObject, connection, transaction));
                }
            }
            finally
            {
                baseSettings.Saving = false;
            }
            return ec;
        }

        /// <summary>
        /// Will attempt to load an settings object from the database
        /// </summary>
        /// <param name="settingsObject">The requested settings object</param>
        /// <param name="loadedSettingsObject">Output Parameter: Will be null if the class does not exist in the database else it will be the object loaded from the database</param>
        /// <returns>True if the settings object loaded properly from the database, false if there was an error loading or deserializing the object from the database or if multiple records of the same base setting was found</returns>
        static bool LoadBaseSettings(object settingsObject, out object loadedSettingsObject)
        {
            // Opens a connection from the object's DbInfo for the duration of one load and passes
            // no transaction.
            bool success = false;
            IBaseSettings baseSettings = settingsObject as IBaseSettings;

            using (var connection = new LorreviaConnection(baseSettings.DbInfo.DBType, baseSettings.DbInfo.ConnectionString))
            {
                connection.Open();

                success = LoadBaseSettings(settingsObject, connection, null, out loadedSettingsObject);
            }

            return success;
        }

        /// <summary>
        /// Will attempt to load an settings object from the database
        /// </summary>
        /// <param name="settingsObject">The requested settings object</param>
        /// <param name="loadedSettingsObject">Output Parameter: Will be null if the class does not exist in the database else it will be the object loaded from the database</param>
        /// <returns>True if the settings object loaded properly from the database, false if there was an error loading or deserializing the object from the database or if multiple records of the same base setting was found</returns>
        static bool LoadBaseSettings(object settingsObject, LorreviaConnection connection, IDbTransaction transaction, out object loadedSettingsObject)
        {
            // Returns true with the deserialized object, or with the caller's object when loading
            // is off or no row of this type exists. It returns false when rows exist but none
            // could be deserialized, and on any exception.
            bool success = false;
            // Set before the try so the catch block and every return path see a defined out value.
            loadedSettingsObject = null;

            string xmlString = string.Empty;
            try
            {
                IBaseSettings baseSettings = settingsObject as IBaseSettings;
                if (!baseSettings.ShouldLoadObject)
                {
                    // With loading off, the caller's object is returned as if freshly loaded, and
                    // OnLoading and OnLoaded are not called.
                    loadedSettingsObject = settingsObject;
                    return true;
                }

                Type type = settingsObject.GetType();

                object newSettingsObject = null;
                int recordCount = 0;

                // The count uses the same table and where clause as the SELECT below, so it bounds
                // the rows that query can return.
                string countCommandText = string.Format("SELECT Count(0) FROM {0} {1}", baseSettings.TableName, baseSettings.GetWhereClause());

                #region Retry Loop
                int maxRetryCount = 5;
                int retryDelayInSeconds = 5;

                // Up to five attempts with a five-second pause after each failure, reopening the
                // connection if it has closed. The fifth failure still sleeps before rethrowing,
                // so a dead database costs about 25 seconds before the outer catch reports it and
                // returns false.
                for (var retryCount = 0; retryCount < maxRetryCount; retryCount++)
                {
                    try
                    {
                        recordCount = DataTools.ToType<int>(DataTools.ExecuteScalar(connection, transaction, countCommandText));
                        break;
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // Errors while pausing or reopening are swallowed so that the original
                            // count exception is the one rethrown.
                            System.Threading.Thread.Sleep(retryDelayInSeconds * 1000);

                            if (connection.State == ConnectionState.Closed)
                            {
                                connection.Open();
                            }
                        }
                        catch (Exception)
                        {
                        }

                        if (retryCount + 1 == maxRetryCount)
                        {
                            throw ex;
                        }
                    }
                }
                #endregion

                // OnLoading is only called when at least one matching row exists.
                if (recordCount > 0)
                {
                    type.InvokeMember(
                        "OnLoading",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                        null,
                        settingsObject,
                        null);

                    string commandText = string.Format("SELECT * FROM {0} {1}", baseSettings.TableName, baseSettings.GetWhereClause());

                    using (LorreviaCommand command = new LorreviaCommand(baseSettings.DbInfo.DBType, commandText, connection, transaction))
                    {
                        // Ninety seconds, the same timeout the whole-object save uses.
                        command.CommandTimeout = 90;
                        using (IDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var name = reader["name"].ToString();
                                var value = reader["value"].ToString();

                                // Rows with other names are skipped but stay in recordCount, so a
                                // match with no object row ends in the null-object error below.
                                if (name.Equals(BASE_SETTINGS_OBJECT_KEY, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Takes the text between the first '<' after the first '>' and
                                    // the next space, i.e. the root element name. For "<a
                                    // x=\"1\"><Foo y=\"2\">" startIndex points at "Foo" and
                                    // typeName is "Foo". It is compared with the type's short
                                    // name, not its namespace-qualified name.
                                    var startIndex = value.IndexOf("<", value.IndexOf(">")) + 1;
                                    var endIndex = value.IndexOf(" ", startIndex);
                                    var typeName = value.Substring(startIndex, endIndex - startIndex);

                                    // A record written by another type is removed from the count
                                    // and skipped. When every matching record has a
                                    // foreign type, the count falls to zero and the caller's
                                    // object is returned unchanged.
                                    if (!type.Name.Equals(typeName))
                                    {
                                        --recordCount;
                                        continue;
                                    }

                                    xmlString = value;
                                    // When several matching rows have this type, each one is
                                    // deserialized and the last row read wins.
                                    newSettingsObject = (IBaseSettings)DataTools.ConvertFromBinaryXMLStringToObject(type, value);
                                    // Report option lists also take their Id from the row's "Id"
                                    // column, which the serialized string does not supply.
                                    if (newSettingsObject is IReportOptionsList)
                                    {
                                        (newSettingsObject as IReportOptionsList).Id = reader["Id"].ToType<long>();
                                    }
                                }
                            }

                            reader.Close();
                        }
                    }
                }

                // Here recordCount is the number of matching rows minus those written by other
                // types.
                if (recordCount > 0)
                {
                    if (newSettingsObject != null)
                    {
                        loadedSettingsObject = newSettingsObject;
                        success = true;
                    }
                    else
                    {
                        // The caller's object is handed back even on failure, so the out value is
                        // never null once this point is reached.
                        loadedSettingsObject = settingsObject;
                        success = false;

                        HandleError(settingsObject, null, xmlString, null, "Hit a case where there was a record in the database but newSettingsObject is NULL.");
                    }

                }
                else
                {
                    // No row of this type exists, so the caller's object is the result and it
                    // keeps its current values.
                    loadedSettingsObject = settingsObject;
                    success = true;
                }

                // OnLoaded runs on the result object, which is either the new deserialized
                // instance or the caller's own object; in both cases it is the caller's type.
                type.InvokeMember(
                    "OnLoaded",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                    null,
                    loadedSettingsObject,
                    null);
            }
            catch (Exception ex)
            {
                // Any exception, including the rethrown count failure or a missing hook method, is
                // reported and turned into a false result.
                HandleError(settingsObject, loadedSettingsObject, xmlString, ex, "Exception Loading Object.");
                return false;
            }

            return success;
        }

        /// <summary>
        /// Will attempt to save the settings object to the database using its connection info
        /// </summary>
        /// <param name="settingsObject"></param>
        /// <returns></returns>
        static ErrorCode SaveBaseSettings(object settingsObject)
        {
            // The result starts as success and is combined with the result of the save it
            // dispatches to.
            ErrorCode ec = new ErrorCode(true);
            IBaseSettings baseSettings = settingsObject as IBaseSettings;
            if (!baseSettings.ShouldSaveObject)
            {
                return new ErrorCode(true);
            }

            using (var connection = new LorreviaConnection(baseSettings.DbInfo.DBType, baseSettings.DbInfo.ConnectionString))
            {
                connection.Open();

                IDbTransaction transaction = null;
                // Inside an ambient System.Transactions scope no local transaction is started, and
                // commit is left to that scope.
                if (Transaction.Current == null)
                {
                    transaction = connection.BeginTransaction();
                }

                try
                {
                    Type type = settingsObject.GetType();
                    type.InvokeMember(
                        "OnSaving",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                        null,
                        settingsObject,
                        null);

                    if ((settingsObject as IBaseSettings).SaveWholeSettingsObject)
                    {
                        ec.CombineErrorCode(SaveBaseSettingsWholeObjectOnly(settingsObject, connection, transaction));
                    }
                    else
                    {
                        ec.CombineErrorCode(SaveBaseSettings(settingsObject, connection, transaction));
                    }

                    // A local transaction is committed or rolled back according to the combined
                    // result; a failed ErrorCode rolls it back without an exception.
                    if (transaction != null)
                    {
                        if (ec.Success)
                            transaction.SafeCommit();
                        else
                            transaction.SafeRollback();
                    }

                    // Clearing the changed list only after a successful save keeps a failed save's
                    // changes marked for the next attempt.
                    if (ec.Success)
                        (settingsObject as IBaseSettings).ClearChangedSettingsList();

                    return ec;
                }
                catch (Exception ex)
                {
                    // The error is reported, the transaction is rolled back and the exception is
                    // rethrown; unlike the load path, this does not return a failed ErrorCode.
                    HandleError(settingsObject, null, string.Empty, ex, "Exception Saving Object.");

                    ec = new ErrorCode(ex);
                    transaction.SafeRollback();
                    throw ex;
                }
                
            }
        }

        /// <summary>
        /// Will attempt to save the settings object to the database using the connection info 
        /// of the already open connection and transaction passed in
        /// </summary>
        /// <param name="settingsObject"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static ErrorCode SaveBaseSettings(object settingsObject, LorreviaConnection connection, IDbTransaction transaction)
        {
            IBaseSettings baseSettings = settingsObject as IBaseSettings;
            if (!baseSettings.ShouldSaveObject)
            {
                return new ErrorCode(true);
            }

            // Load exisiting setting
            object dbSettingsObject;
            // This load also calls the object's OnLoading and OnLoaded hooks; when no stored row
            // exists it returns the object itself, so the merge below copies its values onto
            // itself.
            if (!LoadBaseSettings(settingsObject, connection, transaction, out dbSettingsObject))
            {
                return new ErrorCode(false, "Failed to load exisiting settings from database");
            }

            if (dbSettingsObject == null)
            {
                return new ErrorCode(false, "Failed to load exisiting settings from database");
            }

            // copy db object's properties to new object except for the ones that have been chanegd
            CreateMergedSettingsObjectForSaving((settingsObject as IBaseSettings).ChangedSettingsList, settingsObject, dbSettingsObject);

            string value = DataTools.ConvertObjectToBinaryXMLString(settingsObject);

            var provider = LorreviaProviderFactory.GetProvider(baseSettings.DbInfo.DBType);
            var whereClause = baseSettings.GetWhereClause();
            // With no filters, an ApplicationSettings object is refused; any other type replaces
            // the whole where clause with the object-row name test alone.
            if (baseSettings.FilterDictionary.Count == 0)
            {
                if (settingsObject is ApplicationSettings)
                {
                    return new ErrorCode(false, "ApplicationSettings Object Doesn't Specify Application.");
                }
                else
                {
                    whereClause = string.Format("WHERE {0} = {1}", provider.DelimitColumn("name"), provider.DelimitValue(BASE_SETTINGS_OBJECT_KEY));
                }
            }
            else
            {
                // With filters, the name test is appended to the object's own where clause.
                whereClause = whereClause + string.Format(" AND {0} = {1} ", provider.DelimitColumn("name"), provider.DelimitValue(BASE_SETTINGS_OBJECT_KEY));
            }

            // Report option lists also restrict the delete to rows with userId >= 0.
            if (baseSettings is IReportOptionsList)
            {
                if (!whereClause.IsNullOrEmpty())
                {
                    whereClause = whereClause + " AND ";
                }

                whereClause = whereClause + provider.DelimitGreaterThanOrEqualTo("userId", 0, null);
            }

            // The old object row is deleted and a new one inserted on the same connection and
            // transaction; without a transaction the two statements are not atomic.
            using (LorreviaCommand delCommand =  new LorreviaCommand(
                                                    baseSettings.DbInfo.DBType,
                                                    string.Format("DELETE FROM {0} {1}",
                                                    baseSettings.TableName, whereClause), connection, transaction))
            {
                delCommand.ExecuteNonQuery();
            }

            // The insert command comes from the settings object, which decides the other column
            // values; only the connection and transaction are attached here.
            using (LorreviaCommand command = baseSettings.GetInsertCommandWithParameters(BASE_SETTINGS_OBJECT_KEY, value))
            {
                command.Connection = connection;
                command.Transaction = transaction;
                command.ExecuteNonQuery();
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Merges db object with setting object in prepration for updating db object
        /// </summary>
        /// <param name="changedSettingsList">A list of properties that have been changeds</param>
        /// <param name="settingsObject"> Object created in calling program </param>
        /// <param name="dbSettingsObject"> database instance of the settings Object </param>
        static void CreateMergedSettingsObjectForSaving(List<ChangedSetting> changedSettingsList, object settingsObject, object dbSettingsObject)
        {
            // Walks the public properties of the new object that are writable and not XmlIgnore.
            // For each non-null stored value, a deep-copy type (judged by the stored value's
            // runtime type) is merged recursively into the new object's child. Any other value is
            // copied from the stored object unless PropertyHasChanged reports the property as
            // edited. A null stored value leaves the new value untouched.
            Type type = settingsObject.GetType();

            var members = type.GetMembers();
            for (var i = 0; i < members.Length; i++)
            {
                if (members[i].MemberType == MemberTypes.Property)
                {
                    // Looks the property up again by name to get its PropertyInfo from the member
                    // entry.
                    PropertyInfo prop = type.GetProperty(members[i].Name);

                    var ignorableXmlAttributes = prop.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                    if (ignorableXmlAttributes.Length == 0 && prop.CanWrite)
                    {
                        object dbChildObject = prop.GetValue(dbSettingsObject, null);

                        if (dbChildObject != null)
                        {
                            var deepCopyAttributes = dbChildObject.GetType().GetCustomAttributes(typeof(DeepCopySettingsObjectAttribute), true);
                            if (deepCopyAttributes.Length > 0)
                            {
                                object newChildObject = prop.GetValue(settingsObject, null);
                                CreateMergedSettingsObjectForSaving(changedSettingsList, newChildObject, dbChildObject);
                            }
                            else
                            {
                                // For example, an int property absent from the changed list is
                                // reset to the stored value, while a listed one keeps the caller's
                                // value.
                                if (!PropertyHasChanged(changedSettingsList, prop, settingsObject))
                                {
                                    prop.SetValue(settingsObject, dbChildObject, null);
                                }
                            }
                        }
                    }
                }
            }
        }

        static bool PropertyHasChanged(List<ChangedSetting> changedSettingsList, PropertyInfo propInfo, object settingsObject)
        {
            // List.Contains uses ChangedSetting's IEquatable Equals, so a match needs the same
            // declaring runtime type and the same property name.
            var settingsPropertyToFind = new ChangedSetting(settingsObject.GetType(), propInfo.Name);
            if (changedSettingsList.Contains(settingsPropertyToFind))
            {
                return true;
            }

            // if collection
            if (propInfo.PropertyType.GetInterface("ICollection") != null)
            {
                return true;
            }

            // ignore enums, list etc
            if (!propInfo.PropertyType.Namespace.Equals("System") &&
                !propInfo.PropertyType.Namespace.Equals("System.Globalization") &&
                !propInfo.PropertyType.Namespace.Equals("MelveTor.Collections"))
            {
                object childValue = propInfo.GetValue(settingsObject, null);
                if (childValue == null) return false;

                var properties = childValue.GetType().GetProperties();

                foreach (PropertyInfo childPropInfo in properties)
                {
                    var ignorableXmlAttributes = childPropInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                    if (ignorableXmlAttributes.Length == 0 && childPropInfo.CanWrite)
                    {
                        if (PropertyHasChanged(changedSettingsList, childPropInfo, childValue))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }



        /// <summary>
        /// Will save the settings object it's self to the database and not its properties
        /// </summary>
        /// <param name="settingsObject"></param>
        /// <returns></returns>
        public static ErrorCode SaveBaseSettingsWholeObjectOnly(object settingsObject, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Serializes the instance as it is, with no merge with the stored copy, then replaces
            // the object row.
            IBaseSettings baseSettings = settingsObject as IBaseSettings;
            if (!baseSettings.ShouldSaveObject)
            {
                return new ErrorCode(true);
            }

            string value = DataTools.ConvertObjectToBinaryXMLString(settingsObject);

            var provider = LorreviaProviderFactory.GetProvider(baseSettings.DbInfo.DBType);

            var whereClause = baseSettings.GetWhereClause();
            // This where-clause logic matches SaveBaseSettings, except that WindowsUserSettings
            // without filters appends the name test to its own where clause instead of replacing
            // it.
            if (baseSettings.FilterDictionary.Count == 0)
            {
                if (settingsObject is ApplicationSettings)
                {
                    return new ErrorCode(false, "ApplicationSettings Object Doesn't Specify Application");
                }
                else if (settingsObject is WindowsUserSettings)
                {
                    whereClause = whereClause + string.Format(" AND {0} = {1} ", provider.DelimitColumn("name"), provider.DelimitValue(BASE_SETTINGS_OBJECT_KEY));
                }
                else
                {
                    whereClause = string.Format("WHERE {0} = {1}", provider.DelimitColumn("name"), provider.DelimitValue(BASE_SETTINGS_OBJECT_KEY));
                }
            }
            else
            {
                whereClause = whereClause + string.Format(" AND {0} = {1} ", provider.DelimitColumn("name"), provider.DelimitValue(BASE_SETTINGS_OBJECT_KEY));
            }

            if (baseSettings is IReportOptionsList)
            {
                if (!whereClause.IsNullOrEmpty())
                {
                    whereClause = whereClause + " AND ";
                }

                whereClause = whereClause + provider.DelimitGreaterThanOrEqualTo("userId", 0, null);
            }

            using (LorreviaCommand deleteCommand = new LorreviaCommand(
                                                     baseSettings.DbInfo.DBType,
                                                     string.Format("DELETE FROM {0} {1}",
                                                     baseSettings.TableName, whereClause), connection, transaction))
            {
                // Both the delete and the insert get a ninety-second timeout, matching the load
                // query.
                deleteCommand.CommandTimeout = 90;
                deleteCommand.ExecuteNonQuery();
            }

            using (LorreviaCommand command = baseSettings.GetInsertCommandWithParameters(BASE_SETTINGS_OBJECT_KEY, value))
            {
                command.Connection = connection;
                command.Transaction = transaction;
                command.CommandTimeout = 90;

                command.ExecuteNonQuery();
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Reads the static field once and returns when no handler is attached, so failures are
        /// dropped silently.
        /// </summary>
        static void HandleError(object settingsObject, object loadedSettingsObject, string xmlString, Exception ex, string message)
        {
            if (BaseSettingsManagerErrorEvent == null)
                return;

            BaseSettingsManagerErrorEvent(settingsObject, loadedSettingsObject, xmlString, ex, message);
        }

        #endregion
    }
}
