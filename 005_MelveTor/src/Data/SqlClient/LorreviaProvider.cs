using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

using System.ComponentModel;

namespace MelveTor.Data.SqlClient
{
    public abstract class LorreviaProvider
    {
        #region "Fields"

        private ApplicationType _ApplicationType;
        private DatabaseType _DatabaseType;
        private Type _ConnectionType;
        private Type _CommandType;
        private Type _CommandBuilderType;
        private Type _DataAdapterType;
        private Type _ParameterType;
        private string _ColumnStartDelimiter = "[";
        private string _ColumnEndDelimiter = "]";
        private string _TableStartDelimiter = "[";
        private string _TableEndDelimiter = "]";
        private string _AliasStartDelimiter = "'";
        private string _AliasEndDelimiter = "'";
        private string _ValueStartDelimiter = "'";
        private string _ValueEndDelimiter = "'";
        private string _DateStartDelimiter = "'";
        private string _DateEndDelimiter = "'";
        private string _CurrentDateTimeFunction = "NOW()";
        private string _DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        /// <summary>
        /// 1753-01-01 is the lowest value SQL Server's datetime type accepts. Dates outside MinDate
        /// and MaxDate are clamped to these bounds.
        /// </summary>
        private DateTime _MinDate = new DateTime(1753, 1, 1);
        private DateTime _MaxDate = new DateTime(9999, 12, 31);
        private string _IdentityQuery = "SELECT SCOPE_IDENTITY()";
        private string _UpperFormat = "UPPER({0})";
        private string _LowerFormat = "LOWER({0})";
        private string _InequalityOperator = "<>";
        private string _ConnectionStringDatabaseField = "Initial Catalog";
        private bool _UseDatabasePrefixInConnectionString = true;

        #endregion

        #region "Public Properties"

        public ApplicationType ApplicationType
        {
            get { return _ApplicationType; }
            set
            {
                if (_ApplicationType == value)
                    return;

                _ApplicationType = value;
            }
        }

        public DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set
            {
                if (_DatabaseType == value)
                    return;

                _DatabaseType = value;
            }
        }

        public Type ConnectionType
        {
            get { return _ConnectionType; }
            set
            {
                if (_ConnectionType == value)
                    return;

                _ConnectionType = value;
            }
        }

        public Type CommandType
        {
            get { return _CommandType; }
            set
            {
                if (_CommandType == value)
                    return;

                _CommandType = value;
            }
        }

        public Type CommandBuilderType
        {
            get { return _CommandBuilderType; }
            set
            {
                if (_CommandBuilderType == value)
                    return;

                _CommandBuilderType = value;
            }
        }

        public Type DataAdapterType
        {
            get { return _DataAdapterType; }
            set
            {
                if (_DataAdapterType == value)
                    return;

                _DataAdapterType = value;
            }
        }

        public Type ParameterType
        {
            get { return _ParameterType; }
            set
            {
                if (_ParameterType == value)
                    return;

                _ParameterType = value;
            }
        }

        public string ColumnStartDelimiter
        {
            get { return _ColumnStartDelimiter; }
            set
            {
                if (_ColumnStartDelimiter == value)
                    return;

                _ColumnStartDelimiter = value;
            }
        }

        public string ColumnEndDelimiter
        {
            get { return _ColumnEndDelimiter; }
            set
            {
                if (_ColumnEndDelimiter == value)
                    return;

                _ColumnEndDelimiter = value;
            }
        }

        public string TableStartDelimiter
        {
            get { return _TableStartDelimiter; }
            set
            {
                if (_TableStartDelimiter == value)
                    return;

                _TableStartDelimiter = value;
            }
        }

        public string TableEndDelimiter
        {
            get { return _TableEndDelimiter; }
            set
            {
                if (_TableEndDelimiter == value)
                    return;

                _TableEndDelimiter = value;
            }
        }

        public string AliasStartDelimiter
        {
            get { return _AliasStartDelimiter; }
            set
            {
                if (_AliasStartDelimiter == value)
                    return;

                _AliasStartDelimiter = value;
            }
        }

        public string AliasEndDelimiter
        {
            get { return _AliasEndDelimiter; }
            set
            {
                if (_AliasEndDelimiter == value)
                    return;

                _AliasEndDelimiter = value;
            }
        }

        public string ValueStartDelimiter
        {
            get { return _ValueStartDelimiter; }
            set
            {
                if (_ValueStartDelimiter == value)
                    return;

                _ValueStartDelimiter = value;
            }
        }

        public string ValueEndDelimiter
        {
            get { return _ValueEndDelimiter; }
            set
            {
                if (_ValueEndDelimiter == value)
                    return;

                _ValueEndDelimiter = value;
            }
        }

        public string DateStartDelimiter
        {
            get { return _DateStartDelimiter; }
            set
            {
                if (_DateStartDelimiter == value)
                    return;

                _DateStartDelimiter = value;
            }
        }

        public string DateEndDelimiter
        {
            get { return _DateEndDelimiter; }
            set
            {
                if (_DateEndDelimiter == value)
                    return;

                _DateEndDelimiter = value;
            }
        }

        public string CurrentDateTimeFunction
        {
            get { return _CurrentDateTimeFunction; }
            set
            {
                if (_CurrentDateTimeFunction == value)
                    return;

                _CurrentDateTimeFunction = value;
            }
        }

        public string DateFormat
        {
            get { return _DateFormat; }
            set
            {
                if (_DateFormat == value)
                    return;

                _DateFormat = value;
            }
        }

        public DateTime MinDate
        {
            get { return _MinDate; }
            set
            {
                if (_MinDate == value)
                    return;

                _MinDate = value;
            }
        }

        public DateTime MaxDate
        {
            get { return _MaxDate; }
            set
            {
                if (_MaxDate == value)
                    return;

                _MaxDate = value;
            }
        }

        public string IdentityQuery
        {
            get { return _IdentityQuery; }
            set
            {
                if (_IdentityQuery == value)
                    return;

                _IdentityQuery = value;
            }
        }

        public string UpperFormat
        {
            get { return _UpperFormat; }
            set
            {
                if (_UpperFormat == value)
                    return;

                _UpperFormat = value;
            }
        }

