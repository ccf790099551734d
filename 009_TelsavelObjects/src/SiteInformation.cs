/*
 * Holds one installation's configuration, built from a DotNetApplicationSettings data set: a local
 * DLL directory and an optional debug override path for each application type, and a
 * UnitInformation for each unit, keyed by unit name and NORDEVEX id. Load is the main entry point.
 * It records the data set and rebuilds the path maps before it builds the units, because each
 * UnitInformation asks GetApplicationDLLPath for its license directory while it loads.
 * ReloadUnitInformation later merges freshly built units into the existing map and leaves the
 * paths alone. The remaining methods find a unit through GetUnit and read connection, license or
 * application data from it, or flatten that data into a key/value map.
 */
using MelveTor.Licensing;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Threading;
using Telsavel.Objects.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Text;

namespace Telsavel.Objects
{
    /// <summary>
    /// This class is designed to be instantiated in the services and web service applications.
    /// 
    /// This class contains information about an instance of the BRALANOR Knowledge Connect applications that are running on the service or website.
    /// 
    /// </summary>
    public class SiteInformation : MarshalByRefObject
    {

        #region Private Members
        /// <summary>
        /// This object holds references to each site and application information that this installation uses.
        /// </summary>

        private DotNetApplicationSettings _DataSet;

        /// <summary>
        /// This represents application overrides for developers to work on code on a local copy of the code base and retrieve data from specific units.
        /// </summary>
        private Dictionary<ApplicationType, string> _DictDebugDLLsPath = new Dictionary<ApplicationType, string>();
        /// <summary>
        /// This object holds information about which applications are supposed to use the overridden debug paths
        /// </summary>
        private Dictionary<ApplicationType, bool> dictUsingDebugPaths = new Dictionary<ApplicationType, bool>();
        #endregion Private Members
        /// <summary>
        /// Maps each application type to its local DLL directory, which always ends in a directory
        /// separator; LoadApplicationPaths fills it and every Load clears it first.
        /// </summary>
        private readonly Dictionary<ApplicationType, string> _DictDLLsPath = new Dictionary<ApplicationType, string>();
        /// <summary>
        /// Keys have the form "UnitName,NORDEVEXUnitId". Load replaces this reference with a new
        /// dictionary, while ReloadUnitInformation merges into the existing one.
        /// </summary>
        private ThreadSafeDictionary<string, UnitInformation> _UnitInfo = new ThreadSafeDictionary<string, UnitInformation>();

        private Dictionary<ApplicationType, string> DictDLLsPath
        {
            get { return _DictDLLsPath; }
        }

        public ThreadSafeDictionary<string, UnitInformation> UnitInfo
        {
            get { return _UnitInfo; }
        }

        public DotNetApplicationSettings DataSet
        {
            get { return _DataSet; }
        }


        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SiteInformation()
        {

        }
        #endregion Constructors
        /// <summary>
        /// A null lease gives this remoted object an unlimited lifetime, so it is not disconnected
        /// once the default remoting lease expires.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Builds a complete new unit set first; if any unit fails to load, that error is returned
        /// and the current units are left as they are.
        /// </summary>
        public ErrorCode ReloadUnitInformation(DotNetApplicationSettings dataSet)
        {
            var unitInfo = new ThreadSafeDictionary<string, UnitInformation>();
            var ec = LoadUnitInformation(dataSet, out unitInfo);
            if (!ec.Success)
                return ec;

            try
            {
                // Each new unit is merged by key with MergeSafe, so units missing from the new
                // data set are not removed here, and neither DataSet nor the DLL paths are
                // refreshed.
                foreach (var key in unitInfo.Keys)
                {
                    var info = unitInfo[key];
                    UnitInfo.MergeSafe(key, info);
                }
            }
            catch (Exception ex)
            {
                // An exception partway through can leave some keys merged and others not.
                return new ErrorCode(ex);
            }

            return ec;
        }

        public ErrorCode Load(DotNetApplicationSettings dataSet)
        {
            _DataSet = dataSet;

            // Only the two path maps are cleared; dictUsingDebugPaths survives, so a flag set to
            // true by an earlier Load stays true, and IsUsingDebugDLLPath still needs a debug path
            // recorded by the current load.
            _DictDebugDLLsPath.Clear();
            DictDLLsPath.Clear();
            // This must run before LoadUnitInformation, because UnitInformation.Load reads
            // GetApplicationDLLPath for each license path, and without this step that method
            // returns an empty string.
            LoadApplicationPaths(dataSet);

            _UnitInfo.Clear();
            var units = new ThreadSafeDictionary<string, UnitInformation>();
            var ec = LoadUnitInformation(dataSet, out units);
            // The new set is assigned even when ec reports a failure, so after an error _UnitInfo
            // holds only the units read before the failing row.
            _UnitInfo = units;

            return ec;
        }

