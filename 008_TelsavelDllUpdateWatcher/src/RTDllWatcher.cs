/*
 * Runs as a service that watches for new application DLLs and records when each application needs
 * a restart. On start it sets up remote logging, opens a WCF net.tcp endpoint for
 * TelsavelServiceController on ServerName:Port, then builds watchers from the settings DataSet. If
 * the RemoteSite row enables it, the watchers read from admin databases; otherwise one file
 * watcher covers per-application folders under DllLocation. Every watcher reports into
 * Watcher_OnNotifyRestartRequired, which flags the matching TELSAVELRestartMonitor. An optional
 * RemoteIpAddressMonitor writes changed dynamic IP addresses back into the saved settings.
 */
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;
using log4net;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Tools;
using Telsavel.ServiceController;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceProcess;

namespace Telsavel.DllUpdateWatcher
{
    public class RTDllWatcher : NORDEVEXServiceBase
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components = null;

        TelsavelServiceControllerHost serviceHost = null;

        public bool EnableDebugging { get; set; } = false;
        public string ServerName { get; private set; }
        public int Port { get; private set; }


        /// <summary>
        /// The general monitor is used when a restart notification carries no application type.
        /// </summary>
        public TELSAVELRestartMonitor TelsavelRestartMonitor { get; private set; }

        Dictionary<ApplicationType, TELSAVELRestartMonitor> _DictTELSAVELRestartMonitors = null;
        /// <summary>
        /// Built on first access with one monitor per supported application type. A type missing
        /// from this dictionary has its notifications dropped.
        /// </summary>
        public Dictionary<ApplicationType, TELSAVELRestartMonitor> DictTELSAVELRestartMonitors
        {
            get
            {
                if (_DictTELSAVELRestartMonitors == null)
                {
                    _DictTELSAVELRestartMonitors = new Dictionary<ApplicationType, TELSAVELRestartMonitor>();
                    foreach (var appType in DotNetApplicationSettingsManager.GetSupportedApplications())
                    {
                        var monitor = new TELSAVELRestartMonitor(appType);
                        _DictTELSAVELRestartMonitors[appType] = monitor;
                    }
                }
                return _DictTELSAVELRestartMonitors;
            }
        }
        /// <summary>
        /// Keyed by admin connection string and application id. It is created only in database
        /// mode, and OnStop sets it to null.
        /// </summary>
        public Dictionary<string, RTDatabaseWatcher> DBWatchers { get; private set; }
        /// <summary>
        /// Created only in file mode; it stays null when DLLs come from the admin database.
        /// </summary>
        public RTFileWatcher DllFileWatcher { get; private set; }
        public RemoteIpAddressMonitor IpAddressMonitor { get; private set; }



        /// <summary>
        /// Read from the first RemoteSite row. Returns an empty string when there is no DataSet or
        /// no row.
        /// </summary>
        public string DllLocation
        {
            get
            {
                if (DataSet != null && DataSet.RemoteSite.Rows.Count > 0)
                    return DataSet.RemoteSite[0]["DllLocation"].ToType<string>();
                return string.Empty;
            }
        }

        public bool DllsFromAdminDatabase
        {
            get
            {
                if (DataSet != null && DataSet.RemoteSite.Rows.Count > 0)
                    return DataSet.RemoteSite[0]["GetDLLsFromAdminDatabase"].ToType<bool>();
                return false;
            }
        }

        /// <summary>
        /// Gives false through GetRemoteSiteValue's default when the RemoteSite table has no rows.
        /// </summary>
        public bool NotifyOnDynamicIpAddressChange => this.GetRemoteSiteValue<bool>(this.DataSet.RemoteSite.NotifyOnDynamicIpAddressChangeColumn);

        /// <summary>
        /// Passes LogServer as the service type to the base class. The general restart monitor is
        /// built with a null application type.
        /// </summary>
        public RTDllWatcher(string serverName, int port)
            : base(Telsavel.Objects.Tools.NORDEVEXServiceType.LogServer)
        {
            this.TelsavelRestartMonitor = new TELSAVELRestartMonitor(null);
            this.ServerName = serverName;
            this.Port = port;
        }