        public string LowerFormat
        {
            get { return _LowerFormat; }
            set
            {
                if (_LowerFormat == value)
                    return;

                _LowerFormat = value;
            }
        }

        public string InequalityOperator
        {
            get { return _InequalityOperator; }
            set
            {
                if (_InequalityOperator == value)
                    return;

                _InequalityOperator = value;
            }
        }

        public string ConnectionStringDatabaseField
        {
            get { return _ConnectionStringDatabaseField; }
            set
            {
                if (_ConnectionStringDatabaseField == value)
                    return;

                _ConnectionStringDatabaseField = value;
            }
        }

        /// <summary>
        /// returns the maximum allowed length of a database name for the current provider
        /// </summary>
        public virtual int MaximumDatabaseLength
        {
            // 16 is the default length limit. Providers override it to allow longer names.
            get { return 16; }
        }

        /// <summary>
        /// Returns/sets a value that determines whether or not a database prefix (e.g. "D000" "D015" "D034") is put in front of the database name
        /// </summary>
        public bool UseDatabasePrefixInConnectionString
        {
            get { return _UseDatabasePrefixInConnectionString; }
            set
            {
                if (_UseDatabasePrefixInConnectionString == value)
                    return;

                _UseDatabasePrefixInConnectionString = value;
            }
        }

        #endregion

        #region "Constructor"

        public LorreviaProvider(DatabaseType dbType)
        {
            DatabaseType = dbType;
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Create an object of the Connection type that is correct for the specified DataLibrary
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public IDbConnection CreateConnection(params object[] args)
        {
            // ConnectionType must be set by the subclass first, because Activator throws on a null
            // type. The args must match one of that type's constructors.
            return (IDbConnection)Activator.CreateInstance(this.ConnectionType, args);
        }

        /// <summary>
        /// Create an object of the Command type that is correct for the specified DataLibrary
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public IDbCommand CreateCommand(params object[] args)
        {
            return (IDbCommand)Activator.CreateInstance(this.CommandType, args);
        }

        /// <summary>
        /// Create an object of the CommandBuilder type that is correct for the specified DataLibrary
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public DbCommandBuilder CreateCommandBuilder(params object[] args)
        {
            return (DbCommandBuilder)Activator.CreateInstance(this.CommandBuilderType, args);
        }

        /// <summary>
        /// Create an object of the DataAdapter type that is correct for the specified DataLibrary
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public IDbDataAdapter CreateDataAdapter(params object[] args)
        {
            return (IDbDataAdapter)Activator.CreateInstance(this.DataAdapterType, args);
        }

        /// <summary>
        /// Create an object of the Parameter type that is correct for the specified DataLibrary
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public IDataParameter CreateParameter(params object[] args)
        {
            return (IDataParameter)Activator.CreateInstance(this.ParameterType, args);
        }

        public abstract string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword);

