/*
 * Wraps one Windows service, picked by a service type and an optional application type, and
 * reports or changes its install state and run status. ServiceTools supplies the names, the
 * directory, the version date and the event log text, and a ServiceController bound to the current
 * name does the status work. That controller is rebuilt whenever the name may have changed.
 * SetStatus sends Start and Stop through ChangeStatus and then WaitForStatus; Stop falls back to
 * Kill, and Restart runs Stop and then Start. Install and Uninstall hand off to an
 * RtServiceInstaller and then reset the cached install flag.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.ServiceProcess;
using System.Collections.Generic;

using MelveTor;
using MelveTor.Licensing;
using MelveTor.Tools;

using Telsavel.Objects.Tools;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Text;

namespace Telsavel.Objects
{
    public class NORDEVEXServiceManager
    {

        public ApplicationType? ApplicationType { get; private set; }

        public NORDEVEXServiceType ServiceType { get; private set; }

        public ServiceController ServiceController { get; private set; }

        /// <summary>
        /// Recomputed on every read, so it can change after ReloadNameCache or an install; the
        /// third argument is the flag GetInstaller calls forceNewName.
        /// </summary>
        public string ServiceName => ServiceTools.GetServiceName(ServiceType, ApplicationType, false, true);

        public string ServiceDisplayName => ServiceTools.GetServiceDisplayName(ServiceType, ApplicationType);

        /// <summary>
        /// Static and keyed by service type alone, so every manager in the process shares it, even
        /// managers with different application types.
        /// </summary>
        private static readonly Dictionary<NORDEVEXServiceType, string> DateStrings = new Dictionary<NORDEVEXServiceType, string>();

        /// <summary>
        /// A date read from telsavelConfig.xml wins over the one from ServiceTools and is cached as
        /// MM/dd/yyyy. A missing file or an unparsable value falls back without caching, so the
        /// file is read again next time. A missing element for this service type or its
        /// versionDate child also falls back without caching.
        /// </summary>
        public string ServiceVersionDateString
        {
            get
            {
                if (DateStrings.ContainsKey(ServiceType))
                {
                    return DateStrings[ServiceType];
                }
                // Try the TELSAVEL Config
                string telsavelServicePath = ServiceTools.GetServiceDirectory(true);
                // Fetched before the file check, so ServiceTools is queried even when the file's
                // date wins.
                DateTime? originalVersion = ServiceTools.GetServiceVersionDate(ServiceType, ApplicationType);
                if (File.Exists(Path.Combine(telsavelServicePath, @"telsavelConfig.xml")))
                {
                    // The null-conditional chain turns a missing element into a null string, which
                    // TryParse rejects, so the code falls back instead of throwing.
                    if (DateTime.TryParse(XDocument.Load(Path.Combine(telsavelServicePath, @"telsavelConfig.xml")).Root.Element(ServiceType.ToString())?.Element("versionDate")?.Value, out DateTime parsedDate))
                    {
                        DateStrings[ServiceType] = parsedDate.ToString("MM/dd/yyyy");
                        return parsedDate.ToString("MM/dd/yyyy");
                    }
                }
                return originalVersion.ToDateString();
            }
        }

        public bool IsInstalled
        {
            get
            {
                // _IsInstalled is only ever reset to null in this class, so each read reaches the
                // lookup below.
                if (_IsInstalled != null) { return _IsInstalled.Value; }
                try
                {
                    // Checks the name built with the third flag false and with it true, so a
                    // service installed under either name counts as installed.
                    return ServiceTools.IsServiceInstalled(ServiceTools.GetServiceName(ServiceType, ApplicationType, false, false))
                        || ServiceTools.IsServiceInstalled(ServiceTools.GetServiceName(ServiceType, ApplicationType, true, false));
                }
                catch
                {
                    // Any failure during the lookup is reported as not installed.
                    return false;
                }
            }
        }
        private bool? _IsInstalled;

        public ServiceControllerStatus ServiceStatus
        {
            get
            {
                // A missing service reads as Stopped rather than raising an error.
                if (!IsInstalled)
                {
                    return ServiceControllerStatus.Stopped;
                }
                try
                {
                    ServiceController.Refresh();
                    return ServiceController.Status;
                }
                catch
                {
                    // A first failure may mean the controller holds an outdated name, so it is
                    // rebuilt and queried once more; a second failure propagates to the caller.
                    this.CheckServiceControllerName();
                    ServiceController.Refresh();
                    return ServiceController.Status;
                }
            }
        }
        /// <summary>
        /// Replaces the controller when it is null or bound to a name other than the current
        /// ServiceName; otherwise the existing one is kept.
        /// </summary>
        private void CheckServiceControllerName()
        {
            if (ServiceController == null)
            {
                ServiceController = new ServiceController(ServiceName);
            }
            else if (ServiceController.ServiceName != this.ServiceName)
            {
                ServiceController = new ServiceController(ServiceName);
            }
        }

        public string ServiceStatusText
        {
            get
            {
                if (!IsInstalled)
                {
                    return "NOT INSTALLED";
                }
                // ServiceStatus refreshes the controller, so each read of this property queries
                // the service anew.
                switch (ServiceStatus)
                {
                    case ServiceControllerStatus.Running:
                        return "Running";
                    case ServiceControllerStatus.PausePending:
                        return "Pausing...";
                    case ServiceControllerStatus.Paused:
                        return "Paused";
                    case ServiceControllerStatus.StartPending:
                        return "Starting...";
                    case ServiceControllerStatus.StopPending:
                        return "Stopping...";
                    case ServiceControllerStatus.Stopped:
                        return "Stopped";
                    default:
                        return "Error";
                }
            }
        }

        /// <summary>
        /// Both type fields must be set before the controller is built, because ServiceName is
        /// derived from them.
        /// </summary>
        public NORDEVEXServiceManager(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            ApplicationType = appType;
            ServiceType = serviceType;
            ServiceController = new ServiceController(ServiceName);
        }

        public ErrorCode SetStatus(StatusChangeType status)
        {
            return SetStatus(status, null);
        }

        /// <summary>
        /// The timeout is passed only to Start; Stop uses its own fixed timeout, and Restart and
        /// Kill take none.
        /// </summary>
        public ErrorCode SetStatus(StatusChangeType status, TimeSpan? timeoutDuration)
        {
            switch (status)
            {
                case StatusChangeType.Start: return Start(timeoutDuration);
                case StatusChangeType.Stop: return Stop();
                case StatusChangeType.Restart: return Restart();
                case StatusChangeType.Kill: return Kill();
                // An unrecognised change type does nothing and returns a default ErrorCode.
                default: return new ErrorCode();
            }
        }

        /// <summary>
        /// Does nothing when the service is not installed, and stops before removing; a failed stop
        /// ends the call without uninstalling.
        /// </summary>
        public ErrorCode Uninstall()
        {
            ErrorCode codeToReturn = new ErrorCode();
            if (!IsInstalled)
            {
                return codeToReturn;
            }
            codeToReturn.CombineErrorCode(Stop());
            if (!codeToReturn.Success)
            {
                return codeToReturn;
            }
            // Uses the name built without forcing a new one, the same form ServiceName uses; the
            // name cache is then reloaded so later name lookups see the removal.
            codeToReturn.CombineErrorCode(GetInstaller(false).Uninstall());
            ServiceTools.ReloadNameCache(ServiceType, ApplicationType);
            this._IsInstalled = null;
            return codeToReturn;
        }

        /// <summary>
        /// Only RealTimeStream passes extra dependent files to the installer; every other type
        /// passes null.
        /// </summary>
        public ErrorCode Install(bool extractFiles = true)
        {
            ErrorCode codeToReturn = new ErrorCode();
            string[] dependentFiles = null;
            if (ServiceType == NORDEVEXServiceType.RealTimeStream)
            {
                dependentFiles = new string[] { "Telsavel.Objects.dll", "CalleDor.MelveTor.dll", @"BS&A Online Events.xml" };
            }
            var installer = GetInstaller(true);
            codeToReturn.CombineErrorCode(installer.Install(extractFiles, dependentFiles));
            // Rebuilt after installing because the forced new name may differ from the one the old
            // controller held.
            ServiceController = new ServiceController(ServiceName);
            this._IsInstalled = null;
            return codeToReturn;
        }

        private RtServiceInstaller GetInstaller(bool forceNewName)
        {
            return new RtServiceInstaller(
                ServiceTools.GetServiceDirectory(true),
                ServiceTools.GetServiceName(ServiceType, ApplicationType, forceNewName, true),
                ServiceTools.GetServiceExecutable(ServiceType),
                ApplicationType);
        }

        /// <summary>
        /// Drives a Start or Stop, then blocks until the target state is reached; a service that is
        /// not installed returns a default ErrorCode.
        /// </summary>
        private ErrorCode ChangeStatus(StatusChangeType status, TimeSpan? timeOutDuration)
        {
            if (!IsInstalled)
            {
                return new ErrorCode();
            }

            CheckServiceControllerName();
            // Start waits for Running; the Stop branch switches this to Stopped.
            var expectedPendingCondition = ServiceControllerStatus.Running;

            // Marks when the attempt began, so the event log lookup covers only entries from this
            // attempt.
            DateTime startingTime = DateTime.Now;
            try
            {
                switch (status)
                {
                    case StatusChangeType.Start:
                        if (ServiceStatus == ServiceControllerStatus.Running)
                        {
                            return new ErrorCode();
                        }
                        // A service that is still stopping cannot be started, so the code first
                        // waits for it to reach Stopped.
                        if (ServiceStatus == ServiceControllerStatus.StopPending)
                        {
                            WaitForStatus(ServiceControllerStatus.Stopped, timeOutDuration);
                        }
                        // Start is issued only from Stopped; any other state, such as Paused,
                        // skips it and goes straight to the wait for Running below.
                        if (ServiceStatus == ServiceControllerStatus.Stopped)
                        {
                            ServiceController.Start();
                        }
                        break;
                    case StatusChangeType.Stop:
                        if (ServiceStatus == ServiceControllerStatus.Stopped)
                        {
                            return new ErrorCode();
                        }
                        // A service that is still starting is first allowed to reach Running,
                        // because Stop is issued only from Running.
                        if (ServiceStatus == ServiceControllerStatus.StartPending)
                        {
                            WaitForStatus(ServiceControllerStatus.Running, timeOutDuration);
                        }
                        expectedPendingCondition = ServiceControllerStatus.Stopped;
                        if (ServiceStatus == ServiceControllerStatus.Running)
                        {
                            ServiceController.Stop();
                        }
                        break;
                    default:
                        return new ErrorCode(false, $"Unexpected status type detected when attmepting to change status:{status.ToString()}");
                }
            }
            catch (Exception ex)
            {
                // A failure is ignored when the service already sits in the target state, for
                // example when it finished starting by other means.
                if (ServiceStatus != expectedPendingCondition)
                {
                    string eventLogMessage = ServiceTools.GetEventLogError(ServiceType, startingTime, ApplicationType);
                    return new ErrorCode(false,
                        $"An error occurred while attempting to {(status == StatusChangeType.Start ? "start" : "stop")} the service: {ex.GetExceptionDetailsString(null)}{Environment.NewLine}{Environment.NewLine}{eventLogMessage}");
                }
            }
            return WaitForStatus(expectedPendingCondition, timeOutDuration);
        }

        /// <summary>
        /// A null timeout makes ServiceController.WaitForStatus block until the state is reached,
        /// with no limit.
        /// </summary>
        private ErrorCode WaitForStatus(ServiceControllerStatus expectedStatus, TimeSpan? timeOutDuration)
        {
            try
            {
                if (timeOutDuration != null)
                {
                    ServiceController.WaitForStatus(expectedStatus, timeOutDuration.Value);
                }
                else
                {
                    ServiceController.WaitForStatus(expectedStatus);
                }
                return new ErrorCode();
            }
            catch (Exception ex)
            {
                string eventLogMessage = string.Empty;
                if (timeOutDuration != null)
                {
                    // Looks back over the timeout plus five seconds; with a 10 second timeout,
                    // event log entries from the last 15 seconds are read.
                    DateTime startingTime = (DateTime.Now - timeOutDuration.Value).AddSeconds(-5);
                    eventLogMessage = ServiceTools.GetEventLogError(ServiceType, startingTime, ApplicationType);
                }
                return new ErrorCode($"Unable to change service status to {expectedStatus.ToString()} for the '{ServiceName}' service.{Environment.NewLine}{Environment.NewLine}{eventLogMessage}", ex);
            }
        }

        private ErrorCode Start()
        { 
            return Start(null);
        }

        private ErrorCode Start(TimeSpan? timeOutDuration)
        {
            return ChangeStatus(StatusChangeType.Start, timeOutDuration);
        }

        /// <summary>
        /// A graceful stop gets 5 seconds, then a further 5 second pause and a recheck, before the
        /// process is killed.
        /// </summary>
        private ErrorCode Stop()
        {
            var code = ChangeStatus(StatusChangeType.Stop, new TimeSpan(0, 0, 5));
            if (code.Success)
            {
                return code;
            }
            System.Threading.Thread.Sleep(5000);
            if (ServiceStatus == ServiceControllerStatus.Stopped)
            {
                return new ErrorCode();
            }
            return Kill();
        }

        private ErrorCode Restart()
        {
            var code = Stop();
            if (!code.Success)
            {
                return code;
            }
            // Start with no timeout, so a restart waits without limit for Running.
            return Start();
        }

        /// <summary>
        /// Terminates the service's process through WMI, falls back to taskkill, writes one event
        /// log entry, then waits up to 10 seconds for Stopped and returns the result of that wait.
        /// </summary>
        private ErrorCode Kill()
        {
            bool isSuccessful = false;
            StringBuilder logMsg = new StringBuilder(); // Log messages inside our own event log since most things get dumped into the Application event log
            string machineName = "127.0.0.1";
            try
            {
                logMsg.AppendLine($"Could not stop service.  Attempting to kill service: {this.ServiceName}");
                // Find the process
                string escapedServiceName = ServiceName.Replace("\\", "\\\\").Replace("'", "\\'");
                // LIKE with a trailing % matches every service whose name starts with this one;
                // for example, Svc also matches Svc2, so the exact comparison below keeps only
                // Svc.
                ManagementObjectSearcher procQuerySearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Service WHERE Name LIKE '" + escapedServiceName + "%'");
                procQuerySearcher.Scope = new ManagementScope(@"\\" + machineName + @"\root\CIMV2:Win32_Service");
                var procCollection = procQuerySearcher.Get();
                foreach (ManagementObject mo in procCollection)
                {
                    if (mo["Name"].ToType<string>().Equals(ServiceName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The service's hosting process, which is then looked up as a
                        // Win32_Process so it can be terminated.
                        uint processID = Convert.ToUInt32(mo["ProcessId"]);
                        ManagementObjectSearcher procQuerySearcher2 = new ManagementObjectSearcher("SELECT * FROM Win32_Process WHERE ProcessId = '" + processID.ToString() + "'");
                        procQuerySearcher2.Scope = new ManagementScope(@"\\" + machineName + @"\root\CIMV2:Win32_Process");
                        bool foundService = false;
                        foreach (ManagementObject moProcess in procQuerySearcher2.Get())
                        {
                            if (Convert.ToUInt32(moProcess["ProcessId"]) == processID)
                            {
                                foundService = true;
                                logMsg.AppendLine("Found Process, attempting to kill...");
                                ManagementBaseObject inParams = moProcess.GetMethodParameters("Terminate");
                                inParams["Reason"] = 0;
                                ManagementBaseObject outParams = moProcess.InvokeMethod("Terminate", inParams, null);
                                // A ReturnValue of 0 from Terminate means success; any other value
                                // goes to the fallback branch.
                                if (outParams["ReturnValue"].ToString() == "0")
                                {
                                    logMsg.AppendLine($"Successfully KILLED service '{this.ServiceName}'");
                                    isSuccessful = true;
                                    break;
                                }
                                else
                                {
                                    // Known codes get readable text; any other code is kept as its
                                    // bare number.
                                    string returnCode = outParams["ReturnValue"].ToString();
                                    if (outParams["ReturnValue"].ToString() == "0") { returnCode = "Successful completion (0)"; }
                                    else if (outParams["ReturnValue"].ToString() == "2") { returnCode = "Access denied (2)"; }
                                    else if (outParams["ReturnValue"].ToString() == "3") { returnCode = "Insufficient privilege (3)"; }
                                    else if (outParams["ReturnValue"].ToString() == "8") { returnCode = "Unknown failure (8)"; }
                                    else if (outParams["ReturnValue"].ToString() == "9") { returnCode = "Path not found (9)"; }
                                    else if (outParams["ReturnValue"].ToString() == "21") { returnCode = "Invalid parameter (21)"; }
                                    string failureMsg = $"Failed to kill service '{this.ServiceName}'.  Error: {returnCode}";
                                    logMsg.AppendLine(failureMsg);
                                    string allFailureMsgs = failureMsg;
                                    // Try using a different method
                                    ProcessStartInfo killStartInfo = new ProcessStartInfo("taskkill", $"/F /PID {processID}")
                                    {
                                        WindowStyle = ProcessWindowStyle.Hidden,
                                        CreateNoWindow = true,
                                        UseShellExecute = false,
                                        WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                                        RedirectStandardOutput = true,
                                        RedirectStandardError = true,
                                    };
                                    Process killProcess = Process.Start(killStartInfo);
                                    killProcess.WaitForExit();
                                    if (killProcess.ExitCode == 0)
                                    {
                                        logMsg.AppendLine($"Successfully KILLED using taskkill service '{this.ServiceName}'");
                                        isSuccessful = true;
                                        break;
                                    }
                                    else
                                    {
                                        string failureMsg2 = $"Failed to kill using taskkill service '{this.ServiceName}'.  Error: {killProcess.ExitCode.ToString()}";
                                        logMsg.AppendLine(failureMsg2);
                                        allFailureMsgs += failureMsg2;

                                        // Sends an email notice only when both kill methods fail,
                                        // and then stops trying this process.
                                        ServiceTools.TrySendEmail("TELSAVEL Error Restarting for New Dlls", "The service may need to be restarted manually for the new dlls to copy over properly. Error Message: " + allFailureMsgs);
                                        break;
                                    }
                                }
                            }
                        }
                        // Once the matching service's process has been handled, the remaining
                        // matches from the LIKE query are skipped.
                        if (foundService)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged but not rethrown, so the event log entry and the final
                // wait still run.
                logMsg.AppendLine($"Failed to kill service '{this.ServiceName}'.  Exception: {ex.GetExceptionDetailsString(null)}");
            }
            finally
            {
                // Runs whether the kill succeeds, fails or throws, so every attempt leaves one
                // event log entry. DllWatcher logs to its own source and every other type logs to
                // TelsavelService.
                EventLogSource eventLogSource = EventLogSource.TelsavelService;
                if (ServiceType == NORDEVEXServiceType.DllWatcher)
                {
                    eventLogSource = EventLogSource.DllWatcher;
                }
                EventLogEntryType entryType = EventLogEntryType.Information;
                if (!isSuccessful)
                {
                    entryType = EventLogEntryType.Error;
                }
                ServiceTools.WriteToEventLog(new EventLogItem(logMsg.ToString(), entryType, eventLogSource, null));
            }
            // The returned ErrorCode comes from this wait alone; isSuccessful only decides whether
            // the log entry is Information or Error.
            return WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 10));
        }
    }
}