        /// <summary>
        /// Calls OnStart directly with the given arguments, outside the service control manager.
        /// </summary>
        public void Start(params string[] args)
        {
            this.OnStart(args);
        }


        protected override ErrorCode OnStartService()
        {
            // Writes one message at each level, so the log shows which levels are enabled.
            log.Debug("Logging Debug Messages");
            log.Info("Logging Info Messages");
            log.Warn("Logging Warning Messages");
            log.Fatal("Logging Fatal Messages");

            if (log.IsDebugEnabled)
                log.Debug("OnStartService() Begin");

            //
            //  Configure the Remoted Endpoint manager for logging
            //
            try
            {
                // A remoting or plugin failure is only logged as a warning. Startup continues
                // without messages from remote loggers.
                RemotingConfiguration.Configure(System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);

                log4net.LogManager.GetRepository().PluginMap.Add(new log4net.Plugin.RemoteLoggingServerPlugin("LoggingSink"));
            }
            catch (Exception ex)
            {
                string msg = "Could not configure remoting logging. Messages from the Aggregator and Applications will not be shown.  Error: " + ex.Message;

                log.Warn(msg);
            }
            //
            //  Make sure we have a valid IP address
            //
            if (ServerName.IsNullOrEmpty())
            {
                var error = "Invalid IP address - please configure before starting the DLL Watcher service.";
                if (log.IsFatalEnabled)
                    log.Fatal(error);

                return new ErrorCode(false, error);
            }

            #region Create WCF Service

            var binding = new NetTcpBinding(SecurityMode.Message);

            // Responses are streamed while requests are buffered. Incoming messages may be up to
            // int.MaxValue bytes.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = 4096;
            binding.TransferMode = TransferMode.StreamedResponse;
            // This last assignment leaves the binding's security mode at None, whatever the
            // constructor argument was.
            binding.Security.Mode = SecurityMode.None;
            binding.Security.Message.ClientCredentialType = MessageCredentialType.None;
            binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Certificate;

            try
            {
                this.serviceHost = new TelsavelServiceControllerHost(typeof(TelsavelServiceController));
            }
            catch (Exception)
            {
                throw;
            }

            // This only changes ServiceDebugBehavior instances already on the host; none is added
            // here.
            if (EnableDebugging)
                foreach (var behavior in this.serviceHost.Description.Behaviors)
                {
                    if (behavior is ServiceDebugBehavior)
                        (behavior as ServiceDebugBehavior).IncludeExceptionDetailInFaults = true;
                }

            if (serviceHost != null)
            {
                var listenUri = string.Format("net.tcp://{0}:{1}", this.ServerName, this.Port);
                var endpoint = serviceHost.AddServiceEndpoint(typeof(ITelsavelServiceController), binding, listenUri);
                endpoint.Address = new EndpointAddress(new Uri(listenUri));
                serviceHost.Open();

                if (log.IsDebugEnabled)
                    log.Debug(string.Format("Dll Watcher Port Opened on Port {0}", this.Port));
            }

            #endregion Create WCF Service

            // Runs after the host is opened, so setup errors are returned while the endpoint stays
            // open.
            var setupError = SetupDllWatchers();

            if (log.IsInfoEnabled)
                log.Info("Dll Watcher Service Started");

            return setupError;
        }

        protected override void OnStop()
        {
            if (log.IsDebugEnabled)
                log.Debug("OnStop() begin");

            // The base stop runs first; the watchers, the IP monitor and the service host are
            // released after it.
            base.OnStop();

            if (this.DllFileWatcher != null)
            {
                this.DllFileWatcher.Dispose();
                this.DllFileWatcher = null;
            }

            if (this.IpAddressMonitor != null)
            {
                this.IpAddressMonitor.Dispose();
                this.IpAddressMonitor = null;
            }

            if (this.DBWatchers != null)
            {
                this.DBWatchers.Clear();
                this.DBWatchers = null;
            }

            if (this.serviceHost != null)
                this.serviceHost.Close();

            if (log.IsDebugEnabled)
                log.Debug("OnStop() end");
            if (log.IsInfoEnabled)
                log.Info("Dll Watcher Service Stopped");
        }

