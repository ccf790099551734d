/*
 * Resolves Windows service names for the real-time data service (one per application type) and for
 * the DLL watcher, and builds the matching display names, event log source names and executable
 * file names. A service name is built with the AccessMyGov prefix first and checked against the
 * installed services; if no such service exists, it falls back to the "JALTARO Online" prefix.
 * Resolved names are kept in static caches shared by every caller, and ReloadNameCache clears
 * them. The class also writes messages to log4net and the Windows Application event log, emailing
 * error messages, and reads entries back by source and time. GetDllVersionInformation reports DLL
 * file versions found in per-application folders under the configured common DLL location and
 * under the running program's own directory.
 */
namespace Telsavel.Objects.Tools
{
    using MelveTor;
    using MelveTor.Tools;
    using log4net;
    using Microsoft.Win32;
    using Telsavel.Objects.DataSets;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Threading.Tasks;
    using static System.StringExtensions;

    /// <summary>
    /// A set of service (NORDEVEX) related CommonTools, Helpers, etc.
    /// </summary>
    public static class ServiceTools
    {
        // Initialize Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Prefix tried first for every service name; a name built with it is kept only if a
        /// service of that name is installed, unless there is no application type.
        /// </summary>
        private const string serviceNamePrefixNORDEVEX = "JALTARO Software AccessMyGov";
        /// <summary>
        /// Fallback prefix, used when the first-prefixed service is not installed, and used
        /// directly when forceNewName is true.
        /// </summary>
        private const string serviceNamePrefix = "JALTARO Online";

        /// <summary>
        /// Appended in italics to the end of every body sent by TrySendEmail, after the
        /// affected-units line has been prepended.
        /// </summary>
        private const string _emailDisclaimer = "NOTE: This email message and any attachments are for the sole use of the intended recipient(s) and may contain confidential and/or privileged information. Any unauthorized review, use, disclosure or distribution is prohibited. If you are not the intended recipient, please destroy all copies of the original message.";

        /// <summary>
        /// Not referenced in this class; being a public const, its value is compiled into calling
        /// assemblies, which must be rebuilt if it changes.
        /// </summary>
        public const int RefreshCommand = 128;

        /// <summary>
        /// Cache of resolved real-time service names keyed by application type.
        /// GetTelsavelServiceName fills it when updateCacheName is true, and ReloadNameCache
        /// removes single keys so the next lookup queries the installed services again.
        /// </summary>
        private static Dictionary<ApplicationType, string> telsavelServiceNames = new Dictionary<ApplicationType, string>();

        /// <summary>
        /// Cached DLL watcher service name; null means it has not been resolved yet, or
        /// ReloadNameCache has cleared it.
        /// </summary>
        private static string dllWatcherServiceName = null;

        /// <summary>
        /// Null until IsBralanorHosted first runs, then holds that result for the rest of the
        /// process lifetime.
        /// </summary>
        private static bool? _IsBralanorHosted = null;

        /// <summary>
        /// Guards only the lazy initialisation inside IsBralanorHosted; the name caches are not
        /// locked.
        /// </summary>
        private static object lockObject = new object();

        #region Service Information