        public abstract string GetOleDbConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword);

        public abstract List<string> ListDatabases(string server, string login, string password);

        public abstract void CreateDatabase(string databaseName, string serverName, string userName, string password);

        public abstract void CopyDatabase(string originalDatabaseName, string newDatabaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath);

        public abstract void DeleteDatabase(String databaseName, String serverName, String userName, String password);

        /// <summary>
        /// Generates a database backup (.bak file) and zips it.
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="fileName"></param>
        public void BackupDatabase(string databaseName, string serverName, string userName, string password, string fileName, ApplicationType applicationType)
        {
            // The shorter overload always zips the backup.
            BackupDatabase(databaseName, serverName, userName, password, fileName, applicationType, zip: true);
        }

        /// <summary>
        /// Generate a database backup (.bak file).
        /// </summary>
        /// <param name="databaseName">Name of the database to backup</param>
        /// <param name="serverName">Name of the database server</param>
        /// <param name="userName">Username credentials for logging into database</param>
        /// <param name="password">Password for the user associated to the database</param>
        /// <param name="fileName">{0} is the full database name</param>
        /// <param name="zip">if <c>true</c> the database file gets zipped into a new zip file</param>
        public abstract void BackupDatabase(string databaseName, string serverName, string userName, string password, string fileName, ApplicationType applicationType, bool zip);

        /// <summary>
        /// Backs up a database to a blank database using a data and backup file path.
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="backupPath"></param>
        /// <param name="dataPath"></param>
        public abstract void BackupDatabaseToBlank(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath);

        /// <summary>
        /// Backs up a Bank database to a Demo database using a data and backup file path.
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="backupPath"></param>
        /// <param name="dataPath"></param>
        public abstract void BackupBankDatabaseToDemoDB(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath);

        /// <summary>
        /// Restores a database to the fileName specified.
        /// </summary>
        /// <param name="fileName">Name of the backup</param>
        /// <param name="databaseName">Name of the database to restore</param>
        /// <param name="serverName">the server in which to restore the database on</param>
        /// <param name="userName">the login to access the server in which to restore the database on</param>
        /// <param name="password">the login to access the server in which to restore the database on</param>
        public void RestoreDatabase(string fileName, string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string dataPath)
        {
            // The shorter overload always unzips the file before restoring.
            RestoreDatabase(fileName, databaseName, serverName, userName, password, applicationType, dataPath, true);
        }

        /// <summary>
        /// Restores a database to the fileName specified.
        /// </summary>
        /// <param name="fileName">Name of the backup</param>
        /// <param name="databaseName">Name of the database to restore</param>
        /// <param name="serverName">the server in which to restore the database on</param>
        /// <param name="userName">the login to access the server in which to restore the database on</param>
        /// <param name="password">the login to access the server in which to restore the database on</param>
        public abstract void RestoreDatabase(string fileName, string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string dataPath, bool unzipFile);

        /// <summary>
        /// The base class returns an empty dictionary and does not touch sucessfulLoad.
        /// </summary>
        public virtual System.Collections.Generic.Dictionary<string, DateTime> GetDatabaseServerUsers(string serverName, string login, string password, ref bool sucessfulLoad)
        {
            return new System.Collections.Generic.Dictionary<string, DateTime>();
        }

        public abstract void ClearConnectionPools();

        public virtual string GetDatabasePrefix()
        {
            // With prefixes turned off, every application type maps to the bare database name.
            if (!UseDatabasePrefixInConnectionString)
            {
                return string.Empty;
            }

            if (ApplicationType == MelveTor.ApplicationType.AdminDatabase)
            {
                return "D000";
            }

            if (ApplicationType == MelveTor.ApplicationType.Timesheets)
            {
                return "D015";
            }

            if (ApplicationType == MelveTor.ApplicationType.HRPostBeta)
            {
                return "D015";
            }

            if (ApplicationType == MelveTor.ApplicationType.WorkOrder)
            {
                return "D034";
            }

            if (ApplicationType == MelveTor.ApplicationType.FleetManagement)
            {
                return "D034";
            }

            // Any other application type uses its enum number, padded to three digits. For
            // example, a value of 7 gives "D007". The explicit checks above let Timesheets and
            // HRPostBeta share "D015", and WorkOrder and FleetManagement share "D034", whatever
            // their enum values are.
            var appDatabaseId = Convert.ToInt32(ApplicationType);
            var databaseName = appDatabaseId.ToString("000");
            databaseName = "D" + databaseName;
            return databaseName;
        }

        public virtual string GetDatabaseSuffix()
        {
            return "";
        }

        public abstract void ReseedIdentityField(DatabaseConnectionInformation dbInfo, string tableName, long reseedValue);

        /// <summary>
        /// Create an alias from a column name and value.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Column alias</param>
        /// <returns></returns>
        public string Alias(string columnName, object value)
        {
            // The column name is used as given, without delimiters. Only the alias is quoted and
            // escaped. A null alias value throws.
            var result = new StringBuilder(columnName);
            result.Append(" AS ");
            result.Append(AliasStartDelimiter);
            result.Append(EscapeEndDelimiter(value.ToString(), AliasEndDelimiter));
            result.Append(AliasEndDelimiter);
            return result.ToString();
        }

        /// <summary>
        /// Create an alias from a table name, column name and value.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Column alias</param>
        /// <returns></returns>
        public string Alias(string tableName, string columnName, object value)
        {
            // An empty tableName gives an unqualified, delimited column.
            var delimitedColumn = DelimitColumn(tableName, columnName);

            var result = new StringBuilder(delimitedColumn);
            result.Append(" AS ");
            result.Append(AliasStartDelimiter);
            result.Append(EscapeEndDelimiter(value.ToString(), AliasEndDelimiter));
            result.Append(AliasEndDelimiter);
            return result.ToString();
        }

        /// <summary>
        /// The closing delimiter is doubled inside the name, so with ']' the name a]b becomes
        /// [a]]b]. A null or empty delimiter leaves the text unchanged.
        /// </summary>
        private static string EscapeEndDelimiter(string text, string endDelimiter)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(endDelimiter))
            {
                return text;
            }

            return text.Replace(endDelimiter, endDelimiter + endDelimiter);
        }

        /// <summary>
        /// Build a date range clause from the date start and date end.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="dateStart">Start date for clause</param>
        /// <param name="dateEnd">End date for clause</param>
        /// <returns></returns>
        public string DelimitDateBetween(string columnName, DateTime? dateStart, DateTime? dateEnd)
        {
            return DelimitDateBetween(String.Empty, columnName, dateStart, dateEnd, true, true);
        }

        /// <summary>
        /// Build a date range clause from the date start and date end.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="dateStart">Start date for clause</param>
        /// <param name="dateEnd">End date for clause</param>
        /// <returns></returns>
        public string DelimitDateBetween(string tableName, string columnName, DateTime? dateStart, DateTime? dateEnd)
        {
            return DelimitDateBetween(tableName, columnName, dateStart, dateEnd, true, true);
        }

        /// <summary>
        /// Build a date range clause from the date start and date end.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="dateStart">Start date for clause</param>
        /// <param name="dateEnd">End date for clause</param>
        /// <param name="includeStart">includes the date in the clause</param>
        /// <param name="includeEnd">includes the date in the clause</param>
        /// <returns></returns>
        public string DelimitDateBetween(string columnName, DateTime? dateStart, DateTime? dateEnd, Boolean includeStart, Boolean includeEnd)
        {
            return DelimitDateBetween(String.Empty, columnName, dateStart, dateEnd, includeStart, includeEnd);
        }

        /// <summary>
        /// Build a date range clause from the date start and date end.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="dateStart">Start date for clause</param>
        /// <param name="dateEnd">End date for clause</param>
        /// <param name="includeStart">Set to true to show results including the date specified</param>
        /// <param name="includeEnd">Set to true to show results including the date specified</param>
        /// <returns></returns>
        public string DelimitDateBetween(string tableName, string columnName, DateTime? dateStart, DateTime? dateEnd, Boolean includeStart, Boolean includeEnd)
        {
            // The clause always has both ends. A null start or end date is passed to the DataTools
            // helpers, and what they return decides the bound.
            String whereClause = "(";

            if (includeStart)
            {
                whereClause += DelimitDateGreaterEqual(tableName, columnName, dateStart);
            }
            else
            {
                whereClause += DelimitDateGreater(tableName, columnName, dateStart);
            }

            whereClause += " AND ";

            if (includeEnd)
            {
                whereClause += DelimitDateLessEqual(tableName, columnName, dateEnd);
            }
            else
            {
                whereClause += DelimitDateLess(tableName, columnName, dateEnd);
            }

            whereClause += ")";

            return whereClause;
        }

        /// <summary>
        /// Build a date clause from the date.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Start date for clause</param>
        /// <returns></returns>
        public string DelimitDateGreater(string columnName, DateTime? date)
        {
            return DelimitDateGreater(String.Empty, columnName, date);
        }

        /// <summary>
        /// Build a date clause from the date start and date end.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Start date for clause</param>
        /// <returns></returns>
        public string DelimitDateGreater(string tableName, string columnName, DateTime? date)
        {
            // Greater and LessEqual compare with the day's upper bound, while GreaterEqual and
            // Less use its lower bound. The result is that these clauses work on whole days and
            // ignore the time of day. Both bounds come from DataTools helpers.
            var maxDateDayValue = DataTools.GetMaxDateDayValue(date);

            return DelimitColumn(tableName, columnName)
                + " > "
                + DelimitValue(maxDateDayValue);
        }

        /// <summary>
        /// Build a date clause from the date start and date end.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Start date for clause</param>
        /// <returns></returns>
        public string DelimitDateGreaterEqual(string columnName, DateTime? date)
        {
            return DelimitDateGreaterEqual(String.Empty, columnName, date);
        }

        /// <summary>
        /// Build a date clause from the date start and date end.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Start date for clause</param>
        /// <returns></returns>
        public string DelimitDateGreaterEqual(string tableName, string columnName, DateTime? date)
        {
            var minDateDayValue = DataTools.GetMinDateDayValue(date);

            return DelimitColumn(tableName, columnName)
                + " >= "
                + DelimitValue(minDateDayValue);
        }

        /// <summary>
        /// Build a date clause from the date.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">End date for clause</param>
        /// <returns></returns>
        public string DelimitDateLess(string columnName, DateTime? date)
        {
            return DelimitDateLess(String.Empty, columnName, date);
        }

        /// <summary>
        /// Build a date clause from the date start and date end.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="date">End date for clause</param>
        /// <returns></returns>
        public string DelimitDateLess(string tableName, string columnName, DateTime? date)
        {
            var minDateDayValue = DataTools.GetMinDateDayValue(date);

            return DelimitColumn(tableName, columnName)
                + " < "
                + DelimitValue(minDateDayValue);
        }

        /// <summary>
        /// Build a date clause from the date start and date end.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">End date for clause</param>
        /// <returns></returns>
        public string DelimitDateLessEqual(string columnName, DateTime? date)
        {
            return DelimitDateLessEqual(String.Empty, columnName, date);
        }

        /// <summary>
        /// Build a date clause from the date start and date end.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="date">End date for clause</param>
        /// <returns></returns>
        public string DelimitDateLessEqual(string tableName, string columnName, DateTime? date)
        {
            var maxDateDayValue = DataTools.GetMaxDateDayValue(date);

            return DelimitColumn(tableName, columnName)
                + " <= "
                + DelimitValue(maxDateDayValue);
        }

        /// <summary>
        /// Build a date clause from the date that includes the time
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Date to use for clause</param>
        /// <returns></returns>
        public string DelimitDateTimeTimeSpanGreater(string columnName, DateTime? date, string tableName = null)
        {
            return DelimitDateTimeTimeSpan(columnName, date, ">", tableName: tableName);
        }

        /// <summary>
        /// Build a date clause from the date that includes the time
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Date to use for clause</param>
        /// <returns></returns>
        public string DelimitDateTimeTimeSpanGreaterThanOrEqualTo(string columnName, DateTime? date, string tableName = null)
        {
            return DelimitDateTimeTimeSpan(columnName, date, ">=", tableName: tableName);
        }

        /// <summary>
        /// Build a date clause from the date that includes the time
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Date to use for clause</param>
        /// <returns></returns>
        public string DelimitDateTimeTimeSpanLessThan(string columnName, DateTime? date, string tableName = null)
        {
            return DelimitDateTimeTimeSpan(columnName, date, "<", tableName: tableName);
        }

        /// <summary>
        /// Build a date clause from the date that includes the time
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="date">Date to use for clause</param>
        /// <returns></returns>
        public string DelimitDateTimeTimeSpanLessThanOrEqualTo(string columnName, DateTime? date, string tableName = null)
        {
            return DelimitDateTimeTimeSpan(columnName, date, "<=", tableName: tableName);
        }

        /// <summary>
        /// Build a date range clause from the date start and date end that includes the time
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="dateStart">Start date for clause</param>
        /// <param name="dateEnd">End date for clause</param>
        /// <param name="includeStart">Set to true to show results including the date specified</param>
        /// <param name="includeEnd">Set to true to show results including the date specified</param>
        /// <returns></returns>
        public string DelimitDateTimeTimeSpanBetween(string columnName, DateTime? dateStart, DateTime? dateEnd, bool includeStart = true, bool includeEnd = true, string tableName = null)
        {
            var rangeClause = string.Format("({0} AND {1})",
                DelimitDateTimeTimeSpan(columnName, dateStart, (includeStart ? ">=" : ">"), tableName: tableName),
                DelimitDateTimeTimeSpan(columnName, dateEnd, (includeEnd ? "<=" : "<"), tableName: tableName));

            return rangeClause;
        }

        /// <summary>
        /// Unlike the whole-day clauses, this compares the exact value, including the time of day,
        /// through DelimitValue.
        /// </summary>
        private string DelimitDateTimeTimeSpan(string columnName, DateTime? date, string operatorString, string tableName = null)
        {
            tableName = tableName ?? string.Empty;
            return string.Format("{0} {1} {2}",
                DelimitColumn(tableName, columnName),
                operatorString,
                DelimitValue(date));
        }

        public string DelimitEqual(string columnName, object value)
        {
            // use IS NULL syntax for null fields
            if ((value == DBNull.Value) || (value == null))
            {
                return DelimitColumn(columnName) + " IS NULL";
            }

            return DelimitColumn(columnName) + " = " + DelimitValue(value);
        }

        public string DelimitEqual(string tableName, string columnName, object value)
        {
            // use IS NULL syntax for null fields
            if ((value == DBNull.Value) || (value == null))
            {
                return DelimitColumn(tableName, columnName) + " IS NULL";
            }

            return DelimitColumn(tableName, columnName) + " = " + DelimitValue(value);
        }

        /// <summary>
        /// Compares two columns, typically for a join condition. No null handling applies.
        /// </summary>
        public string DelimitEqual(string tableName, string columnName, string secondTable, string secondColumn)
        {
            return DelimitColumn(tableName, columnName) + " = " + DelimitColumn(secondTable, secondColumn);
        }

        public string DelimitColumn(string columnName)
        {
            return ColumnStartDelimiter + EscapeEndDelimiter(columnName, ColumnEndDelimiter) + ColumnEndDelimiter;
        }

        public string DelimitColumn(string tableName, string columnName)
        {
            if (!String.IsNullOrEmpty(tableName))
            {
                return TableStartDelimiter + EscapeEndDelimiter(tableName, TableEndDelimiter) + TableEndDelimiter
                    + "."
                    + ColumnStartDelimiter + EscapeEndDelimiter(columnName, ColumnEndDelimiter) + ColumnEndDelimiter;
            }
            else
            {
                return ColumnStartDelimiter + EscapeEndDelimiter(columnName, ColumnEndDelimiter) + ColumnEndDelimiter;
            }
        }

        public string DelimitColumn(DataColumn column)
        {
            return DelimitColumn(column.Table.TableName, column.ColumnName);
        }

        public string DelimitColumns(params string[] columns)
        {
            return DelimitColumns(false, String.Empty, columns);
        }

        /// <summary>
        /// useTableName is ignored, and the prefix is added only when tableName is non-empty. A
        /// null tableName throws on Length. The table part uses the column delimiters, not the
        /// table delimiters.
        /// </summary>
        public string DelimitColumns(bool useTableName, string tableName, params string[] columns)
        {
            var resultStrBldr = new StringBuilder();
            Boolean useAlias = false;

            foreach (String curColumn in columns)
            {
                useAlias = false;

                // See if a comma needs to be added
                if (resultStrBldr.Length > 0)
                {
                    resultStrBldr.Append(", ");
                }

                // Check The Table Name
                if (tableName.Length > 0)
                {
                    resultStrBldr.Append(ColumnStartDelimiter);
                    resultStrBldr.Append(EscapeEndDelimiter(tableName, ColumnEndDelimiter));
                    resultStrBldr.Append(ColumnEndDelimiter);
                    resultStrBldr.Append(".");
                }

                // See if alias is used in the column name
                String[] parsedColumns = null;
                // An alias is recognised only when the whole entry is exactly three
                // space-separated tokens, such as "taxyear as Year". Any other spacing is treated
                // as a plain column name, and that name is quoted as a whole.
                if (curColumn.Contains(" as ") || curColumn.Contains(" AS ") || curColumn.Contains(" As "))
                {
                    parsedColumns = curColumn.Trim().Split(' ');
                    if (parsedColumns.Length == 3)
                    {
                        useAlias = true;
                    }
                }

                if (useAlias)
                {
                    // Build UpdateSql string
                    resultStrBldr.Append(ColumnStartDelimiter);
                    resultStrBldr.Append(EscapeEndDelimiter(parsedColumns[0].Trim(), ColumnEndDelimiter)); // e.g. [taxyear]
                    resultStrBldr.Append(ColumnEndDelimiter);
                    resultStrBldr.Append(" AS ");
                    resultStrBldr.Append(AliasStartDelimiter);
                    resultStrBldr.Append(EscapeEndDelimiter(parsedColumns[2].Trim(), AliasEndDelimiter)); // e.g. "Year"
                    resultStrBldr.Append(AliasEndDelimiter);
                }
                else
                {
                    // Build UpdateSql string
                    resultStrBldr.Append(ColumnStartDelimiter);
                    resultStrBldr.Append(EscapeEndDelimiter(curColumn.Trim(), ColumnEndDelimiter)); // e.g. [taxyear]
                    resultStrBldr.Append(ColumnEndDelimiter);
                }
            }

            return resultStrBldr.ToString();
        }

        public string DelimitColumns(string commaSeparatedColumnNames)
        {
            // Each piece after the split is trimmed inside DelimitColumns, so "a, b" gives [a],
            // [b]. An empty piece produces empty delimiters, [].
            string[] columns = commaSeparatedColumnNames.Split(',');
            return DelimitColumns(false, String.Empty, columns);
        }

        public string DelimitColumns(bool useTableName, string tableName, string commaSeparatedColumnNames)
        {
            string[] columns = commaSeparatedColumnNames.Split(',');
            return DelimitColumns(useTableName, tableName, columns);
        }

        /// <summary>
        /// Format a table name to include delimiters if needed.
        /// </summary>
        /// <param name="tableName">Name of the table involved.</param>
        /// <returns>The delimited table name.</returns>
        public string DelimitTable(string tableName)
        {
            return TableStartDelimiter + EscapeEndDelimiter(tableName, TableEndDelimiter) + TableEndDelimiter;
        }

        /// <summary>
        /// Format a boolean as an always true or always false clause.
        /// </summary>
        /// <param name="boolean">Value for the clause.</param>
        /// <returns>The clause</returns>
        public string DelimitBoolean(Boolean boolean)
        {
            // 1=1 or 1=0 lets a fixed true or false fit where a predicate is required.
            return string.Format("1={0}", (boolean ? "1" : "0"));
        }

        public string DelimitValue(object value)
        {
            return DelimitValue(value, true);
        }

        public string DelimitLike(string columnName, string value, SqlLikeOperator sqlLikeOperator, string tableName = null)
        {
            tableName = tableName ?? string.Empty;
            // Contains puts % on both ends, EndsWith only in front and StartsWith only at the end.
            // Any other operator adds none, giving an exact match. Wildcards typed inside the
            // value are not escaped.
            return string.Format("{0} Like {1}",
                                 DelimitColumn(tableName, columnName),
                                 DelimitValue(string.Format("{0}{1}{2}",
                                 sqlLikeOperator.In(new[] { SqlLikeOperator.Contains, SqlLikeOperator.EndsWith }) ? "%" : string.Empty,
                                 value,
                                 sqlLikeOperator.In(new[] { SqlLikeOperator.Contains, SqlLikeOperator.StartsWith }) ? "%" : string.Empty)));
        }

        public string DelimitGreaterThan(string columnName, object value, string tableName = null)
        {
            return DelimitOperator(columnName, value, ">", tableName: tableName);
        }

        public string DelimitGreaterThanOrEqualTo(string columnName, object value, string tableName = null)
        {
            return DelimitOperator(columnName, value, ">=", tableName: tableName);
        }

        public string DelimitLessThan(string columnName, object value, string tableName = null)
        {
            return DelimitOperator(columnName, value, "<", tableName: tableName);
        }

        public string DelimitLessThanOrEqualTo(string columnName, object value, string tableName = null)
        {
            return DelimitOperator(columnName, value, "<=", tableName: tableName);
        }

        private string DelimitOperator(string columnName, object value, string operatorString, string tableName = null)
        {
            tableName = tableName ?? string.Empty;
            return string.Format("{0} {1} {2}",
                    DelimitColumn(tableName, columnName), operatorString, DelimitValue(value));
        }

        /// <summary>
        /// Turns a CLR value into SQL literal text using this provider's delimiters and DateFormat.
        /// For example, a DateTime of 2 March 2020 at 14:05 becomes '2020-03-02 14:05:00.000'.
        /// </summary>
        public virtual string DelimitValue(object value, bool protectAgainstInjection)
        {
            var resultStr = String.Empty;

            var valueStartDelim = ValueStartDelimiter;
            var valueEndDelim = ValueEndDelimiter;

            // Determine if value is DBNull or Null
            if (Convert.IsDBNull(value) || value == null)
            {
                return "NULL";
            }

            if (value is DateTime)
            {
                // This is a date so delimit with date delimiters
                valueStartDelim = DateStartDelimiter;
                valueEndDelim = DateEndDelimiter;

                // Convert value object to string.
                var dataTime = DataTools.ToType<DateTime>(value);
                if (dataTime < MinDate)
                {
                    resultStr = MinDate.ToString(DateFormat);
                }

                else if (dataTime > MaxDate)
                {
                    resultStr = MaxDate.ToString(DateFormat);
                }

                else
                {
                    resultStr = dataTime.ToString(DateFormat);
                }
            }
            else if (value is Boolean)
            {
                // Booleans become the bare literals 1 and 0, with no delimiters, to match bit
                // columns.
                if ((Boolean)value)
                    return "1";

                return "0";
            }
            else if (value is Enum)
            {
                // This cast unboxes to int, so it throws InvalidCastException for an enum whose
                // underlying type is not int, such as a byte or long enum.
                return ((int)value).ToString();
            }
            else
            {
                resultStr = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }

            // The quote test uses the runtime type, not the branch taken above. A date still gets
            // the date delimiters chosen earlier, and a Guid is quoted with the value delimiters.
            // Numbers and other types fall through and are returned bare.
            var valueType = value.GetType();

            // Delimit the value if it is string or a date
            if (valueType == typeof(string)
                || valueType == typeof(DBNull)
                || valueType == typeof(DateTime)
                || valueType == typeof(Guid))
            {
                // Passing false leaves single quotes unescaped inside the literal. The caller must
                // then know that the value cannot close the quote.
                if (protectAgainstInjection)
                {
                    resultStr = ProtectAgainstInjection(resultStr);
                }

                // The check compares the first character with char code 0, not with '0'. A value
                // that starts with a NUL character becomes an empty delimited literal, and
                // whatever follows the NUL is dropped.
                if (resultStr.Length > 0 && resultStr[0] == 0)
                {
                    return valueStartDelim + valueEndDelim;
                }
                else
                {
                    return valueStartDelim + resultStr + valueEndDelim;
                }
            }

            return resultStr;
        }

        /// <summary>
        /// Format the values to be delimited and returned as one string with spaces and commas between each value.
        /// </summary>
        /// <param name="values">Values to be delimited</param>
        /// <returns>A string to be used in a query.</returns>
        public string DelimitValues(params object[] values)
        {
            var resultStrBldr = new StringBuilder();

            foreach (object curValue in values)
            {
                // See if a comma needs to be added
                if (resultStrBldr.Length > 0)
                {
                    resultStrBldr.Append(", ");
                }

                resultStrBldr.Append(DelimitValue(curValue));
            }

            return resultStrBldr.ToString();
        }

        public string DelimitEnumerableValues<T>(IEnumerable<T> values)
        {
            var resultStrBldr = new StringBuilder();

            foreach (var curValue in values)
            {
                // See if a comma needs to be added
                if (resultStrBldr.Length > 0)
                {
                    resultStrBldr.Append(", ");
                }

                resultStrBldr.Append(DelimitValue(curValue));
            }

            return resultStrBldr.ToString();
        }

        /// <summary>
        /// Only single quotes are doubled, so this is enough only for quote-delimited literals. A
        /// null value throws.
        /// </summary>
        public string ProtectAgainstInjection(object value)
        {
            // replace single quotes with two single quotes
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// UpperFormat must contain {0}, which receives the delimited column.
        /// </summary>
        public string ToUpper(string columnName)
        {
            return String.Format(UpperFormat, DelimitColumn(columnName));
        }

        public string ToLower(string columnName)
        {
            return String.Format(LowerFormat, DelimitColumn(columnName));
        }

        public string DelimitNotEqual(string columnName, object value)
        {
            // use IS NOT NULL syntax for null fields
            if ((value == null) || (value == DBNull.Value))
            {
                return DelimitColumn(columnName) + " IS NOT NULL";
            }

            // No spaces are put around the operator here, while the table overload adds them. With
            // "<>" the SQL is still valid.
            return DelimitColumn(columnName) + InequalityOperator + DelimitValue(value);
        }

        public string DelimitNotEqual(string tableName, string columnName, object value)
        {
            if ((value == null) || (value == DBNull.Value))
            {
                return DelimitColumn(tableName, columnName) + " IS NOT NULL";
            }

            return DelimitColumn(tableName, columnName) + " " + InequalityOperator + " " + DelimitValue(value);
        }

        public string DelimitNotEqual(string tableName, string columnName, string secondTable, string secondColumn)
        {
            return DelimitColumn(tableName, columnName) + " " + InequalityOperator + " " + DelimitColumn(secondTable, secondColumn);
        }

        public string GetDatabaseNameFromConnectionString(string connectionString)
        {
            // Get the database from the passed in connection string
            var dbName = "";

            // If the field name is missing, IndexOf returns -1. The start index then becomes the
            // field length, for example 15 for "Initial Catalog" (-1 + 15 + 1), and text is read
            // from there. The +1 skips the '=' after the name. Spaces around '=' are not skipped,
            // and the field name is matched case-sensitively.
            var tempIndex = connectionString.IndexOf(ConnectionStringDatabaseField) + ConnectionStringDatabaseField.Length + 1;

            var tempStrBldr = new StringBuilder();

            // Reading stops at the next ';' or at the end of the string, so the last field does
            // not need a trailing semicolon.
            while (tempIndex < connectionString.Length && connectionString[tempIndex] != ';')
            {
                tempStrBldr.Append(connectionString[tempIndex]);
                tempIndex++;
            }

            dbName = tempStrBldr.ToString();

            return dbName;
        }

        public string GetFullDatabaseName(string databaseName)
        {
            // A null or empty name returns empty, with no prefix or suffix added, so callers can
            // test the result for emptiness.
            if (databaseName == null || databaseName.Length == 0)
            {
                return string.Empty;
            }

            return GetDatabasePrefix() + databaseName + GetDatabaseSuffix();
        }

        public Boolean AttemptConnection(string server, string login, string password, ApplicationType application)
        {
            return AttemptConnection(server, login, password, String.Empty, application);
        }

        public Boolean AttemptConnection(string server, string login, string password, string dbName, ApplicationType application)
        {
            // The connection string is built before the blank-server check, so a null server
            // reaches GetConnectionString first and only then throws on Trim.
            var connectionString = GetConnectionString(server, dbName, login, password);

            if (server.Trim().Length <= 0)
            {
                return false;
            }

            // A timeout is appended only when the string has none, so a timeout the provider
            // already set is kept. The attached-debugger case uses 3 seconds instead of 10, so a
            // failed probe returns sooner while debugging.
            if (DatabaseType == DatabaseType.Microsoft_SQL
                && !connectionString.ToUpper().Contains("CONNECTION TIMEOUT"))
            {
                if (!connectionString.EndsWith(";"))
                {
                    connectionString += ";";
                }

                if (!Debugger.IsAttached)
                {
                    connectionString += "Connection Timeout=10";
                }
                else
                {
                    connectionString += "Connection Timeout=3";
                }
            }

            // Any exception from Open, including a bad login or an unreachable server, is turned
            // into false. The using block and the finally block both dispose the connection, so
            // Dispose must tolerate being called twice.
            using (LorreviaConnection cn = new LorreviaConnection(DatabaseType, connectionString))
            {
                try
                {
                    cn.Open();
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Dispose();
                    }
                }
            }
        }

        public Boolean IsApplicationDatabase(string databaseName)
        {
            // Only names starting with the admin prefix "D000" count as non-application databases.
            // A name built with UseDatabasePrefixInConnectionString off has no prefix and is
            // always reported as an application database.
            return !databaseName.StartsWith("D000");
        }

        public string GetFuzzyWhereClause(string columnName, string searchString)
        {
            return GetFuzzyWhereClause(String.Empty, columnName, searchString);
        }

        public string GetFuzzyWhereClause(string tableName, string columnName, string searchString)
        {
            // HACK: this is a really stupid way to remove special characters.
            string newSearchString = searchString.Replace(",", " ").Replace(".", " ");

            // hack to remove special characters.
            var alphaNumString = new StringBuilder();
            string curChar = "";
            for (int i = 0; i < newSearchString.Length; i++)
            {
                curChar = newSearchString[i] + "";
                // Only letters, digits, apostrophe, hyphen, ampersand and underscore are kept.
                // Runs of spaces are collapsed to one. A leading space is still kept, because the
                // builder is empty when it is checked, so the split below can produce an empty
                // word.
                if (char.IsLetter(curChar[0]) || char.IsNumber(curChar[0]) || curChar == "\'" || curChar == "-"
                    || curChar == "&" || curChar == "_"
                    || (curChar == " " && !alphaNumString.ToString().EndsWith(" ")))
                {
                    alphaNumString.Append(curChar);
                }
            }

            // Underscore is a single-character wildcard in LIKE, so it is wrapped in brackets to
            // match literally. Percent signs are already removed above.
            alphaNumString = alphaNumString.Replace("_", "[_]");


            // split the string
            string[] splitAlpha = alphaNumString.ToString().Split(' ');

            var whereClauses = new List<string>();
            // Each word must match either at the start of the column or at the start of any later
            // word inside it. For example, "jo" matches "John Smith" and "Mary Jones". The words
            // are then combined with AND.
            foreach (string curValue in splitAlpha)
            {
                string whereClause = String.Format(
                    "({0} LIKE {1} OR {0} LIKE {2})",
                    DelimitColumn(tableName, columnName),
                    DelimitValue(curValue + "%"),
                    DelimitValue("% " + curValue + "%")
                );

                whereClauses.Add(whereClause);
            }


            // Split always returns at least one element, so this branch always runs. An empty
            // search therefore yields a LIKE '%' term, not "1=1".
            if (whereClauses.Count > 0)
            {
                return " ( " + string.Join(" AND ", whereClauses.ToArray()) + " ) ";
            }
            else
            {
                return "1=1";
            }
        }

        public string GetFuzzyParcelNumberWhereClause(string tableName, string columnName, string searchString, params string[] formats)
        {
            var delimitedColumn = DelimitColumn(tableName, columnName);
            var whereClauses = new List<string>();
            // The raw input is tried both as a prefix and as an exact value. Each mask format then
            // adds its formatted versions, skipping any that equal the input, are empty, or are
            // duplicates of each other.
            whereClauses.Add(String.Format("{0} LIKE {1}", delimitedColumn, DelimitValue(searchString + "%")));
            whereClauses.Add(String.Format("{0} = {1}", delimitedColumn, DelimitValue(searchString)));
            foreach (var format in formats)
            {
                // An empty result means the input did not fit the mask, and that format is
                // skipped.
                var newSearchString = GetFormattedParcelNumber(searchString, format, false);
                if (!searchString.Equals(newSearchString) && !newSearchString.IsNullOrEmpty())
                {
                    whereClauses.Add(String.Format("{0} LIKE {1}", delimitedColumn, DelimitValue(newSearchString + "%")));
                }

                var newSearchString2 = GetFormattedParcelNumber(searchString, format, true);
                if (!searchString.Equals(newSearchString2) && !newSearchString2.IsNullOrEmpty() && !newSearchString.Equals(newSearchString2))
                {
                    whereClauses.Add(String.Format("{0} LIKE {1}", delimitedColumn, DelimitValue(newSearchString2 + "%")));
                }
            }

            return " ( " + string.Join(" OR ", whereClauses.ToArray()) + " ) ";
        }

        /// <summary>
        /// This overload toggles SkipLiterals character by character, so only the first character
        /// is placed without skipping literals.
        /// </summary>
        private string GetFormattedParcelNumber(string searchString, string format)
        {
            if (searchString.IsNullOrEmpty())
            {
                return string.Empty;
            }

            searchString = searchString.Replace("-", string.Empty).Replace(".", string.Empty).Replace(" ", string.Empty);

            var maskedTextProvider = new MaskedTextProvider(format);
            var vettedString = string.Empty;

            var chars = searchString.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
            {
                vettedString += chars[i];
                maskedTextProvider.SkipLiterals = i != 0;
                if (!maskedTextProvider.VerifyString(vettedString))
                {
                    return string.Empty;
                }
                maskedTextProvider.Set(vettedString);

                // Trimming stops at LastAssignedPosition, so unfilled mask positions do not reach
                // the LIKE pattern.
                vettedString = maskedTextProvider.ToString(0, maskedTextProvider.LastAssignedPosition + 1);
            }

            return vettedString;
        }

        private static string GetFormattedParcelNumber(string searchString, string format, bool skipLiterals)
        {
            if (string.IsNullOrEmpty(searchString))
            {
                return string.Empty;
            }

            // Separators the user may have typed are stripped first, so the mask can insert its
            // own literals.
            searchString = searchString.Replace("-", string.Empty).Replace(".", string.Empty).Replace(" ", string.Empty);

            var maskedTextProvider = new MaskedTextProvider(format);
            var vettedString = string.Empty;

            var chars = searchString.ToCharArray();
            // With SkipLiterals on, a typed character can jump over mask literals. With it off,
            // the input must match the literals in place. Trying both settings gives different
            // formatted versions of the same input.
            maskedTextProvider.SkipLiterals = skipLiterals;
            for (var i = 0; i < chars.Length; i++)
            {
                vettedString += chars[i];
                // Once the prefix entered so far stops fitting the mask, the whole format is
                // rejected and an empty string is returned.
                if (!maskedTextProvider.VerifyString(vettedString))
                {
                    return string.Empty;
                }

                var pos = -1;
                MaskedTextResultHint hint;
                var result = maskedTextProvider.Set(vettedString, out pos, out hint);

                // The built string is cut to just past the last position written, so the mask's
                // trailing placeholders are not kept. The cut text includes any literals inserted
                // so far.
                vettedString = maskedTextProvider.ToString(0, pos + 1);
            }

            return vettedString;
        }

        /// <summary>
        /// Returns delimited IN clause for passed IEnumerable, i.e. "IN (value1, value2, value3, ... etc. )"
        /// </summary>
        /// <typeparam name="T">the type of the objects in the IEnumerable. Must be able to be converted to string.</typeparam>
        /// <param name="columnName">the name of the column/property that the IN clause should be validating against</param>
        /// <param name="values">the IEnumerable of objects</param>
        /// <returns></returns>
        public string DelimitIn<T>(string columnName, IEnumerable<T> values)
        {
            // Count() enumerates the sequence once, and the join below enumerates it again. A lazy
            // or single-pass sequence is therefore read twice.
            if (values == null || values.Count() == 0)
            {
                // IN () will throw an error, so if the list is null or empty, return '1=0' as the clause
                return "1=0";
            }

            return string.Format(
                "{0} IN ({1})",
                DelimitColumn(columnName),
                string.Join(",", values.Select(v => DelimitValue(v)).ToArray())
            );
        }

        /// <summary>
        /// Returns delimited IN clause for passed IEnumerable, i.e. "IN (value1, value2, value3, ... etc. )"
        /// </summary>
        /// <typeparam name="T">the type of the objects in the IEnumerable. Must be able to be converted to string.</typeparam>
        /// <param name="tableName">the name of the table to which the column/property belongs</param>
        /// <param name="columnName">the name of the column/property that the IN clause should be validating against</param>
        /// <param name="values">the IEnumerable of objects</param>
        /// <returns></returns>
        public string DelimitIn<T>(string tableName, string columnName, IEnumerable<T> values)
        {
            if (values == null || values.Count() == 0)
            {
                // IN () will throw an error, so if the list is null or empty, return '1=0' as the clause
                return "1=0";
            }

            return string.Format(
                "{0} IN ({1})",
                DelimitColumn(tableName, columnName),
                string.Join(",", values.Select(v => DelimitValue(v)).ToArray())
            );
        }

        /// <summary>
        /// Returns delimited NOT IN () clause for passed IEnumerable
        /// </summary>
        /// <typeparam name="T">the type of the objects in the IEnumerable. Must be able to be converted to string.</typeparam>
        /// <param name="columnName">the name of the column/property that the IN clause should be validating against</param>
        /// <param name="values">the IEnumerable of objects</param>
        /// <returns></returns>
        public string DelimitNotIn<T>(string columnName, IEnumerable<T> values)
        {
            var delimitedColumn = DelimitColumn(columnName);

            return GetDelimitNotInClause<T>(delimitedColumn, values);
        }

        /// <summary>
        /// Returns delimited NOT IN () clause for passed IEnumerable
        /// </summary>
        /// <typeparam name="T">the type of the objects in the IEnumerable. Must be able to be converted to string.</typeparam>
        /// <param name="tableName">the name of the table to which the column/property belongs</param>
        /// <param name="columnName">the name of the column/property that the IN clause should be validating against</param>
        /// <param name="values">the IEnumerable of objects</param>
        /// <returns></returns>
        public string DelimitNotIn<T>(string tableName, string columnName, IEnumerable<T> values)
        {
            var delimitedColumn = DelimitColumn(tableName, columnName);

            return GetDelimitNotInClause<T>(delimitedColumn, values);
        }

        private string GetDelimitNotInClause<T>(string delimitedColumn, IEnumerable<T> values)
        {
            // Count() and Select each enumerate the values, so a single-pass sequence is read
            // twice.
            if (values == null || values.Count() == 0)
            {
                // An empty exclusion list excludes nothing, so the clause is always true, the
                // opposite of DelimitIn's "1=0".
                return "1=1";
            }

            return string.Format(
                "{0} Not IN ({1})",
                delimitedColumn,
                string.Join(",", values.Select(v => DelimitValue(v)).ToArray())
            );
        }

        /// <summary>
        /// The handler is read twice, so a subscriber removed between the check and the call can
        /// cause a NullReferenceException when threads race.
        /// </summary>
        protected virtual void OnPercentComplete(PercentCompleteEventArgs e)
        {
            if (PercentComplete != null)
            {
                PercentComplete(this, e);
            }
        }

        public event PercentCompleteEventHandler PercentComplete;

        #endregion
    }
}