        /// <summary>
        /// Chooses database or file mode once, from DllsFromAdminDatabase. It then walks each unit
        /// in the DataSet and sets up one watcher per used application.
        /// </summary>
        private ErrorCode SetupDllWatchers()
        {
            if (log.IsDebugEnabled)
                log.Debug("Setting up dll watchers");

            if (this.DllsFromAdminDatabase)
            {
                this.DBWatchers = new Dictionary<string, RTDatabaseWatcher>();
            }
            else
            {
                this.DllFileWatcher = new RTFileWatcher(this.DllLocation);
                this.DllFileWatcher.OnNotifyRestartRequired += new NotifyRestartRequired(Watcher_OnNotifyRestartRequired);
            }
            //
            //  Set up the remote IP address monitoring object
            //
            bool monitorRemoteIpAddress = NotifyOnDynamicIpAddressChange;

            // The dynamic IP address column seeds the monitor with its starting value.
            if (monitorRemoteIpAddress)
                this.IpAddressMonitor = new RemoteIpAddressMonitor(this.GetRemoteSiteValue<string>(this.DataSet.RemoteSite.DynamicIpAddressColumn));
            //
            //  as we loop through the unit/app settings, we only want to start up monitoring for unit/app combos that
            //  are actually in use
            //
            var setupError = new ErrorCode();
            // Units are matched to SiteInformation by UnitName. A unit with no match there is
            // skipped entirely.
            foreach (DotNetApplicationSettings.UnitRow unitRow in this.DataSet.Unit)
            {
                var ui = SiteInformation.UnitInfo.Values.Where(u => u.UnitName == unitRow.UnitName).FirstOrDefault();
                if (ui != null)
                {
                    bool appMonitored = false;

                    foreach (DotNetApplicationSettings.ApplicationSettingsRow appsRow in unitRow.GetApplicationSettingsRows())
                    {
                        var appType = (ApplicationType)appsRow.ApplicationId;

                        // Unknown application ids, and applications the site does not use, get no
                        // watcher.
                        if (!appType.Equals(MelveTor.ApplicationType.Unknown) && SiteInformation.IsApplicationUsed(appType))
                        {
                            appMonitored = true;

                            try
                            {
                                if (this.DllsFromAdminDatabase)
                                    SetupApplicationDbWatcher(appType, ui);
                                else
                                    SetupApplicationDllWatcher(appType);
                            }
                            catch (Exception ex)
                            {
                                // Each failure is caught and added to setupError, so one bad
                                // application does not stop setup of the others.
                                var msg = string.Format("An error occurred while attempting to setup a DLL watcher for Unit '{0}' Application '{1}'", unitRow.UnitName, ApplicationTypeStrings.GetString(appType));
                                if (log.IsWarnEnabled)
                                    log.Warn(msg);
                                setupError.CombineErrorCode(new ErrorCode(msg, ex));
                            }
                        }
                    }
                    // A unit is added for IP monitoring only if at least one of its applications
                    // was monitored.
                    if (appMonitored && monitorRemoteIpAddress)
                        this.IpAddressMonitor.AddUnit(ui.UnitName);
                }
            }

            if (monitorRemoteIpAddress)
            {
                // The handler is attached and the monitor started only after every unit has been
                // added.
                this.IpAddressMonitor.RemoteIpAddressChanged += IpAddressMonitor_RemoteIpAddressChanged;
                this.IpAddressMonitor.Start();
            }

            if (log.IsDebugEnabled)
                log.Debug("Dll watchers setup complete");
            return setupError;
        }

        /// <summary>
        /// This method establishes monitoring based on the Admin database items
        /// </summary>
        private void SetupApplicationDbWatcher(ApplicationType appType, UnitInformation unitInfo)
        {
            // Returns without a watcher when the unit has no information or no admin connection
            // for this application.
            if (unitInfo.GetUnitApplicationInformation(appType) == null)
                return;

            var dbInfo = unitInfo.GetUnitApplicationInformation(appType).AdminConnectionInformation;

            if (dbInfo == null)
                return;

            // For example, connection string "cs" and application id 3 give "cs::3". Units sharing
            // one admin database and application therefore share a single watcher.
            var key = $"{dbInfo.ConnectionString}::{(int)appType}";

            if (this.DBWatchers.ContainsKey(key))
                return;

            var watcher = new RTDatabaseWatcher(dbInfo, appType);

            watcher.OnNotifyRestartRequired += new NotifyRestartRequired(Watcher_OnNotifyRestartRequired);

            this.DBWatchers.Add(key, watcher);
        }

