using System;
using System.Data;
using System.Diagnostics;
using System.ServiceProcess;
using System.Reflection;
using log4net;
using MelveTor;
using MelveTor.Tools.Email;
using MelveTor.Tools;
using System.ServiceModel;
using Telsavel.Objects.Tools;
using Telsavel.Objects.PluginManager;
using Telsavel.Objects.DataSets;

namespace Telsavel.Objects
{
    /// <summary>
    /// Abstract base for the Windows services. Derived services supply OnStartService and may
    /// override OnLoadSettings; settings are loaded before OnStartService runs.
    /// </summary>
    public abstract class NORDEVEXServiceBase : System.ServiceProcess.ServiceBase
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Represents the Application Type this Service will process if this Service has been limited to only handling one Application Type.
        /// </summary>
        public ApplicationType? ApplicationType { get; private set; }

        /// <summary>
        /// Represents the Service Type for this Service.
        /// </summary>
        public NORDEVEXServiceType ServiceType { get; private set; }

        /// <summary>
        /// Site information, settings manager and settings data set are created lazily on first
        /// access. Site information is kept for the life of the service; the other two are built
        /// again after a stop.
        /// </summary>
        private SiteInformation _SiteInformation = null;

        /// <summary>
        /// Gets the SiteInformation.
        /// </summary>
        public SiteInformation SiteInformation
        {
            get
            {
                if (_SiteInformation == null)
                    _SiteInformation = new SiteInformation();
                return _SiteInformation;
            }
        }

        private DotNetApplicationSettingsManager _SettingsManager = null;

        /// <summary>
        /// Gets the SettingsManager.
        /// </summary>
        public DotNetApplicationSettingsManager SettingsManager
        {
            get
            {
                if (_SettingsManager == null)
                    _SettingsManager = new DotNetApplicationSettingsManager(this.DataSet);
                return _SettingsManager;
            }
        }

        private Telsavel.Objects.DataSets.DotNetApplicationSettings _DataSet = null;

        /// <summary>
        /// Gets the DataSet.
        /// </summary>
        public Telsavel.Objects.DataSets.DotNetApplicationSettings DataSet
        {
            get
            {
                if (_DataSet == null)
                    _DataSet = new Telsavel.Objects.DataSets.DotNetApplicationSettings();
                return _DataSet;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceType">The type of Service being started.</param>
        /// <param name="appType">Optional.  If ommitted, then this Service will handle requests for all applications.  If set, then
        /// the Service
        /// is being 'limited' to only handling requests for the specified Application Type.</param>
        public NORDEVEXServiceBase(NORDEVEXServiceType serviceType, ApplicationType? appType = null)
        {
            this.ServiceType = serviceType;
            this.ServiceName = ServiceTools.GetServiceName(this.ServiceType, appType, false, true);
            this.ApplicationType = appType;
            // The event log source depends on both the service type and the optional application
            // type, so each limited instance logs under its own source.
            this.EventLog.Source = ServiceTools.GetServiceEventLogName(this.ServiceType, appType);
        }

        protected override void OnStart(string[] args)
        {
            // Settings load first, then the derived start logic. A startup error throws out of
            // OnStart, so the service never reaches OnStartService after a failed settings load.
            base.OnStart(args);

            ErrorCode warning = new ErrorCode();
            ErrorCode loadSettingsResult = this.LoadSettings(out warning);
            if (!loadSettingsResult.Success)
            {
                this.HandleStartupError(loadSettingsResult);
            }
            // Warnings are reported but do not stop startup; they are checked only after errors,
            // so a failed load throws before its warning is sent.
            if (!warning.Success)
            {
                this.HandleStartupWarning(warning);
            }

            ErrorCode onStartResult = this.OnStartService();
            if (!onStartResult.Success)
            {
                this.HandleStartupError(onStartResult);
            }
        }
        protected abstract ErrorCode OnStartService();

        /// <summary>
        /// Disposes the data set and clears it and the settings manager that holds it, so a later
        /// restart builds fresh ones through their getters. If the data set was never created,
        /// _DataSet is still null here.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            this._DataSet.Dispose();
            this._DataSet = null;
            this._SettingsManager = null;
        }

        /// <summary>
        /// Hook for derived services to load their own settings. The default reports success with
        /// no warning.
        /// </summary>
        protected virtual ErrorCode OnLoadSettings(out ErrorCode warning)
        {
            warning = new ErrorCode();
            return new ErrorCode();
        }

        protected void OnTrySendEmail(String subject, String body)
        {
            ServiceTools.TrySendEmail(subject, body);
        }

        /// <summary>
        /// Order matters: the unit settings file fills the shared data set, and SiteInformation
        /// then reads from that same data set. The derived hook runs last and is the only step that
        /// can set a warning.
        /// </summary>
        protected ErrorCode LoadSettings(out ErrorCode warning)
        {
            warning = new ErrorCode();

            ErrorCode loadResult = this.SettingsManager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);
            if (!loadResult.Success)
            {
                // Only the settings file failure is logged here; a SiteInformation failure is
                // returned without its own log entry and is logged by HandleStartupError.
                if (log.IsErrorEnabled)
                    log.Error("Failed to load Site Information Settings.  Error:" + loadResult.Message);
                return loadResult;
            }

            loadResult = this.SiteInformation.Load(this.DataSet);
            if (!loadResult.Success)
                return loadResult;

            return this.OnLoadSettings(out warning);
        }

        /// <summary>
        /// Used to handle a Startup Error
        /// </summary>
        void HandleStartupError(ErrorCode error)
        {
            string subject = string.Format("{0} Startup Error", this.ServiceName);
            // The combined error text has its separators turned into HTML line breaks for the
            // e-mail body. The same text is used for the log and the exception message.
            string message = string.Format("Starting up the {0} failed at {1:MM/dd/yyyy hh:mm tt} with the following error(s):\n\r\n\r{2}", this.ServiceName, DateTime.Now, error.GetCombinedErrorString().Replace("/n", "/r").Replace("/r/r", "/r").Replace("/r", "<br>"));
            if (log.IsErrorEnabled)
                log.Error(message);
            this.OnTrySendEmail(subject, message);
            throw new Exception(message);
        }

        /// <summary>
        /// Used to log a startup warning.
        /// </summary>
        /// <param name="warning"></param>
        void HandleStartupWarning(ErrorCode warning)
        {
            string subject = string.Format("{0} Startup Warning", this.ServiceName);
            string message = string.Format("Starting up the {0} generated the following warning(s) at {1:MM/dd/yyyy hh:mm tt}:\n\r\n\r{2}", this.ServiceName, DateTime.Now, warning.GetCombinedErrorString().Replace("/n", "/r").Replace("/r/r", "/r").Replace("/r", "<br>"));
            this.OnTrySendEmail(subject, message);
            ServiceTools.WriteToEventLog(new EventLogItem(warning, this.EventLogSource, this.ApplicationType));
        }

        /// <summary>
        /// Gets the Event Log Source for this Service.
        /// </summary>
        public EventLogSource EventLogSource
        {
            get
            {
                // Only the TelsavelService type maps to its own source; every other service type logs
                // as DllWatcher.
                if (this.ServiceType == global::Telsavel.Objects.Tools.NORDEVEXServiceType.TelsavelService)
                    return Tools.EventLogSource.TelsavelService;
                return Tools.EventLogSource.DllWatcher;
            }
        }
    }
}
