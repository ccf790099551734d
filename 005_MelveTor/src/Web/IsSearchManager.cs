/*
 * Serves site-search requests. Each public entry point takes a serialized one-row DataSet of
 * parameters and loads its columns into InputData. It checks enum-coded parameters against their
 * LastItem bound, asks an abstract method for the data, and returns it serialized with schema in
 * an IsCommandHandlerResponse. Subclasses supply the four queries and can use protected helpers
 * that build SQL fragments for address ranges, paging and street names, where ordinals like 3RD
 * and THIRD expand into alternatives. Record details are also trimmed to requested tables and
 * extended with settings tables and an activity date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using MelveTor.Web.Data;
using MelveTor.Data;
using MelveTor.Tools.SchemaTools;
using MelveTor.Web.DataSets;
using MelveTor.Data.SqlClient;
using System.IO;
using MelveTor.Licensing;
using MelveTor.Tools;

namespace MelveTor.Web
{
    public abstract class IsSearchManager
    {
        /// <summary>
        /// Holds the current request's parameters keyed by column name. ParseInputData clears and
        /// refills it, so its contents always belong to the most recent call on this instance.
        /// </summary>
        private Dictionary<string, object> _InputData = new Dictionary<string, object>();
        protected const int MAX_SEARCH_RESULTS = 100;
        protected const string ADDRESS_RANGE_PATTERN = "^[0-9]+[-][0-9]+ ";

        /// <summary>
        /// Created lazily from the connection's database type and then cached. It stays null while
        /// ConnectionInformation is null, and later reads keep the first provider even if the
        /// connection information changes afterwards.
        /// </summary>
        public LorreviaProvider Provider
        {
            get
            {
                if (ConnectionInformation == null)
                    return null;

                if (_Provider == null)
                    _Provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);

                return _Provider;
            }
        }

        public ISCommandHandlerBase CommandHandler { get; private set; }

        public ProgramLicense License
        {
            get { return CommandHandler.License; }
        }

        public DatabaseConnectionInformation ConnectionInformation
        {
            get { return CommandHandler.ConnectionInformation; }
        }

        public IsSettingsManager SettingsManager
        {
            get { return CommandHandler.SettingsManager; }
        }

        public DatabaseConnectionInformation AdminConnectionInformation
        {
            get { return CommandHandler.AdminConnectionInformation; }
        }

        public Dictionary<string, object> InputData
        {
            get
            {
                if (_InputData == null)
                    _InputData = new Dictionary<string, object>();
                return _InputData;
            }
        }

        /// <summary>
        /// Names of tables that GetRecordDetails keeps even when tablesToInclude omits them. The
        /// list starts empty, and because the setter is private, entries are added to the list
        /// itself.
        /// </summary>
        public List<string> TablesToAllowWithRecordDetails { get; private set; }

        public IsSearchManager(ISCommandHandlerBase commandHandler)
        {
            CommandHandler = commandHandler;
            TablesToAllowWithRecordDetails = new List<string>();
        }

        /// <summary>
        /// Gets the details of an entity, including formatted values for all of its data for use in document creation
        /// </summary>
        /// <param name="inputData">A dataset containing key values for the entity</param>
        /// <returns>A dataset containing many tables of data for the entity</returns>
        public IsCommandHandlerResponse GetRecordDetails(byte[] inputData)
        {
            ErrorCode errorCode = this.ParseInputData(inputData);
            if (!errorCode.Success)
                return new IsCommandHandlerResponse(errorCode);

            // The upper bound excludes LastItem and every later value, so LastItem is only a
            // sentinel. A missing key reads as 0, the first enum value, and passes this check.
            int recordKeyTypeCode = GetInputData<int>("recordKeyType");
            if (recordKeyTypeCode < 0 || recordKeyTypeCode >= (int)SiteSearchRecordKeyType.LastItem)
                return new IsCommandHandlerResponse(new ErrorCode(false, "GetRecordDetails: Invalid reference type"));

            SiteSearchRecordKeyType recordKeyType = (SiteSearchRecordKeyType)recordKeyTypeCode;
            string recordKey = GetInputData<string>("recordKey");

            try
            {
                DataSet dataset;
                errorCode = GetRecordDetailsData(recordKeyType, recordKey, out dataset);
                if (!errorCode.Success)
                    return new IsCommandHandlerResponse(errorCode);

                byte[] serializedData;

                // Filtering happens only when the request has a tablesToInclude column. Without
                // it, every table from GetRecordDetailsData is returned.
                if (HasInputData("tablesToInclude"))
                {
                    string tablesToInclude = GetInputData<string>("tablesToInclude");

                    // Remove any tables that are not in this list from the responding dataset
                    string[] tablesToRetain = tablesToInclude.Split(',');

                    // Iterates backwards so that removing table i does not shift tables not yet
                    // visited. Names are compared exactly after a plain comma split, so "A,B, C"
                    // keeps A and B but looks for " C" with a leading space.
                    for (int i = dataset.Tables.Count - 1; i >= 0; i--)
                    {
                        var tableName = dataset.Tables[i].TableName;
                        if (!tablesToRetain.Contains<string>(tableName) && !TablesToAllowWithRecordDetails.Contains(tableName))
                        {
                            // Relations are cleared first because the table collection refuses to
                            // remove a table that still takes part in a relation.
                            dataset.Tables[i].ChildRelations.Clear();
                            dataset.Tables[i].ParentRelations.Clear();
                            dataset.Tables.Remove(tableName);
                        }
                    }
                }

                // Settings tables are appended only when a settings manager exists, and only when
                // the request names the fields to load. A failure from either one aborts the whole
                // response.
                if (SettingsManager != null)
                {
                    errorCode = TryAddSettingsToDataSet("ApplicationDatabaseSettings", SettingsManager.GetApplicationDatabaseSettingsValues, dataset);
                    if (!errorCode.Success)
                        return new IsCommandHandlerResponse(errorCode);
                        
                    errorCode = TryAddSettingsToDataSet("AdministrationSettings", SettingsManager.GetAdministrationSettingsValues, dataset);
                    if (!errorCode.Success)
                        return new IsCommandHandlerResponse(errorCode);
                }

                // Runs after filtering, so _DatabaseInformation is added regardless of
                // tablesToInclude.
                TryAddDatabaseActivityDate(dataset);

                serializedData = BaseWebTools.SerializeDataSetWithSchema(dataset);  // Turns into byte array
                return new IsCommandHandlerResponse(new ErrorCode(true), serializedData);
            }
            catch (Exception ex)
            {
                errorCode = new ErrorCode(ex);
                return new IsCommandHandlerResponse(errorCode);
            }
        }

        /// <summary>
        /// Looks for a request column named "Fields_" plus settingsObjectName, e.g.
        /// Fields_AdministrationSettings, and passes its string to the delegate. Without that
        /// column nothing is added. The delegate's result must hold exactly one table, which is
        /// renamed to settingsObjectName.
        /// </summary>
        private ErrorCode TryAddSettingsToDataSet(string settingsObjectName, GetSettingsValuesDelegate getSettingsValuesDelegate, DataSet dataSet)
        {
            if (!HasInputData("Fields_" + settingsObjectName))
                return new ErrorCode();
            string settingsFields = GetInputData<string>("Fields_" + settingsObjectName);
            DataSet settingsDataset = null;
            ErrorCode errorCode = getSettingsValuesDelegate(settingsFields, out settingsDataset);
            if(!errorCode.Success) return errorCode;
            if (settingsDataset.Tables.Count != 1)
                return new ErrorCode(false, "Error loading " + settingsObjectName + " settings.");
            DataTable settingsData = settingsDataset.Tables[0];
            settingsData.TableName = settingsObjectName;
            // Copy is also needed because a DataTable still owned by settingsDataset cannot join a
            // second DataSet. If dataSet already has a table with this name, Add throws, and
            // GetRecordDetails returns that exception as the error.
            dataSet.Tables.Add(settingsData.Copy());    // Need to add a Copy so the DataSet is still valid for Remoting as a whole. Otherwise, we have to serialize Tables and go through 
                                                        // more effort for the calling code to take them individually. This strategy will benefit us later should the table data change by use of .Acceptchanges, etc.
            return new ErrorCode();
        }

        /// <summary>
        /// Gets the records matching the given criteria
        /// </summary>
        /// <param name="inputData">A dataset containing StreetName, StreetNumber, UnitNumber, and SearchType</param>
        /// <returns>A dataset with all matching records</returns>
        public IsCommandHandlerResponse AggregateSiteSearch(byte[] inputData)
        {
            ErrorCode errorCode = ParseInputData(inputData);
            if (!errorCode.Success)
                return new IsCommandHandlerResponse(errorCode);

            // A missing searchType or sortType reads as 0 and passes the range check. isAscending
            // and limitResults read as false when absent.
            int searchTypeCode = GetInputData<int>("searchType");
            if (searchTypeCode < 0 || searchTypeCode >= (int)SiteSearchType.LastItem)
                return new IsCommandHandlerResponse(new ErrorCode(false, "AggregateSiteSearch: Invalid search type"));

            SiteSearchType searchType = (SiteSearchType)searchTypeCode;
            string searchText = GetInputData<string>("searchText");

            int sortTypeCode = GetInputData<int>("sortType");
            if (sortTypeCode < 0 || sortTypeCode >= (int)SiteSearchSortType.LastItem)
                return new IsCommandHandlerResponse(new ErrorCode(false, "AggregateSiteSearch: Invalid sort type"));

            SiteSearchSortType sortType = (SiteSearchSortType)sortTypeCode;

            bool isAscending = GetInputData<bool>("isAscending");
            bool limitResults = GetInputData<bool>("limitResults");

            try
            {
                SiteSearchResultDataSet dataset;
                errorCode = GetSiteSearchRecords(searchType, sortType, isAscending, searchText, limitResults, out dataset);

                if (!errorCode.Success)
                    return new IsCommandHandlerResponse(errorCode);

                byte[] serializedData = dataset.Serialize(DataSetSerializationOption.IncludeSchema);  // Turns into byte array
                return new IsCommandHandlerResponse(new ErrorCode(true), serializedData);
            }
            catch (Exception ex)
            {
                errorCode = new ErrorCode(ex);
                return new IsCommandHandlerResponse(errorCode);
            }
        }

        public IsCommandHandlerResponse GetSiteSearchRecordSummary(byte[] inputData)
        {
            ErrorCode errorCode = this.ParseInputData(inputData);
            if (!errorCode.Success)
                return new IsCommandHandlerResponse(errorCode);
           
            try
            {
                SiteSearchResultSummaryDataSet dataset;

                // Expects pairs of reference type and key joined by "::", with pairs separated by
                // "_||_". For X::12_||_X::34_||_Y::56, where X and Y are reference types, the
                // dictionary becomes X -> [12, 34] and Y -> [56]. A missing column leaves the
                // string null, so Split throws and the catch returns the exception as an error.
                string referenceKeyCollection = GetInputData<string>("Summary_ReferenceKeyCollection");
                string[] referenceKeyCollectionPairs = referenceKeyCollection.Split(new[] { "_||_" }, StringSplitOptions.RemoveEmptyEntries);
                var referenceEntries = new Dictionary<SiteSearchReferenceKeyType, List<string>>();

                foreach (string refKeyPair in referenceKeyCollectionPairs)
                {
                    string[] pair = refKeyPair.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                    // Pieces that do not split into exactly two non-empty parts, such as "X::" or
                    // "X::1::2", are skipped without an error.
                    if (pair.Length == 2)
                    {
                        SiteSearchReferenceKeyType referenceType = pair[0].ToType<SiteSearchReferenceKeyType>();
                        if (!referenceEntries.ContainsKey(referenceType))
                            referenceEntries.Add(referenceType, new List<string>());

                        referenceEntries[referenceType].Add(pair[1]);
                    }
                }

                errorCode = GetSiteSearchRecordSummaryData(referenceEntries, out dataset);
                if (!errorCode.Success)
                    return new IsCommandHandlerResponse(errorCode);

                byte[] serializedData = dataset.Serialize(DataSetSerializationOption.IncludeSchema);
                return new IsCommandHandlerResponse(new ErrorCode(true), serializedData);
            }
            catch (Exception ex)
            {
                errorCode = new ErrorCode(ex);
                return new IsCommandHandlerResponse(errorCode);
            }
        }

        /// <summary>
        /// Writes one KeyFields row made of the current connection's application type as an int,
        /// the record key, the item type as an int, and the value.
        /// </summary>
        protected void AddSummaryItem(SiteSearchResultSummaryDataSet dataSet, string recordKey, SiteSearchSummaryItemType itemType, string value)
        {
            dataSet.KeyFields.AddKeyFieldsRow((int)CommandHandler.ConnectionInformation.ApplicationType, recordKey, (int)itemType, value);
        }

        public IsCommandHandlerResponse AggregateSiteSearchDetailSummaryData(byte[] inputData)
        {
            ErrorCode errorCode = this.ParseInputData(inputData);
            if (!errorCode.Success)
                return new IsCommandHandlerResponse(errorCode);

            // Same check as the other entry points: referenceType must lie in [0, LastItem), and a
            // missing value reads as 0.
            int referenceTypeCode = GetInputData<int>("referenceType");
            if (referenceTypeCode < 0 || referenceTypeCode >= (int)SiteSearchReferenceKeyType.LastItem)
                return new IsCommandHandlerResponse(new ErrorCode(false, "AggregateSiteSearchDetailSummaryData: invalid reference type"));

            SiteSearchReferenceKeyType referenceType = (SiteSearchReferenceKeyType)referenceTypeCode;
            string referenceKey = GetInputData<string>("referenceKey");

            try
            {
                SiteSearchResultDataSet dataset;
                errorCode = GetSiteSearchDetailSummaryData(referenceType, referenceKey, out dataset);
                if (!errorCode.Success)
                    return new IsCommandHandlerResponse(errorCode);

                byte[] serializedData = dataset.Serialize(DataSetSerializationOption.IncludeSchema);
                return new IsCommandHandlerResponse(new ErrorCode(true), serializedData);
            }
            catch (Exception ex)
            {
                errorCode = new ErrorCode(ex);
                return new IsCommandHandlerResponse(errorCode);
            }
        }

        public IsCommandHandlerResponse AggregateSiteSearchDetailSummarySuggestions(byte[] inputData)
        {
            return new IsCommandHandlerResponse(new ErrorCode(true));
        }

        /// <summary>
        /// True when the text starts with digits, a hyphen, digits and then a space, e.g. "100-120
        /// MAIN ST". "100 - 120 MAIN ST", with spaces around the hyphen, does not match.
        /// </summary>
        protected bool AddressRangeExists(string searchText)
        {
            return Regex.IsMatch(searchText, ADDRESS_RANGE_PATTERN);
        }

        protected string GetAddressRangeWhereClause(string columnName, ref string searchText)
        {
            return GetAddressRangeWhereClause(string.Empty, columnName, ref searchText);
        }

        /// <summary>
        /// Turns a leading range into a BETWEEN filter and rewrites searchText through ref. It
        /// expects searchText to start with the pattern that AddressRangeExists tests. For "100-120
        /// MAIN ST" the match is "100-120 " (length 8), which splits into 100 and 120. searchText
        /// becomes "0 MAIN ST", and the result is "&lt;column&gt; BETWEEN 100 AND 120", with the
        /// column delimited by Provider.
        /// </summary>
        protected string GetAddressRangeWhereClause(string tableName, string columnName, ref string searchText)
        {
            Match match = Regex.Match(searchText, ADDRESS_RANGE_PATTERN);

            if (match == null)
                return string.Empty;

            int length = match.Length;
            string[] range = match.Value.Split('-');

            // This strips off the apt field so that it gets treated as part of the unit number range
            searchText = searchText.Substring(length, searchText.Length - length).Insert(0, "0 ");
            return string.Format("{0} BETWEEN {1} AND {2}", Provider.DelimitColumn(tableName, columnName), range[0].Trim(), range[1].Trim());
        }

        /// <summary>
        /// Builds an OFFSET/FETCH clause for 1-based pages, leaving the multiplication to the
        /// database. pageNumber "3" with pageSize "25" gives "OFFSET 25 * (3 - 1 ) ROWS FETCH NEXT
        /// 25 ROWS ONLY", which skips 50 rows. Empty or non-integer input yields an empty string,
        /// so no paging is applied.
        /// </summary>
        protected string GetPagination(string pageNumber, string pageSize)
        {
            if (pageNumber.IsNullOrEmpty() || pageSize.IsNullOrEmpty())
                return string.Empty;

            int pageNumberValue;
            int pageSizeValue;
            if (!int.TryParse(pageNumber.Trim(), out pageNumberValue) || !int.TryParse(pageSize.Trim(), out pageSizeValue))
                return string.Empty;

            return string.Format("OFFSET {0} * ({1} - 1 ) ROWS FETCH NEXT {0} ROWS ONLY", pageSizeValue, pageNumberValue);
        }

        protected bool HasInputData(string key)
        {
            return InputData.Keys.Contains(key);
        }

        /// <summary>
        /// An absent key gives default(T): 0 for int, false for bool, null for string. Present
        /// values are converted by DataTools.ToType.
        /// </summary>
        protected T GetInputData<T>(string key)
        {
            if (!InputData.Keys.Contains(key))
                return default(T);

            return DataTools.ToType<T>(InputData[key]);
        }

        /// <summary>
        /// Accepts only a DataSet with exactly one table holding exactly one row, and each column
        /// becomes one InputData entry under its name. InputData is cleared first, so after a
        /// failed parse it is empty rather than holding the previous request's values.
        /// </summary>
        private ErrorCode ParseInputData(byte[] inputData)
        {
            InputData.Clear();

            DataSet dataSet = null;
            ErrorCode errorCode = BaseWebTools.GetDataSetFromByteArray(inputData, out dataSet);
            if (!errorCode.Success)
                return errorCode;

            if (dataSet == null || dataSet.Tables.Count != 1 || dataSet.Tables[0].Rows.Count != 1)
                return new ErrorCode(false, "Invalid input data.");

            DataRow row = dataSet.Tables[0].Rows[0];
            foreach (DataColumn column in row.Table.Columns)
                InputData.Add(column.ColumnName, row[column]);

            return new ErrorCode();
        }

        /// <summary>
        /// Adds a _DatabaseInformation row with the latest activity date. It uses the newest "la"
        /// value from _dbActivity when that table exists, and otherwise the newest audit timestamp.
        /// Any exception in either lookup is swallowed, leaving the date null, and the row is still
        /// added.
        /// </summary>
        private void TryAddDatabaseActivityDate(DataSet dataSet)
        {
            DateTime? activityDate = null;

            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
                {
                    connection.Open();
                    SchemaHelper schemaHelper = new SchemaHelper(connection, null);
                    if (schemaHelper.TableExists("_dbActivity"))
                        activityDate = TryGetDatabaseActivityDate(connection);
                }

                // Also reached when _dbActivity exists but yields no value, since only a missing
                // date triggers the fallback. The audit query uses ConnectionInformation, not the
                // connection disposed above.
                if (!activityDate.HasValue)
                    activityDate = TryGetDatabaseAuditDate();
            }
            catch
            {
            }

            // The table and column are created only when missing, so a _DatabaseInformation table
            // already supplied by GetRecordDetailsData is reused.
            if (!dataSet.Tables.Contains("_DatabaseInformation"))
                dataSet.Tables.Add("_DatabaseInformation");

            if (!dataSet.Tables["_DatabaseInformation"].Columns.Contains("DatabaseActivityDate"))
                dataSet.Tables["_DatabaseInformation"].Columns.Add("DatabaseActivityDate", typeof(DateTime));

            // A null date is passed as null in the value array, which DataRowCollection.Add
            // replaces with the column default, DBNull here.
            dataSet.Tables["_DatabaseInformation"].Rows.Add(new object[] { activityDate });
        }

        /// <summary>
        /// BuildingDepartment databases are read from DataAudit.DateTime, and every other
        /// application type from Audit.auditDateTime. TOP 1 with a descending ORDER BY returns the
        /// newest timestamp.
        /// </summary>
        private DateTime? TryGetDatabaseAuditDate()
        {
            string tableName = "Audit";
            string columnName = "auditDateTime";

            if (ConnectionInformation.ApplicationType == ApplicationType.BuildingDepartment)
            {
                tableName = "DataAudit";
                columnName = "DateTime";
            }

            string query = string.Format("SELECT TOP 1 {0} FROM {1} ORDER BY {0} DESC", Provider.DelimitColumn(columnName), Provider.DelimitTable(tableName));
            return ObjectExtensions.ToType<DateTime?>(DataTools.ExecuteScalar(ConnectionInformation, query));
        }

        /// <summary>
        /// Uses the open connection passed from TryAddDatabaseActivityDate, so it must run inside
        /// that method's using block.
        /// </summary>
        private DateTime? TryGetDatabaseActivityDate(LorreviaConnection connection)
        {
            string query = string.Format("SELECT TOP 1 {0} FROM {1} ORDER BY {0} DESC", Provider.DelimitColumn("la"), Provider.DelimitTable("_dbActivity"));
            return ObjectExtensions.ToType<DateTime?>(DataTools.ExecuteScalar(connection, query));
        }

        private LorreviaProvider _Provider;

        protected abstract ErrorCode GetSiteSearchRecords(SiteSearchType searchType, SiteSearchSortType sortType, bool isAscending, string searchText, bool limitResults, out SiteSearchResultDataSet dataSet);
        protected abstract ErrorCode GetSiteSearchRecordSummaryData(Dictionary<SiteSearchReferenceKeyType, List<string>> referenceKeyCollection, out SiteSearchResultSummaryDataSet dataSet);
        protected abstract ErrorCode GetRecordDetailsData(SiteSearchRecordKeyType recordKeyType, string recordKey, out DataSet dataSet);
        protected abstract ErrorCode GetSiteSearchDetailSummaryData(SiteSearchReferenceKeyType referenceType, string referenceKey, out SiteSearchResultDataSet dataSet);

        /// <summary>
        /// These three statics form one process-wide cache shared by every instance and subclass,
        /// guarded by lockObject. Starting at MinValue makes the first call load.
        /// </summary>
        private static Object lockObject = new Object();
        private static DateTime parcelFormatsLoaded = DateTime.MinValue;
        private static List<string> parcelFormat = new List<string>();

        /// <summary>
        /// Returns the cached formats, reloading through the delegate when more than 10 minutes
        /// have passed since the last load. The delegate runs under the lock, so concurrent callers
        /// wait for it. If it throws, the timestamp stays unchanged and the next call retries. The
        /// cache ignores which delegate is passed, so whoever first finds it stale decides its
        /// contents. ToArray hands out a copy, so callers cannot change the cached list.
        /// </summary>
        protected string[] SafeLoadParcelNumberFormats(LoadParcelNumberFormatsDelegate loadParcelNumberFormatsDelegate)
        {
            #region Thread safety
            lock (lockObject)
            {
                TimeSpan elapsed = DateTime.Now - parcelFormatsLoaded;
                if (elapsed.TotalMinutes > 10)
                {
                    parcelFormat = loadParcelNumberFormatsDelegate();
                    parcelFormatsLoaded = DateTime.Now;
                }

                return parcelFormat.ToArray();
            }
            #endregion
        }

        #region Ordinal handling

        /// <summary>
        /// These two overloads bind the table and field into a fuzzy-match delegate from Provider
        /// and pass it to the general overload.
        /// </summary>
        protected string GetStreetNameQuery(string tableName, string fieldName, string streetName)
        {
            return GetStreetNameQuery(streetName, ((string s) => Provider.GetFuzzyWhereClause(tableName, fieldName, s)));
        }

        protected string GetStreetNameQuery(string fieldName, string streetName)
        {
            return GetStreetNameQuery(streetName, ((string s) => Provider.GetFuzzyWhereClause(fieldName, s)));
        }

        /// <summary>
        /// Builds one fuzzy WHERE clause per spelling of the street name and joins them with OR.
        /// For "3RD AVE" the spellings are "3RD AVE" and "THIRD AVE", giving "(clause1 OR
        /// clause2)". GetOrdinalMatches always includes the original name among the spellings.
        /// </summary>
        protected string GetStreetNameQuery(string streetName, Func<string, string> getFuzzyWhereClause)
        {            
            var ordinalMatches = GetOrdinalMatches(streetName);
            if(!ordinalMatches.Any()) {
                // There are no alternatives - just do the standard query
                return getFuzzyWhereClause(streetName);
            }
            else {
                // There are ordinals - create and return an appropriate WHERE clause for the alternatives
                var filters = ordinalMatches.Select(match => getFuzzyWhereClause(match));
                return "(" + String.Join(" OR ", filters) + ")";
            }
        }

        /// <summary>
        /// The ordinal numbers need to be parsed and the alternatives (1st,FIRST,21-FIRST,TWENTY-FIRST, etc.)
        /// need to be substituted into the streetname and returned.  
        /// This way the queries can try all of the alternatives available. Parse and return alternatives.
        /// </summary>
        /// <param name="streetName">The street name including any ordinal numbers (.e.g. 11TH THIRD E STREET)</param>
        /// <returns>The street name together with its alternative street names</returns>
        private IEnumerable<string> GetOrdinalMatches(string streetName)
        {
            // Gets a regular expression for each dictionary and retrieves matches for those expressions
            var matches = this.OrdinalRegexPatterns.Select(
                            (regexPattern) => Regex.Matches(streetName, regexPattern,
                                RegexOptions.CultureInvariant | RegexOptions.IgnoreCase)
                        ).ToArray();

            // Seeded with the original name. Being a set, it collapses alternatives reached by
            // different replacement paths.
            var alternativeStreetNames = new HashSet<string>();
            alternativeStreetNames.Add(streetName);
            
            // For each of the matches, retrieve all matching ordinals and create the alternative named units
            for (int dictionaryIndex = 0; dictionaryIndex < matches.Length; dictionaryIndex++)
            {
                // matches[i] came from OrdinalRegexPatterns[i] and is looked up in
                // OrdinalMappings[i]. Index 0 holds numeric forms such as 3RD, and index 1 spelled
                // forms such as THIRD.
                var match  = matches[dictionaryIndex];
                // Iterate over each match
                for(int matchIndex = 0; matchIndex < match.Count; matchIndex++)
                {
                    var matchValue = match[matchIndex].Value;

                    string replacementValue;
                    // A match with no mapping produces no alternative. For example, the digit
                    // pattern finds 22ND, but only 1ST to 20TH are mapped.
                    if(this.OrdinalMappings[dictionaryIndex].TryGetValue(matchValue, out replacementValue)) {
                        // Setting the first replacement to our streetName
                        var replacementName = streetName.Replace(matchValue,replacementValue);
                        // Iterate over each item in the streetName that we are matching and replacing
                        for(int replaceIndex = 0; replaceIndex < match.Count; replaceIndex ++)
                        {
                            var matchValue2 = match[replaceIndex].Value;

                            string replacementValue2;
                            // Try to get the target value from our dictionary - if there's a mapping we add to the potential street names
                            if(this.OrdinalMappings[dictionaryIndex].TryGetValue(matchValue2, out replacementValue2)) {
                                // Use the replacementName and replace the matching items, giving alternative street names
                                alternativeStreetNames.Add(replacementName.Replace(matchValue2,replacementValue2));
                            }
                        }                        
                    }
                }
            }
            return alternativeStreetNames;
        }

        /// <summary>
        /// Makes the ordinal dictionaries case-insensitive, so 3rd and 3RD find the same entry.
        /// GetHashCode uppercases invariantly so that keys equal under Equals hash alike.
        /// </summary>
        private class OrdinalMappingsEqualityComparer : IEqualityComparer<string>
        {
            #region IEqualityComparer<string> Members

            public bool Equals(string x, string y)
            {
                return (String.Equals(x, y, StringComparison.InvariantCultureIgnoreCase));
            }

            public int GetHashCode(string obj)
            {
                return(obj.ToUpperInvariant().GetHashCode());
            }

            #endregion
        }

        /// <summary>
        /// Built lazily and depends on OrdinalMappings. The first pattern finds digits followed by
        /// ST, ND, RD or TH. The second is an alternation of every spelled key in
        /// OrdinalMappings[1], such as FIRST or TWENTIETH. The keys are letters only, so they need
        /// no escaping, and GetOrdinalMatches applies both patterns case-insensitively.
        /// </summary>
        protected string[] OrdinalRegexPatterns
        {
            get 
            {
                if (this._OrdinalRegexPatterns == null)
                {
                    this._OrdinalRegexPatterns = new []
                                {
                                    "\\d+(ST|ND|RD|TH)",
                                    String.Join("|", this.OrdinalMappings[1].Keys)
                                };
                }

                /*The following regexes are used to parse out potential ordinals.
                 The first group represents numeric combinations of ordinals, albeit with ST, ND, RD, TH
                 The second group is for selecting the string mappings out - once the digits are parsed we use the second regex to find the ordinal names
                 Note that for the regexes there is a potential for inconsistencies of alternative forms. For example: 19-THREE 
                 (notice "-" instead of " ", or the ommission of "-" or " ") - these alternatives should be handled beyond the scope of this search online*/
                return this._OrdinalRegexPatterns;
            }
        }

        /// <summary>
        /// Built once per instance with include21To99 false, so only 1ST through 20TH are mapped.
        /// </summary>
        protected Dictionary<string, string>[] OrdinalMappings
        {
            get
            {
                if (this._OrdinalMappings == null)
                {
                    this._OrdinalMappings = BuildOrdinalMappings(false);
                }
                return this._OrdinalMappings;
            }
        }

        private Dictionary<string, string>[] _OrdinalMappings = null;
        private string[] _OrdinalRegexPatterns = null;

        /// <summary>
        /// Returns two case-insensitive dictionaries that mirror each other. Index 0 maps numeric
        /// to spelled forms (3RD -&gt; THIRD), and index 1 maps spelled to numeric forms (THIRD
        /// -&gt; 3RD). Adding a key twice throws, so each form may appear only once across all
        /// branches.
        /// </summary>
        private Dictionary<string, string>[] BuildOrdinalMappings(bool include21To99 = false)
        {
            var ordinalMappings = new Dictionary<string, string>[]
            {
                new Dictionary<string,string>(new OrdinalMappingsEqualityComparer()),
                new Dictionary<string,string>(new OrdinalMappingsEqualityComparer())
            };
            
            Tuple<string, string>[] ordinalTranslation1To9 = new[] {   Tuple.Create("1ST", "FIRST"), 
                                                                    Tuple.Create("2ND", "SECOND"), 
                                                                    Tuple.Create("3RD", "THIRD"), 
                                                                    Tuple.Create("4TH", "FOURTH"), 
                                                                    Tuple.Create("5TH", "FIFTH"), 
                                                                    Tuple.Create("6TH", "SIXTH"), 
                                                                    Tuple.Create("7TH", "SEVENTH"), 
                                                                    Tuple.Create("8TH", "EIGHTH"), 
                                                                    Tuple.Create("9TH", "NINTH"), 
                                                                    };

            Tuple<string, string>[] ordinalTranslation10To19 = new[] { Tuple.Create("10TH", "TENTH"), 
                                                                    Tuple.Create("11TH", "ELEVENTH"), 
                                                                    Tuple.Create("12TH", "TWELFTH"), 
                                                                    Tuple.Create("13TH", "THIRTEENTH"), 
                                                                    Tuple.Create("14TH", "FOURTEENTH"), 
                                                                    Tuple.Create("15TH", "FIFTEENTH"), 
                                                                    Tuple.Create("16TH", "SIXTEENTH"), 
                                                                    Tuple.Create("17TH", "SEVENTEENTH"), 
                                                                    Tuple.Create("18TH", "EIGHTEENTH"), 
                                                                    Tuple.Create("19TH", "NINETEENTH"), 
                                                                    };            

            // Each tens word is combined with 1ST to 9TH: 2 with 1ST gives 21ST -> TWENTY-FIRST.
            // Index 1 accepts TWENTY-FIRST, TWENTYFIRST and TWENTY FIRST, all mapping back to
            // 21ST.
            if (include21To99)
            {
                Tuple<string, string>[] multipleOf10Translation1To9 = new[] { 
                                                                        Tuple.Create("2", "TWENTY"), 
                                                                        Tuple.Create("3", "THIRTY"), 
                                                                        Tuple.Create("4", "FORTY"), 
                                                                        Tuple.Create("5", "FIFTY"), 
                                                                        Tuple.Create("6", "SIXTY"), 
                                                                        Tuple.Create("7", "SEVENTY"), 
                                                                        Tuple.Create("8", "EIGHTY"), 
                                                                        Tuple.Create("9", "NINETY") 
                                                                        };

                foreach (var multipleOf10 in multipleOf10Translation1To9)
                {
                    foreach (var ord in ordinalTranslation1To9)
                    {
                        var ordinal = (multipleOf10.Item1 + ord.Item1);
                        var ordinalText = (multipleOf10.Item2 + "-" + ord.Item2);
                        
                        ordinalMappings[0].Add(ordinal, ordinalText);
                        ordinalMappings[1].Add(ordinalText, ordinal);

                        ordinalMappings[1].Add(multipleOf10.Item2 + ord.Item2, ordinal);
                        ordinalMappings[1].Add(multipleOf10.Item2 + " " + ord.Item2, ordinal);
                    }

                    // Handle the :20TH, :30TH, ... cases
                    var twentieth = multipleOf10.Item1 + "0TH";
                    // Drops the tens word's final Y and appends IETH: TWENTY -> TWENTIETH, THIRTY
                    // -> THIRTIETH and FORTY -> FORTIETH, paired with 20TH, 30TH and 40TH.
                    var twentiethText = multipleOf10.Item2.Substring(0, multipleOf10.Item2.Length - 1) + "IETH";

                    ordinalMappings[0].Add(twentieth, twentiethText);
                    ordinalMappings[1].Add(twentiethText, twentieth);
                }

            }
            else
            {
                // Only 20TH is needed here. The other branch adds it as 2 plus 0TH, so adding it
                // in both places would throw on the duplicate key.
                ordinalMappings[0].Add("20TH", "TWENTIETH");
                ordinalMappings[1].Add("TWENTIETH", "20TH");
            }

            // Set-up remaining 1st through 9th
            foreach (var digit in ordinalTranslation1To9)
            {
                ordinalMappings[0].Add(digit.Item1, digit.Item2);
                ordinalMappings[1].Add(digit.Item2, digit.Item1);
            }

            // Set-up 10th through 19th explicitly
            foreach (var digit in ordinalTranslation10To19)
            {
                ordinalMappings[0].Add(digit.Item1, digit.Item2);
                ordinalMappings[1].Add(digit.Item2, digit.Item1);
            }

            return ordinalMappings;
        }        

        #endregion
    }
}