        /// <summary>
        /// For each application settings row, this records whether the debug override applies and
        /// makes sure the local DLL directory tree exists.
        /// </summary>
        private void LoadApplicationPaths(DotNetApplicationSettings dataSet)
        {
            foreach (var setting in dataSet.ApplicationSettings)
            {
                var appType = (ApplicationType)setting.ApplicationId;

                // The override counts only when the flag equals 1 and a path is present. The OR on
                // the next line means a later row for the same application type cannot switch it
                // off: a row with flag 1 followed by one with flag 0 leaves it true.
                var usingDebugPaths = setting.UseOverrideDebugDLLsPath == 1 && !string.IsNullOrEmpty(setting.DebugDLLsPath);
                dictUsingDebugPaths[appType] = usingDebugPaths || (dictUsingDebugPaths.ContainsKey(appType) && dictUsingDebugPaths[appType]);
                if (usingDebugPaths)
                {
                    _DictDebugDLLsPath[appType] = setting.DebugDLLsPath;
                }

                #region DLL Path

                //Path to the DLLs.
                var dllDir = AppDomain.CurrentDomain.BaseDirectory;
                // Each level is created when it is missing, so the stored path always exists, for
                // example base "C:\svc\" becomes "C:\svc\<dlls dir>\<application string>\".
                if (!Directory.Exists(dllDir))
                    Directory.CreateDirectory(dllDir);

                dllDir = Path.Combine(dllDir, TELSAVEL_CONSTANTS.TELSAVEL_APPLICATION_DLLS_DIR);
                if (!Directory.Exists(dllDir))
                    Directory.CreateDirectory(dllDir);
                dllDir = Path.Combine(dllDir, ApplicationTypeStrings.GetString(appType));
                if (!Directory.Exists(dllDir))
                    Directory.CreateDirectory(dllDir);

                // The trailing separator lets callers append a file name directly.
                if (!dllDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    dllDir += Path.DirectorySeparatorChar;
                }
                DictDLLsPath[appType] = dllDir;

                #endregion
            }
        }

        /// <summary>
        /// Loads the unit and connection information from the settings data set.
        /// </summary>
        /// <remarks>
        /// Every application/site that uses this class will call this method to load the site and connection information.
        /// </remarks>
        /// <param name="dataSet"></param>
        private ErrorCode LoadUnitInformation(DotNetApplicationSettings dataSet, out ThreadSafeDictionary<string, UnitInformation> units)
        {
            units = new ThreadSafeDictionary<string, UnitInformation>();

            var ec = new ErrorCode();
            // Rows are processed in table order.
            foreach (DotNetApplicationSettings.UnitRow row in dataSet.Unit)
            {
                var unitInfo = new UnitInformation();
                // unitInfo.Load builds the unit's connections and license paths. The first unit
                // that fails stops the loop and returns, and the out dictionary keeps only the
                // units added before it.
                ec.CombineErrorCode(unitInfo.Load(this, row));
                if (!ec.Success)
                {
                    return ec;
                }
                var nordevexUnitID = string.Empty;
                if (!row.IsNORDEVEXUnitIdNull())
                    nordevexUnitID = row.NORDEVEXUnitId;
                // Units are keyed as "UnitName,NORDEVEXUnitId", for example "Lansing,42" or "Lansing,"
                // when the id is null. The first row with a given key wins and later duplicates
                // are dropped.
                if (!units.ContainsKey(row.UnitName + "," + nordevexUnitID))
                {
                    units.Add(row.UnitName + "," + nordevexUnitID, unitInfo);
                }
            }

            return ec;
        }



