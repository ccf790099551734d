/*
 * Builds SQL statement text for INSERT, UPDATE and SELECT from column and value pairs, and holds
 * the settings that produce a connection string. Each builder takes a LorreviaProvider for its
 * DatabaseType from LorreviaProviderFactory and passes every column name and value through it when
 * the field is added. ToString then assembles the clauses; nothing here executes SQL.
 * DatabaseConnectionInformation configures a provider and asks it for a connection string once, at
 * construction. It then adjusts that string each time ConnectionString is read.
 */
using MelveTor.Data.SqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Data.SqlClient.Providers;

namespace MelveTor.Data
{
    /// <summary>
    /// Collects columns and their already-formatted values in a case-insensitive Hashtable keyed by
    /// delimited column name, and turns them into one INSERT statement in ToString. AuditManager
    /// uses it for Audit and AuditDetails rows.
    /// </summary>
    public class SqlInsertCommandString
    {
        public SqlInsertCommandString(string tableName, DatabaseType dbType)
        {
            this.tableName = tableName;
            this.dbType = dbType;
            provider = LorreviaProviderFactory.GetProvider(dbType);
        }

        public bool HasFields
        {
            get { return valuesList.Count > 0; }
        }

        public void ClearFields()
        {
            valuesList.Clear();
        }

        /// <summary>
        /// Delimits the name the same way AddField(fieldName, ...) does, so the keys match. Entries
        /// added through the table-qualified overload have a different key and are not found here.
        /// An absent name is a no-op.
        /// </summary>
        public void RemoveField(string fieldName)
        {
            string formattedName = provider.DelimitColumn(fieldName);
            if (valuesList.ContainsKey(formattedName))
            {
                valuesList.Remove(formattedName);
            }
        }

        public void AddField(string fieldName, object value)
        {
            AddField(fieldName, value, true);
        }

        /// <summary>
        /// With delimitValue the provider's DelimitValue formats the value; otherwise
        /// ProtectAgainstInjection produces the text. Because the indexer assigns, adding the same
        /// column again in any letter case replaces the earlier value.
        /// </summary>
        public void AddField(string fieldName, object value, bool delimitValue)
        {
            string val;

            if (delimitValue)
            {
                val = provider.DelimitValue(value);
            }
            else
            {
                val = provider.ProtectAgainstInjection(value);
            }

            valuesList[provider.DelimitColumn(fieldName)] = val;
        }

        public void AddField(string tableName, string fieldName, object value)
        {
            AddField(tableName, fieldName, value, true);
        }

        /// <summary>
        /// The key is the table-qualified delimited column, so the same field name under two tables
        /// makes two separate entries.
        /// </summary>
        public void AddField(string tableName, string fieldName, object value, bool delimitValue)
        {
            string val;

            if (delimitValue)
            {
                val = provider.DelimitValue(value);
            }
            else
            {
                val = provider.ProtectAgainstInjection(value);
            }

            valuesList[provider.DelimitColumn(tableName, fieldName)] = val;
        }

        private string tableName = "";
        /// <summary>
        /// With no fields the result is "INSERT INTO &lt;table&gt; default values". Both loops walk
        /// the same unchanged Hashtable, so the nth column always pairs with the nth value. Their
        /// order follows the hash, not the order fields were added. For example, fields a and b may
        /// come out as (b, a) VALUES(vb, va).
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (valuesList.Count == 0)
            {
                return "INSERT INTO " + provider.DelimitColumn(tableName) + " default values";
            }

            sb.Append("INSERT INTO " + provider.DelimitColumn(tableName) + " (");
            bool firstField = true;
            foreach (DictionaryEntry field in valuesList)
            {
                if (!firstField)
                {
                    sb.Append(", ");
                }

                sb.Append(field.Key);
                firstField = false;
            }
            sb.Append(") VALUES(");
            firstField = true;
            foreach (DictionaryEntry field in valuesList)
            {
                if (!firstField)
                {
                    sb.Append(", ");
                }

                sb.Append(field.Value);
                firstField = false;
            }
            sb.Append(")");
            return sb.ToString();
        }

