/*
 * Builds and holds the per-application plugin managers for a site, using the site information
 * loaded from an application settings data set. Load must run first. It loads SiteInformation,
 * picks the applications to serve and initializes a plugin manager for each. Outside hosted mode
 * it also asks each enabled unit to verify or update its schema, and it splits failures into a
 * returned error (plugin start-up) and a warning (schema). UpdateSchemaForApplications later runs
 * schema updates for one unit in hosted mode, creating and storing any plugin manager still
 * missing from Applications, while Reload only refreshes the unit information inside
 * SiteInformation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelveTor;
using log4net;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.PluginManager;
using Telsavel.Objects.Threading;
using Telsavel.Objects.Tools;

namespace Telsavel.Objects
{
    public class ApplicationManager
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Load treats three states differently: null serves every application the site uses,
        /// ApplicationType.None registers those applications with no plugin manager yet, and any
        /// other value serves only that one application.
        /// </summary>
        private ApplicationType? _LimitToApplicationType = null;

        /// <summary>
        /// When this property is non-null, this Class will limit it's usage to only the specified Application.  This
        /// means when it's populating Threads, and reloading, it will only deal with the specified Application.
        /// </summary>
        public ApplicationType? LimitToApplicationType
        {
            get
            {
                return this._LimitToApplicationType;
            }
            set
            {
                if(this._LimitToApplicationType == value)
                    return;
                this._LimitToApplicationType = value;
            }
        }

        /// <summary>
        /// Created with the manager and filled by Load or Reload; plugin managers are given this
        /// same instance, so they work from the units it holds.
        /// </summary>
        private SiteInformation _SiteInformation = new SiteInformation();
        public SiteInformation SiteInformation
        {
            get
            {
                return this._SiteInformation;
            }
        }

        private TelsavelEmailSettings _EmailSettings = new TelsavelEmailSettings();

        /// <summary>
        /// Stays null until Load runs; a key whose value is null means the application is
        /// registered but its plugin manager hasn't been created yet.
        /// </summary>
        private ThreadSafeDictionary<ApplicationType, ApplicationPluginManager> _Applications;
        public ThreadSafeDictionary<ApplicationType, ApplicationPluginManager> Applications
        {
            get
            {
                return this._Applications;
            }
        }

        /// <summary>
        /// In hosted mode every supported application is taken whether or not the site uses it,
        /// Load skips schema checks, and UpdateSchemaForApplications only does work in this mode.
        /// </summary>
        public bool IsForBralanorHosted { get; private set; }

        public TelsavelEmailSettings EmailSettings
        {
            get
            {
                return this._EmailSettings;
            }
        }

        public ApplicationManager(bool isForBralanorHosted)
        {
            this.IsForBralanorHosted = isForBralanorHosted;
        }

        /// <summary>
        /// Unlike Load, this leaves Applications and its plugin managers as they are.
        /// </summary>
        public ErrorCode Reload(DotNetApplicationSettings dataSet)
        {
            return this._SiteInformation.ReloadUnitInformation(dataSet);
        }

        /// <summary>
        /// Loads data for this Manager.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="warning"></param>
        /// <returns></returns>
        public ErrorCode Load(DotNetApplicationSettings dataSet, out ErrorCode warning)
        {
            // Assigned before any early return so the out parameter is always set; when site
            // loading fails the caller gets this default warning along with the site error.
            warning = new ErrorCode();
            ErrorCode siteLoadResult = this._SiteInformation.Load(dataSet);
            if (!siteLoadResult.Success)
            {
                if (log.IsErrorEnabled)
                    log.Error("Could not load SiteInformation: " + siteLoadResult.MainErrorMessage);
                return siteLoadResult;
            }

            //Make threadsafe dictionaries.  One to hold application names and their plugin managers, and the others will
            //hold application names and any errors we get as we load the application data.
            this._Applications = new ThreadSafeDictionary<ApplicationType, ApplicationPluginManager>();
            // Plugin start-up failures go here and become the returned error, while schema
            // failures go to schemaResults and become the warning, so a schema problem alone does
            // not fail Load.
            ThreadSafeDictionary<ApplicationType, ErrorCode> loadResults = new ThreadSafeDictionary<ApplicationType, ErrorCode>();
            ThreadSafeDictionary<ApplicationType, ErrorCode> schemaResults = new ThreadSafeDictionary<ApplicationType, ErrorCode>();

            var supportedApplications = DotNetApplicationSettingsManager.GetSupportedApplications();

            // A null limit compares unequal to None here, so it takes the else branch, which then
            // selects every used application.
            if (this.LimitToApplicationType == ApplicationType.None)
            {
                foreach (ApplicationType appName in supportedApplications)
                {
                    if (this.SiteInformation.IsApplicationUsed(appName) || this.IsForBralanorHosted)
                    {
                        // Only placeholders are stored in this branch; UpdateSchemaForApplications
                        // replaces a null entry with an initialized plugin manager the first time
                        // a unit needs that application.
                        this._Applications.Add(appName, null);
                    }
                }
            }
            else
            {
                List<ApplicationType> importantApps = new List<ApplicationType>();
                // A specific limit puts just that one application in the list, even if the site
                // does not mark it as used; a null limit falls through to the usage filter below.
                if (this.LimitToApplicationType != null && this.LimitToApplicationType != ApplicationType.None)
                    importantApps.Add((ApplicationType)this.LimitToApplicationType);
                else
                {
                    importantApps.AddRange(supportedApplications.Where((appType) =>
                    {
                        return this.SiteInformation.IsApplicationUsed(appType) || this.IsForBralanorHosted;
                    }));
                }

                foreach (ApplicationType appType in importantApps)
                {
                    BAssemblyInfo assemblyInfo = DotNetApplicationSettingsManager.GetIsCommandHandlerTypeInformation(appType);
                    ApplicationPluginManager pluginManager = new ApplicationPluginManager(appType, assemblyInfo.AssemblyName, assemblyInfo.IsCommandHandlerType, this.SiteInformation);
                    // An application whose manager fails to start is recorded in loadResults and
                    // left out of Applications; one that starts but reports DisableApplication is
                    // also left out, with no error recorded.
                    ErrorCode initError = pluginManager.Initialize(true);
                    if (!initError.Success)
                    {
                        loadResults.Add(appType, initError);
                    }
                    else if (!pluginManager.DisableApplication)
                    {
                        if (!this.IsForBralanorHosted)
                        {
                            // The manager is added to Applications even when schema verification
                            // fails, so the application stays available and the failure shows up
                            // only in the warning.
                            ErrorCode schemaError = this.VerifySchemaForApplication(pluginManager);
                            if (!schemaError.Success)
                            {
                                schemaResults.Add(appType, schemaError);
                            }
                        }
                        this._Applications.Add(appType, pluginManager);
                    }

                }
            }

            ErrorCode loadResult = new ErrorCode();
            // Starts from a default ErrorCode and folds every recorded error into it with
            // CombineErrorCode; with no entries the default is returned unchanged.
            loadResults.Values.ToList().ForEach((loadError) =>
            {
                loadResult.CombineErrorCode(loadError);
            });

            ErrorCode loadWarningResult = new ErrorCode();
            schemaResults.Values.ToList().ForEach((loadError) =>
            {
                loadWarningResult.CombineErrorCode(loadError);
            });
            warning = loadWarningResult;

            return loadResult;
        }

        /// <summary>
        /// Walks every unit in SiteInformation, skipping disabled units and units with no
        /// information for this plugin's application, and runs one schema function per remaining
        /// unit through the plugin manager. Each failure is wrapped in a message naming the unit
        /// and application and merged into the result, which starts as success and is returned once
        /// all units have been tried.
        /// </summary>
        private ErrorCode VerifySchemaForApplication(ApplicationPluginManager pluginManager)
        {
            // Loop through all units in Site Information, verify application schema for each unit.
            ErrorCode verificationResult = new ErrorCode(true);
            foreach (string unit in this.SiteInformation.UnitInfo.Keys)
            {
                UnitInformation currentUnitInfo = null;
                // Keys are read first and each value is fetched by TryGetValue, so a unit missing
                // at lookup time is skipped instead of throwing.
                if (this.SiteInformation.UnitInfo.TryGetValue(unit, out currentUnitInfo))
                {
                    if (!currentUnitInfo.Disabled)
                    {
                        if (currentUnitInfo.GetUnitApplicationInformation(pluginManager.ApplicationType) != null)
                        {
                            int funcId = (int)BaseFunctionType.VerifySchemaVersion;
                            // Units flagged UpdateSchemaIfNeeded get PerformSchemaUpdate; all
                            // others only get VerifySchemaVersion.
                            if (currentUnitInfo.UpdateSchemaIfNeeded)
                                funcId = (int)BaseFunctionType.PerformSchemaUpdate;

                            string message = "Schema checking for unit '" + unit + "', application '" + ApplicationTypeStrings.GetString(pluginManager.ApplicationType) + "' ";

                            string unitInstance = unit;
                            // The unit ID is appended after a comma unless it is empty or already
                            // part of the unit key; for example unit "North" with ID "42" becomes
                            // "North,42", while unit "North42" with ID "42" stays "North42".
                            if (!currentUnitInfo.BralanorOnlineUnitID.IsNullOrEmpty() && !unit.Contains(currentUnitInfo.BralanorOnlineUnitID))
                                unitInstance = unitInstance + "," + currentUnitInfo.BralanorOnlineUnitID;

                            TelsavelResponse response = pluginManager.Execute(unitInstance, funcId, string.Empty, null);
                            if (!response.ErrorCode.Success)
                            {
                                string alertMessage = message + " failed.  This Unit has been disabled until the schema can be updated.";
                                ErrorCode error = new ErrorCode(false, alertMessage).CombineErrorCode(response.ErrorCode);
                                verificationResult.CombineErrorCode(error);

                                // Only update failures are logged and written to the event log
                                // here; verify-only failures reach the caller just through the
                                // returned result.
                                if (currentUnitInfo.UpdateSchemaIfNeeded)
                                {
                                    if (log.IsErrorEnabled)
                                        log.Error(error.MainErrorMessage);

                                    ServiceTools.WriteToEventLog(new EventLogItem(error, EventLogSource.TelsavelService));
                                }
                            }
                        }
                    }
                }
            }
            return verificationResult;
        }

        /// <summary>
        /// Used to update the schema for each application associated with the requested unit.
        /// </summary>
        /// <param name="unitInformation"></param>
        /// <returns></returns>
        public ErrorCode UpdateSchemaForApplications(UnitInformation unitInformation)
        {
            // Starts as success, so a unit with no matching applications, or a call made outside
            // hosted mode, returns success.
            ErrorCode verificationResult = new ErrorCode(true);
            if (!this.IsForBralanorHosted)
            {
                if (log.IsErrorEnabled)
                    log.Error("This method should only be used for BRALANOR Hosted data.");
                return verificationResult;
            }

            if(log.IsDebugEnabled)
                log.Debug("Started UpdateSchemaForApplications");
            try
            {
                // Iterates a copy of the keys because the loop may remove and re-add entries in
                // Applications.
                foreach (ApplicationType appType in this.Applications.Keys.ToArray())
                {
                    // Only applications this unit has information for are updated.
                    if (unitInformation.GetUnitApplicationInformation(appType) != null)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug(String.Format("Getting/Creating Plugin Manager for {0}", appType.ToString()));
                        ApplicationPluginManager applicationManager = null;
                        if (this.Applications.ContainsKey(appType))
                            applicationManager = this.Applications[appType];

                        if (applicationManager == null)
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("Creating Plugin Manager");
                            //If we don't have a Plugin for the requested Application Type, attempt to create one.
                            BAssemblyInfo assemblyInfo = DotNetApplicationSettingsManager.GetIsCommandHandlerTypeInformation(appType);
                            applicationManager = new ApplicationPluginManager(appType, assemblyInfo.AssemblyName, assemblyInfo.IsCommandHandlerType, this.SiteInformation);
                            // If initialization fails the application is skipped with only a debug
                            // log, and nothing about it is added to the returned result.
                            ErrorCode error = applicationManager.Initialize(false);
                            if (!error.Success)
                            {
                                if (log.IsDebugEnabled)
                                    log.Debug($"Error initializing plugin for {appType.ToString()}.  Error: {error.Message}");
                                continue;
                            }
                            else
                            {
                                // Removing before adding replaces the null placeholder stored
                                // under this key.
                                this._Applications.Remove(appType);
                                this._Applications.Add(appType, applicationManager);
                            }
                        }
                        if (applicationManager == null)
                        {
                            if (log.IsDebugEnabled)
                                log.Debug(String.Format("Plugin Manager is null for {0}", appType.ToString()));
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                                log.Debug(String.Format("Starting Schema Update for {0}", appType.ToString()));
                            String unitInstance = unitInformation.UnitName;
                            // Same unit-instance rule as VerifySchemaForApplication, except that
                            // when no ID is appended the text ", Unknown Unit Id" is added
                            // instead; for example unit "North" with an empty ID becomes "North,
                            // Unknown Unit Id".
                            if (!unitInformation.BralanorOnlineUnitID.IsNullOrEmpty() && !unitInstance.Contains(unitInformation.BralanorOnlineUnitID))
                                unitInstance = unitInstance + "," + unitInformation.BralanorOnlineUnitID;
                            else
                                unitInstance += ", Unknown Unit Id";
                            TelsavelResponse response = applicationManager.Execute(unitInstance, (int)BaseFunctionType.PerformSchemaUpdate, string.Empty, null);
                            if (response.ErrorCode.Success)
                            {
                                if(log.IsInfoEnabled)
                                    log.Info(String.Format("Schema Update Successful for {0}", appType.ToString()));
                            }
                            else
                            {
                                // Each failure is wrapped with the unit instance and application
                                // name and combined into the result, and the loop moves on to the
                                // next application.
                                verificationResult.CombineErrorCode(new ErrorCode(false, "Schema update for unit '" + unitInstance + "', application '" + ApplicationTypeStrings.GetString(appType) + "' failed.").CombineErrorCode(response.ErrorCode));
                                if(log.IsErrorEnabled)
                                    log.Error(String.Format("Schema Update Error for {0}: {1}", appType.ToString(), response.ErrorCode.Message));
                            }

                        }
                    }
                }
            }
            catch(Exception ex)
            {
                if(log.IsErrorEnabled)
                    log.Error("Error Updating Schema: " + ex.Message);
                // An exception anywhere in the loop ends it and returns only this exception-based
                // error, so failures already combined into verificationResult are not returned.
                return new ErrorCode("Error Updating Schema", ex);
            }
            return verificationResult;
        }
    }
}