        /// <summary>
        /// Gets the service display name given a service <paramref name="serviceType" /> or NORDEVEX service type. Supported 
        /// options are <see cref="ApplicationType.TelsavelService"/> and <see cref="ApplicationType.DllWatcher"/>.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <param name="appType">The application type (Use null (default) for Aggregator (Full) data).</param>
        /// <returns>Some version of "JALTARO Online Realtime Services."</returns>
        public static string GetServiceDisplayName(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            // Only the two known service types produce text; any other value yields an empty
            // string.
            switch (serviceType)
            {
                case NORDEVEXServiceType.TelsavelService:
                    // Traced: null appType gives "Real-Time Service", ApplicationType.None gives
                    // "Real-Time Service (Aggregator)", and any other type puts its abbreviation
                    // in the parentheses.
                    if (appType != null)
                    {
                        if (appType == ApplicationType.None)
                        {
                            return "Real-Time Service (Aggregator)";
                        }
                        return "Real-Time Service (" + ApplicationTypeStrings.GetAbbreviationString(appType.Value) + ")";
                    }
                    return "Real-Time Service";
                case NORDEVEXServiceType.DllWatcher:
                    return "DLL-Watcher Service";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the service name given a service <paramref name="serviceType" /> or NORDEVEX service type.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <param name="appType">The application type (Use null (default) for Aggregator (Full) data).</param>
        /// <param name="forceNewName">if set to <c>true</c> then use the pre-NORDEVEX "older" name "JALTARO Online ...".</param>
        /// <param name="updateCacheName">if set to <c>true</c> then store the resolved name in the cache.</param>
        /// <returns>Some version of "JALTARO Online Realtime Services."</returns>
        public static string GetServiceName(NORDEVEXServiceType serviceType, ApplicationType? appType = null, bool forceNewName = false, bool updateCacheName = true)
        {
            // Passes the cache flags straight through; an unknown service type returns an empty
            // string and leaves both caches untouched.
            switch (serviceType)
            {
                case NORDEVEXServiceType.TelsavelService:
                    return GetTelsavelServiceName(appType, forceNewName, updateCacheName);
                case NORDEVEXServiceType.DllWatcher:
                    return GetDLLWatcherServiceName(forceNewName, updateCacheName);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// TELSAVEL services the name.
        /// </summary>
        /// <param name="appType">Type of the application.</param>
        /// <returns></returns>
        public static string GetTelsavelServiceName(ApplicationType? appType = null, bool forceNewName = false, bool updateCacheName = true)
        {
            // With no application type the AccessMyGov-prefixed name "JALTARO Software AccessMyGov
            // Realtime Data Service" is returned at once, with no installation check, no fallback
            // and no caching, whatever the two flags say.
            if (!appType.HasValue)
            {
                return string.Format("{0} Realtime Data Service", serviceNamePrefixNORDEVEX);
            }

            // A cached name wins only when forceNewName is false; a forced call skips the cache
            // read but still overwrites the entry when updateCacheName is true.
            if (!forceNewName && telsavelServiceNames.ContainsKey(appType.Value))
            {
                return telsavelServiceNames[appType.Value];
            }

            string name = string.Empty;

            var currentPrefix = serviceNamePrefixNORDEVEX;
            if (forceNewName)
            {
                currentPrefix = serviceNamePrefix;
            }

            // ApplicationType.None stands for the aggregator. Traced for another type with
            // forceNewName false: "JALTARO Software AccessMyGov Realtime Data Service
            // (<abbreviation>)", checked against the installed services below.
            if (appType.Value == ApplicationType.None)
            {
                name = String.Format("{0} Realtime Data Service (Aggregator)", currentPrefix);
            }
            else
            {
                name = String.Format("{0} Realtime Data Service ({1})", currentPrefix, ApplicationTypeStrings.GetAbbreviationString(appType.Value));
            }

            // If no installed service has the AccessMyGov-prefixed name, the method falls back to
            // the older "JALTARO Online" name. The result is therefore whichever name is actually
            // installed, with the old name as the default when neither exists. The name check
            // ignores case.
            if (!forceNewName && !IsServiceInstalled(name))
            {
                // Replace swaps only the prefix text, so the suffix with the aggregator or
                // abbreviation part stays the same under both prefixes.
                name = name.Replace(serviceNamePrefixNORDEVEX, serviceNamePrefix);
            }

            // A forced call stores the old-prefix name even when the AccessMyGov service is
            // installed, so later unforced calls return that name until ReloadNameCache clears the
            // entry.
            if (updateCacheName)
            {
                // Update name.
                telsavelServiceNames[appType.Value] = name;
            }

            return name;
        }

        /// <summary>
        /// Same lookup as GetTelsavelServiceName for the single DLL watcher service: the cached
        /// value unless forced, the AccessMyGov-prefixed name if installed, otherwise "JALTARO
        /// Online Realtime DLL Watcher". A single string field serves as the cache.
        /// </summary>
        public static string GetDLLWatcherServiceName(bool forceNewName = false, bool updateCacheName = true)
        {
            if (!forceNewName && dllWatcherServiceName != null)
            {
                return dllWatcherServiceName;
            }

            var currentPrefix = serviceNamePrefixNORDEVEX;
            if (forceNewName)
            {
                currentPrefix = serviceNamePrefix;
            }

            var name = string.Format("{0} Realtime DLL Watcher", currentPrefix);
            if (!forceNewName && !IsServiceInstalled(name))
            {
                name = name.Replace(serviceNamePrefixNORDEVEX, serviceNamePrefix);
            }

            // A forced call replaces the cached value here too, so later unforced calls return the
            // old-prefix name until the field is reset to null.
            if (updateCacheName)
            {
                dllWatcherServiceName = name;
            }

            return name;
        }

        /// <summary>
        /// Whether a service of this name (case ignored) is installed. Mono has no service manager
        /// and throws NotImplementedException when asked for the installed services: there, none is.
        /// </summary>
        public static bool IsServiceInstalled(string serviceName)
        {
            try
            {
                // Enumerates every installed service on each call, so each uncached name lookup
                // costs a full service-manager query.
                return ServiceController.GetServices().Any(s => s.ServiceName.EqualsIgnoreCase(serviceName));
            }
            catch (NotImplementedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the service version date.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <param name="appType">The application type.</param>
        /// <returns></returns>
        public static DateTime? GetServiceVersionDate(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            // The name comes from GetServiceName with default flags, so this call may query
            // installed services and fill the name cache as a side effect.
            var imagePath = GetImagePath(serviceType, appType);
            if (!string.IsNullOrEmpty(imagePath))
            {
                // Registry ImagePath values are usually quoted when the path contains spaces;
                // every quote character is removed so FileInfo gets a bare path, for example
                // "\"C:\\A B\\Host.exe\"" becomes C:\A B\Host.exe.
                imagePath = imagePath.Replace("\"", "");
                var fileInfo = new FileInfo(imagePath);
                // The executable's last write time serves as the version date; FileInfo reports a
                // fixed placeholder time instead of throwing when the file does not exist.
                return fileInfo.LastWriteTime;
            }
            return null;
        }

        /// <summary>
        /// Gets the service version date in string format.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <param name="appType">The application type.</param>
        /// <returns></returns>
        public static string GetServiceVersionDateString(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            // Any exception, such as denied registry access or an invalid path, becomes an empty
            // string, the same result as an uninstalled service.
            try
            {
                var dateTime = GetServiceVersionDate(serviceType, appType);
                return dateTime == null ? string.Empty : dateTime.ToDateString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the service's ImagePath from HKLM\SYSTEM\CurrentControlSet\Services\&lt;service
        /// name&gt; and returns an empty string when the key is absent.
        /// </summary>
        private static string GetImagePath(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            var serviceName = GetServiceName(serviceType, appType);
            var registryKey = "SYSTEM\\CurrentControlSet\\Services\\" + serviceName;
            RegistryKey rKey = Registry.LocalMachine;
            var imagePath = string.Empty;
            using (var subKey = rKey.OpenSubKey(registryKey))
            {
                if (subKey != null)
                {
                    imagePath = subKey.GetValue("ImagePath").ToString();
                    // Cuts off the "/Application=" argument and anything after it, for example
                    // "\"C:\\App\\Host.exe\" /Application=Tax" becomes "\"C:\\App\\Host.exe\"";
                    // the quotes are removed later by GetServiceVersionDate. Because the test is >
                    // 0, a value that starts with the marker is kept whole.
                    var executableMarkerIndex = imagePath.IndexOf("/Application=");
                    if (executableMarkerIndex > 0)
                    {
                        imagePath = imagePath.Substring(0, executableMarkerIndex).Trim();
                    }

                    subKey.Close();
                }
            }
            if (imagePath.IsNullOrEmpty())
            {
                return string.Empty;
            }
            // Expands variables such as %SystemRoot%, which ImagePath values of type REG_EXPAND_SZ
            // can contain.
            return Environment.ExpandEnvironmentVariables(imagePath);
        }

        #endregion


        /// <summary>
        /// True when a "BRALANOR_Hosted.dat" marker file exists in the directory that holds the
        /// unit settings file. The check runs once per process under lockObject, so creating or
        /// deleting the marker afterwards has no effect until restart.
        /// </summary>
        public static bool IsBralanorHosted
        {
            get
            {
                lock (lockObject)
                {
                    if (_IsBralanorHosted != null)
                    {
                        return _IsBralanorHosted.Value;
                    }
                    // Stored before the file check, so if building the path throws, the false
                    // value stays cached and later calls return false without checking again.
                    _IsBralanorHosted = false;
                    var markerFile = Path.Combine(Path.GetDirectoryName(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE), "BRALANOR_Hosted.dat");
                    if (!markerFile.IsNullOrEmpty() && File.Exists(markerFile))
                    {
                        _IsBralanorHosted = true;
                    }
                    return _IsBralanorHosted.Value;
                }
            }
        }

        #region Event Log

        /// <summary>
        /// Gets the service logging directory.
        /// </summary>
        /// <returns>
        /// The service logging directory.
        /// </returns>
        /// <param name="createFolders">if set to <c>true</c> [create folders].</param>
        public static string GetServiceDirectory(bool createFolders = false)
        {
            // Builds "<Program Files>\JALTARO Software\Telsavel.Server"; in a 32-bit process on
            // 64-bit Windows, SpecialFolder.ProgramFiles resolves to the x86 Program Files folder.
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            programFiles = Path.Combine(programFiles, "JALTARO Software");
            // With createFolders false, the path is returned whether or not it exists; with true,
            // each missing level is created in turn.
            if (createFolders && !Directory.Exists(programFiles))
            {
                Directory.CreateDirectory(programFiles);
            }
            programFiles = Path.Combine(programFiles, "Telsavel.Server");
            if (createFolders && !Directory.Exists(programFiles))
            {
                Directory.CreateDirectory(programFiles);
            }

            return programFiles;
        }

        /// <summary>
        /// Maps a service type to its event log source name; an unknown type gives an empty string.
        /// </summary>
        public static string GetServiceEventLogName(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            switch (serviceType)
            {
                case NORDEVEXServiceType.TelsavelService:
                    return GetTelsavelServiceEventLogName(appType);
                case NORDEVEXServiceType.DllWatcher:
                    return GetDLLWatcherEventLogName();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// These names are used as event log sources by EventLogItem.LogName and GetEventLogError.
        /// Every one of them starts with "BRALANOR_", which is the prefix GetEventLogs filters on.
        /// </summary>
        public static string GetTelsavelServiceEventLogName(ApplicationType? appType = null)
        {
            if (appType != null)
            {
                if (appType == ApplicationType.None)
                {
                    return "BRALANOR_TELSAVELEvent (Aggregator)";
                }
                return "BRALANOR_TELSAVELEvent (" + ApplicationTypeStrings.GetAbbreviationString(appType.Value) + ")";
            }

            return "BRALANOR_TELSAVELEvent";
        }

        public static string GetDLLWatcherEventLogName()
        {
            return "BRALANOR_DLLWatcherEvent";
        }

        public static string GetServiceManagerLogName()
        {
            return "BRALANOR_TELSAVELServiceManagerEvent";
        }

        #endregion


        #region Event Logging Helpers

        /// <summary>
        /// Writes in a fixed order: first to log4net at the matching level, then to the Windows
        /// event log under item.LogName, then, for errors only, by email. Entry types other than
        /// Information, Warning and Error skip log4net but still reach the event log.
        /// </summary>
        public static void WriteToEventLog(EventLogItem item, string emailSubject, string emailMessage)
        {
            try
            {
                switch (item.EventType)
                {
                    case EventLogEntryType.Information:
                        // Log Message
                        if (log.IsInfoEnabled) log.Info(item.Text);
                        break;
                    case EventLogEntryType.Warning:
                        if (log.IsWarnEnabled) log.Warn(item.Text);
                        break;
                    case EventLogEntryType.Error:
                        if (log.IsErrorEnabled) log.Error(item.Text);
                        break;
                }
                // Registering a new source under the Application log needs administrative rights;
                // if it throws, the catch below swallows the exception and the entry is not
                // written.
                if (!EventLog.SourceExists(item.LogName))
                {
                    EventLog.CreateEventSource(item.LogName, "Application");
                }
                EventLog.WriteEntry(item.LogName, item.Text, item.EventType);
            }
            catch (Exception)
            {
                // Do nothing.
            }

            // Sits outside the try, so an error is emailed even when logging or the event log
            // write failed.
            if (item.EventType == EventLogEntryType.Error)
            {
                TrySendEmail(emailSubject, emailMessage);
            }
        }

        /// <summary>
        /// Uses a default subject; the email body is the entry text.
        /// </summary>
        public static void WriteToEventLog(EventLogItem item)
        {
            WriteToEventLog(item, "Real Time Service Error", item.Text);
        }

        /// <summary>
        /// Returns the unit names from the unit settings file, or an empty sequence when loading
        /// fails.
        /// </summary>
        public static IEnumerable<string> GetUnitNames()
        {
            using (var settings = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settings);
                if (manager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE).Success && settings != null)
                {
                    return settings.Unit.Select(unit => unit.UnitName);
                }
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Sends an HTML body with "Affected units: &lt;units&gt;&lt;br/&gt;&lt;br/&gt;" prepended
        /// and the disclaimer appended. It sends one message per configured address, so a failure
        /// for one address is written to the service-manager event source and the remaining
        /// addresses are still tried.
        /// </summary>
        public static void TrySendEmail(string subject, string body)
        {
            var settings = new TelsavelEmailSettings();
            body = body.Insert(0, string.Format("Affected units: {0}<br/><br/>", settings.Units));
            body += "<br><br><i>" + _emailDisclaimer + "</i>";

            foreach (var email in settings.EmailAddresses)
            {
                try
                {
                    BRALANOREmailTools.SendEmail(
                                new BRALANOREmailArgs(subject, body, email, settings)
                                { SMTPBodyIsHTML = true });
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry(ServiceTools.GetServiceManagerLogName(), "Failed sending TELSAVEL email: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        #endregion


        #region Other Helpers

        /// <summary>
        /// Executable file names for the two services; any other service type gives an empty
        /// string.
        /// </summary>
        public static string GetServiceExecutable(NORDEVEXServiceType serviceType)
        {
            switch (serviceType)
            {
                case NORDEVEXServiceType.TelsavelService:
                    return "Telsavel.ServerHost.Merged.exe";
                case NORDEVEXServiceType.DllWatcher:
                    return "Telsavel.DllUpdateWatcher.Merged.exe";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the message of the first Error entry, in the log's oldest-first order, generated
        /// at or after startTime under the service's own source. If there is none, it falls back to
        /// the DLL watcher's errors and then the aggregator's errors, and returns an empty string
        /// when nothing matches.
        /// </summary>
        public static string GetEventLogError(NORDEVEXServiceType serviceType, DateTime startTime, ApplicationType? appType = null)
        {
            // Reads the local machine's (".") Application log; the Entries collection holds every
            // source in that log, so each call scans the whole log.
            var eventLog = new EventLog("Application", ".", GetServiceEventLogName(serviceType, appType));

            foreach (EventLogEntry entry in eventLog.Entries)
            {
                // The source filter is needed because the Application log mixes entries from all
                // sources; the comparison ignores case.
                if (entry.TimeGenerated >= startTime && entry.EntryType == EventLogEntryType.Error && entry.Source.EqualsIgnoreCase(eventLog.Source))
                {
                    return entry.Message;
                }
            }

            // Because DLL-Watcher logs to BRALANOR_TELSAVELEvent (Aggregator) Event Log, we need to return a DLL Watcher error (if it exists) (Reference: DLL-3).
            if (serviceType == NORDEVEXServiceType.TelsavelService)
            {
                // The recursive call passes no appType, so it looks at the DLL watcher source.
                var dllWatcherError = GetEventLogError(NORDEVEXServiceType.DllWatcher, startTime);
                if (dllWatcherError.HasValue())
                {
                    return dllWatcherError;
                }
            }

            // Because Aggregator logs to BRALANOR_TELSAVELEvent (Aggregator) Event Log, we need to return an Aggregator error (if it exists).
            if (appType.GetValueOrDefault() != ApplicationType.None)
            {
                // The nested call uses ApplicationType.None, so it checks the aggregator source
                // and the DLL watcher again, then stops because its own appType is None. A null
                // appType here is compared as default(ApplicationType).
                var aggregatorError = GetEventLogError(NORDEVEXServiceType.TelsavelService, startTime, ApplicationType.None);
                if (aggregatorError.HasValue())
                {
                    return aggregatorError;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gathers entries from every application's real-time source (including None, the
        /// aggregator) and from the DLL watcher source, then keeps only those at or after
        /// startTime. Results stay grouped by source in enum order, each group in log order.
        /// </summary>
        public static EventLogEntry[] GetEventLogEntries(DateTime startTime)
        {
            List<EventLogEntry> returnList = new List<EventLogEntry>();

            // Logs individual App events.
            foreach (ApplicationType appType in Enum.GetValues(typeof(ApplicationType)))
            {
                var appSource = GetServiceEventLogName(NORDEVEXServiceType.TelsavelService, appType);
                // A new EventLog is created and the full Application log is read for each
                // application type; the Where filter below keeps only this source's entries.
                var appLogs = new EventLog("Application", ".", appSource).Entries;
                if (appLogs != null && appLogs.Count > 0)
                {
                    // EventLogEntryCollection is non-generic, so it is copied into an array before
                    // LINQ filtering.
                    EventLogEntry[] logEntries = new EventLogEntry[appLogs.Count];
                    appLogs.CopyTo(logEntries, 0);
                    returnList.AddRange(logEntries.Where(e => e.Source.EqualsIgnoreCase(appSource)));
                }
            }

            // Logs DLL Watcher Service events that occurred.
            var dllWatcherSource = GetServiceEventLogName(NORDEVEXServiceType.DllWatcher);
            var dllWatcherLogs = new EventLog("Application", ".", dllWatcherSource).Entries;
            if (dllWatcherLogs != null && dllWatcherLogs.Count > 0)
            {
                EventLogEntry[] logEntries = new EventLogEntry[dllWatcherLogs.Count];
                dllWatcherLogs.CopyTo(logEntries, 0);
                returnList.AddRange(logEntries.Where(e => e.Source.EqualsIgnoreCase(dllWatcherSource)));
            }

            // Returns entries that occurred after given startTime.
            return returnList.Where((EventLogEntry e) => e.TimeGenerated >= startTime).ToArray();
        }

        /// <summary>
        /// Returns every Application log entry whose source has the BRALANOR_ prefix, in log order
        /// and with no time filter.
        /// </summary>
        public static List<EventLogEntry> GetEventLogs()
        {
            var entries = new List<EventLogEntry>();
            var eventLog = new EventLog("Application", ".");
            foreach (EventLogEntry entry in eventLog.Entries)
            {
                // Matches any source that starts with the shared BRALANOR_ prefix, ignoring case.
                // This covers the per-application, DLL-Watcher and service-manager sources.
                if (entry.Source.StartsWith("BRALANOR_", StringComparison.InvariantCultureIgnoreCase))
                {
                    entries.Add(entry);
                }
            }

            return entries;
        }

        /// <summary>
        /// Builds a DataSet with one five-column table of DLLs in three passes: key DLLs in the
        /// common folders, all DLLs in the selected applications' common folders, and all DLLs
        /// under the program's own application DLL folder. Any exception returns an ErrorCode
        /// result in place of the table.
        /// </summary>
        public static ErrorResult<DataSet> GetDllVersionInformation(ApplicationType? singleAppType = null)
        {
            // Start time for the 20- and 25-second limits checked during the second pass.
            var methodStart = DateTime.Now;

            var dllTable = new DataSet();

            try
            {
                var dllLocation = String.Empty;

                using (var settings = new DotNetApplicationSettings())
                {
                    var manager = new DotNetApplicationSettingsManager(settings);
                    var result = manager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);
                    // A failed load is logged as an error, which also sends email through
                    // WriteToEventLog, and execution carries on; any exception from reading the
                    // settings below is turned into an error result by the outer catch.
                    if (!result.Success)
                    {
                        // Problem retrieving DllLocation.
                        ServiceTools.WriteToEventLog(new EventLogItem(result, EventLogSource.TelsavelService));
                    }
                    // Only the first RemoteSite row supplies the common DLL location.
                    dllLocation = manager.DataSet.RemoteSite[0].DllLocation;
                }

                // This map ties each application to its main objects DLL. Timesheets points to
                // the same file as Payroll, so that file can show up under both applications.
                Dictionary<ApplicationType, string> keyDlls = new Dictionary<ApplicationType, string>()
                {
                    { ApplicationType.AccountsPayable, "CalleDor.AccountsPayableObjects.dll" },
                    { ApplicationType.AnimalLicense, "CalleDor.AnimalLicenseObjects.dll" },
                    { ApplicationType.Assessing, "CalleDor.Assessing.Objects.dll" },
                    { ApplicationType.BuildingDepartment, "CalleDor.BuildingDepartment.Objects.dll" },
                    { ApplicationType.BusinessLicensing, "CalleDor.BusinessLicense.Objects.dll" },
                    { ApplicationType.CemeteryManagement, "CalleDor.CemeteryManagementObjects.dll" },
                    { ApplicationType.CitizenRequestForAction, "CalleDor.CitizenRequestForActionObjects.dll" },
                    { ApplicationType.DelinquentPersonalProperty, "CalleDor.DlqPersonalObjects.dll" },
                    { ApplicationType.DelinquentTax, "CalleDor.DlqTaxObjects.dll" },
                    { ApplicationType.GeneralLedger, "CalleDor.GeneralLedgerObjects.dll" },
                    { ApplicationType.HumanResources, "CalleDor.HumanResourceObjects.dll" },
                    { ApplicationType.MiscellaneousReceivables, "CalleDor.MiscellaneousReceivables.Objects.dll" },
                    { ApplicationType.Payroll, "CalleDor.PayrollObjects.dll" },
                    { ApplicationType.PREAudit, "CalleDor.PREAuditObjects.dll" },
                    { ApplicationType.PurchaseOrder, "CalleDor.PurchaseOrderObjects.dll" },
                    { ApplicationType.SpecialAssessment, "CalleDor.SpecialAssessments.Objects.dll" },
                    { ApplicationType.Tax, "CalleDor.TaxObjects.dll" },
                    { ApplicationType.Timesheets, "CalleDor.PayrollObjects.dll" },
                    { ApplicationType.UtilityBilling, "CalleDor.UtilityBilling.Objects.dll" },
                    { ApplicationType.WorkOrder, "CalleDor.InventoryManagementObjects.dll" }
                };

                // The table and its columns are created before the location check, so an empty
                // location still returns a correctly shaped table with no rows.
                dllTable.Tables.Add();

                dllTable.Tables[0].Columns.Add("Application", typeof(string));
                dllTable.Tables[0].Columns.Add("DllName", typeof(string));
                dllTable.Tables[0].Columns.Add("DllModifiedDate", typeof(DateTime));
                dllTable.Tables[0].Columns.Add("DllVersionNumber", typeof(string));
                dllTable.Tables[0].Columns.Add("Location", typeof(string));

                if (dllLocation.IsNullOrEmpty())
                {
                    return new ErrorResult<DataSet>(dllTable);
                }

                // A single requested type limits passes two and three to that application;
                // otherwise the supported-application list is used. Pass one always covers every
                // mapped application.
                var appTypes = new List<ApplicationType>();
                if (singleAppType.HasValue)
                {
                    appTypes.Add(singleAppType.Value);
                }
                else
                {
                    appTypes = DotNetApplicationSettingsManager.GetSupportedApplications();
                }

                // Get "Common" information.
                #region "Common" folder dlls

                ConcurrentBag<DllInfo> dlls = new ConcurrentBag<DllInfo>();

                var commonConstantLoadTimeStart = DateTime.Now;

                // Pass one: for each mapped application, the key DLL name is used as the GetFiles
                // pattern in that application's common folder. With no wildcards it matches at
                // most one file, whose version is always read.
                Parallel.ForEach<ApplicationType>(keyDlls.Keys, appType =>
                {
                    var appString = appType == ApplicationType.HumanResources ? "HumanResources" : appType.ToString();

                    // Each application's folder under the DLL location is named by
                    // ApplicationTypeStrings.GetString.
                    var appDir = System.IO.Path.Combine(dllLocation, ApplicationTypeStrings.GetString(appType));
                    if (Directory.Exists(appDir))
                    {
                        var dirInfo = new System.IO.DirectoryInfo(appDir);
                        var files = dirInfo.GetFiles(keyDlls[appType], System.IO.SearchOption.TopDirectoryOnly);

                        if (files.Length > 0)
                        {
                            var fileInfo = files.FirstOrDefault();
                            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileInfo.FullName);

                            dlls.Add(new DllInfo()
                            {
                                Application = appString,
                                DllName = fileInfo.Name,
                                LastModifiedDate = fileInfo.LastWriteTime,
                                DllVersion = versionInfo.FileVersion,
                                Location = "Common Folder"
                            });
                        }
                    }
                });

                // Pass two reads version resources only if pass one took under two seconds: 1.5 s
                // gives real versions, while 3 s gives "Not Loaded" for every file listed in pass
                // two.
                var commonConstantLoadTime = (DateTime.Now - commonConstantLoadTimeStart);
                bool loadVersioninformation = commonConstantLoadTime.TotalSeconds < 2;

                // Pass two lists every DLL in each selected application's common folder, sorted by
                // name. It adds a placeholder row with DateTime.MinValue when the folder or its
                // DLLs are missing.
                Parallel.ForEach<ApplicationType>(appTypes, appType =>
                {
                    var appString = appType == ApplicationType.HumanResources ? "HumanResources" : appType.ToString();

                    var appDir = System.IO.Path.Combine(dllLocation, ApplicationTypeStrings.GetString(appType));
                    if (!Directory.Exists(appDir))
                    {
                        dlls.Add(new DllInfo()
                        {
                            Application = appString,
                            DllName = "No Common Dll Folder Found",
                            LastModifiedDate = DateTime.MinValue,
                            DllVersion = "",
                            Location = "Common Folder"
                        });
                        return;
                    }
                    var dirInfo = new System.IO.DirectoryInfo(appDir);
                    var files = dirInfo.GetFiles("*.dll", System.IO.SearchOption.TopDirectoryOnly);

                    if (files == null || files.Count() == 0)
                    {
                        dlls.Add(new DllInfo()
                        {
                            Application = appString,
                            DllName = "No Common Folder Dlls Found",
                            LastModifiedDate = DateTime.MinValue,
                            DllVersion = "",
                            Location = "Common Folder"
                        });
                        return;
                    }

                    files = files.OrderBy(f => f.Name).ToArray();

                    foreach (var fileInfo in files)
                    {
                        // If items are already loaded from the constant resources, don't reload them.
                        if (dlls.Any(d => d.Application == appString && d.DllName == fileInfo.Name))
                        {
                            continue;
                        }

                        // If we take too long and are in back-up mode, don't load VFI.
                        var currentLoadTime = (DateTime.Now - methodStart);
                        // Twenty seconds after the method started, version reading is switched off
                        // for every later file in this pass, because the flag is shared by all
                        // parallel iterations.
                        if (currentLoadTime.TotalSeconds > 20)
                        {
                            loadVersioninformation = false;
                        }

                        // If we take too long, stop loading and show what we got.
                        if (currentLoadTime.TotalSeconds > 25)
                        {
                            // After 25 seconds this application's remaining files are not listed;
                            // rows already added stay, and every other application's iteration
                            // hits the same check.
                            break;
                        }

                        var version = "Not Loaded";
                        if (loadVersioninformation)
                        {
                            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileInfo.FullName);
                            if (versionInfo != null)
                            {
                                version = versionInfo.FileVersion;
                            }
                        }

                        dlls.Add(new DllInfo()
                        {
                            Application = appString,
                            DllName = fileInfo.Name,
                            LastModifiedDate = fileInfo.LastWriteTime,
                            DllVersion = version,
                            Location = "Common Folder"
                        });
                    }
                });

                // Now that we have all the Common Folders included, let's check for ProgramFiles version.
                var programFilesDllPath = System.AppDomain.CurrentDomain.BaseDirectory;
                // Pass three looks under the running program's base directory, in the
                // TELSAVEL_APPLICATION_DLLS_DIR subfolder, with one folder per application.
                programFilesDllPath = Path.Combine(programFilesDllPath, TELSAVEL_CONSTANTS.TELSAVEL_APPLICATION_DLLS_DIR);

                Parallel.ForEach<ApplicationType>(appTypes, appType =>
                {
                    var appString = appType == ApplicationType.HumanResources ? "HumanResources" : appType.ToString();

                    var appDir = System.IO.Path.Combine(programFilesDllPath, ApplicationTypeStrings.GetString(appType));
                    // Adds a trailing separator; Directory.Exists and DirectoryInfo accept the
                    // path either way.
                    if (!appDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        appDir += Path.DirectorySeparatorChar;
                    }

                    if (!Directory.Exists(appDir))
                    {
                        dlls.Add(new DllInfo()
                        {
                            Application = appString,
                            DllName = "No ProgramFiles Dll Folder Found",
                            LastModifiedDate = DateTime.MinValue,
                            DllVersion = "",
                            Location = "Program Files"
                        });
                        return;
                    }

                    var dirInfo = new System.IO.DirectoryInfo(appDir);
                    var files = dirInfo.GetFiles("*.dll", System.IO.SearchOption.TopDirectoryOnly);

                    if (files == null || files.Count() == 0)
                    {
                        dlls.Add(new DllInfo()
                        {
                            Application = appString,
                            DllName = "No ProgramFiles Dlls Found",
                            LastModifiedDate = DateTime.MinValue,
                            DllVersion = "",
                            Location = "Program Files"
                        });
                        return;
                    }

                    files = files.OrderBy(f => f.Name).ToArray();

                    // Files are handled in parallel. A row matches only on the same application
                    // label, file name and FileVersion; a matched row becomes "Both", and an
                    // unmatched file is added as "Program Files". For example, the same 1.2
                    // version in both places gives one "Both" row, while 1.3 in Program Files adds
                    // a second row. A common-folder row marked "Not Loaded" never matches by
                    // version.
                    Parallel.ForEach<FileInfo>(files, fileInfo =>
                    {
                        var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileInfo.FullName);
                        var foundItem = dlls.Where(
                            d => (d.Application == appString && d.DllName == fileInfo.Name && d.DllVersion == versionInfo.FileVersion)).FirstOrDefault();

                        // No entry, so it's new.
                        if (foundItem == null)
                        {
                            dlls.Add(new DllInfo()
                            {
                                Application = appString,
                                DllName = fileInfo.Name,
                                LastModifiedDate = fileInfo.LastWriteTime,
                                DllVersion = versionInfo.FileVersion,
                                Location = "Program Files"
                            });
                        }
                        else
                        {
                            // Mark where it was found.
                            foundItem.Location = "Both";
                        }
                    });
                });

                #endregion

                #region Generate DataTable

                // Rows are copied in the ConcurrentBag's enumeration order, which does not follow
                // the name sorting used while scanning.
                foreach (var item in dlls)
                {
                    dllTable.Tables[0].Rows.Add(new object[]
                    {
                        item.Application,
                        item.DllName,
                        item.LastModifiedDate,
                        item.DllVersion,
                        item.Location
                    });
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception discards the partly filled table and returns only the error.
                return new ErrorResult<DataSet>(new ErrorCode(ex));
            }
            return new ErrorResult<DataSet>(dllTable);
        }
        #endregion

        /// <summary>
        /// Reloads name cache.
        /// </summary>
        /// <param name="nordevexServiceType">Service Type.</param>
        /// <param name="appType">Type of the application.</param>
        internal static void ReloadNameCache(NORDEVEXServiceType nordevexServiceType, ApplicationType? appType)
        {
            // The cached entry is cleared first, so the lookup below has to query the installed
            // services again. With TelsavelService and no application type there is nothing to clear,
            // and the name is simply rebuilt.
            if (nordevexServiceType == NORDEVEXServiceType.DllWatcher)
            {
                dllWatcherServiceName = null;
            }
            else if (appType.HasValue)
            {
                telsavelServiceNames.Remove(appType.Value);
            }

            // The returned name is discarded; the call only refills the cache with a freshly
            // resolved name.
            GetServiceName(nordevexServiceType, appType, false, true);
        }
    }

    /// <summary>
    /// One row of the DLL report; Location stays settable so pass three can change a matched row to
    /// "Both".
    /// </summary>
    public class DllInfo
    {
        public string Application { get; set; }
        public string DllName { get; set; }
        public string DllVersion { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string Location { get; set; }
    }

    /// <summary>
    /// A message ready for WriteToEventLog; the source and optional application type decide which
    /// event log source it is written under.
    /// </summary>
    public class EventLogItem
    {
        public ApplicationType? ApplicationType { get; private set; }

        public EventLogEntryType EventType { get; private set; }

        public EventLogSource Source { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// Recomputed on each read; an EventLogSource value not listed here gives an empty string.
        /// </summary>
        public string LogName
        {
            get
            {
                var result = string.Empty;
                switch (Source)
                {
                    case EventLogSource.TelsavelService:
                        result = ServiceTools.GetTelsavelServiceEventLogName(ApplicationType);
                        break;
                    case EventLogSource.DllWatcher:
                        result = ServiceTools.GetDLLWatcherEventLogName();
                        break;
                    case EventLogSource.ServiceManager:
                        result = ServiceTools.GetServiceManagerLogName();
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Builds an Error entry from the combined error text, so WriteToEventLog also emails it.
        /// </summary>
        public EventLogItem(ErrorCode error, EventLogSource source = EventLogSource.TelsavelService, ApplicationType? appType = null)
            : this(error.GetCombinedErrorString(), EventLogEntryType.Error, source, appType)
        {
        }

        /// <summary>
        /// Plain text becomes an Information entry, which WriteToEventLog does not email.
        /// </summary>
        public EventLogItem(string text, EventLogSource source = EventLogSource.TelsavelService, ApplicationType? appType = null)
            : this(text, EventLogEntryType.Information, source, appType)
        {
        }

        public EventLogItem(string text, EventLogEntryType eventType, EventLogSource source, ApplicationType? appType = null)
        {
            Text = text;
            EventType = eventType;
            Source = source;
            this.ApplicationType = appType;
        }
    }
}
