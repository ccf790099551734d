/*
 * Combines the site search results of several applications into one sorted, paged Results table
 * plus a ResultStats count. The input settings for page, sort, search type and flags are parsed
 * first, and invalid settings stop the run. Each application's rows become SiteSearchResult hits,
 * and when aggregation is on, rows with the same reference key from different applications are
 * folded into one hit. The hits are written to a temporary table, sorted through its DataView, and
 * copied page by page into Results. If requested, summary data for the listed hits is then fetched
 * per application and merged into the same DataSet.
 */
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;
using MelveTor.Web.Data;
using Telsavel.Objects.Threading;
using Telsavel.Objects.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using log4net;

namespace Telsavel.Objects.Aggregators
{
    public class SiteSearchResultsAggregator : Core.ResultAggregatorBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SiteSearchType SearchType { get; private set; }
        public SiteSearchSortType SortType { get; private set; }
        public bool IsAscending { get; private set; }
        public int PageIndex { get; private set; }
        public int PageSize { get; private set; }
        public ApplicationManager AppManager { get; private set; }
        public string UnitName { get; private set; }
        public string IsUser { get; private set; }
        public byte[] UserData { get; private set; }
        public bool IncludeSummaryData { get; private set; }
        public byte[] InputData { get; set; }
        public bool ShouldAggregate { get; private set; }
        public bool CompressResults { get; private set; }

        public SiteSearchResultsAggregator(ApplicationManager appManager, string unitName, string isUser, byte[] userData, byte[] inputData) : base()
        {
            AppManager = appManager;
            UnitName = unitName;
            IsUser = isUser;
            UserData = userData;
            InputData = inputData;
        }

        /// <summary>
        /// Fills the paging, sort and flag properties from the input DataSet, which must hold
        /// exactly one table with exactly one row. The pageIndex, pageSize, shouldAggregate,
        /// compressResults, searchType and sortType columns are required. When their columns are
        /// absent, includeSummary defaults to false and isAscending to true. Returns the decode
        /// error, or a generic error for a bad shape or range.
        /// </summary>
        private ErrorCode ProcessInputData()
        {
            DataSet inputDataSet = new DataSet();
            var readResult = BaseWebTools.GetDataSetFromByteArray(InputData, out inputDataSet);
            if (!readResult.Success)
            {
                return readResult;
            }
            if (inputDataSet == null || inputDataSet.Tables.Count != 1 || inputDataSet.Tables[0].Rows.Count != 1)
            {
                return new ErrorCode(false, "Invalid input data for search.");
            }
            var inputDataRow = inputDataSet.Tables[0].Rows[0];
            PageIndex = inputDataRow["pageIndex"].ToType<int>();
            PageSize = inputDataRow["pageSize"].ToType<int>();
            ShouldAggregate = inputDataRow["shouldAggregate"].ToType<bool>();
            CompressResults = inputDataRow["compressResults"].ToType<bool>();
            IncludeSummaryData = false;
            if (inputDataRow.Table.Columns.Contains("includeSummary"))
            {
                IncludeSummaryData = inputDataRow["includeSummary"].ToType<bool>();
            }
            int searchTypeInt = inputDataRow["searchType"].ToType<int>();
            // Casting an int to an enum never fails, so the range is checked first: searchType
            // must be 0 to 9 and sortType 0 to 3.
            if (searchTypeInt < 0 || searchTypeInt >= 10)
            {
                return new ErrorCode(false, "Invalid input data for search.");
            }
            SearchType = (SiteSearchType)searchTypeInt;
            int sortTypeInt = inputDataRow["sortType"].ToType<int>();
            if (sortTypeInt < 0 || sortTypeInt >= 4)
            {
                return new ErrorCode(false, "Invalid input data for search.");
            }
            SortType = (SiteSearchSortType)sortTypeInt;
            IsAscending = true;
            if (inputDataRow.Table.Columns.Contains("isAscending"))
            {
                IsAscending = inputDataRow["isAscending"].ToType<bool>();
            }
            return new ErrorCode();
        }

