/*
 * Wraps three web service proxies: an update-log and tip-of-the-day service, and two
 * customer-support request services. The constructor resolves the license's state code. Only when
 * the machine reports an Internet connection does it create the proxies, with short timeouts and
 * the system proxy, and set the process-wide Expect100Continue flag. Query methods check the
 * connection flag and usually the proxy, swallow failures and return a fallback value, while
 * help-request submissions throw instead. Async methods attach the caller's handler to the proxy's
 * completion event and then start the request. Tip-of-the-day queries pick a service operation by
 * whether a cutoff date and categories are given, and all of them filter by the resolved state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Runtime.InteropServices;
using MelveTor.com.calledor.crmservice;
using MelveTor.com.calledor.crm2016service;
using MelveTor.com.calledor.log;
using MelveTor.Licensing;
using System.Security.Cryptography;
using System.Text;
using ApplicationUpdateLogService = MelveTor.com.calledor.log.ApplicationUpdateLogService;

namespace MelveTor.UpdateLog
{
    /// <summary>
    /// An instance decides its connection state once, in the constructor, so a connection that
    /// appears or drops later is not noticed by this instance.
    /// </summary>
    public class UpdateLogWrapper
    {
        public const string UpdateLogDatabaseServerName      = "UpdateLogServer";
        public const string UpdateLogDatabaseName            = "UpdateLog";
        public const string UpdateLogDatabaseTableName       = "UpdateLogDetails";
        public const string TipOfTheDaysDatabaseTableName    = "WebTipOfTheDays";
        public const string UpdateLogInternalConnectionString = "uid=updateLogWebService;pwd=<password>;server=UpdateLogServer;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;";
        
        /// <summary>
        /// GetLatestWebUpdateDateTimeInformation appends the file name directly to this path, so
        /// the trailing slash is what separates the folder from the file name.
        /// </summary>
        public const string WebUpdatePath = @"http://update.calledor.example/Support/updates/dotnet/";
        /// <summary>
        /// Each proxy stays null when the machine was offline at construction, or when creation
        /// threw part way through; most methods test for null before use.
        /// </summary>
        private CrmWebService crmService;
        private CustomerRequestService crm2016Service;
        private ApplicationUpdateLogService webService;
        /// <summary>
        /// Sent with the update-log and tip queries; the Send methods take their own
        /// applicationType parameter, which hides this field, so the argument is sent instead.
        /// </summary>
        private ApplicationType applicationType;
        private ProgramLicense license;

        /// <summary>
        /// Set before the proxies are built, so it can be true while some proxies are null if
        /// creating them threw.
        /// </summary>
        private bool _HasValidInternetConnection;
        public bool HasValidInternetConnection
        {
            get { return _HasValidInternetConnection; } 
        }

        /// <summary>
        /// Prefix of the string that GetUniqueKey hashes.
        /// </summary>
        readonly string GuidKey = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Keeps this initial MI value when there is no license or a two-letter code fails to
        /// parse; every tip query casts it to short.
        /// </summary>
        private UnitedStates licenseState = UnitedStates.MI;

        public UpdateLogWrapper(ProgramLicense license, ApplicationType applicationType, MelveTor.Settings.AdministrationSettings adminSettings)
        {
            this.applicationType = applicationType;
            this.license = license;

            // license state may be incorrect
            if (license != null)
            {
                // A two-letter value is upper-cased and parsed as an enum member name, e.g. "mi"
                // becomes "MI"; any other length, including a null State, goes to
                // UnitedStatesStrings.GetEnum.
                if (license.State != null && license.State.Length == 2)  // better be a two letter state code
                {
                    string stateString = license.State.ToUpper();
                    // A code that names no member makes Enum.Parse throw, and the empty catch then
                    // keeps the previous licenseState.
                    try
                    {
                        // use the two letter state code
                        var parsed = Enum.Parse(typeof (UnitedStates), stateString);
                        licenseState = parsed.ToType<UnitedStates>();
                    }
                    catch 
                    {

                    }
                }
                else
                {
                    // Whatever GetEnum returns replaces the MI default, and this call has no
                    // exception guard.
                    licenseState = (UnitedStatesStrings.GetEnum(license.State));
                }
                
            }

            // InternetGetConnectedState reports only the local connection state. When it returns
            // false, no proxy is created and every online-only method takes its fallback.
            if (InternetCS.IsConnectedToInternet())
            {
                _HasValidInternetConnection = true;
                // A failure while creating any proxy leaves that proxy and the later ones null;
                // the empty catch hides it, and the connection flag stays true.
                try
                {
                    webService = new ApplicationUpdateLogService();
                    // All three proxies start with a 4000 ms timeout; the help submissions raise
                    // their proxy's timeout to 10000 ms.
                    webService.Timeout = 4000;
                    // The system default proxy is used unless the bypass setting below replaces
                    // it.
                    webService.Proxy = WebRequest.DefaultWebProxy;
                    crmService = new CrmWebService();
                    crmService.Timeout = 4000;
                    crmService.Proxy = WebRequest.DefaultWebProxy;
                    crm2016Service = new CustomerRequestService();
                    crm2016Service.Timeout = 4000;
                    crm2016Service.Proxy = WebRequest.DefaultWebProxy;

                    // The bypass list ";*.calledor.example" with bypassOnLocal true sends requests
                    // to the service hosts directly, while the proxy address itself is still taken
                    // from the system default.
                    if (adminSettings != null && adminSettings.BypassProxyWebService)
                    {
                        // Each host gets its own lookup against the system proxy, so a per-host
                        // proxy choice is kept.
                        Uri proxyUri = WebRequest.DefaultWebProxy.GetProxy(new Uri("http://log.calledor.example"));
                        webService.Proxy = new WebProxy(proxyUri, true, new[] { ";*.calledor.example" });
                        proxyUri = WebRequest.DefaultWebProxy.GetProxy(new Uri("http://crmservice.calledor.example"));
                        crmService.Proxy = new WebProxy(proxyUri, true, new[] { ";*.calledor.example" });
                        proxyUri = WebRequest.DefaultWebProxy.GetProxy(new Uri("http://crm2016service.calledor.example"));
                        crm2016Service.Proxy = new WebProxy(proxyUri, true, new[] { ";*.calledor.example" });
                    }

                    // ServicePointManager.Expect100Continue is static, so this setting applies to
                    // every HTTP request in the process. It is set again on each construction that
                    // reaches this point.
                    if (adminSettings != null && adminSettings.DisableExpect100ContinueWebService)
                    {
                        ServicePointManager.Expect100Continue = false;
                    }
                    else
                    {
                        ServicePointManager.Expect100Continue = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns false when offline or when crmService was not created; otherwise it returns
        /// crmService.ForwardRequests() unchanged, and any exception from that call propagates.
        /// </summary>
        public bool ForwardToCrm2016()
        {
            if (!HasValidInternetConnection)
                return false;

            if (crmService == null)
                return false;

            return crmService.ForwardRequests();
        }

        /// <summary>
        /// Unlike the query methods, this reports failure by throwing: being offline or lacking the
        /// proxy throws before any call, and service errors reach the caller.
        /// </summary>
        public void SubmitHelpRequestCrm2016(MelveTor.com.calledor.crm2016service.DesktopHelpRequest helpData, bool isRequestFromMonitorService = false)
        {
            if (!HasValidInternetConnection)
                throw new Exception("Could not establish a valid internet connection.  Please verify your internet settings or call BRALANOR Support at (555) 010-0100");

            if (crm2016Service == null)
                throw new Exception("Could not establish communication to the customer support request service.  Please try again later or contact BRALANOR Support at (555) 010-0100 if you continue to experience a problem.");

            // The longer timeout stays on this proxy for all later calls through this instance,
            // since it is never set back to 4000 ms.
            crm2016Service.Timeout = 10000;

            // Monitor-service requests pass a flag that is true only when helpData.Version matches
            // "Disable" through EqualsIgnoreCase; other requests go to SubmitDesktopHelpRequest.
            if(isRequestFromMonitorService)
            {
                if (helpData.Version.EqualsIgnoreCase("Disable"))
                    crm2016Service.SubmitMonitorServiceHelpRequest(helpData, true);
                else
                    crm2016Service.SubmitMonitorServiceHelpRequest(helpData, false);
            }
            else
            {
                crm2016Service.SubmitDesktopHelpRequest(helpData);
            }

        }

        /// <summary>
        /// Same contract as SubmitHelpRequestCrm2016, but it goes through crmService and the
        /// card-carrying request type.
        /// </summary>
        public void SubmitHelpRequest(MelveTor.com.calledor.crmservice.HelpRequestDataWithCreditCard helpData, bool isRequestFromMonitorService = false)
        {
            if (!HasValidInternetConnection)
                throw new Exception("Could not establish a valid internet connection.  Please verify your internet settings or call BRALANOR Support at (555) 010-0100");

            if (crmService == null)
                throw new Exception("Could not establish communication to the customer support request service.  Please try again later.");

            crmService.Timeout = 10000;

            // Same "Disable" check on Version chooses the flag sent to the monitor-service
            // operation.
            if (isRequestFromMonitorService)
            {
                if (helpData.Version.EqualsIgnoreCase("Disable"))
                    crmService.SubmitMonitorServiceHelpRequest(helpData, true);
                else
                    crmService.SubmitMonitorServiceHelpRequest(helpData, false);
            }
            else
            {
                crmService.SubmitHelpRequestWithCC(helpData);
            }
        }

        /// <summary>
        /// Joins GuidKey and a time token from crmService with "::", ASCII-encodes the result and
        /// MD5-hashes it. BitConverter gives dashed pairs, e.g. bytes 0A FF become "0A-FF";
        /// removing the dashes and lowering gives "0aff", so the 16-byte hash comes out as 32 hex
        /// digits. A null crmService throws NullReferenceException.
        /// </summary>
        private string GetUniqueKey()
        {
            string unique = string.Format("{0}::{1}", GuidKey, crmService.GetTimeToken());

            var encoder = Encoding.ASCII.GetEncoder();

            // ASCII encodes one byte per char, so a buffer of unique.Length bytes fits exactly; a
            // non-ASCII char is encoded as '?'.
            var bytes = new byte[unique.Length];
            encoder.GetBytes(unique.ToCharArray(), 0, unique.Length, bytes, 0, true);

            MD5 hashAlgorithm = new MD5CryptoServiceProvider();
            byte[] hash       = hashAlgorithm.ComputeHash(bytes);

            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Fire-and-forget: the empty catch drops any failure to start the call, including the
        /// NullReferenceException from a null webService. Errors reported later by the async
        /// completion are not seen here.
        /// </summary>
        public void SendWebResolutionInfo(ApplicationType applicationType, string uniqueIDString, string resolutionString, int numMonitors, string unitName, DateTime versionDate)
        {
            try
            {
                webService.SendWebResolutionInfoAsync(applicationType, uniqueIDString, resolutionString, numMonitors, unitName, versionDate);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sends both SQL version strings with their editions in one async call; failures are
        /// dropped as in SendWebResolutionInfo.
        /// </summary>
        public void SendSqlVersionInfo(ApplicationType applicationType, string uniqueIDString, string adminSqlString, string programSqlString, string adminEdition, string programEdition, string unitName, DateTime versionDate)
        {
            try
            {
                webService.SendWebSqlVersionInfoWithEditionAsync(applicationType, uniqueIDString, adminSqlString, programSqlString, adminEdition, programEdition, unitName, versionDate);

            }
            catch
            {
            }
        }
        /// <summary>
        /// Unlike the Async sends, this call is synchronous, so it blocks for up to the proxy
        /// timeout before any failure is swallowed.
        /// </summary>
        public void SendOsVersionInfo(ApplicationType applicationType, string uniqueIDString, string osVersion, string unitName, DateTime versionDate)
        {
            try
            {
                webService.SendWebOsVersion(applicationType, uniqueIDString, osVersion, unitName, versionDate);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Synchronous like SendOsVersionInfo; installed and migrated are passed through as given,
        /// and errors are ignored.
        /// </summary>
        public void SendMmsvpInstallationStatus(string unitName, string server, string databaseName, int installed, int migrated)
        {
            try
            {
                webService.SendMmsvpInstallationStatus(unitName, server, databaseName, installed, migrated);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Here applicationType is a plain int, passed through unchanged; a failed call is ignored.
        /// </summary>
        public void SendEmailServiceData(string identifierString, string unitInfo, int applicationType, string emailServiceAddress, string versionString)
        {
            try
            {
                webService.SendEmailServiceData(identifierString, unitInfo, applicationType, emailServiceAddress, versionString);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Async send with the same error handling as the other Send methods.
        /// </summary>
        public void SendProgramUpdateInfo(ApplicationType applicationType, string unitName, DateTime currentVersionDate, DateTime updateVersionDate)
        {
            try
            {
                webService.SendProgramUpdateInfoAsync(applicationType, unitName, currentVersionDate, updateVersionDate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when offline, when the proxy is missing or when the call throws, so callers
        /// cannot tell those cases apart.
        /// </summary>
        public DataTable GetUpdateLogDataTable( DateTime dateFrom )
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    return webService.GetApplicationUpdateLog(applicationType, dateFrom);
                }
                catch
                {
                }
            }
            return null;
        }
        /// <summary>
        /// The result arrives only through the proxy's completion event. When offline or when the
        /// proxy is missing, nothing is started and the callback never fires.
        /// </summary>
        public void GetUpdateLogDataTableAsync(GetApplicationUpdateLogCompletedEventHandler callBack, DateTime dateFrom)
        {
            if (HasValidInternetConnection && webService != null)
            {
                // Removing and then adding the handler keeps a single subscription when the same
                // delegate is passed again; the handler stays attached after completion.
                webService.GetApplicationUpdateLogCompleted -= callBack;
                webService.GetApplicationUpdateLogCompleted += callBack;
                webService.GetApplicationUpdateLogAsync(applicationType, dateFrom);
            }
        }
        /// <summary>
        /// Date-range variant with the same subscribe-then-start order; there is no try, so an
        /// exception raised while starting the call reaches the caller.
        /// </summary>
        public void GetUpdateLogDataTableAsync(GetApplicationUpdateLog2CompletedEventHandler callBack, DateTime dateFrom, DateTime dateTo)
        {
            if (HasValidInternetConnection && webService != null)
            {
                webService.GetApplicationUpdateLog2Completed -= callBack;
                webService.GetApplicationUpdateLog2Completed += callBack;
                webService.GetApplicationUpdateLog2Async(applicationType, dateFrom, dateTo);
            }
        }
        /// <summary>
        /// Same pattern; the service operation it calls includes entries that the other update-log
        /// queries may not return.
        /// </summary>
        public void GetVisibleAndNonVisibleUpdateLogDataTableAsync(GetApplicationUpdateLogAllEntriesCompletedEventHandler callBack, DateTime dateFrom, DateTime dateTo)
        {
            if (HasValidInternetConnection && webService != null)
            {
                webService.GetApplicationUpdateLogAllEntriesCompleted -= callBack;
                webService.GetApplicationUpdateLogAllEntriesCompleted += callBack;
                webService.GetApplicationUpdateLogAllEntriesAsync(applicationType, dateFrom, dateTo);
            }
        }
        /// <summary>
        /// Does not test webService for null: a null proxy throws inside the try and gives false,
        /// just as being offline or a service error does.
        /// </summary>
        public bool DoCriticalUpdatesExist(DateTime dateFrom)
        {
            if (HasValidInternetConnection)
            {
                try
                {
                    return (webService.GetNumberOfCriticalUpdates(applicationType, dateFrom) > 0);
                }
                catch
                {
                }
            }
            return false;
        }
        /// <summary>
        /// -1 marks offline or failure; the cast narrows the service's result to short.
        /// </summary>
        public short GetUpdatePriority(DateTime dateFrom)
        {
            if (HasValidInternetConnection)
            {
                try
                {
                    return (short)webService.GetProgramUpdatePriority(applicationType, dateFrom);
                }
                catch
                {
                }
            }
            return -1;
        }
        /// <summary>
        /// Same as the single-date overload, but asks for the priority within dateFrom to dateTo.
        /// </summary>
        public short GetUpdatePriority(DateTime dateFrom, DateTime dateTo)
        {
            if (HasValidInternetConnection)
            {
                try
                {
                    return (short)webService.GetProgramUpdatePriority2(applicationType, dateFrom, dateTo);
                }
                catch
                {
                }
            }
            return -1;
        }
        /// <summary>
        /// An empty string means offline or failure; there is no null check, so a null webService
        /// also ends here through the catch.
        /// </summary>
        public string GetWebUpdateFileVersion(string webUpdateFileName)
        {
            if (HasValidInternetConnection)
            {
                try
                {
                    return webService.GetWebUpdateFileVersion(webUpdateFileName);
                }
                catch
                {
                }
            }
            return "";
        }
        /// <summary>
        /// Reads the Last-Modified header of the update file on the web path; offline, any request
        /// failure or an unparsable header all give DateTime.MinValue.
        /// </summary>
        public DateTime GetLatestWebUpdateDateTimeInformation(string WebUpdateFilename)
        {
            var latestModified = DateTime.MinValue;

            if (HasValidInternetConnection)
            {
                // For an http path WebRequest.Create returns an HttpWebRequest, which the cast
                // relies on; the request is built outside the try.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(WebUpdatePath + WebUpdateFilename);

                // Sends the current user's default credentials in case the server asks for
                // authentication.
                httpWebRequest.Credentials = CredentialCache.DefaultCredentials;

                try
                {
                    using (WebResponse response = httpWebRequest.GetResponse())
                    {
                        // A response without Last-Modified returns null here, and ToString then
                        // throws NullReferenceException, which the catch below turns into the
                        // MinValue result.
                        string lastModified = response.Headers["Last-Modified"].ToString();
                        // TryParse uses the current culture; on failure it sets latestModified to
                        // DateTime.MinValue, the same as the fallback.
                        DateTime.TryParse(lastModified, out latestModified);
                    }
                }
                catch
                {
                }
            }
            return latestModified;
        }
        /// <summary>
        /// The overloads chain: no date means null, and then no categories means null, ending in
        /// the three-argument version.
        /// </summary>
        public DataTable GetWebTipOfTheDayDataTable(long cutoffWebTipID)
        {
            return GetWebTipOfTheDayDataTable(cutoffWebTipID, null);
        }
        public DataTable GetWebTipOfTheDayDataTable(long cutoffWebTipID, DateTime? cutoffDate)
        {
            return GetWebTipOfTheDayDataTable(cutoffWebTipID, cutoffDate, null);
        }
        /// <summary>
        /// Picks one of four service operations. Example: categories ["A"] with a cutoff date calls
        /// FromDateByCategoryByState; no categories and no date calls ByState. A null result means
        /// offline, a missing proxy or a failed call.
        /// </summary>
        public DataTable GetWebTipOfTheDayDataTable(long cutoffWebTipID, DateTime? cutoffDate, List<string> listCategories)
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    // A null list and an empty list are treated the same, so an empty list never
                    // reaches a category operation.
                    if (listCategories == null || listCategories.Count == 0)
                    {
                        if (cutoffDate.HasValue)
                        {
                            return webService.GetWebTipOfTheDaysFromDateByState((short) licenseState,
                                                                      applicationType,
                                                                      cutoffWebTipID, cutoffDate.Value);
                        }

                        return webService.GetWebTipOfTheDaysByState((short) licenseState,
                                                          applicationType,
                                                          cutoffWebTipID);
                    }
                    else
                    {
                        if (cutoffDate.HasValue)
                        {
                            return webService.GetWebTipOfTheDaysFromDateByCategoryByState((short) licenseState,
                                                                      applicationType,
                                                                      cutoffWebTipID, cutoffDate.Value, listCategories.ToArray());
                        }
                        return webService.GetWebTipOfTheDaysByCategoryByState((short) licenseState,
                                                                  applicationType,
                                                                  cutoffWebTipID, listCategories.ToArray());
                    }
                }
                catch
                {
                }
            }
            return null;
        }
        public int GetNumberOfWebTipOfTheDay(long cutoffWebTipID)
        {
            return GetNumberOfWebTipOfTheDay(cutoffWebTipID, null);
        }
        public int GetNumberOfWebTipOfTheDay(long cutoffWebTipID, DateTime? cutoffDate)
        {
            return GetNumberOfWebTipOfTheDay(cutoffWebTipID, cutoffDate, null);
        }
        /// <summary>
        /// Same four-way selection as GetWebTipOfTheDayDataTable, but counting tips; 0 is returned
        /// both for failure and for a real count of zero.
        /// </summary>
        public int GetNumberOfWebTipOfTheDay(long cutoffWebTipID, DateTime? cutoffDate, List<string> listCategories)
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    if (listCategories == null || listCategories.Count == 0)
                    {
                        if (cutoffDate.HasValue)
                        {
                            return webService.GetNumberOfWebTipOfTheDaysFromDateByState((short) licenseState,
                                                                            applicationType,
                                                                            cutoffWebTipID, cutoffDate.Value);
                        }

                        return webService.GetNumberOfWebTipOfTheDaysByState((short)licenseState,
                                                                applicationType,
                                                                cutoffWebTipID);
                    }
                    else
                    {
                        if (cutoffDate.HasValue)
                        {
                            return webService.GetNumberOfWebTipOfTheDaysFromDateByCategoryByState((short) licenseState,
                                                                      applicationType,
                                                                      cutoffWebTipID, cutoffDate.Value, listCategories.ToArray());
                        }
                        return webService.GetNumberOfWebTipOfTheDaysByCategoryByState((short) licenseState,
                                                                  applicationType,
                                                                  cutoffWebTipID, listCategories.ToArray());
                    }
                }
                catch
                {
                }
            }
            return 0;
        }
        public long GetMinWebTipOfTheDaysOrderID()
        {
            return GetMinWebTipOfTheDaysOrderID(null);
        }
        public long GetMinWebTipOfTheDaysOrderID(DateTime? cutoffDate)
        {
            return GetMinWebTipOfTheDaysOrderID(cutoffDate, null);
        }
        /// <summary>
        /// Same selection without a cutoff ID; 0 comes back on failure and cannot be told apart
        /// from a real 0.
        /// </summary>
        public long GetMinWebTipOfTheDaysOrderID(DateTime? cutoffDate, List<string> listCategories)
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    if (listCategories == null || listCategories.Count == 0)
                    {
                        if (cutoffDate.HasValue)
                        {
                            return webService.GetMinWebTipOfTheDaysOrderIDFromDateByState((short)licenseState,applicationType, cutoffDate.Value);
                        }
                        return webService.GetMinWebTipOfTheDaysOrderIDByState((short)licenseState, applicationType);
                    }
                    if (cutoffDate.HasValue)
                    {
                        return webService.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByState((short)licenseState, applicationType, cutoffDate.Value, listCategories.ToArray());
                    }
                    return webService.GetMinWebTipOfTheDaysOrderIDByCategoryByState((short)licenseState, applicationType, listCategories.ToArray());
                }
                catch
                {
                }
            }
            return 0;
        }
        public long GetMaxWebTipOfTheDaysOrderID()
        {
            return GetMaxWebTipOfTheDaysOrderID(null);
        }
        public long GetMaxWebTipOfTheDaysOrderID(DateTime? cutoffDate)
        {
            return GetMaxWebTipOfTheDaysOrderID(cutoffDate, null);
        }
        /// <summary>
        /// Mirror of GetMinWebTipOfTheDaysOrderID using the Max operations, with the same 0
        /// fallback.
        /// </summary>
        public long GetMaxWebTipOfTheDaysOrderID(DateTime? cutoffDate, List<string> listCategories)
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    if (listCategories == null || listCategories.Count == 0)
                    {
                        if (cutoffDate.HasValue)
                        {
                            return webService.GetMaxWebTipOfTheDaysOrderIDFromDateByState((short)licenseState,
                                                                             applicationType,
                                                                             cutoffDate.Value);
                        }
                        return webService.GetMaxWebTipOfTheDaysOrderIDByState((short)licenseState, applicationType);
                    }
                    if (cutoffDate.HasValue)
                    {
                        return webService.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByState((short)licenseState, applicationType, cutoffDate.Value, listCategories.ToArray());
                    }
                    return webService.GetMaxWebTipOfTheDaysOrderIDByCategoryByState((short)licenseState, applicationType, listCategories.ToArray());
                }
                catch
                {
                }
            }
            return 0;
        }

        /// <summary>
        /// Async tip queries use the same subscribe-then-start pattern as the update-log ones, and
        /// the callback never fires when offline.
        /// </summary>
        public void GetWebTipOfTheDayDataTableAsync(GetWebTipOfTheDaysByStateCompletedEventHandler callBack, long cutoffWebTipID)
        {
            if (HasValidInternetConnection && webService != null)
            {
                webService.GetWebTipOfTheDaysByStateCompleted -= callBack;
                webService.GetWebTipOfTheDaysByStateCompleted += callBack;
                webService.GetWebTipOfTheDaysByStateAsync((short)licenseState, applicationType, cutoffWebTipID);
            }
        }
        public void GetWebTipOfTheDayDataTableAsync(GetWebTipOfTheDaysFromDateByStateCompletedEventHandler callBack, long cutoffWebTipID, DateTime? cutoffDate)
        {
            if (HasValidInternetConnection && webService != null)
            {
                webService.GetWebTipOfTheDaysFromDateByStateCompleted -= callBack;
                webService.GetWebTipOfTheDaysFromDateByStateCompleted += callBack;
                // cutoffDate must have a value: .Value on a null nullable throws
                // InvalidOperationException, and there is no try here.
                webService.GetWebTipOfTheDaysFromDateByStateAsync((short)licenseState, applicationType, cutoffWebTipID, cutoffDate.Value);
            }
        }
        public void GetWebTipOfTheDayDataTableAsync(GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventHandler callBack, long cutoffWebTipID, DateTime? cutoffDate, List<string> listCategories)
        {
            if (HasValidInternetConnection && webService != null)
            {
                webService.GetWebTipOfTheDaysFromDateByCategoryByStateCompleted -= callBack;
                webService.GetWebTipOfTheDaysFromDateByCategoryByStateCompleted += callBack;
                // listCategories must be non-null for ToArray. Unlike the synchronous methods, an
                // empty list is still sent to the category operation.
                webService.GetWebTipOfTheDaysFromDateByCategoryByStateAsync((short)licenseState, applicationType, cutoffWebTipID, cutoffDate.Value, listCategories.ToArray());
            }
        }
        public void GetWebTipOfTheDayDataTableAsync(GetWebTipOfTheDaysByCategoryByStateCompletedEventHandler callBack, long cutoffWebTipID, List<string> listCategories)
        {
            if (HasValidInternetConnection && webService != null)
            {
                webService.GetWebTipOfTheDaysByCategoryByStateCompleted -= callBack;
                webService.GetWebTipOfTheDaysByCategoryByStateCompleted += callBack;
                webService.GetWebTipOfTheDaysByCategoryByStateAsync((short)licenseState, applicationType, cutoffWebTipID, listCategories.ToArray());
            }
        }

        /// <summary>
        /// Only the state and cutoff filters apply here; the result is 0 when offline, when the
        /// proxy is missing or when the call fails.
        /// </summary>
        public long GetImportantMinWebTipOfTheDaysOrderID(long cutoffId)
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    return webService.GetImportantMinWebTipOfTheDaysOrderIDByState((short)licenseState, applicationType, cutoffId);
                }
                catch
                {
                }
            }
            return 0;
        }
        /// <summary>
        /// Count of important tips past the cutoff, with the same 0 fallback as
        /// GetImportantMinWebTipOfTheDaysOrderID.
        /// </summary>
        public int GetImportantNumberOfWebTipOfTheDay(long cutoffWebTipID)
        {
            if (HasValidInternetConnection && webService != null)
            {
                try
                {
                    return webService.GetImportantNumberOfWebTipOfTheDaysByState((short)licenseState, applicationType, cutoffWebTipID);
                }
                catch
                {
                }
            }
            return 0;
        }
    }
    public class InternetCS
    {

        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnectedToInternet()
        {
            int Desc;
            // The connection-type flags written to Desc are ignored; only the API's boolean result
            // is returned.
            return InternetGetConnectedState(out Desc, 0);
        }
    }
}