        /// <summary>
        /// True only when the sticky flag is set and the current load recorded a debug path for
        /// this type.
        /// </summary>
        public bool IsUsingDebugDLLPath(ApplicationType appType)
        {
            if (!dictUsingDebugPaths.ContainsKey(appType))
            {
                return false;
            }
            if (dictUsingDebugPaths[appType] && _DictDebugDLLsPath.ContainsKey(appType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when no override path was recorded for the type.
        /// </summary>
        public string GetDebugPath(ApplicationType applicationType)
        {
            if (!_DictDebugDLLsPath.ContainsKey(applicationType))
            {
                return string.Empty;
            }
            return _DictDebugDLLsPath[applicationType];
        }
        /// <summary>
        /// Returns an empty string for an application type that had no settings row in the last
        /// Load.
        /// </summary>
        public string GetApplicationDLLPath(ApplicationType applicationType)
        {
            if (!DictDLLsPath.ContainsKey(applicationType))
            {
                return string.Empty;
            }
            return DictDLLsPath[applicationType];
        }

        /// <summary>
        /// Only the first RemoteSite row is read; the result is empty when there is no data set, no
        /// row, or a null DllLocation.
        /// </summary>
        public string GetDLLNetworkFolder()
        {
            if (DataSet == null || DataSet.RemoteSite.Count == 0 || DataSet.RemoteSite[0].IsDllLocationNull())
            {
                return string.Empty;
            }
            return DataSet.RemoteSite[0].DllLocation;
        }

        /// <summary>
        /// The column must equal exactly 1; no data set or no RemoteSite row gives false.
        /// </summary>
        public bool GetRetrieveDLLsFromAdminDatabaseFlag()
        {
            if (DataSet == null || DataSet.RemoteSite.Count == 0)
            {
                return false;
            }
            return DataSet.RemoteSite[0].GetDLLsFromAdminDatabase == 1;
        }



        /// <summary>
        /// True as soon as any loaded unit has connection data for the application; false when no
        /// units are loaded.
        /// </summary>
        public bool IsApplicationUsed(ApplicationType application)
        {
            var usedApplications = new List<bool>();

            foreach (var unit in _UnitInfo.Values)
            {
                usedApplications.Add(unit.GetUnitApplicationInformation(application) != null);
            }

            foreach (var used in usedApplications)
            {
                if (used)
                {
                    return used;
                }
            }

            return false;
        }

        public bool IsApplicationUsedForUnit(string unitName, ApplicationType application)
        {
            // GetUnit's fallbacks apply here, so a single loaded unit or a "Default" unit can
            // answer for an unknown name.
            if (GetUnit(unitName) is UnitInformation unit)
            {
                if (unit.GetUnitApplicationInformation(application) != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a comma-separated list of the integer values of supported application types
        /// whose admin connection string for this unit matches that of the given application,
        /// trimmed and compared without regard to case. The result is empty when the unit or the
        /// application is missing, and it includes the given application itself when that
        /// application is supported.
        /// </summary>
        public string GetOtherApplicationsThatUseTheSameAdminDatabase(string unitName, ApplicationType application)
        {
            var unit = GetUnit(unitName);
            if (unit == null)
            {
                return string.Empty;
            }

            var adminConnectionString = string.Empty;
            var otherApplications = new List<ApplicationType>();
            foreach (var virtualSite in DotNetApplicationSettingsManager.GetSupportedApplications())
            {
                if (IsApplicationUsedForUnit(unit.UnitName, virtualSite))
                {
                    // This lookup does not depend on the loop variable, so the reference string is
                    // captured on the first supported application the unit uses.
                    var Application = unit.GetUnitApplicationInformation(application);
                    if (Application != null)
                    {
                        var virtualSiteApplication = unit.GetUnitApplicationInformation(virtualSite);
                        if (virtualSiteApplication != null)
                        {
                            if (string.IsNullOrEmpty(adminConnectionString))
                            {
                                adminConnectionString = Application.AdminConnectionInformation.ConnectionString.Trim();
                            }

                            var otherVirtualSiteAdminConn = virtualSiteApplication.AdminConnectionInformation.ConnectionString.Trim();
                            if (adminConnectionString.Equals(otherVirtualSiteAdminConn, StringComparison.InvariantCultureIgnoreCase))
                            {
                                otherApplications.Add(virtualSite);
                            }
                        }
                    }
                }
            }

            var sb = new StringBuilder();
            foreach (var virtualSite in otherApplications)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                // For example, matches with values 3 and 7 produce "3,7".
                sb.Append((int)virtualSite);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Flattens connection, user and license data into dotted keys such as
        /// "ConnectionInformation.ServerName". An unknown unit or application yields an empty map.
        /// </summary>
        public Dictionary<string, object> CreateCommandHandlerInputData(string unitName, ApplicationType appType, string isUser, byte[] userData, MelveTor.Licensing.ProgramLicense license)
        {
            var input = new Dictionary<string, object>();

            var unit = GetUnit(unitName);
            if (unit == null)
            {
                return input;
            }

            var application = unit.GetUnitApplicationInformation(appType);
            if (application == null)
            {
                return input;
            }

            AddConnectionInformationToInputData(input, "ConnectionInformation.", application.ConnectionInformation);
            AddConnectionInformationToInputData(input, "AdminConnectionInformation.", application.AdminConnectionInformation);
            // A null alternate connection adds no "AlternateConnectionInformation." keys at all.
            AddConnectionInformationToInputData(input, "AlternateConnectionInformation.", application.AlternateConnectionInformation);

            input.Add("UserInfo.IsUserName", isUser);
            input.Add("UserInfo.UserData", userData);

            // When no license is given, a fallback license is used; it does not set LicenseType,
            // so the enum's default value is written below.
            if (license == null)
            {
                license = new ProgramLicense
                {
                    UnitType = UnitType.State,
                    State = "MI",
                    County = "None",
                    Unit = "None"
                };
            }

            input.Add("License.UnitType", (int)license.UnitType);
            input.Add("License.State", license.State);
            input.Add("License.County", license.County);
            input.Add("License.Unit", license.Unit);
            input.Add("License.LicenseType", (int)license.LicenseType);
            input.Add("IsBRALANORHosted", ServiceTools.IsBralanorHosted);

            return input;
        }

        /// <summary>
        /// Adds six keys under the prefix; a null dbInfo adds nothing.
        /// </summary>
        private void AddConnectionInformationToInputData(Dictionary<string, object> input, string prefix, DatabaseConnectionInformation dbInfo)
        {
            if (dbInfo == null)
            {
                return;
            }

            input.Add(prefix + "DatabaseUser", dbInfo.DatabaseUser);
            input.Add(prefix + "DatabasePassword", dbInfo.DatabasePassword);
            input.Add(prefix + "DatabaseName", dbInfo.DatabaseName);
            input.Add(prefix + "ServerName", dbInfo.ServerName);
            input.Add(prefix + "ApplicationType", dbInfo.ApplicationType.ToString());
            input.Add(prefix + "DBType", (int)dbInfo.DBType);
        }

        /// <summary>
        /// Each of these lookups returns null when GetUnit finds no unit or the unit has no entry
        /// for appType.
        /// </summary>
        public object GetConnectionInfoObject(string unitName, ApplicationType appType)
        {
            if (GetUnit(unitName) is UnitInformation unit)
            {
                return unit.GetConnectionInformationObject(appType);
            }

            return null;
        }

        public object GetAlternateConnectionInfoObject(string unitName, ApplicationType appType)
        {
            if (GetUnit(unitName) is UnitInformation unit)
            {
                return unit.GetAlternateConnectionInformationObject(appType);
            }

            return null;
        }

        public object GetAdminConnectionInfoObject(string unitName, ApplicationType appType)
        {
            if (GetUnit(unitName) is UnitInformation unit)
            {
                return unit.GetAdminConnectionInformationObject(appType);
            }

            return null;
        }

        public ProgramLicense GetProgramLicense(string unitName, ApplicationType appType)
        {
            if (GetUnit(unitName) is UnitInformation unit)
            {
                // GetLicense reads the license file on the first request and caches it.
                return unit.GetLicense(appType);
            }

            return null;
        }

        /// <summary>
        /// Resolves a unit from a name or a "UnitName,NORDEVEXUnitId" string, with fallbacks for a
        /// single unit and for "Default".
        /// </summary>
        public UnitInformation GetUnit(string unitName)
        {
            // With exactly one unit loaded, that unit is returned for any name, even null; in
            // every other case a null name throws at Contains.
            if (UnitInfo.Count == 1)
            {
                foreach (var key in UnitInfo.Keys)
                {
                    return UnitInfo[key];
                }
            }
            var nordevexUnitID = "";
            // The name may be given as "UnitName,NORDEVEXUnitId", matching the dictionary key format.
            // Extra comma-separated parts are ignored.
            if (unitName.Contains(','))
            {
                var parameters = unitName.Split(',');
                if (parameters.Length >= 1)
                {
                    unitName = parameters[0].Trim();
                }
                if (parameters.Length >= 2)
                {
                    nordevexUnitID = parameters[1].Trim();
                }

            }
            // Names are compared without regard to case.
            var units = UnitInfo.Values.Where(v => v.UnitName.EqualsIgnoreCase(unitName));
            if (units != null && units.Count() > 0)
            {
                // Several units with the same name and no id given: the first one is returned.
                if (units.Count() == 1 || nordevexUnitID.IsNullOrEmpty())
                    return units.FirstOrDefault();
                // BralanorOnlineUnitID holds the row's NORDEVEXUnitId, so "Lansing,42" picks the
                // Lansing unit with id 42, and an unknown id falls back to the first Lansing unit.
                var nordevexUnits = units.Where(u => u.BralanorOnlineUnitID.Equals(nordevexUnitID, StringComparison.InvariantCultureIgnoreCase));
                if (nordevexUnits == null || nordevexUnits.Count() == 0)
                    return units.FirstOrDefault();
                else
                    return nordevexUnits.FirstOrDefault();
            }

            // When no name matches, falls back to the unit named "Default", or null if none
            // exists.
            return UnitInfo.Values.FirstOrDefault(v => v.UnitName.EqualsIgnoreCase("Default"));
        }

    }
}