        /// <summary>
        /// ProcessInputData must run first, because MergeTable, the sort and the paging all read
        /// the properties it sets.
        /// </summary>
        public override ErrorResult<DataSet> AggregateData(ThreadSafeDictionary<ApplicationType, TelsavelResponse> applicationResults)
        {
            var resultDataSet = new DataSet();
            var inputResult = ProcessInputData();
            if (!inputResult.Success)
            {
                // On bad input, the empty DataSet is returned together with the input error.
                return new ErrorResult<DataSet>(resultDataSet, inputResult);
            }
            var matchingProperties = new List<SiteSearchResult>();

            foreach (ApplicationType appType in applicationResults.Keys)
            {
                var response = applicationResults[appType];

                if (ProcessApplicationErrorCode(resultDataSet, appType, response.ErrorCode))
                {
                    var appDataSet = new DataSet();
                    var responseError = BaseWebTools.GetDataSetFromByteArray(response.Result, out appDataSet);

                    if (ProcessApplicationErrorCode(resultDataSet, appType, responseError))
                    {
                        // Every table in an application's response is treated as search rows, not
                        // just one named table.
                        foreach (DataTable dt in appDataSet.Tables.Cast<DataTable>())
                        {
                            MergeTable(dt, matchingProperties);
                        }
                    }
                }
            }

            // For PartNumber searches MergeTable adds no hits and this step is skipped, so no
            // Results or ResultStats table is produced.
            if (SearchType != SiteSearchType.PartNumber)
            {
                AggregateResults(resultDataSet, matchingProperties);
            }

            // Runs after AggregateResults because it reads the Results table, so it sees only the
            // rows that were copied into Results.
            if (IncludeSummaryData)
            {
                GatherPropertySearchSummaryData(resultDataSet);
            }

            return new ErrorResult<DataSet>(resultDataSet);
        }

        /// <summary>
        /// Writes every hit into TempResults and sorts it through the default DataView. It then
        /// copies the wanted rows into Results, records the unpaged count in ResultStats and drops
        /// TempResults.
        /// </summary>
        private void AggregateResults(DataSet resultDataSet, List<SiteSearchResult> results)
        {

            // Create a data table in the result dataset to hold the intermediary values from aggregation
            var dt = resultDataSet.Tables.Add("TempResults");
            AddColumnsToResultTable(dt);

            // Loop through the results and write them to the data table
            foreach (var searchResult in results)
            {
                var row = dt.NewRow();
                row["Address"] = searchResult.AddressString;
                row["City"] = searchResult.City;
                row["State"] = searchResult.State;
                row["Zip"] = searchResult.Zip;
                row["AddressType"] = (int)searchResult.AddressType;
                // The sort string comes from the parsed PropertyAddress rather than the raw
                // address text.
                row["AddressSort"] = searchResult.Address.CreateStreetAddressSortString();
                row["ReferenceKey"] = searchResult.ReferenceKey;
                row["ReferenceKeyType"] = (int)searchResult.ReferenceKeyType;
                row["Name"] = searchResult.Name;
                row["NameType"] = (int)searchResult.NameType;
                row["HasNEZ"] = searchResult.HasNEZ;
                row["PersonalProperty"] = searchResult.PersonalProperty;
                row["propstatus"] = searchResult.PropStatus;
                row["RecordKeys"] = searchResult.GetRecordKeys();
                row["RecordKeyDisplayStrings"] = searchResult.GetRecordKeyDisplayStrings();
                row["RecordKeyTypes"] = searchResult.GetRecordKeyTypes();
                // The number of source rows folded into this hit.
                row["TotalReferences"] = searchResult.Rows.Count;
                dt.Rows.Add(row);
            }

            // Sort the table
            var dataView = dt.DefaultView;
            var sortOrder = string.Empty;
            // E.g. an ascending Address sort yields "AddressSort ASC, AddressType ASC", and a
            // descending Name sort yields "Name DESC".
            switch (SortType)
            {
                case SiteSearchSortType.Address:
                    sortOrder = "AddressSort";
                    break;
                case SiteSearchSortType.Name:
                    sortOrder = "Name";
                    break;
                case SiteSearchSortType.ParcelNumber:
                    sortOrder = "ReferenceKeyType, ReferenceKey";
                    break;
                case SiteSearchSortType.RecordKey:
                    sortOrder = "RecordKeyDisplayStrings";
                    break;
            }
            sortOrder = sortOrder + " " + (IsAscending ? "ASC" : "DESC");  // Add ascending / descending logic
            if (SortType == SiteSearchSortType.Address)
            {
                sortOrder += ", AddressType ASC"; // Always sort secondary by addresstype for address searches
            }
            dataView.Sort = sortOrder;

            // Create a new table
            dt = resultDataSet.Tables.Add("Results");
            AddColumnsToResultTable(dt);
            var rowCount = 0;
            // With CompressResults, rows before PageSize × PageIndex are skipped and the loop
            // stops once PageSize rows are in: PageSize 20 and PageIndex 2 keep sorted rows 40 to
            // 59. Without it, every sorted row is copied regardless of the page settings.
            foreach (DataRowView row in dataView)
            {
                if (dt.Rows.Count >= PageSize && CompressResults)
                {
                    // If we've gotten all the entries we need but CompressResults is set to true, break out of the loop
                    break;
                }
                if (rowCount >= PageSize * PageIndex || !CompressResults)
                {
                    dt.ImportRow(row.Row);
                }
                rowCount++;
            }

            // Create stats table
            dt = resultDataSet.Tables.Add("ResultStats");
            dt.Columns.Add("TotalCount", typeof(int));
            // TotalCount is the number of sorted hits before paging.
            dt.Rows.Add(dataView.Count);

            // Delete from "TempResults" from the table
            resultDataSet.Tables["TempResults"].Clear();
            resultDataSet.Tables.Remove("TempResults");
        }

