/*
 * Merges the VersionInformation tables returned by each application into one DataSet. For each
 * response, the transport error and then the decode error go through ProcessApplicationErrorCode,
 * and the table is read only when both succeed. Each row's ApplicationVersion is overwritten with
 * the locally known command-handler assembly version. This happens only when the application is
 * registered in the ApplicationManager and that version is not empty.
 */
using MelveTor;
using MelveTor.Web;
using MelveTor.Web.Data;
using Telsavel.Objects.Threading;
using System;
using System.Data;

namespace Telsavel.Objects.Aggregators
{
    public class GetVersionInformationAggregator : Core.ResultAggregatorBase
    {
        public ApplicationManager AppManager { get; private set; }

        public GetVersionInformationAggregator(ApplicationManager appManager) : base()
        {
            AppManager = appManager;
        }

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
                        DataTable versionTable = null;
                        // A decoded response without a VersionInformation table adds nothing, and
                        // no error row is written for it.
                        if (appDataSet.Tables.Contains("VersionInformation"))
                        {
                            versionTable = appDataSet.Tables["VersionInformation"];

                            foreach (DataRow dr in versionTable.Rows)
                            {
                                if (AppManager.Applications.ContainsKey(appType))
                                {
                                    var appVersion = AppManager.Applications[appType].GetCommandHandlerAssemblyVersionName();

                                    if (!appVersion.IsNullOrEmpty())
                                    {
                                        dr["ApplicationVersion"] = appVersion;
                                    }
                                }
                            }
                            // Each application's table has the same name, so merging combines
                            // their rows into a single VersionInformation table in the result.
                            resultDataSet.Merge(versionTable);
                        }
                    }
                }
            }
            return new ErrorResult<DataSet>(resultDataSet);
        }
    }
}