        private DatabaseType dbType;
        private LorreviaProvider provider;
        /// <summary>
        /// Keys that differ only in letter case count as the same column, because the comparer
        /// ignores case under the invariant culture.
        /// </summary>
        private Hashtable valuesList = new Hashtable(30, 0.1f, StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Keeps two collections. valuesList maps each delimited column to its formatted value and
    /// feeds the SET list. fieldValuePairs maps each undelimited name to its raw value and feeds
    /// GetFieldValuePairs.
    /// </summary>
    public class SqlUpdateCommandString
    {
        public SqlUpdateCommandString(string tableName, string whereClause, DatabaseType dbType)
        {
            this.tableName = tableName;
            this.WhereClause = whereClause;
            this.dbType = dbType;
            provider = LorreviaProviderFactory.GetProvider(dbType);
        }
        public SqlUpdateCommandString(string tableName, string fromClause, string whereClause, DatabaseType dbType)
        {
            this.tableName = tableName;
            this.WhereClause = whereClause;
            this.dbType = dbType;
            this.fromClause = fromClause;
            provider = LorreviaProviderFactory.GetProvider(dbType);
        }

        public bool HasFields
        {
            get { return fieldValuePairs.Count > 0; }
        }

        /// <summary>
        /// Returns the internal dictionary itself. Editing it changes fieldValuePairs but not the
        /// SET text that ToString builds.
        /// </summary>
        public Dictionary<string, object> GetFieldValuePairs()
        {
            return fieldValuePairs;
        }

        public bool AddField(string fieldName, object value)
        {
            return AddField(fieldName, value, true);
        }

        /// <summary>
        /// Returns true on the first add of a name. A repeat, in any letter case, returns false and
        /// keeps the first value. The value is formatted before the duplicate check, but on
        /// rejection the formatted text is discarded.
        /// </summary>
        public bool AddField(string fieldName, object value, bool delimitValue)
        {
            string val;

            if (delimitValue)
            {
                val = provider.DelimitValue(value);
            }
            else
            {
                val = provider.ProtectAgainstInjection(value);
            }

            if (fieldValuePairs.ContainsKey(fieldName))
            {
                return false;
            }

            fieldValuePairs.Add(fieldName, value);

            valuesList.Add(provider.DelimitColumn(fieldName), val);
            return true;
        }

        public void AddField(string tableName, string fieldName, object value)
        {
            AddField(tableName, fieldName, value, true);
        }

        /// <summary>
        /// Has no duplicate check: Dictionary.Add throws ArgumentException when fieldName is
        /// already present. Because fieldValuePairs is keyed without the table name, the same field
        /// under two tables also collides there.
        /// </summary>
        public void AddField(string tableName, string fieldName, object value, bool delimitValue)
        {
            string val;

            if (delimitValue)
            {
                val = provider.DelimitValue(value);
            }
            else
            {
                val = provider.ProtectAgainstInjection(value);
            }

            fieldValuePairs.Add(fieldName, value);

            valuesList.Add(provider.DelimitColumn(tableName, fieldName), val);
        }

        private string tableName = string.Empty;
        private string fromClause = "";

        private string _WhereClause = string.Empty;
        /// <summary>
        /// Appended verbatim after " WHERE " in ToString; a null or empty value leaves the WHERE
        /// clause out.
        /// </summary>
        public string WhereClause
        {
            get { return this._WhereClause; }
            set
            {
                if (this._WhereClause == value)
                {
                    return;
                }

                this._WhereClause = value;
            }
        }
        /// <summary>
        /// Produces "UPDATE &lt;table&gt; SET c1=v1, c2=v2", then " FROM " and " WHERE " when those
        /// clauses are set. The SET order follows the Hashtable. With no fields the SET list is
        /// empty; HasFields reports that case.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE " + provider.DelimitTable(tableName) + " SET ");
            bool firstField = true;
            foreach (DictionaryEntry field in valuesList)
            {
                if (!firstField)
                {
                    sb.Append(", ");
                }

                sb.Append(field.Key + "=" + field.Value);
                firstField = false;
            }
            if (!String.IsNullOrEmpty(fromClause))
            {
                sb.Append(" FROM " + fromClause);
            }

            if (!string.IsNullOrEmpty(WhereClause))
            {
                sb.Append(" WHERE " + WhereClause);
            }
            return sb.ToString();
        }

        private DatabaseType dbType;
        private LorreviaProvider provider;
        private Hashtable valuesList = new Hashtable(30, 0.1f, StringComparer.InvariantCultureIgnoreCase);

         /// <summary>
         /// Uses the same case-insensitive comparison as valuesList, so the duplicate check in
         /// AddField agrees with the column keys.
         /// </summary>
         private Dictionary<string, object> fieldValuePairs = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Builds one SELECT from an optional column list, with optional DISTINCT, TOP, WHERE and ORDER
    /// BY parts.
    /// </summary>
    public class SqlSelectCommandString
    {
        /// <summary>
        /// Chains to the WHERE constructor with an empty clause, so ToString leaves WHERE out.
        /// </summary>
        public SqlSelectCommandString(string tableName, DatabaseType type)
            : this(tableName, type, "")
        {
        }

        private string tableName = string.Empty;
        private string whereClause = string.Empty;
        private string orderByClause = string.Empty;
        private string topClause = string.Empty;
        private bool _Distinct = false;
        public bool Distinct
        {
            get { return _Distinct; }
            set { _Distinct = value; }
        }
        public SqlSelectCommandString(string tableName, DatabaseType type, string where)
        {
            this.tableName = tableName;
            whereClause = where;
            dbType = type;
            provider = LorreviaProviderFactory.GetProvider(dbType);
        }

        public SqlSelectCommandString(string tableName, DatabaseType type, string where, string orderBy)
        {
            this.tableName = tableName;
            whereClause = where;
            orderByClause = orderBy;
            dbType = type;
            provider = LorreviaProviderFactory.GetProvider(dbType);
        }

        /// <summary>
        /// Stores the TOP text with a trailing space; for example, 10 gives "TOP 10 ".
        /// </summary>
        public SqlSelectCommandString(string tableName, DatabaseType type, string where, string orderBy, int totalTopRecords)
        {
            this.tableName = tableName;
            whereClause = where;
            orderByClause = orderBy;
            topClause = "TOP " + totalTopRecords.ToString() + " ";
            dbType = type;
            provider = LorreviaProviderFactory.GetProvider(dbType);
        }

        /// <summary>
        /// The key is the delimited column and the value is the display alias, here the name
        /// itself. Hashtable.Add throws on a repeated column in any letter case, unlike the INSERT
        /// builder, which overwrites.
        /// </summary>
        public void AddField(string fieldName)
        {
            valuesList.Add(provider.DelimitColumn(fieldName), fieldName);
        }

        /// <summary>
        /// Adds each name with itself as alias. A duplicate throws partway through, and the names
        /// added before it remain.
        /// </summary>
        public void AddFields(params string[] fields)
        {
            foreach (string s in fields)
            {
                valuesList.Add(provider.DelimitColumn(s), s);
            }
        }

        public void AddField(string fieldName, string display)
        {
            valuesList.Add(provider.DelimitColumn(fieldName), display);
        }

        /// <summary>
        /// When delimitColumn is false, the text is used as written, which allows an expression
        /// instead of a plain column.
        /// </summary>
        public void AddField(string fieldName, string display, bool delimitColumn)
        {
            string columnName = fieldName;
            
            if(delimitColumn)
            {
                columnName = provider.DelimitColumn(fieldName);
            }
            
            valuesList.Add(columnName, display);
        }

        public void AddField(string tableName, string fieldName, string display)
        {
            valuesList.Add(provider.DelimitColumn(tableName, fieldName), display);
        }

        /// <summary>
        /// Each column is rendered through provider.Alias(column, display), and no columns means
        /// "*". The table name is appended as given, without delimiting. For example, Distinct with
        /// top 5, no fields, where "a=1" and order "b" gives "SELECT DISTINCT TOP 5 * FROM t WHERE
        /// a=1 ORDER BY b".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            if (Distinct)
            {
                sb.Append("DISTINCT ");
            }

            if (!string.IsNullOrEmpty(topClause))
            {
                sb.Append(topClause);
            }

            if (valuesList.Count == 0)
            {
                sb.Append("*");
            }
            else
            {
                bool firstField = true;
                foreach (DictionaryEntry field in valuesList)
                {
                    if (!firstField)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(provider.Alias(field.Key.ToString(), field.Value));
                    firstField = false;
                }
            }

            sb.Append(" FROM " + tableName);
            if (!string.IsNullOrEmpty(whereClause))
            {
                sb.Append(" WHERE " + whereClause);
            }

            if (!string.IsNullOrEmpty(orderByClause))
            {
                sb.Append(" ORDER BY " + orderByClause);
            }

            return sb.ToString();
        }

        private DatabaseType dbType;
        private LorreviaProvider provider;
        private Hashtable valuesList = new Hashtable(30, 0.1f, StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// All settings are fixed at construction through private setters, except
    /// ExplicitlyUnbindTransactions. That is the only public setter, and it changes what
    /// ConnectionString returns.
    /// </summary>
    public class DatabaseConnectionInformation
    {
        #region fields
        private bool _ExplicitlyUnbindTransactions;
        private string _ServerName;
        private string _DatabaseUser;
        private string _DatabasePassword;
        private string _DatabaseName;
        private ApplicationType _ApplicationType;
        private string _DataFolder;
        #endregion

        private DatabaseType _DBType = DatabaseType.Microsoft_SQL;
        public DatabaseType DBType
        {
            get { return this._DBType; }
            private set
            {
                this._DBType = value;
            }
        }

        private string _ConnectionString = "";
        /// <summary>
        /// Computed on each read from the stored string, which itself never changes after
        /// construction.
        /// </summary>
        public string ConnectionString
        {
            get 
            {
                string tempConnectionString = this._ConnectionString;

                // Strips one space on each side of '=' so the binding search below matches; for
                // example, "binding = x" becomes "binding=x". With ExplicitlyUnbindTransactions,
                // an Implicit Unbind setting is rewritten case-insensitively. If no binding is
                // present, one is appended after a ';': "Server=a;Database=b" becomes
                // "Server=a;Database=b;transaction binding=Explicit Unbind;".
                tempConnectionString = tempConnectionString.Replace(" =", "=").Replace("= ", "=");
                if (ExplicitlyUnbindTransactions)
                {
                    string newBindingText = "transaction binding=Explicit Unbind";
                    string oldBindingText = "transaction binding=Implicit Unbind";
                    if (tempConnectionString.ToLower().Contains(oldBindingText.ToLower()))
                    {
                        tempConnectionString = Regex.Replace(tempConnectionString, Regex.Escape(oldBindingText), newBindingText, RegexOptions.IgnoreCase);
                    }
                    else if (!tempConnectionString.ToLower().Contains(newBindingText.ToLower()))
                    {
                        if (!(tempConnectionString.Trim().EndsWith(";")))
                        {
                            tempConnectionString += ";";
                        }
                        tempConnectionString = tempConnectionString + newBindingText + ";";
                    }
                }

                return tempConnectionString;
            }
            private set
            {
                this._ConnectionString = value;
            }
        }
        
        public bool ExplicitlyUnbindTransactions
        {
            get { return this._ExplicitlyUnbindTransactions; }
            set
            {
                if (this._ExplicitlyUnbindTransactions == value)
                {
                    return;
                }

                this._ExplicitlyUnbindTransactions = value;
            }
        }
        public string ServerName
        {
            get { return this._ServerName; }
            private set
            {
                if (this._ServerName == value)
                {
                    return;
                }

                this._ServerName = value;
            }
        }
        public string DatabaseUser
        {
            get { return this._DatabaseUser; }
            private set
            {
                if (this._DatabaseUser == value)
                {
                    return;
                }

                this._DatabaseUser = value;
            }
        }
        public string DatabasePassword
        {
            get { return this._DatabasePassword; }
            private set
            {
                if (this._DatabasePassword == value)
                {
                    return;
                }

                this._DatabasePassword = value;
            }
        }
        public string DatabaseName
        {
            get { return this._DatabaseName; }
            private set
            {
                if (this._DatabaseName == value)
                {
                    return;
                }

                this._DatabaseName = value;
            }
        }
        public ApplicationType ApplicationType
        {
            get { return this._ApplicationType; }
            private set
            {
                if (this._ApplicationType == value)
                {
                    return;
                }

                this._ApplicationType = value;
            }
        }

        public string DataFolder
        {
            get { return this._DataFolder; }
            private set
            {
                if (this._DataFolder == value)
                {
                    return;
                }

                this._DataFolder = value;
            }
        }

        /// <summary>
        /// Chains with an empty data folder and the database prefix flag set to true.
        /// </summary>
        public DatabaseConnectionInformation(
            DatabaseType dbType, ApplicationType application,
            string serverName, string databaseName,
            string dbUser, string dbPassword)
                : this(dbType, application, serverName, databaseName, dbUser, dbPassword, string.Empty)
        {
        }

        public DatabaseConnectionInformation(
            DatabaseType dbType, ApplicationType application,
            string serverName, string databaseName, 
            string dbUser, string dbPassword,
            string dataFolder)
                : this(dbType, application, serverName, databaseName, dbUser, dbPassword, dataFolder, true)
        {
        }

        /// <summary>
        /// Configures the provider's ApplicationType, its prefix flag and, for Access or Excel, its
        /// data folder before calling GetConnectionString. The string it returns depends on those
        /// settings, so the order matters. The result is stored once.
        /// </summary>
        public DatabaseConnectionInformation(
            DatabaseType dbType,ApplicationType application,
            string serverName, string databaseName, 
            string dbUser, string dbPassword,
            string dataFolder,
            bool useDatabasePrefixInConnectionString)
        {
            this._DBType = dbType;
            this._DatabasePassword = dbPassword;
            this._DatabaseUser = dbUser;
            this._DatabaseName = databaseName;
            this._ServerName = serverName;
            this._ApplicationType = application;
            this._DataFolder = dataFolder;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbType);
            provider.ApplicationType = application;
            provider.UseDatabasePrefixInConnectionString = useDatabasePrefixInConnectionString;
            if (dbType == DatabaseType.Microsoft_Access && provider != null && provider is AccessProvider)
            {
                (provider as AccessProvider).CommonDatabasesFolder = dataFolder;
            }
            else if (
                dbType == DatabaseType.Microsoft_Excel && provider != null && provider is ExcelOleDbProvider)
            {
                (provider as ExcelOleDbProvider).CommonDatabasesFolder = dataFolder;
            }

            this._ConnectionString =  provider.GetConnectionString(
                serverName, 
                databaseName, 
                dbUser,
                dbPassword);
        }
        /// <summary>
        /// Returns a DatabaseConnectionInformation instance from the connection string of a SQL Server connection.
        /// NOTE: This method assumes the database server is SQL Server, and assumes the ApplicationType to be BuildingDepartment.
        /// </summary>
        /// <param name="sqlConnectionString">SQL Server connection string</param>
        /// <returns>A DatabaseConnectionInformation instance with properties set based on the ConnectionString.</returns>
        public static DatabaseConnectionInformation FromSqlConnectionString(string sqlConnectionString)
        {
            // SqlConnectionStringBuilder parses the string. Keys that are absent come back as
            // empty strings, and those become the server, database and credential values.
            System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder(sqlConnectionString);
            // Instantiate a DatabaseConnectionInformation instance from a specific SQL Server connection string
            return new DatabaseConnectionInformation(
                DatabaseType.Microsoft_SQL,
                ApplicationType.BuildingDepartment, 
                builder.DataSource,
                builder.InitialCatalog,
                builder.UserID,
                builder.Password,
                string.Empty/*dataFolder*/,
                false /*useDatabasePrefixInConnectionString*/);
        }

        /// <summary>
        /// Returns the same adjusted text as ConnectionString, including the binding change.
        /// </summary>
        public override string ToString()
        {
            return this.ConnectionString;
        }
    }
}