        /// <summary>
        /// TempResults and Results share this schema, so ImportRow carries every column across by
        /// name.
        /// </summary>
        private void AddColumnsToResultTable(DataTable dt)
        {
            dt.Columns.Add("Address", typeof(string));
            dt.Columns.Add("City", typeof(string));
            dt.Columns.Add("State", typeof(string));
            dt.Columns.Add("Zip", typeof(string));
            dt.Columns.Add("AddressType", typeof(int));
            dt.Columns.Add("AddressSort", typeof(string));
            dt.Columns.Add("ReferenceKey", typeof(string));
            dt.Columns.Add("ReferenceKeyType", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("NameType", typeof(int));
            dt.Columns.Add("HasNEZ", typeof(bool));
            dt.Columns.Add("PersonalProperty", typeof(bool));
            dt.Columns.Add("propstatus", typeof(string));
            dt.Columns.Add("RecordKeys", typeof(string));
            dt.Columns.Add("RecordKeyDisplayStrings", typeof(string));
            dt.Columns.Add("RecordKeyTypes", typeof(string));
            dt.Columns.Add("TotalReferences", typeof(int));
        }

        /// <summary>
        /// Rows are turned into hits only for non-PartNumber searches.
        /// </summary>
        private void MergeTable(DataTable appTable, List<SiteSearchResult> results)
        {
            foreach (DataRow appRow in appTable.Rows)
            {
                if (SearchType != SiteSearchType.PartNumber)
                {
                    ProcessAddressRow(appRow, results);
                }
            }
        }

        /// <summary>
        /// Wraps the row in a new hit and, when ShouldAggregate is on, compares it with the
        /// existing hits. If aggregation is off, or no existing hit takes the row, the new hit is
        /// added on its own. Example: an existing hit from application 1 with key K gets a new row
        /// from application 2 with key K merged in. A second row from application 1 with key K
        /// starts a separate hit instead.
        /// </summary>
        private void ProcessAddressRow(DataRow sourceRow, List<SiteSearchResult> results)
        {
            var matchingProperty = new SiteSearchResult(sourceRow);
            var foundMatch = false;
            if (ShouldAggregate)
            {
                foreach (SiteSearchResult matchingResult in results)
                {
                    if (matchingResult.AreEqual(matchingProperty))
                    {
                        // Check for duplicate application results
                        var foundDuplicateResult = false;
                        // Checks whether the matched hit already holds a row from this row's
                        // application.
                        foreach (DataRow drMatch in matchingResult.Rows)
                        {
                            if ((int)drMatch["Application"] == (int)sourceRow["Application"])
                            {
                                foundDuplicateResult = true;

                                // The row cannot join this hit, so the hit's rows from other
                                // applications are copied into the new hit and the search stops.
                                // The new hit is then added unless an earlier match already took
                                // the row.
                                foreach (DataRow drAppMatch in matchingResult.Rows)
                                {
                                    if ((int)drAppMatch["Application"] != (int)sourceRow["Application"])
                                    {
                                        matchingProperty.Rows.Add(drAppMatch);
                                    }
                                }
                                break;
                            }
                        }
                        if (foundDuplicateResult)
                        {
                            break;
                        }

                        // No break here, so the row is also merged into any later matching hit
                        // that has no row from its application.
                        matchingResult.Merge(sourceRow);
                        foundMatch = true;
                    }
                }
            }

            if (!foundMatch)
            {
                results.Add(matchingProperty);
            }
        }

        /// <summary>
        /// For each registered application, builds a "_||_"-separated list of "type::key" strings
        /// from the non-permit Results rows whose RecordKeys name that application. It then sends
        /// one GetSiteSearchRecordSummary request per application and merges the returned tables
        /// into ds. Example: a row with RecordKeys "1=R9::3=X2", ReferenceKeyType 2 and
        /// ReferenceKey "P5" adds "2::P5" to the lists of applications 1 and 3. Repeated keys are
        /// not removed here.
        /// </summary>
        private void GatherPropertySearchSummaryData(DataSet ds)
        {
            // Extract Reference Keys for the summary search from the search results dataset
            var summaryRefKeys = new Dictionary<ApplicationType, string>();
            foreach (ApplicationType app in AppManager.Applications.Keys)
            {
                foreach (DataRow dr in ds.Tables["Results"].Rows)
                {
                    if (dr["AddressType"].ToType<SiteSearchAddressType>() == SiteSearchAddressType.PermitAddress)
                    {
                        // The Permit Address record type does not get summary data
                        continue;
                    }
                    // RemoveEmptyEntries turns an empty RecordKeys value into zero entries, which
                    // the check below skips.
                    var recKeys = dr["RecordKeys"].ToType<string>().Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);

                    if (recKeys.Length == 0)
                    {
                        continue;
                    }

                    foreach (var recKey in recKeys)
                    {
                        var splitKey = recKey.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (splitKey.Length == 0)
                        {
                            continue;
                        }
                        int tryParseVal = 0;
                        // Entries whose application part is not an integer are ignored.
                        if (!int.TryParse(splitKey[0], out tryParseVal))
                        {
                            continue;
                        }
                        if (tryParseVal != (int)app)
                        {
                            // Not the application we're looking for right now
                            continue;
                        }

                        var refKey = dr["ReferenceKey"].ToType<string>();
                        var refKeyType = dr["ReferenceKeyType"].ToType<int>();
                        var refKeyString = string.Format("{0}::{1}", refKeyType, refKey);

                        if (!summaryRefKeys.ContainsKey(app))
                        {
                            summaryRefKeys.Add(app, refKeyString);
                        }
                        else
                        {
                            summaryRefKeys[app] += "_||_" + refKeyString;
                        }
                    }
                }
            }
            DataSet originalInputDataSet = null;
            // If the input fails to deserialize here, ds gets no summary tables, but the
            // aggregation still returns success.
            if (!InputData.Deserialize(out originalInputDataSet).Success)
            {
                return;
            }
            originalInputDataSet.Tables[0].Columns.Add("Summary_ReferenceKeyCollection", typeof(string));

            var resultAppSets = new ThreadSafeDictionary<ApplicationType, DataSet>();
            foreach (var key in summaryRefKeys.Keys)
            {
                // Each application gets its own copy, with its list written only to the first row
                // of the first table.
                var copyOfInputDataSet = originalInputDataSet.Copy();
                var referenceKeyCollectionString = summaryRefKeys[key];
                if (referenceKeyCollectionString.IsNullOrEmpty())
                {
                    continue;
                }

                copyOfInputDataSet.Tables[0].Rows[0]["Summary_ReferenceKeyCollection"] = referenceKeyCollectionString;


                // Perform the call to the app manager in order to process the reference key collection
                var appPluginManager = AppManager.Applications[key];
                TelsavelResponse responseReturnStructure = null;
                // Same routing as the detail aggregator. A limit of None goes to the first remote
                // site at its base port plus the application number plus 2, with the tables
                // written separately. Any other limit, or no limit, runs in process through the
                // plugin manager with schema and data.
                if (AppManager.LimitToApplicationType.HasValue)
                {
                    if (AppManager.LimitToApplicationType.Value == ApplicationType.None)
                    {
                        var appHost = AppManager.SiteInformation.DataSet.RemoteSite[0].IpAddress;
                        var applicationPort = AppManager.SiteInformation.DataSet.RemoteSite[0].PortNumber + (int)key + 2;

                        // Allows up to five attempts: the fifth failure rethrows out of
                        // AggregateData, and a success breaks out at once.
                        int totalTries = 5;
                        bool successfulAttempt = true;

                        do
                        {
                            try
                            {
                                using (var provider = new LocalTelsavelProvider(IsUser, UnitName, applicationPort.ToString(), appHost))
                                {
                                    responseReturnStructure = provider.ExecuteApplicationCommand(key, (int)BaseFunctionType.GetSiteSearchRecordSummary, copyOfInputDataSet.Serialize(DataSetSerializationOption.WriteEachTableSeparately), UserData);
                                }
                                successfulAttempt = true;
                            }
                            catch (Exception ex)
                            {
                                successfulAttempt = false;
                                totalTries -= 1;
                                if (log.IsErrorEnabled)
                                {
                                    log.Error($"{MethodBase.GetCurrentMethod().Name} - Calling ExecuteApplicationCommand() for {key.ToString()} function {(int)BaseFunctionType.GetSiteSearchRecordSummary}. Error:{ex.Message} -----Will Retry {totalTries} more times-----");
                                }
                                if (totalTries <= 0)
                                {
                                    throw ex;
                                }
                            }
                            if (successfulAttempt)
                            {
                                break;
                            }
                        } while (totalTries > 0);
                    }
                    else
                    {
                        responseReturnStructure = appPluginManager.Execute(UnitName, (int)BaseFunctionType.GetSiteSearchRecordSummary,
                            IsUser, UserData, copyOfInputDataSet.Serialize(DataSetSerializationOption.SchemaAndData), null);
                    }
                }
                else
                {
                    responseReturnStructure = appPluginManager.Execute(UnitName, (int)BaseFunctionType.GetSiteSearchRecordSummary,
                        IsUser, UserData, copyOfInputDataSet.Serialize(DataSetSerializationOption.SchemaAndData), null);
                }

                // Only non-null, successful responses that decode are kept, at most one per
                // application.
                if (!resultAppSets.ContainsKey(key) && responseReturnStructure != null && responseReturnStructure.ErrorCode.Success)
                {
                    var retTable = new DataSet();
                    var errorCode = BaseWebTools.GetDataSetFromByteArray(responseReturnStructure.Result, out retTable);
                    if (errorCode.Success)
                    {
                        resultAppSets.Add(key, retTable);
                    }
                }
            }

            // Merge the application specific reference key collection tables to the output table
            foreach (var key in resultAppSets.Keys)
            {
                // Summary tables that different applications return under the same name are
                // combined in ds.
                foreach (DataTable dt in resultAppSets[key].Tables.Cast<DataTable>())
                {
                    ds.Merge(dt);
                }
            }
        }
    }
}
