/*
 * Exposes the service operations that run a numbered function for a site unit: each checks the
 * unit, decompresses the input, hands the call to the matching ApplicationPluginManager,
 * TelsavelHandler or a remote LocalTelsavelProvider, and wraps the outcome as a compressed
 * response buffer through GetResultStream. ExecuteAggregateCommand sends one call to several
 * application types in turn, storing each TelsavelResponse under its type. It then passes that
 * whole dictionary to an aggregator picked by function id, which merges them into one DataSet.
 * Every operation reads AppManager, which only the constructor taking an ApplicationManager sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;
using log4net;
using Telsavel.Objects;
using Telsavel.Objects.Aggregators.Core;
using Telsavel.Objects.PluginManager;
using Telsavel.Objects.TelsavelServiceReference;
using Telsavel.Objects.Threading;
using Telsavel.Objects.Tools;

namespace Telsavel.Services
{
    /// <summary>
    /// Service implementation whose operations share the ApplicationManager given at construction
    /// and a single static logger.
    /// </summary>
    public class TelsavelService : ITelsavelService
    {
        /// <summary>
        /// Column name that AddApplicationColumns adds to each table to tag its rows with the
        /// application they came from.
        /// </summary>
        private const string applicationColumnName = "ApplicationId";
        private Telsavel.Objects.ApplicationManager _AppManager;

        public Telsavel.Objects.ApplicationManager AppManager
        {
            get { return _AppManager; }
        }

        public TelsavelService()
        {
            if (log.IsDebugEnabled)
            {
                log.Debug(string.Format("TelsavelService() Constructor"));
            }
        }

        /// <summary>
        /// Picks the label stored in the log4net "app" thread property: the manager's
        /// LimitToApplicationType when it has a value, otherwise None. A None label is shown as
        /// "Aggregator", so a process with no limit, or with a limit of None, logs as the
        /// aggregator.
        /// </summary>
        public TelsavelService(Telsavel.Objects.ApplicationManager applicationManager)
        {
            this._AppManager = applicationManager;
            ApplicationType applicationType = ApplicationType.None;
            if (AppManager != null)
            {
                if (AppManager.LimitToApplicationType.HasValue)
                {
                    applicationType = AppManager.LimitToApplicationType.Value;
                }
            }

            string ApplicationTypeString = ApplicationTypeStrings.GetString(applicationType);
            if (ApplicationTypeString == "None")
            {
                ApplicationTypeString = "Aggregator";
            }

            // log4net ThreadContext properties belong to the current thread, so only log events
            // from the constructing thread carry this label.
            log4net.ThreadContext.Properties["app"] = ApplicationTypeString;

            if (log.IsDebugEnabled)
            {
                log.Debug(string.Format("TelsavelService(applicationManager) Constructor for {0}", applicationType));
            }
        }

        /// <summary>
        /// This path goes through TelsavelHandler and performs no disabled-unit check of its own.
        /// </summary>
        public Stream ExecuteTelsavelCommand(string unitName, int functionId)
        {
            if (log.IsInfoEnabled)
            {
                log.Info(String.Format("ExecuteTelsavelCommand - unitName:{0} functionId:{1}", unitName, functionId));
            }
            // The unit is looked up and passed on without checking Disabled, unlike
            // ExecuteCommandInternal and ExecuteAggregateCommand.
            UnitInformation unit = AppManager.SiteInformation.GetUnit(unitName);
            TelsavelResponse response = new TelsavelHandler().Execute(AppManager, unit, functionId);

            if (response.ErrorCode.Success)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug(string.Format("ExecuteTelsavelCommand - Success"));
                }
                return GetResultStream(response.ErrorCode.Success, response.Result);
            }
            else
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug(string.Format("ExecuteTelsavelCommand - Failed.  Error: {0}", response.ErrorCode.GetCombinedErrorString()));
                }
                // On failure the body of the response is the combined error text instead of the
                // result bytes, with the success flag set to false.
                return GetResultStream(response.ErrorCode.Success, response.ErrorCode.GetCombinedErrorString());
            }
        }

        /// <summary>
        /// Plain entry point: no caller stream and returnStream left false, so the result always
        /// comes back as a wrapped response buffer.
        /// </summary>
        public Stream ExecuteCommand(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputDataCompressed)
        {
            return ExecuteCommandInternal(unitName, applicationId, functionId, isUser, userData, inputDataCompressed);
        }

        public ExecuteCommandWithStreamResponse ExecuteCommandWithStream(ExecuteCommandWithStreamRequest executeCommandWithStreamRequest)
        {
            // Forwards the request's own Stream to the plugin's Execute, so the plugin can read
            // from or write to it; the reply is still a wrapped result buffer.
            var stream = ExecuteCommandInternal(executeCommandWithStreamRequest.UnitName, executeCommandWithStreamRequest.ApplicationId, executeCommandWithStreamRequest.FunctionId, executeCommandWithStreamRequest.IsUser, executeCommandWithStreamRequest.UserData, executeCommandWithStreamRequest.InputData, executeCommandWithStreamRequest.Stream);

            return new ExecuteCommandWithStreamResponse()
            {
                Stream = stream
            };
        }

        public ExecuteCommandAndReturnStreamResponse ExecuteCommandAndReturnStream(ExecuteCommandAndReturnStreamRequest executeCommandAndReturnStreamRequest)
        {
            // With returnStream true, ExecuteCommandInternal returns the plugin's stream as is,
            // without compression or a success flag, unless the unit is disabled or the
            // application is not loaded; those cases still return a wrapped error buffer.
            var stream = ExecuteCommandInternal(executeCommandAndReturnStreamRequest.UnitName, executeCommandAndReturnStreamRequest.ApplicationId, executeCommandAndReturnStreamRequest.FunctionId, executeCommandAndReturnStreamRequest.IsUser, executeCommandAndReturnStreamRequest.UserData, executeCommandAndReturnStreamRequest.InputData, returnStream: true);

            OperationContext clientContext = OperationContext.Current;
            // The channel timeout is raised to ten minutes for the transfer of a possibly large
            // stream, and the old value is captured first so it can be put back.
            TimeSpan originalOperationTimeout = clientContext.Channel.OperationTimeout;
            clientContext.Channel.OperationTimeout = new TimeSpan(0, 10, 0);
            // WCF writes the returned stream after this method returns, so it cannot be disposed
            // here; OperationCompleted runs after the reply is done, restoring the timeout and
            // releasing the stream.
            clientContext.OperationCompleted += (sender, args) =>
            {
                clientContext.Channel.OperationTimeout = originalOperationTimeout;
                if (stream != null)
                {
                    stream.Dispose();
                }
            };

            return new ExecuteCommandAndReturnStreamResponse()
            {
                Stream = stream
            };
        }

        public Stream ExecuteAggregateCommand(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputDataCompressed, ErrorAction errorAction)
        {
            if (log.IsInfoEnabled)
            {
                log.Info(String.Format("ExecuteAggregateCommand - unitName:{0} applicationId:{1} functionId:{2}, isUser:{3}", unitName, applicationId, functionId, isUser));
            }

            // A disabled unit is refused before any input is decompressed or any application is
            // called.
            if (AppManager.SiteInformation.GetUnit(unitName).Disabled)
            {
                string errorMessage = "The Real Time Service is Disabled for this unit";
                if (log.IsErrorEnabled)
                {
                    log.Error(errorMessage);
                }
                return GetResultStream(false, errorMessage);
            }

            byte[] inputData = WebByteExtensions.DecompressByteData(inputDataCompressed, false);
            
            // Maps each application type to its response; entries start as null and stay null for
            // a type that is never called, and the aggregator receives these null entries too.
            ThreadSafeDictionary<ApplicationType, TelsavelResponse> responses = new ThreadSafeDictionary<ApplicationType, TelsavelResponse>();

            // A process limited to one real application type answers only for that type. The key
            // is added before checking that the type is loaded, so the aggregator still sees the
            // type, with a null response, when it is not.
            if (AppManager.LimitToApplicationType.HasValue && AppManager.LimitToApplicationType.Value != ApplicationType.None)
            {
                responses[AppManager.LimitToApplicationType.Value] = null;
                if (AppManager.Applications.ContainsKey(AppManager.LimitToApplicationType.Value))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug(string.Format("ExecuteAggregateCommand - Limited to single application ({0})", AppManager.LimitToApplicationType.Value.ToString()));
                    }
                    ApplicationPluginManager limitedApplication = AppManager.Applications[AppManager.LimitToApplicationType.Value];
                    responses[AppManager.LimitToApplicationType.Value] = limitedApplication.Execute(unitName, functionId, isUser, userData, inputData, null);
                }
            }
            else
            {
                // Starts from all loaded types, or only the requested one; the site search
                // functions below may narrow this further.
                IEnumerable<ApplicationType> applications = this.GetApplications(applicationId);
                // The site search functions take a serialized DataSet whose only table has exactly
                // one row. Its "applicationsToUse" column lists type names separated by commas,
                // and that list replaces the set of types to call.
                if (functionId == (int)BaseFunctionType.AggregateSiteSearch || functionId == (int)BaseFunctionType.AggregateSiteSearchDetailSummaryData)
                {
                    DataSet request = new DataSet();
                    ErrorCode result = DataSetSerializer.Deserialize(inputData, out request);

                    if (!result.Success)
                    {
                        if (log.IsErrorEnabled)
                        {
                            log.Error(String.Format("ExecuteAggregateCommand:  unitName:{0} applicationId:{1} functionId:{2}, isUser:{3}, error:{4}", unitName, applicationId, functionId, isUser, result.Message));
                        }
                        return GetResultStream(false, result.Message);
                    }

                    // Anything other than exactly one table with exactly one row is rejected
                    // before the column is read.
                    if (request == null || request.Tables.Count != 1 || request.Tables[0].Rows.Count != 1)
                    {
                        if (log.IsErrorEnabled)
                        {
                            log.Error(String.Format("ExecuteAggregateCommand: Invalid input data. unitName:{0} applicationId:{1} functionId:{2}, isUser:{3}, error:{4}", unitName, applicationId, functionId, isUser, "Invalid input data"));
                        }
                        return GetResultStream(false, "Invalid input data.");
                    }

                    string[] applicationsToUseArray = request.Tables[0].Rows[0]["applicationsToUse"].ToType<string>().Split(',');
                    List<ApplicationType> applicationTypes = new List<ApplicationType>();

                    // Each name is trimmed and converted to an ApplicationType. An empty entry
                    // becomes None, and a type is kept only if it is loaded and not already
                    // listed. For example, "X, X,Y" with only X loaded yields just X.
                    foreach (string applicationName in applicationsToUseArray)
                    {
                        ApplicationType applicationType = ApplicationType.None;
                        if (!applicationName.IsNullOrEmpty())
                        {
                            applicationType = applicationName.Trim().ToType<ApplicationType>();
                        }
                        if (!applicationTypes.Contains(applicationType) && applications.Contains(applicationType))
                        {
                            applicationTypes.Add(applicationType);
                        }
                    }
                    applications = applicationTypes;

                    if (log.IsDebugEnabled)
                    {
                        // The log call is wrapped so a failure while building the joined list can
                        // never stop the command.
                        try
                        {
                            log.Debug(string.Format("ExecuteAggregateCommand - Applications to search by: {0}", string.Join(",", applications)));
                        }
                        catch{}
                    }
                }
                // Seeds a null entry for every type to be called; the list holds no duplicate,
                // whether it came from dictionary keys or from the de-duplicated list above.
                foreach (ApplicationType applicationType in applications)
                {
                    responses.Add(applicationType, null);
                }

                // A limit value of None selects remote mode. Each application runs behind its own
                // TCP port at the first RemoteSite row's address, and is reached through
                // LocalTelsavelProvider instead of an in-process plugin.
                if (AppManager.LimitToApplicationType.HasValue && AppManager.LimitToApplicationType.Value == ApplicationType.None)
                {
                    foreach (ApplicationType applicationType in applications)
                    {
                        string defaultHostIpAddress = AppManager.SiteInformation.DataSet.RemoteSite[0].IpAddress;
                        int remoteTcpPort = AppManager.SiteInformation.DataSet.RemoteSite[0].PortNumber;
                        // Port of each application is the site's base port plus the type's numeric
                        // value plus 2; for example, base 9000 and a type value of 3 give 9005.
                        remoteTcpPort += (int)applicationType + 2;
                        if (log.IsDebugEnabled)
                        {
                            log.Debug(string.Format("ExecuteAggregateCommand - Calling ExecuteApplicationCommand() for {0} function {1}", applicationType.ToString(), functionId.ToString()));
                        }
                        DateTime start = DateTime.Now;
                        // Up to five attempts per application. Each exception uses one attempt,
                        // and the fifth failure is rethrown out of the method, so no aggregated
                        // result is built for any type.
                        int retryCount = 5;
                        bool success = true;
                        do
                        {
                            try
                            {
                                // A new provider is created and disposed on every attempt, so a
                                // failed connection is not reused on retry.
                                using (LocalTelsavelProvider provider = new LocalTelsavelProvider(isUser, unitName, remoteTcpPort.ToString(), defaultHostIpAddress))
                                {
                                    responses[applicationType] = provider.ExecuteApplicationCommand(applicationType, functionId, inputData, userData);
                                }
                                success = true;
                            }
                            catch (Exception exc)
                            {
                                success = false;
                                retryCount--;
                                if (log.IsErrorEnabled)
                                {
                                    log.Error(string.Format("ExecuteAggregateCommand - Calling ExecuteApplicationCommand() for {0} function {1}. Error:{2} -----Will Retry {3} more times-----", applicationType.ToString(), functionId.ToString(), exc.Message, retryCount));
                                }
                                if (retryCount <= 0)
                                {
                                    throw exc;
                                }
                            }
                        }
                        while (!success && retryCount > 0);

                        if (log.IsDebugEnabled)
                        {
                            TimeSpan totalTime = DateTime.Now - start;
                            log.Debug(string.Format("ExecuteAggregateCommand - ExecuteApplicationCommand() for {0} function {2} complete, total time {1}", applicationType.ToString(), totalTime.ToString(), functionId.ToString()));
                        }
                    }
                }
                else
                {
                    // Local mode: types come from Applications.Keys or a subset of them, so the
                    // indexer always finds an entry. Calls run one after another on this thread.
                    foreach (ApplicationType applicationType in applications)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug(string.Format("ExecuteAggregateCommand - Calling appPluginManager.Execute() for {0}", applicationType.ToString()));
                        }
                        DateTime start = DateTime.Now;
                        ApplicationPluginManager appPluginManager = AppManager.Applications[applicationType];
                        responses[applicationType] = appPluginManager.Execute(unitName, functionId, isUser, userData, inputData, null);
                        if (log.IsDebugEnabled)
                        {
                            TimeSpan totalTime = DateTime.Now - start;
                            log.Debug(string.Format("ExecuteAggregateCommand - appPluginManager.Execute() for {0} complete, total time {1}", applicationType.ToString(), totalTime.ToString()));
                        }
                    }
                }
            }

            // The factory chooses a merging strategy from the function id and call details; null
            // means no aggregator exists for this function, and the collected responses are
            // dropped.
            IResultAggregator aggregator = ResultAggregatorFactory.GetAggregator(AppManager, unitName, functionId, isUser, userData, inputData);
            if (aggregator == null)
            {
                string errorMessage = "FunctionID: " + functionId.ToString() + " was not handled.";
                if (log.IsErrorEnabled)
                {
                    log.Error(errorMessage);
                }
                return GetResultStream(false, errorMessage);
            }
            if (log.IsDebugEnabled)
            {
                log.Debug(string.Format("ExecuteAggregateCommand - aggregator constructed"));
            }
            // AggregateData merges the per-type responses, including any that are still null, into
            // one DataSet or reports an error.
            var data = aggregator.AggregateData(responses);
            if (!data.Success)
            {
                if (log.IsWarnEnabled)
                {
                    log.Warn(data.ErrorCode.Message);
                }
                return GetResultStream(false, data.ErrorCode.Message);
            }

            if (log.IsDebugEnabled)
            {
                log.Debug(string.Format("ExecuteAggregateCommand - Data Aggregated"));
            }

            // The merged DataSet is serialized together with its schema, so the client can rebuild
            // the tables and column types.
            return GetResultStream(true, BaseWebTools.SerializeDataSetWithSchema(data.Result));
        }

        /// <summary>
        /// Shared path for the single-application operations. It checks in order that the unit is
        /// enabled and the application id is loaded, then decompresses the input and runs the
        /// plugin. stream is handed to the plugin's Execute, and returnStream makes it return the
        /// plugin's stream without wrapping.
        /// </summary>
        private Stream ExecuteCommandInternal(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputDataCompressed, Stream stream = null, bool returnStream = false)
        {
            if (log.IsInfoEnabled)
            {
                log.Info(String.Format("ExecuteCommand - unitName:{0} applicationId:{1} functionId:{2}, isUser:{3}", unitName, applicationId, functionId, isUser));
            }

            if (AppManager.SiteInformation.GetUnit(unitName).Disabled)
            {
                string errorMessage = "The Real Time Service is Disabled for this unit";
                if (log.IsWarnEnabled)
                {
                    log.Warn(errorMessage);
                }
                return GetResultStream(false, errorMessage);
            }

            // The integer id is cast to ApplicationType; an id with no loaded manager is answered
            // with an error naming the application and unit.
            if (!AppManager.Applications.ContainsKey((ApplicationType) applicationId))
            {
                string errorMessage = String.Format("The '{0}' application is not in use for '{1}'.", ApplicationTypeStrings.GetString((ApplicationType)applicationId), unitName);
                if (log.IsErrorEnabled)
                {
                    log.Error(errorMessage);
                }
                return GetResultStream(false, errorMessage);
            }

            byte[] inputData = WebByteExtensions.DecompressByteData(inputDataCompressed, false);

            ApplicationPluginManager appPluginManager = AppManager.Applications[(ApplicationType)applicationId];
            TelsavelResponse resultResponse = null;

            DateTime start = DateTime.Now;
            // A key that maps to a null manager becomes a failed TelsavelResponse, so it shares
            // the normal failure path below instead of returning early.
            if (appPluginManager == null)
            {
                resultResponse = new TelsavelResponse(new ErrorCode(false, "Could not load application manager for application '" + ApplicationTypeStrings.GetString((ApplicationType) applicationId) + "'."), null);
                if (log.IsErrorEnabled)
                {
                    log.Error(resultResponse.ErrorCode.Message);
                }
            }
            else
            {
                if (returnStream)
                {
                    // Returns before the timing and success logging below, so no completion time
                    // is logged for streamed results.
                    return appPluginManager.ExecuteAndReturnStream(unitName, functionId, isUser, userData, inputData);
                }
                resultResponse = appPluginManager.Execute(unitName, functionId, isUser, userData, inputData, stream);
            }

            // Both branches pass the plugin's own success flag to GetResultStream; only the body
            // differs, result bytes or combined error text.
            if (resultResponse.ErrorCode.Success)
            {
                if (log.IsDebugEnabled)
                {
                    TimeSpan duration = DateTime.Now - start;
                    log.Debug(string.Format("ExecuteCommand - Success. Total Time:{0}", duration.ToString()));
                }
                return GetResultStream(resultResponse.ErrorCode.Success, resultResponse.Result);
            }
            else
            {
                if (log.IsDebugEnabled)
                {
                    TimeSpan duration = DateTime.Now - start;
                    log.Debug(string.Format("ExecuteCommand - Failed.  Total Time:{0} Error: {1}", duration.ToString(), resultResponse.ErrorCode.GetCombinedErrorString()));
                }
                return GetResultStream(resultResponse.ErrorCode.Success, resultResponse.ErrorCode.GetCombinedErrorString());
            }
        }

        /// <summary>
        /// Turns a TelsavelResponse into a response stream: the result bytes on success, otherwise
        /// the combined error string with a false flag.
        /// </summary>
        private Stream GetResultStream(TelsavelResponse response)
        {
            if (!response.ErrorCode.Success)
            {
                return GetResultStream(false, response.ErrorCode.GetCombinedErrorString());
            }
            return GetResultStream(true, response.Result);
        }

        /// <summary>
        /// Text is encoded as ASCII, so any character outside that range reaches the client as '?'.
        /// </summary>
        private Stream GetResultStream(bool success, string resultString)
        {
            return GetResultStream(success, System.Text.Encoding.ASCII.GetBytes(resultString));
        }

        /// <summary>
        /// Builds the compressed response buffer, which carries the success flag, and exposes it as
        /// a MemoryStream positioned at the start.
        /// </summary>
        private Stream GetResultStream(bool success, byte[] resultBuffer)
        {
            return new MemoryStream(WebByteExtensions.BuildAndCompressWebResponseBuffer(resultBuffer, success));
        }

        /// <summary>
        /// Adds an integer ApplicationId column to each table that lacks it and fills it in every
        /// existing row. Tables that already have the column keep their values unchanged, and rows
        /// added later get the column's default.
        /// </summary>
        private void AddApplicationColumns(DataSet dataSet, ApplicationType applicationId)
        {
            foreach (DataTable table in dataSet.Tables.Cast<DataTable>())
            {
                if (!table.Columns.Contains(applicationColumnName))
                {
                    DataColumn applicationIdColumn = table.Columns.Add(applicationColumnName, typeof(int));

                    foreach (DataRow row in table.Rows.Cast<DataRow>())
                    {
                        row[applicationIdColumn] = applicationId;
                    }
                }
            }
        }

        /// <summary>
        /// ApplicationType.None means every loaded type; any other id yields only the matching
        /// loaded key, so an id that is not loaded gives an empty sequence. The Where result is
        /// lazy and reads the keys when enumerated.
        /// </summary>
        private IEnumerable<ApplicationType> GetApplications(int applicationId)
        {
            if (applicationId != (int)ApplicationType.None)
            {
                return AppManager.Applications.Keys.Where(key => (int)key == applicationId);
            }
            return AppManager.Applications.Keys;
        }

        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection at
        /// type initialisation.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
