/*
 * Builds the detail view of a site search by first merging every application's decoded response
 * into one DataSet. If a SiteSearchResult table came back, each application that contributed rows
 * is then asked for summary data about its reference keys. The summary request is the original
 * input DataSet with an added Summary_ReferenceKeyCollection column, sent as
 * GetSiteSearchRecordSummary. It runs either in process through the application's plugin manager
 * or over the network to the first remote site. Each application's returned tables are merged into
 * the same result.
 */
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;
using Telsavel.Objects.PluginManager;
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
    public class SiteSearchDetailAggregator : Core.ResultAggregatorBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ApplicationManager AppManager { get; private set; }
        public string UnitName { get; private set; }
        public string IsUser { get; private set; }
        public byte[] UserData { get; private set; }
        public byte[] InputData { get; private set; }

        public SiteSearchDetailAggregator(ApplicationManager appManager, string unitName, string isUser, byte[] userData, byte[] inputData) : base()
        {
            AppManager = appManager;
            UnitName = unitName;
            IsUser = isUser;
            UserData = userData;
            InputData = inputData;
        }

        /// <summary>
        /// Failed or undecodable responses are recorded through the base class and skipped; the
        /// others are merged whole, so same-named tables from different applications combine.
        /// </summary>
        public override ErrorResult<DataSet> AggregateData(ThreadSafeDictionary<ApplicationType, TelsavelResponse> applicationResults)
        {
            var resultDataSet = new DataSet();

            foreach (ApplicationType appType in applicationResults.Keys)
            {
                var response = applicationResults[appType];

                if (ProcessApplicationErrorCode(resultDataSet, appType, response.ErrorCode))
                {
                    var appDataSet = new DataSet();
                    var responseError = BaseWebTools.GetDataSetFromByteArray(response.Result, out appDataSet);

                    if (ProcessApplicationErrorCode(resultDataSet, appType, responseError))
                    {
                        resultDataSet.Merge(appDataSet);
                    }
                }
            }

            var appTypes = new List<ApplicationType>();
            appTypes.AddRange(AppManager.Applications.Keys);

            // GetMatchSummaryData reads the "SiteSearchResult" table, so it can only run once that
            // table has merged.
            if (!resultDataSet.Tables.Contains("SiteSearchResult"))
            {
                return new ErrorResult<DataSet>(resultDataSet);
            }
            GetMatchSummaryData(resultDataSet);
            return new ErrorResult<DataSet>(resultDataSet);
        }
        
        /// <summary>
        /// Groups SiteSearchResult rows by their Application column, then makes one summary call
        /// per application. If the input does not deserialize, it returns with the DataSet
        /// unchanged, and a failed or undecodable summary response is skipped for that application.
        /// A remote call that fails five times rethrows out of AggregateData.
        /// </summary>
        private void GetMatchSummaryData(DataSet resultDataSet) 
        {
            var resultAppSets = new ThreadSafeDictionary<ApplicationType, DataSet>();
            var summaryRefKeys = new Dictionary<ApplicationType, List<DataRow>>();
            foreach (DataRow dr in resultDataSet.Tables["SiteSearchResult"].Rows)
            {
                // All rows of one application are collected so that their keys go out in a single
                // request.
                var app = dr["Application"].ToType<ApplicationType>();
                if (!summaryRefKeys.ContainsKey(app))
                {
                    summaryRefKeys.Add(app, new List<DataRow>());
                }
                summaryRefKeys[app].Add(dr);
            }

            DataSet originalInputDataSet = null;
            // When the raw input cannot be deserialized, no summary is fetched and the merged
            // results are returned as they are.
            if (!InputData.Deserialize(out originalInputDataSet).Success) {
                return;
            }
            // Add an additional column that we need
            originalInputDataSet.Tables[0].Columns.Add("Summary_ReferenceKeyCollection", typeof(string));

            foreach (var key in summaryRefKeys.Keys)
            {
                var refKeysForApp = new List<string>();
                foreach (var dr in summaryRefKeys[key]) {
                    // Each key becomes "type::key", e.g. type 2 and key "A17" give "2::A17".
                    // Repeats within one application are dropped, and the list is joined with
                    // commas, so two keys give "2::A17,2::B3".
                    var refKeyString = string.Format("{0}::{1}", dr["ReferenceKeyType"].ToType<int>(), dr["ReferenceKey"].ToType<string>());
                    if (!refKeysForApp.Contains(refKeyString)) {
                        refKeysForApp.Add(refKeyString);
                    }
                }

                // A fresh copy per application keeps one application's key list out of another's
                // request. Only the first row of the first table receives the list, so that row
                // must exist.
                var copyOfInputDataSet = originalInputDataSet.Copy();
                var referenceKeyCollectionString = string.Join(",", refKeysForApp.ToArray());
                copyOfInputDataSet.Tables[0].Rows[0]["Summary_ReferenceKeyCollection"] = referenceKeyCollectionString;

                // An empty key list is not sent.
                if (! referenceKeyCollectionString.IsNullOrEmpty()) {
                    // Perform the call to the app manager in order to process the reference key collection
                    var appPluginManager = AppManager.Applications[key];
                    TelsavelResponse responseReturnStructure = null;
                    // When the manager is limited to ApplicationType.None (the aggregator), the call goes over the
                    // network to the first remote site. The port is its base port plus the
                    // application's number plus 2, so base 9000 and application 3 give 9005.
                    if (AppManager.LimitToApplicationType.HasValue)
                    {
                        if (AppManager.LimitToApplicationType.Value == ApplicationType.None)
                        {
                            var appHost = AppManager.SiteInformation.DataSet.RemoteSite[0].IpAddress;
                            var applicationPort = AppManager.SiteInformation.DataSet.RemoteSite[0].PortNumber + (int)key + 2;

                            // Allows up to five attempts. Each exception decrements totalTries and
                            // is logged with the remaining count, and the fifth failure rethrows
                            // and ends the whole aggregation. A successful call breaks out at
                            // once.
                            int totalTries = 5;
                            bool successfulAttempt = true;

                            do
                            {
                                try
                                {
                                    // A new provider is created and disposed for each attempt,
                                    // aimed at the computed port on the first remote site's
                                    // address. The request is serialized with each table written
                                    // separately, unlike the in-process path.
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
                            // A limit to any application type other than None runs in process
                            // through that application's plugin manager, the same as the unlimited
                            // case below.
                            responseReturnStructure = appPluginManager.Execute(UnitName, (int)BaseFunctionType.GetSiteSearchRecordSummary,
                                IsUser, UserData, copyOfInputDataSet.Serialize(DataSetSerializationOption.SchemaAndData), null);
                        }
                    }
                    else
                    {
                        responseReturnStructure = appPluginManager.Execute(UnitName, (int)BaseFunctionType.GetSiteSearchRecordSummary,
                            IsUser, UserData, copyOfInputDataSet.Serialize(DataSetSerializationOption.SchemaAndData), null);
                    }

                    // Only successful responses that decode are kept, and each key appears once in
                    // the grouping, so at most one DataSet is stored per application.
                    if (!resultAppSets.ContainsKey(key) && responseReturnStructure.ErrorCode.Success)
                    {
                        var retTable = new DataSet();
                        var errorCode = BaseWebTools.GetDataSetFromByteArray(responseReturnStructure.Result, out retTable);
                        if (errorCode.Success)
                        {
                            resultAppSets.Add(key, retTable);
                        }
                    }
                }
            }

            // Merge the application specific reference key collection tables to the output table
            foreach (var key in resultAppSets.Keys)
            {
                // Tables are merged one at a time into the main result, so a summary table that
                // several applications return under the same name ends up combined.
                foreach (DataTable dt in resultAppSets[key].Tables.Cast<DataTable>())
                {
                    resultDataSet.Merge(dt);
                }
            }
        }
    }
}