        /// <summary>
        /// This method establishes monitoring based on the file system
        /// </summary> 
        private void SetupApplicationDllWatcher(ApplicationType appType)
        {
            // For example, a DllLocation of "C:\Dlls" and an application string "App" give
            // "C:\Dlls\App". A path already registered returns early, so each folder maps to one
            // application type.
            var dllPath = Path.Combine(this.DllLocation, ApplicationTypeStrings.GetString(appType));
            if (DllFileWatcher.DirectoriesToWatch.Contains(dllPath))
                return;

            DllFileWatcher.DirectoriesToWatch.Add(dllPath);
            DllFileWatcher.DictDirectoryToApplicationType[dllPath] = appType;

            if (log.IsDebugEnabled)
                log.Debug(string.Format("Dll watcher being set on {0} for {1}", dllPath, appType.ToString()));

            // A missing folder stays registered. Only a warning is logged and written to the event
            // log.
            if (Directory.Exists(dllPath))
                return;

            //
            //  Log a warning if the directory doesn't exist
            //
            var msg = "Warning: Could not find dll location '" + dllPath + "'.  A file watcher was still established on this folder.";
            if (log.IsWarnEnabled)
                log.Warn(msg);
            ServiceTools.WriteToEventLog(new EventLogItem(msg, EventLogEntryType.Warning, EventLogSource.RTMonitor, null));
        }

        /// <summary>
        /// Returns getDefault(), or default(T) when none is given, if there is no DataSet or no
        /// RemoteSite row. Otherwise it converts the column value of the first row.
        /// </summary>
        private T GetRemoteSiteValue<T>(DataColumn column, Func<T> getDefault = null)
        {
            if (this.DataSet == null || this.DataSet.RemoteSite.Rows.Count <= 0)
                return getDefault is null ? default(T) : getDefault();

            return this.DataSet.RemoteSite[0][column].ToType<T>();
        }

        /// <summary>
        /// The handler only records state on the monitor: the Restart flag, the time and the DLL
        /// path. It does not restart anything itself.
        /// </summary>
        private void Watcher_OnNotifyRestartRequired(string dll_path, ApplicationType? applicationType)
        {
            if (log.IsInfoEnabled)
                log.Info($"Restart required notification.  dll path: {dll_path} appType: {(applicationType.HasValue ? ApplicationTypeStrings.GetString(applicationType.Value) : "NULL")}");

            TELSAVELRestartMonitor monitor = null;

            // A null application type goes to the general monitor. A type with no entry in
            // DictTELSAVELRestartMonitors is ignored.
            if (!applicationType.HasValue)
                monitor = this.TelsavelRestartMonitor;
            else if (!this.DictTELSAVELRestartMonitors.ContainsKey(applicationType.Value))
                return;
            else
                monitor = this.DictTELSAVELRestartMonitors[applicationType.Value];

            if (monitor == null)
                return;

            monitor.Restart = true;
            monitor.LastDllUpdate = DateTime.Now;
            monitor.DllPath = dll_path;
        }

        private void IpAddressMonitor_RemoteIpAddressChanged(object sender, RemoteIpAddressChangedEventArgs e)
        {
            if (this.DataSet.RemoteSite.Count <= 0)
                return;

            // The new address is cut to the column's MaxLength before storing. AcceptChanges runs
            // before the settings manager saves.
            this.DataSet.RemoteSite[0].DynamicIpAddress = e.NewIpAddress.SafeSubstring(this.DataSet.RemoteSite.DynamicIpAddressColumn.MaxLength);
            this.DataSet.AcceptChanges();

            this.SettingsManager.Save();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
