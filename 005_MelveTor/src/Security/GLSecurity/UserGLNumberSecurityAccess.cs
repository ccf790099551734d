/*
 * Decides whether a user may see or enter budget data for a GL number, and builds SQL conditions
 * that limit GL queries to what the user may see. The access settings come from the admin database
 * through GetUserDepartmentAccess, which fills a DepartmentAccessDataSet that the DataSet property
 * loads once, on first read. UserHasAccessToGLNumber runs a fixed chain of checks: all-access,
 * white and black lists, the fund range, then the fund, department, account and project filter
 * rows. The first check that records a decision wins; if none does, access is granted. Decisions
 * and generated clauses go into static dictionaries shared by all instances, and the GL number
 * lists are loaded from the GL database on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MelveTor.Settings;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Settings.Formats;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;

namespace MelveTor.Security.GLSecurity
{
    /// <summary>
    /// Each instance holds state for one user: the loaded DataSet and the two GL number lists. The
    /// three static dictionaries are shared by every instance in the process, so a result one
    /// instance computes is returned to later instances that build the same key.
    /// </summary>
    public class UserGLNumberSecurityAccess
    {
        #region Enums

        /// <summary>
        /// The integer values match the filterType column of UserGLAccessFilters rows. The Select
        /// expressions below format these members as integers, so renumbering them would change
        /// which rows each check and clause picks up.
        /// </summary>
        public enum AccessFilterType
        {
            Department = 0,
            Fund = 1,
            Account = 2,
            Project = 3,
            ProjectCategory = 4
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Set only by the constructor and read through DBSettings. It supplies the database name,
        /// application type, GL format and the flag for separate GL access settings.
        /// </summary>
        private ApplicationDatabaseSettings _DBSettings = null;
        /// <summary>
        /// Connection to the admin database that holds Users, Groups and the access tables. Its
        /// connection string is part of every cache key.
        /// </summary>
        private DatabaseConnectionInformation _AdminDBInfo = null;

        /// <summary>
        /// Loaded lazily by the DataSet property. Until then no admin query has been run for this
        /// instance.
        /// </summary>
        private DepartmentAccessDataSet _DataSet = null;

        /// <summary>
        /// Cache of generated clauses in viewing mode, keyed by the string built in
        /// GetAccessWhereClause. The dictionary is static and ignores case, so entries last for the
        /// life of the process and are reused by new instances.
        /// </summary>
        private static Dictionary<string, string> _dictAccessWhereClauses = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Same cache for budget entry mode. GetDictAccessWhereClauses picks between the two
        /// dictionaries from ForBudgetEntry.
        /// </summary>
        private static Dictionary<string, string> _dictAccessWhereClausesForBudgetEntry = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Per-GL-number decision caches, one for each connection, database, user and mode.
        /// </summary>
        private static Dictionary<string, Dictionary<string, ErrorCode>> _dictUserHasAccessToGLNumberByUser = new Dictionary<string, Dictionary<string, ErrorCode>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Matched against Users.userName when the access data is loaded, and included in both
        /// cache keys.
        /// </summary>
        private string _UserName = string.Empty;

        #endregion

        #region Public Properties

        public ApplicationDatabaseSettings DBSettings
        {
            get
            {
                return _DBSettings;
            }
        }

        public DatabaseConnectionInformation AdminDBInfo
        {
            get
            {
                return _AdminDBInfo;
            }
        }

        public string UserName
        {
            get { return _UserName; }
        }

        /// <summary>
        /// The first read runs the batched admin query. Assigning a dataset replaces the loaded
        /// one. Assigning null makes the next read query the admin database again. Cached decisions
        /// and clauses keyed for this user are not cleared by either.
        /// </summary>
        public DepartmentAccessDataSet DataSet
        {
            get
            {
                if (_DataSet == null)
                {
                    _DataSet = GetUserDepartmentAccess();
                }
                return _DataSet;
            }
            set
            {
                _DataSet = value;
            }
        }

        /// <summary>
        /// A null list means not loaded yet. FillGLNumberLists replaces both lists, and
        /// GenerateAccessWhereClause takes a null white list as its cue to load them. When the
        /// lists are still null, CheckWhiteListAndBlackLists queries the database for each GL
        /// number instead.
        /// </summary>
        public List<string> GLNumberWhiteList = null;
        public List<string> GLNumberBlackList = null;

        /// <summary>
        /// Gets a boolean value indicating whether security is being determined for
        /// budget entry.  If false, security is being determined for budget viewing.
        /// </summary>
        public bool ForBudgetEntry { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// This class attempts to determine access based on either what applications
        /// are installed, or on what database is passed in.
        /// </summary>
        /// <param name="dbSettings"></param>
        /// <param name="adminDBInfo"></param>
        /// <param name="userName"></param>
        public UserGLNumberSecurityAccess(ApplicationDatabaseSettings dbSettings, DatabaseConnectionInformation adminDBInfo, string userName,
            bool forBudgetEntry = false)
        {
            // No database work happens here. The access data is loaded the first time DataSet is
            // read, whether by a caller or by one of the checks.
            _DBSettings = dbSettings;
            _AdminDBInfo = adminDBInfo;
            _UserName = userName;

            ForBudgetEntry = forBudgetEntry;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the clause cache for the current mode. The key built in GetAccessWhereClause
        /// also holds ForBudgetEntry, so the two dictionaries never share a key; the split only
        /// keeps the modes in separate maps.
        /// </summary>
        private Dictionary<string, string> GetDictAccessWhereClauses()
        {
            if (ForBudgetEntry)
            {
                return _dictAccessWhereClausesForBudgetEntry;
            }
            else
            {
                return _dictAccessWhereClauses;
            }
        }

        /// <summary>
        /// Returns the per-GL-number decision cache of this connection, database, user and mode.
        /// </summary>
        private Dictionary<string, ErrorCode> GetDictUserHasAccessToGLNumber()
        {
            // Example: connection string "cs", database "Fin", user "u1" in viewing mode give the
            // key "cs_:_Fin_:_u1_:_False". The outer dictionary ignores case, so keys that differ
            // only in case share one decision cache.
            string key = AdminDBInfo.ConnectionString + "_:_" + DBSettings.DbInfo.DatabaseName + "_:_" + UserName + "_:_" + ForBudgetEntry.ToString();
            Dictionary<string, ErrorCode> dict;
            // On a miss an empty dictionary is stored and returned. The caller gets the live
            // cached object, so the Check methods' writes to it are seen by every later call with
            // the same key.
            if (!_dictUserHasAccessToGLNumberByUser.TryGetValue(key, out dict))
            {
                dict = new Dictionary<string, ErrorCode>(StringComparer.InvariantCultureIgnoreCase);
                _dictUserHasAccessToGLNumberByUser[key] = dict;
            }
            return dict;
        }

        /// <summary>
        /// Every path ends with an ErrorCode stored under glNumber and returns that same object. A
        /// repeat call for the number, in any letter case, is answered from the cache without
        /// touching DataSet. A null glNumber makes the ContainsKey call throw.
        /// </summary>
        public ErrorCode UserHasAccessToGLNumber(string glNumber)
        {
            Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();

            if (dictUserHasAccessToGLNumber.ContainsKey(glNumber))
            {
                return dictUserHasAccessToGLNumber[glNumber];
            }

            // The all-access test comes first. Enterprise administrators, users with no
            // UserGLAccess row and users whose app settings grant access are answered before any
            // parsing or filter selects run.
            if (HasAccessToAllDepartments())
            {
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(true);
                return dictUserHasAccessToGLNumber[glNumber];
            }

            // Load and do "new and improved" checks
            if (CheckWhiteListAndBlackLists(glNumber)) return dictUserHasAccessToGLNumber[glNumber];
            // Each Check method returns true only after it has written a decision for glNumber,
            // which is why the cache is read right after a true result. This order sets
            // precedence: a white-list hit grants even when the ranges would deny, and the
            // UserGLAccess fund range is tested before the fund filter rows. After that, the first
            // dimension that fails supplies the error message.
            if (CheckFundAccess(glNumber)) return dictUserHasAccessToGLNumber[glNumber];
            if (CheckFundRows(glNumber)) return dictUserHasAccessToGLNumber[glNumber];
            if (CheckDepartmentRows(glNumber)) return dictUserHasAccessToGLNumber[glNumber];
            if (CheckAccountRows(glNumber)) return dictUserHasAccessToGLNumber[glNumber];
            if (CheckProjectRows(glNumber)) return dictUserHasAccessToGLNumber[glNumber];

            // No check recorded a decision, so the number is granted by default. This includes
            // numbers that match no filter dimension and users with no filter rows.
            dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(true);
            return dictUserHasAccessToGLNumber[glNumber];
        }

        /// <summary>
        /// Returns a SQL condition, without the WHERE keyword, for the table named by tablePrefix;
        /// an empty string means no restriction. With all four include flags false it returns empty
        /// at once, without building a key or touching the cache.
        /// </summary>
        public string GetAccessWhereClause(string tablePrefix, bool includeFunds, bool includeDepartments, bool includeAccounts, bool includeProjects)
        {
            if (!includeFunds && !includeDepartments && !includeAccounts && !includeProjects) return string.Empty;

            Dictionary<string, string> dictAccessWhereClauses = GetDictAccessWhereClauses();

            // The key holds the admin connection string, table prefix, the four flags, user and
            // mode, but not the current database name. Two instances that differ only in the
            // database of DBSettings therefore get the same cached clause.
            string accessString = AdminDBInfo.ConnectionString + "_:_" + tablePrefix + "_:_" + includeFunds.ToString() + "_:_" + includeDepartments.ToString()
                + "_:_" + includeAccounts.ToString() + "_:_" + includeProjects.ToString() + "_:_" + UserName + "_:_" + ForBudgetEntry.ToString();

            // The clause is generated once per key. Later changes to DataSet or the GL number
            // lists, on this or any instance, do not change the string already cached.
            if (!dictAccessWhereClauses.ContainsKey(accessString))
            {
                dictAccessWhereClauses[accessString] = GenerateAccessWhereClause(tablePrefix, includeFunds, includeDepartments, includeAccounts, includeProjects);
            }

            return dictAccessWhereClauses[accessString];
        }

        /// <summary>
        /// Both lists are replaced with empty lists before any early return, so every path leaves
        /// them non-null. GenerateAccessWhereClause relies on this when it reads Count right after
        /// calling here.
        /// </summary>
        public void FillGLNumberLists()
        {
            GLNumberWhiteList = new List<string>();
            GLNumberBlackList = new List<string>();

            // With no UserGLAccess row the lists stay empty. Reading DataSet here may trigger the
            // admin query.
            if (DataSet == null || DataSet.UserGLAccess.Count == 0) return;

            DepartmentAccessDataSet.UserGLAccessRow row = DataSet.UserGLAccess[0];

            // If neither the white-list flag nor the black-list flag is set on the first access
            // row, no GL query runs and both lists stay empty.
            if (row["useGLNumberWhiteList"].ToType<int>() == 0 && row["useGLNumberBlackList"].ToType<int>() == 0) return;

            ApplicationType appType = DBSettings.DbInfo.ApplicationType;
            // Unless the current database has its own GL access settings, list rows are read under
            // the GeneralLedger application type. CheckWhiteListAndBlackLists maps the type the
            // same way.
            if (!DBSettings.UseSeparateGLAcessSettingsForCurrentDatabase) appType = ApplicationType.GeneralLedger;

            // Get the lists
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DBSettings.DbInfo.DBType);
            string selectCommandTextWhite = string.Empty;
            string selectCommandTextBlack = string.Empty;

            // Only the lists whose flag is 1 get a SELECT. The allowed column separates them: 1
            // for white-list rows, 0 for black-list rows.
            if (row["useGLNumberWhiteList"].ToType<int>() == 1)
            {
                selectCommandTextWhite = "SELECT glNumber FROM UserGLNumberAccess WHERE ";
                // row.userID comes from the first UserGLAccess row. When GetUserDepartmentAccess
                // chose group rows, this is a group's id rather than the user's.
                selectCommandTextWhite += provider.DelimitEqual("UserGLNumberAccess", "userID", row.userID);
                selectCommandTextWhite += " AND " + provider.DelimitEqual("UserGLNumberAccess", "applicationType", (int)appType);
                selectCommandTextWhite += " AND " + provider.DelimitEqual("UserGLNumberAccess", "allowed", 1);
            }

            if (row["useGLNumberBlackList"].ToType<int>() == 1)
            {
                selectCommandTextBlack = "SELECT glNumber FROM UserGLNumberAccess WHERE ";
                selectCommandTextBlack += provider.DelimitEqual("UserGLNumberAccess", "userID", row.userID);
                selectCommandTextBlack += " AND " + provider.DelimitEqual("UserGLNumberAccess", "applicationType", (int)appType);
                selectCommandTextBlack += " AND " + provider.DelimitEqual("UserGLNumberAccess", "allowed", 0);
            }

            // Fill the lists
            DataSet secondaryDataSet = new DataSet();
            // The lists live in the linked GL database, not the admin database. If no GL
            // connection info exists, the method returns with both lists empty.
            DatabaseConnectionInformation glConnInfo = ExternalApplicationObjects.GetGLConnectionInfo(DBSettings);
            if (glConnInfo == null) return;

            using (LorreviaConnection cn = new LorreviaConnection(glConnInfo))
            {
                cn.Open();


                // The adapter starts with an empty command. The text is set once it is known which
                // of the two SELECTs are present.
                LorreviaDataAdapter da = new LorreviaDataAdapter(cn.DBType, string.Empty, cn);
                string selectCommand = string.Empty;
                if (!string.IsNullOrEmpty(selectCommandTextWhite))
                {
                    // Results of a multi-statement batch arrive as Table, Table1 and so on, so the
                    // white list, when queried, is always the first result.
                    da.TableMappings.Add("Table", "GLNumberWhiteList");
                    selectCommand += selectCommandTextWhite + ";";
                }
                if (!string.IsNullOrEmpty(selectCommandTextBlack))
                {
                    // When only the black list is queried it is the first result and maps from
                    // "Table". When both lists are queried the count is already 1, so it maps from
                    // "Table1".
                    da.TableMappings.Add("Table" + (da.TableMappings.Count > 0 ? da.TableMappings.Count.ToString() : ""), "GLNumberBlackList");
                    selectCommand += selectCommandTextBlack + ";";
                }

                // Both flags being 0 was handled above, so at least one SELECT is present and the
                // command text is never empty here.
                da.SelectCommand.CommandText = selectCommand;
                // One round trip runs both SELECTs. The results land in secondaryDataSet under the
                // mapped table names.
                da.Fill(secondaryDataSet);
            }

            // Copy to lists
            if (secondaryDataSet.Tables.Contains("GLNumberWhiteList"))
            {
                foreach (DataRow r in secondaryDataSet.Tables["GLNumberWhiteList"].Rows)
                {
                    // The glNumber values are copied in database order. The lists are plain
                    // List<string>, so Contains on them is case-sensitive, unlike the cache
                    // dictionaries.
                    GLNumberWhiteList.Add(r["glNumber"].ToType<string>());
                }
            }

            if (secondaryDataSet.Tables.Contains("GLNumberBlackList"))
            {
                foreach (DataRow r in secondaryDataSet.Tables["GLNumberBlackList"].Rows)
                {
                    GLNumberBlackList.Add(r["glNumber"].ToType<string>());
                }
            }
        }

        /// <summary>
        /// Opens a dedicated admin connection and disposes it once the fill is done. The returned
        /// dataset stays usable after the connection closes.
        /// </summary>
        public DepartmentAccessDataSet GetUserDepartmentAccess()
        {
            using (LorreviaConnection conn_admin = new LorreviaConnection(AdminDBInfo))
            {
                conn_admin.Open();

                return GetUserDepartmentAccess(conn_admin);
            }
        }

        /// <summary>
        /// First runs three single queries (user id, the ignore-groups flag, group ids) and an
        /// optional lock count. It then fills six tables with one batched query over the caller's
        /// open connection, which it does not close.
        /// </summary>
        public DepartmentAccessDataSet GetUserDepartmentAccess(LorreviaConnection adminConnection)
        {
            string dbName = DBSettings.DbInfo.DatabaseName;
            ApplicationType appType = DBSettings.DbInfo.ApplicationType;

            // Unless the current database keeps its own GL access settings, access is read for the
            // linked GL database under the GeneralLedger application type. If no GL connection
            // info exists, the current database and its type are kept.
            if (!DBSettings.UseSeparateGLAcessSettingsForCurrentDatabase)
            {
                DatabaseConnectionInformation glInfo = ExternalApplicationObjects.GetGLConnectionInfo(DBSettings);

                if (glInfo != null)
                {
                    appType = ApplicationType.GeneralLedger;
                    dbName = glInfo.DatabaseName;
                }
            }

            // appTypeString is the enum's integer value as text. The statements that compare the
            // application column below use it.
            string appTypeString = ((int)appType).ToString();

            DepartmentAccessDataSet ds = new DepartmentAccessDataSet();
            LorreviaProvider provider = adminConnection.Provider;
            // The user's id is looked up by name once and reused in every user and group condition
            // that follows.
            long userId = DataTools.ExecuteScalar(adminConnection, "SELECT id FROM Users WHERE " + provider.DelimitEqual("Users", "userName", UserName)).ToType<long>();
            List<long> groupIds = new List<long>();

            // Tables for UserGLAccessFilters are userId=? and isGroup = 1

            string queryCondition = provider.DelimitEqual("UserGLAccess", "userId", userId) + " AND isGroup = 0 AND "
                + provider.DelimitEqual("UserGLAccess", "application", appType) + " AND " + provider.DelimitEqual("UserGLAccess", "databaseName", dbName);

            // The flag is read from the user's own UserGLAccess row (isGroup = 0) for this
            // application and database. When it is set, group membership is never loaded.
            bool userIgnoresGroup = DataTools.ExecuteScalar(adminConnection, "SELECT userIgnoresGroupSettings FROM UserGLAccess WHERE " + queryCondition).ToType<bool>();
            // Get group id's
            // The groups appAccess = 14 was for Custom, but it was abandoned in 2012.  We used it for appSpecificGroupApplication = 14 now.  It's really "modified datasort".

            if (!userIgnoresGroup)
            {
                // Groups count if they are not app-specific, or are app-specific for the current
                // database's application type. This filter uses DbInfo.ApplicationType, not the
                // GeneralLedger type that may have replaced appType above.
                string condition = "groupId in (select id FROM Groups WHERE (isAppSpecificGroup = 0 OR (isAppSpecificGroup = 1 AND appSpecificGroupApplication = " + DBSettings.DbInfo.ApplicationType.ToType<int>().ToString() + ") ) )";
                DataTable dataTableGroups = DataTools.GetDataTable(adminConnection, "SELECT DISTINCT groupId FROM GroupUsers WHERE " + provider.DelimitEqual("userId", userId)
                    + " AND " + condition);

                foreach (DataRow row in dataTableGroups.Rows)
                {
                    groupIds.Add(row["groupId"].ToType<long>());
                }
            }

            // Added to the UserGLAccess, UserGLAccessFilters and lock-count statements so that
            // each of them is limited to the chosen application type.
            string applicationCondition = " AND application = " + provider.DelimitValue(appTypeString);

            // Matches the user's own rows, which are stored with isGroup = 0 and the user id in
            // userId.
            string userCondition = " (" + provider.DelimitEqual("userId", userId) + " AND " + provider.DelimitEqual("isGroup", 0) + ") ";

            // Group rows store the group id in userId with isGroup = 1. This matches the rows of
            // every group the user belongs to.
            string groupCondition = " ( " + provider.DelimitIn<long>("userId", groupIds) + " AND " + provider.DelimitEqual("isGroup", 1) + ")";

            // Check to make sure the user isn't overwritten by a group
            if (!userIgnoresGroup && groupIds.Count > 0)
            {
                // Counts filter rows any of the user's groups has for this database and
                // application. A count of zero means the groups set no filters here, so the user's
                // own rows are used instead.
                string isLocked = "SELECT COUNT(*) FROM UserGLAccessFilters WHERE ";
                isLocked += groupCondition + " AND " + provider.DelimitColumn("UserGLAccessFilters", "databaseName") + " = " + provider.DelimitValue(dbName);
                isLocked += applicationCondition;

                int count = DataTools.ExecuteScalar(adminConnection, isLocked).ToType<int>();

                if (count == 0)
                {
                    userIgnoresGroup = true;
                }
            }

            // Determine whether to use group or user info as the basis of the query
            string whereCondition = string.Empty;
            // Example: a user in two groups, one of which has filter rows for this database, gets
            // whereCondition on group rows. The UserGLAccess and filter rows of both groups are
            // loaded, and the user's own rows are not.
            if (groupIds.Count == 0 || userIgnoresGroup)
            {
                whereCondition = " WHERE " + userCondition;
            }
            else
            {
                whereCondition = " WHERE " + groupCondition;
            }

            // Six statements run in one batch. Their order must match the mappings Table through
            // Table5 below, so adding or moving a SELECT means moving its mapping too.
            string queryText = "SELECT Users.* FROM Users WHERE " + provider.DelimitEqual("Users", "username", UserName);
            queryText += ";SELECT UserGLAccess.* FROM UserGLAccess ";
            queryText += whereCondition;
            queryText += " AND " + provider.DelimitColumn("UserGLAccess", "databaseName") + " = " + provider.DelimitValue(dbName);
            queryText += applicationCondition;
            queryText += ";SELECT UserGLAccessFilters.* FROM UserGLAccessFilters ";
            queryText += whereCondition;

            // The mode picks the filter rows: forBudgetEntry rows when entering budgets,
            // forSecurity rows when viewing. Both modes read the same UserGLAccess rows.
            if (ForBudgetEntry)
            {
                queryText += " AND " + provider.DelimitEqual("UserGLAccessFilters", "forBudgetEntry", 1);
            }
            else
            {
                queryText += " AND " + provider.DelimitEqual("UserGLAccessFilters", "forSecurity", 1);
            }
            queryText += " AND " + provider.DelimitColumn("UserGLAccessFilters", "databaseName") + " = " + provider.DelimitValue(dbName);
            queryText += applicationCondition;

            // Loads the user's own rights rows and rows of groups the user belongs to, both for
            // the chosen application.
            queryText += ";SELECT UserRights.* FROM UserRights INNER JOIN Users ON UserRights.UserID = Users.Id  WHERE "
                + "(Users.UserName=" + provider.DelimitValue(UserName) + " AND userOrGroup=0 AND application=" + provider.DelimitValue(appTypeString)
                + ") OR (userOrGroup=1 AND application=" + provider.DelimitValue(appTypeString) + " AND "
                + provider.DelimitColumn("UserRights", "userID") + " IN(SELECT GroupUsers.groupID "
                + "FROM GroupUsers,  Groups WHERE GroupUsers.userID= Users.id AND  GroupUsers.groupID = Groups.id))";

            // Loads app settings for the user and the user's groups, limited to the chosen
            // database. HasAccessToAllDepartments reads their securityAccess values.
            queryText += " ;SELECT UserGroupAppSettings.* FROM UserGroupAppSettings INNER JOIN Users ON UserGroupAppSettings.UserOrGroupID = Users.Id ";
            queryText += "WHERE ((Users.UserName=" + provider.DelimitValue(UserName) + " AND userOrGroupID=Users.id AND userOrGroup=0 AND application = "
                + appTypeString + ") ";
            queryText += "OR ";
            queryText += "(userOrGroup=1 AND application=" + appTypeString + " AND userOrGroupID IN (Select GroupUsers.groupID FROM ";
            queryText += "GroupUsers, Groups WHERE GroupUsers.userID=Users.id AND GroupUsers.groupID = Groups.ID))) ";
            queryText += " AND " + provider.DelimitEqual("UserGroupAppSettings", "databaseName", dbName);

            // groupIds stays filled even when the lock count switched the query to the user's own
            // rows, so Groups still lists the user's groups for HasAccessToAllDepartments.
            queryText += " ; SELECT Groups.* FROM Groups WHERE " + provider.DelimitIn<long>("Groups", "id", groupIds);

            LorreviaDataAdapter da = new LorreviaDataAdapter(adminConnection.DBType, queryText, adminConnection);

            // Maps each batch result to its typed table, by position, in the order the statements
            // were appended.
            da.TableMappings.Add("Table", ds.Users.TableName);
            da.TableMappings.Add("Table1", ds.UserGLAccess.TableName);
            da.TableMappings.Add("Table2", ds.UserGLAccessFilters.TableName);
            da.TableMappings.Add("Table3", ds.UserRights.TableName);
            da.TableMappings.Add("Table4", ds.UserGroupAppSettings.TableName);
            da.TableMappings.Add("Table5", ds.Groups.TableName);

            da.Fill(ds);

            return ds;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one OR-group of ranges per included dimension and joins the groups with AND. For
        /// fund and general-ledger tables it then adds white-list and black-list terms. An empty
        /// string means no restriction.
        /// </summary>
        private string GenerateAccessWhereClause(string tablePrefix, bool includeFunds, bool includeDepartments, bool includeAccounts, bool includeProjects)
        {
            // Reading DataSet may run the admin query. With no Users row the clause is empty, just
            // as HasAccessToAllDepartments grants all access in that case.
            if (DataSet == null || DataSet.Users.Count == 0) return string.Empty;

            if (HasAccessToAllDepartments()) return string.Empty;

            string whereClause = string.Empty;

            // The provider is chosen from the admin database type, so quoting and delimiting
            // follow that type even when the clause targets GL tables.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminDBInfo.DBType);

            if (DataSet.UserGLAccessFilters.Count > 0)
            {
                // The filters

                DepartmentAccessDataSet.UserGLAccessFiltersRow[] filtersForCompany = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Department.ToType<int>().ToString());
                DepartmentAccessDataSet.UserGLAccessFiltersRow[] filtersForFunds = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Fund.ToType<int>().ToString());
                DepartmentAccessDataSet.UserGLAccessFiltersRow[] filtersForAccounts = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Account.ToType<int>().ToString());
                DepartmentAccessDataSet.UserGLAccessFiltersRow[] filtersForProjects = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Project.ToType<int>().ToString());

                // Each filter row becomes its from and to bounds joined by AND, and the rows are
                // joined by OR. Example: rows 100 to 199 and 500 with a blank to give (fund >= 100
                // AND fund <= 199) OR (fund >= 500). A row with both values blank adds nothing.
                if (includeFunds)
                {
                    string fundWhereClause = string.Empty;

                    foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow r in filtersForFunds)
                    {
                        string temp = string.Empty;

                        if (!string.IsNullOrEmpty(r.fromValue))
                        {
                            temp += provider.DelimitColumn(tablePrefix, "fund") + " >= " + provider.DelimitValue(r.fromValue);
                        }

                        if (!string.IsNullOrEmpty(r.toValue))
                        {
                            if (!string.IsNullOrEmpty(temp))
                            {
                                temp += " AND ";
                            }

                            temp += provider.DelimitColumn(tablePrefix, "fund") + " <= " + provider.DelimitValue(r.toValue);
                        }

                        if (!string.IsNullOrEmpty(temp))
                        {
                            if (!string.IsNullOrEmpty(fundWhereClause))
                            {
                                fundWhereClause += " OR ";
                            }

                            fundWhereClause += " (" + temp + ") ";
                        }
                    }

                    if (!string.IsNullOrEmpty(fundWhereClause))
                    {
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            whereClause += " AND ";
                        }

                        whereClause += " (" + fundWhereClause + ") ";
                    }
                }

                // Built exactly like the fund block, but on the department column. It is added
                // with AND, so a row must satisfy both the fund and department ranges.
                if (includeDepartments)
                {
                    string departmentWhereClause = string.Empty;

                    foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow r in filtersForCompany)
                    {
                        string temp = string.Empty;

                        if (!string.IsNullOrEmpty(r.fromValue))
                        {
                            temp += provider.DelimitColumn(tablePrefix, "department") + " >= " + provider.DelimitValue(r.fromValue);
                        }

                        if (!string.IsNullOrEmpty(r.toValue))
                        {
                            if (!string.IsNullOrEmpty(temp))
                            {
                                temp += " AND ";
                            }

                            temp += provider.DelimitColumn(tablePrefix, "department") + " <= " + provider.DelimitValue(r.toValue);
                        }

                        if (!string.IsNullOrEmpty(temp))
                        {
                            if (!string.IsNullOrEmpty(departmentWhereClause))
                            {
                                departmentWhereClause += " OR ";
                            }

                            departmentWhereClause += " (" + temp + ") ";
                        }
                    }

                    if (!string.IsNullOrEmpty(departmentWhereClause))
                    {
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            whereClause += " AND ";
                        }

                        whereClause += " (" + departmentWhereClause + ") ";
                    }
                }

                // UserGLAccess[0] exists here, because HasAccessToAllDepartments returns true,
                // ending the method, when that table is empty. A flag of 1 makes the account
                // ranges the allowed accounts. Otherwise the ranges are wrapped in NOT and the
                // accounts in them are hidden.
                if (includeAccounts)
                {
                    bool accountIsInclusive = true;
                    if (DataSet.UserGLAccess[0].AccountListGrantsAccess == 1)
                    {
                        accountIsInclusive = false;
                    }

                    string accountFieldName = "account";
                    // The GL_Accounts table stores the account in accountNumber. The prefix is
                    // compared without regard to case.
                    if (tablePrefix.ToLower() == "GL_Accounts".ToLower()) accountFieldName = "accountNumber";

                    string accountWhereClause = string.Empty;

                    foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow r in filtersForAccounts)
                    {
                        string temp = string.Empty;

                        if (!string.IsNullOrEmpty(r.fromValue))
                        {
                            temp += provider.DelimitColumn(tablePrefix, accountFieldName) + " >= " + provider.DelimitValue(r.fromValue);
                        }

                        if (!string.IsNullOrEmpty(r.toValue))
                        {
                            if (!string.IsNullOrEmpty(temp))
                            {
                                temp += " AND ";
                            }

                            temp += provider.DelimitColumn(tablePrefix, accountFieldName) + " <= " + provider.DelimitValue(r.toValue);
                        }

                        if (!string.IsNullOrEmpty(temp))
                        {
                            if (!string.IsNullOrEmpty(accountWhereClause))
                            {
                                accountWhereClause += " OR ";
                            }

                            accountWhereClause += " (" + temp + ") ";
                        }
                    }

                    if (!string.IsNullOrEmpty(accountWhereClause))
                    {
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            whereClause += " AND ";
                        }

                        // Example: with AccountListGrantsAccess 0 and a range 4000 to 4999, the
                        // term becomes NOT (account >= 4000 AND account <= 4999), hiding those
                        // accounts.
                        if (accountIsInclusive)
                        {
                            accountWhereClause = " NOT (" + accountWhereClause + ")";
                        }

                        whereClause += " (" + accountWhereClause + ") ";
                    }
                }

                // Uses the same flag logic as accounts, read from ProjectListGrantsAccess. Here
                // each range is also ORed with a blank project, and NOT is applied outside the
                // whole project group.
                if (includeProjects)
                {
                    bool projectIsInclusive = true;
                    if (DataSet.UserGLAccess[0].ProjectListGrantsAccess == 1)
                    {
                        projectIsInclusive = false;
                    }

                    string projectWhereClause = string.Empty;

                    foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow row in filtersForProjects)
                    {
                        string temp = string.Empty;

                        if (!string.IsNullOrEmpty(row.fromValue))
                        {
                            temp += provider.DelimitColumn(tablePrefix, "project") + " >= " + provider.DelimitValue(row.fromValue);
                        }

                        if (!string.IsNullOrEmpty(row.toValue))
                        {
                            if (!string.IsNullOrEmpty(temp))
                            {
                                temp += " AND ";
                            }

                            temp += provider.DelimitColumn(tablePrefix, "project") + " <= " + provider.DelimitValue(row.toValue);
                        }

                        if (!string.IsNullOrEmpty(temp))
                        {
                            if (!string.IsNullOrEmpty(projectWhereClause))
                            {
                                projectWhereClause += " OR ";
                            }

                            // Clobber GL Number with no project so it is excluded if in an inclusive situation...
                            projectWhereClause += " ( " + provider.DelimitEqual(tablePrefix, "project", string.Empty) + " OR (" + temp + ") ) ";
                        }
                    }

                    if (!string.IsNullOrEmpty(projectWhereClause))
                    {
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            whereClause += " AND ";
                        }

                        // Example: with the flag 0 and a range P1 to P5, the term is NOT ((project
                        // = '' OR project in P1 to P5)), which hides both blank-project rows and
                        // rows in the range. With the flag 1 the same group is kept as is, so
                        // those rows are what remains visible.
                        if (projectIsInclusive)
                        {
                            whereClause += " NOT ";
                        }

                        whereClause += " (" + projectWhereClause + ") ";
                    }
                }
            }

            // Applies only to the GL_Funds table, matched with case, and only when funds are
            // included. Funds holding a white-listed GL number are ORed in, so they stay visible
            // even outside the fund ranges.
            if (DataSet.UserGLAccess.Count > 0
                && tablePrefix == "GL_Funds"
                && includeFunds)
            {
                // WhiteList...

                if (GLNumberWhiteList == null)
                {
                    // Loads both lists on first need. After this call GLNumberWhiteList is
                    // non-null, even when nothing is listed.
                    FillGLNumberLists();
                }

                List<string> funds = new List<string>();
                GLFormat format = DBSettings.GLFormat;
                foreach (string glNumber in GLNumberWhiteList)
                {
                    // Each white-listed number is parsed with the database's GL format, and each
                    // fund is kept once.
                    string fund = format.ParseFund(glNumber);

                    if (!funds.Contains(fund))
                    {
                        funds.Add(fund);
                    }
                }

                if (funds.Count > 0)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        // Example: an existing clause C and white-listed numbers in funds 10 and
                        // 20 give (C) OR (fund IN (10, 20)).
                        whereClause = "(" + whereClause + ") OR ";
                    }
                    whereClause += "(" + provider.DelimitIn<string>(tablePrefix, "fund", funds) + ")";
                }
            }

            // The clause is wrapped so that the OR and AND terms added for the general ledger
            // below bind to all of it.
            if (!string.IsNullOrEmpty(whereClause))
            {
                whereClause = "( " + whereClause + " )";
            }

            // Applies only to the general ledger table, or to an empty prefix, and only when all
            // four dimensions are included. That is the case where whole GL numbers can be
            // matched.
            if (DataSet.UserGLAccess.Count > 0
                && (string.IsNullOrEmpty(tablePrefix) || tablePrefix.ToLower() == "GL_GeneralLedger".ToLower())
                && includeAccounts && includeDepartments && includeFunds && includeProjects)
            {
                // General Ledger has this extra dimension of BlackLists and WhiteLists.  
                if (GLNumberWhiteList == null)
                {
                    FillGLNumberLists();
                }

                // White-listed numbers are ORed in, so they are visible even when the range clause
                // excludes them.
                if (GLNumberWhiteList.Count > 0)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " OR ";
                    }
                    whereClause += "(" + provider.DelimitIn<string>(tablePrefix, "glNumber", GLNumberWhiteList) + ")";
                }

                // The black list is ANDed onto everything built so far. Example: with clause C and
                // white list W, the result is ((C) OR W) AND NOT glNumber IN the black list, so a
                // number on both lists is hidden.
                if (GLNumberBlackList.Count > 0)
                {
                    // Blacklist gives you access by default to everything but what's on the blacklist
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = "(" + whereClause + ") AND ";
                    }
                    whereClause += "( NOT " + provider.DelimitIn<string>(tablePrefix, "glNumber", GLNumberBlackList) + " ) ";
                }
            }

            return whereClause;
        }

        /// <summary>
        /// Returns true only after recording a decision for glNumber. False means the lists say
        /// nothing about this number, and the caller moves on to the range checks.
        /// </summary>
        private bool CheckWhiteListAndBlackLists(string glNumber)
        {
            // A missing Users or UserGLAccess row leaves the decision to the later checks.
            if (DataSet.Users.Count == 0 || DataSet.UserGLAccess.Count == 0) return false;

            DepartmentAccessDataSet.UsersRow row = DataSet.Users[0];
            DepartmentAccessDataSet.UserGLAccessRow glAccessRow = DataSet.UserGLAccess[0];

            if (glAccessRow["useGLNumberWhiteList"].ToType<int>() == 0 && glAccessRow["useGLNumberBlackList"].ToType<int>() == 0) return false;

            ApplicationType appType = DBSettings.DbInfo.ApplicationType;
            // Uses the same application-type mapping as FillGLNumberLists, so the lookups read the
            // same UserGLNumberAccess rows the lists are filled from.
            if (!DBSettings.UseSeparateGLAcessSettingsForCurrentDatabase) appType = ApplicationType.GeneralLedger;

            // The list rows live in the GL database. With no GL connection info, neither list can
            // decide.
            DatabaseConnectionInformation glConnInfo = ExternalApplicationObjects.GetGLConnectionInfo(DBSettings);
            if (glConnInfo == null) return false;

            // Load appropriate DictUserHasAccessToGLNumber
            Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();

            // Query Whitelist and Blacklist boxes            
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(glConnInfo.DBType);
            // This condition uses the user's own id from Users[0], whereas FillGLNumberLists uses
            // the userID of the first UserGLAccess row.
            string queryCondition = provider.DelimitEqual("UserGLNumberAccess", "userID", row.id);
            queryCondition += " AND " + provider.DelimitEqual("UserGLNumberAccess", "applicationType", (int)appType);
            queryCondition += " AND " + provider.DelimitEqual("UserGLNumberAccess", "glNumber", glNumber);

            // A white-list hit grants at once and skips the black list. When the lists are not
            // loaded, each call costs one count query against the GL database.
            if (glAccessRow["useGLNumberWhiteList"].ToType<int>() == 1)
            {
                if (GLNumberWhiteList != null)
                {
                    if (GLNumberWhiteList.Contains(glNumber))
                    {
                        dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(true);
                        return true;
                    }
                }
                else
                {
                    if (DataTools.GetRecordCount(glConnInfo, "UserGLNumberAccess", queryCondition + " AND " + provider.DelimitEqual("UserGLNumberAccess", "allowed", 1)) > 0)
                    {
                        dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(true);
                        return true;
                    }
                }
            }

            if (glAccessRow["useGLNumberBlackList"].ToType<int>() == 1)
            {
                // A hit in the loaded black list denies without a query. Otherwise a count query
                // runs, including when the list is loaded but does not hold the number.
                if (GLNumberBlackList != null && GLNumberBlackList.Contains(glNumber))
                {
                    dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the GL Number '" + glNumber + "'.");
                    return true;
                }
                else
                {
                    if (DataTools.GetRecordCount(glConnInfo, "UserGLNumberAccess", queryCondition + " AND " + provider.DelimitEqual("UserGLNumberAccess", "allowed", 0)) > 0)
                    {
                        dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the GL Number '" + glNumber + "'.");
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// CheckProjectRows() returns true when GL numbers project value does not grant access and returns an ErrorCode for this GL number in dictUserHasAccessToGLNumber.
        /// </summary>
        /// <param name="glNumber"></param>
        /// <returns></returns>
        private bool CheckProjectRows(string glNumber)
        {
            // A GL number with a blank project segment skips the project check.
            string project = DBSettings.GLFormat.ParseProject(glNumber);

            if (string.IsNullOrEmpty(project)) return false;

            // Exclude security rows with no from and to values
            string exclude = " AND (fromValue <> '' OR toValue<> '')";

            // The Select expression drops filter rows whose bounds are both empty, so only rows
            // with at least one bound are judged.
            DepartmentAccessDataSet.UserGLAccessFiltersRow[] projectFilters = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Project.ToType<int>().ToString() + exclude);

            if (projectFilters.Length == 0) return false;

            // The default mode (flag 0) treats the ranges as exclusions: access starts granted,
            // and any range containing the project denies it. With the flag set to 1, access
            // starts denied and any containing range grants it.
            bool isGranted = true;

            // Default...
            bool isInclusiveProjects = true;
            // UserGLAccess[0] exists here, since UserHasAccessToGLNumber reaches this check only
            // after HasAccessToAllDepartments returned false, which requires a UserGLAccess row.
            if (DataSet != null && DataSet.UserGLAccess[0].ProjectListGrantsAccess == 1)
            {
                isGranted = false;
                isInclusiveProjects = false;
            }

            // Loop over project restrictions
            foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow filterRow in projectFilters)
            {
                // Check to see if we have access
                if (isInclusiveProjects)
                {
                    // Bounds are compared as text with String.CompareTo, not as numbers. Example:
                    // project "15" against a range from "2" to "30" counts as outside, because "2"
                    // sorts after "15" as text, so the row is skipped.
                    if (!string.IsNullOrEmpty(filterRow.fromValue) && filterRow.fromValue.CompareTo(project) > 0 ||
                        !string.IsNullOrEmpty(filterRow.toValue) && filterRow.toValue.CompareTo(project) < 0)
                    {
                        continue;
                    }
                    isGranted = false;
                    break;
                }
                else
                {
                    // A blank bound is open on that side. A project at or between the bounds
                    // grants access and ends the loop.
                    if ((string.IsNullOrEmpty(filterRow.fromValue) || !(filterRow.fromValue.CompareTo(project) > 0)) && (string.IsNullOrEmpty(filterRow.toValue) || !(filterRow.toValue.CompareTo(project) < 0)))
                    {
                        isGranted = true;
                        break;
                    }
                }
            }

            // Error
            string details;
            // The details text is built on every call but used only when access is denied. It
            // lists every range in the filter's order.
            if (isInclusiveProjects)
            {
                details = "You do not ";
            }
            else
            {
                details = "You only ";
            }
            details += "have access to the following project range";
            if (projectFilters.Length > 1)
            {
                details += "s";
            }
            details += ":\n";
            for (int k = 0; k < projectFilters.Length; k++)
            {
                DepartmentAccessDataSet.UserGLAccessFiltersRow securityRow = projectFilters[k];
                details = details + securityRow.fromValue + " to " + securityRow.toValue;
                if (k < projectFilters.Length - 1)
                {
                    details += "\n";
                }
            }

            Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber;
            if (!isGranted)
            {
                dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();
                // The denial is cached with the project in the message and the ranges in the
                // details. Returning true tells UserHasAccessToGLNumber to return it.
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the project '" + project + "'.", details);
                return true;
            }
            return false;
        }

        /// <summary>
        /// CheckAccountRows() returns true when GL numbers account value does not grant access and returns an ErrorCode for this GL number in dictUserHasAccessToGLNumber.
        /// </summary>
        /// <param name="glNumber"></param>
        /// <returns></returns>
        private bool CheckAccountRows(string glNumber)
        {
            // Unlike the project check, a blank account is still tested against the ranges.
            string account = DBSettings.GLFormat.ParseAccount(glNumber);

            // Exclude security rows with no from and to values
            string exclude = " AND (fromValue <> '' OR toValue<> '')";

            DepartmentAccessDataSet.UserGLAccessFiltersRow[] accountFilters = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Account.ToType<int>().ToString() + exclude);

            if (accountFilters.Length == 0) return false;

            bool isGranted = true;
            bool isInclusiveAccounts = true;

            // Loop over account restrictions
            foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow filterRow in accountFilters)
            {
                // Know which account category we are working with
                DepartmentAccessDataSet.UserGLAccessRow accessRow = null;
                // Each filter row's mode is taken from the UserGLAccess row with the same userID.
                // When group rows were loaded, each range follows its own group's setting.
                if (DataSet != null)
                {
                    foreach (DepartmentAccessDataSet.UserGLAccessRow r in DataSet.UserGLAccess)
                    {
                        if (r.userID == filterRow.userID)
                        {
                            accessRow = r;
                            break;
                        }
                    }
                }

                // The mode is reset for each row, and a row with no matching access row is treated
                // as an exclusion. The message below uses the mode of the last row examined.
                isInclusiveAccounts = true;
                if (accessRow != null && accessRow.AccountListGrantsAccess == 1)
                {
                    isGranted = false;
                    isInclusiveAccounts = false;
                }

                // Check to see if we have access
                if (isInclusiveAccounts)
                {
                    // This uses the same text comparison as the project check. An account outside
                    // this range is skipped, and one inside it denies.
                    if (!string.IsNullOrEmpty(filterRow.fromValue) && filterRow.fromValue.CompareTo(account) > 0 ||
                        !string.IsNullOrEmpty(filterRow.toValue) && filterRow.toValue.CompareTo(account) < 0)
                    {
                        continue;
                    }
                    isGranted = false;
                    break;
                }
                else
                {
                    // Both bounds are inclusive and a blank bound is open. The first range
                    // containing the account grants access.
                    if ((string.IsNullOrEmpty(filterRow.fromValue) || !(filterRow.fromValue.CompareTo(account) > 0)) && (string.IsNullOrEmpty(filterRow.toValue) || !(filterRow.toValue.CompareTo(account) < 0)))
                    {
                        isGranted = true;
                        break;
                    }
                }
            }

            // Error
            string details;
            if (isInclusiveAccounts)
            {
                details = "You do not ";
            }
            else
            {
                details = "You only ";
            }
            details += "have access to the following account range";
            if (accountFilters.Length > 1)
            {
                details += "s";
            }
            details += ":\n";
            for (int k = 0; k < accountFilters.Length; k++)
            {
                DepartmentAccessDataSet.UserGLAccessFiltersRow securityRow = accountFilters[k];
                details = details + securityRow.fromValue + " to " + securityRow.toValue;
                if (k < accountFilters.Length - 1)
                {
                    details += "\n";
                }
            }

            Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber;
            if (!isGranted)
            {
                dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();
                // The denial is cached with the parsed account in the message and every account
                // range in the details.
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the account '" + account + "'.", details);
                return true;
            }
            return false;
        }

        /// <summary>
        /// CheckDepartmentRows() returns true when GL numbers department value does not grant access and returns an ErrorCode for this GL number in dictUserHasAccessToGLNumber.
        /// </summary>
        /// <param name="glNumber"></param>
        /// <returns></returns>
        private bool CheckDepartmentRows(string glNumber)
        {
            // Department filter rows are always the allowed departments, whatever the account or
            // project flags say. The department must fall in at least one range.
            string dept = DBSettings.GLFormat.ParseDepartment(glNumber);

            // Exclude security rows with no from and to values
            string exclude = " AND (fromValue <> '' OR toValue<> '')";

            DepartmentAccessDataSet.UserGLAccessFiltersRow[] departmentFilters = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Department.ToType<int>().ToString() + exclude);

            if (departmentFilters.Length == 0) return false;

            bool hasAccess = false;
            foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow filterRow in departmentFilters)
            {
                // Example: ranges 100 to 199 and 300 to 399 grant department "150" and deny "250",
                // which falls in neither range, again using text comparison.
                if (string.IsNullOrEmpty(filterRow.fromValue) || filterRow.fromValue.CompareTo(dept) <= 0)
                {
                    if (string.IsNullOrEmpty(filterRow.toValue) || filterRow.toValue.CompareTo(dept) >= 0)
                    {
                        hasAccess = true;
                        break;
                    }
                }
            }
            // Lists every department range in table order, one per line. The last line has no
            // trailing newline.
            string details = "You only have access to the following department range";
            if (departmentFilters.Length > 1)
            {
                details += "s";
            }
            details += ":\n";
            for (int k = 0; k < departmentFilters.Length; k++)
            {
                DepartmentAccessDataSet.UserGLAccessFiltersRow securityRow = departmentFilters[k];
                details = details + securityRow.fromValue + " to " + securityRow.toValue;
                if (k < departmentFilters.Length - 1)
                {
                    details += "\n";
                }
            }

            Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber;
            if (!hasAccess)
            {
                dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();
                // The denial is cached here. A later call for this GL number returns it without
                // re-reading the filters.
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the department '" + dept + "'.", details);
                return true;
            }
            return false;
        }

        /// <summary>
        /// CheckFundRows() returns true when GL numbers fund value does not grant access and returns an ErrorCode for this GL number in dictUserHasAccessToGLNumber.
        /// </summary>
        /// <param name="glNumber"></param>
        /// <returns></returns>
        private bool CheckFundRows(string glNumber)
        {
            // Fund filter rows, like department rows, are always the allowed values. The fund must
            // lie within at least one range.
            string fund = DBSettings.GLFormat.ParseFund(glNumber);

            // Exclude security rows with no from and to values
            string exclude = " AND (fromValue <> '' OR toValue<> '')";

            DepartmentAccessDataSet.UserGLAccessFiltersRow[] fundFilters = (DepartmentAccessDataSet.UserGLAccessFiltersRow[])DataSet.UserGLAccessFilters.Select("filterType = " + AccessFilterType.Fund.ToType<int>().ToString() + exclude);

            if (fundFilters.Length == 0) return false;

            bool hasAccess = false;
            foreach (DepartmentAccessDataSet.UserGLAccessFiltersRow filterRow in fundFilters)
            {
                // Both bounds are inclusive and a blank bound is open. Example: a range from "10"
                // with a blank to grants fund "20", since "10" sorts before "20".
                if (string.IsNullOrEmpty(filterRow.fromValue) || filterRow.fromValue.CompareTo(fund) <= 0)
                {
                    if (string.IsNullOrEmpty(filterRow.toValue) || filterRow.toValue.CompareTo(fund) >= 0)
                    {
                        hasAccess = true;
                        break;
                    }
                }
            }
            string details = "You only have access to the following fund range";
            if (fundFilters.Length > 1)
            {
                details += "s";
            }
            details += ":\n";
            for (int k = 0; k < fundFilters.Length; k++)
            {
                DepartmentAccessDataSet.UserGLAccessFiltersRow securityRow = fundFilters[k];
                details = details + securityRow.fromValue + " to " + securityRow.toValue;
                if (k < fundFilters.Length - 1)
                {
                    details += "\n";
                }
            }

            Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber;
            if (!hasAccess)
            {
                dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();
                // The denial is cached with the parsed fund, and every fund range is listed in the
                // details.
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the fund '" + fund + "'.", details);
                return true;
            }
            return false;
        }

        /// <summary>
        /// CheckFundAccess() returns true when GL numbers fund value does not grant access and returns an ErrorCode for this GL number in dictUserHasAccessToGLNumber.
        /// </summary>
        /// <param name="glNumber"></param>
        /// <returns></returns>
        private bool CheckFundAccess(string glNumber)
        {
            // This range comes from the fundAccessFrom and fundAccessTo columns of the first
            // UserGLAccess row, not from filter rows. A blank fund or a missing access row skips
            // the check.
            string fund = DBSettings.GLFormat.ParseFund(glNumber);
            if (string.IsNullOrEmpty(fund) || DataSet.UserGLAccess.Count == 0) return false;

            // The details text is built before the tests and shared by both denial branches.
            string details = "You have access to funds from '" + DataSet.UserGLAccess[0].fundAccessFrom + "' to '" + DataSet.UserGLAccess[0].fundAccessTo + "'.";
            // The bounds are compared as text. Example: with from "100" and to "299", fund "300"
            // is denied by the upper test, while fund "50" is denied by the lower one, because
            // "100" sorts before "50" as text.
            if (!string.IsNullOrEmpty(DataSet.UserGLAccess[0].fundAccessFrom) && DataSet.UserGLAccess[0].fundAccessFrom.CompareTo(fund) > 0)
            {
                Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the fund '" + fund + "'.", details);
                return true;
            }
            // The upper bound is inclusive, so a fund equal to fundAccessTo passes. A blank bound
            // is not checked.
            if (!string.IsNullOrEmpty(DataSet.UserGLAccess[0].fundAccessTo) && DataSet.UserGLAccess[0].fundAccessTo.CompareTo(fund) < 0)
            {
                Dictionary<string, ErrorCode> dictUserHasAccessToGLNumber = GetDictUserHasAccessToGLNumber();
                dictUserHasAccessToGLNumber[glNumber] = new ErrorCode(false, "You do not have security access to the fund '" + fund + "'.", details);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true to grant every GL number and make the generated clause empty. Returning
        /// false sends the caller through the detailed checks.
        /// </summary>
        private bool HasAccessToAllDepartments()
        {
            // if dataSet hasn't been set yet and there aren't any controls on this object, allow all access
            // Same if the dataset is partially filled out and there are zero rows... if its not null
            // But, this puts control in the hands of users to just blank out the DB.
            if (DataSet == null || DataSet.Users.Count == 0) return true;

            // Enterprise administrators always have access
            if (DataSet.Users[0].enterpriseAdmin) return true;

            // A user with no UserGLAccess row for this database and application is unrestricted.
            if (DataSet.UserGLAccess.Count == 0) return true;

            // First, look for user settings... last user setting rules
            if (DataSet.UserGroupAppSettings.Count > 0)
            {
                // The first user-level setting whose securityAccess is 1 or 0 decides. Any other
                // value is skipped, and the group settings below are consulted.
                foreach (DepartmentAccessDataSet.UserGroupAppSettingsRow r in DataSet.UserGroupAppSettings)
                {
                    if (r.userOrGroup == false)
                    {
                        if (r.securityAccess == 1)
                            return true;
                        else if (r.securityAccess == 0)
                            return false;
                    }
                }
            }

            // Since user is defined last, it overrides groups in the above for or below if, because it is defined last
            // But if that above loop did not break/return, we need to process groups in defined order

            // Access to departments and companies
            foreach (DepartmentAccessDataSet.GroupsRow groupRow in DataSet.Groups)
            {
                // Only groups that are not app-specific, or whose appSpecificGroupApplication is
                // 14, are consulted. Groups are taken in the row order of the Groups table, and
                // the first matching setting of 1 or 0 decides.
                if (groupRow.isAppSpecificGroup != 1 || groupRow.appSpecificGroupApplication == 14)
                {
                    foreach (DepartmentAccessDataSet.UserGroupAppSettingsRow r in DataSet.UserGroupAppSettings)
                    {
                        if (r.userOrGroup && r.userOrGroupID == groupRow.id)
                        {
                            if (r.securityAccess == 1)
                                return true;
                            else if (r.securityAccess == 0)
                                return false;
                        }
                    }
                }
            }

            // With no deciding setting the user is treated as restricted. UserHasAccessToGLNumber
            // then runs the list and range checks.
            return false;
        }

        #endregion
    }
}
