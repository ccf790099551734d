/*
 * Builds, for one unit row of the settings data set, that unit's database connections and license
 * locations for each application. Load copies the unit's flags and then walks its application
 * settings rows. Each usable row becomes a UnitApplicationInformation holding the main, alternate
 * and admin connections, stored by application type, with its license directory taken from the
 * SiteInformation passed in. Licenses are not read during loading; GetLicense reads them on the
 * first request through LoadProgramLicense and caches them on the UnitApplicationInformation.
 */
using MelveTor.Licensing;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using Telsavel.Objects.DataSets;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Telsavel.Objects
{
    public class UnitInformation
    {
        /// <summary>
        /// The name of the unit for which this information applies.
        /// </summary>
        public string UnitName { get; private set; }
        public bool Disabled { get; set; }

        public bool UseAlternateLicenseFile { get; private set; }
        public string AlternateLicenseFile { get; private set; }
        public bool UpdateSchemaIfNeeded { get; private set; }
        public string BralanorOnlineUnitID { get; private set; }

        /// <summary>
        /// One entry per application type; when several rows share a type, the first one is kept.
        /// </summary>
        private Dictionary<ApplicationType, UnitApplicationInformation> connectionPairs = new Dictionary<ApplicationType, UnitApplicationInformation>();
        /// <summary>
        /// A single cached alternate license is shared by every application type of this unit.
        /// </summary>
        private ProgramLicense alternateLicense;

        /// <summary>
        /// Default constructor
        /// </summary>
        public UnitInformation()
        {
            UpdateSchemaIfNeeded = false;
        }

        public ErrorCode Load(SiteInformation siteInformation, DotNetApplicationSettings.UnitRow unit)
        {
            UnitName = unit.UnitName;

            // A null column counts as false, and so does the schema update flag below.
            UseAlternateLicenseFile = unit.IsUseAlternateLicenseInformationNull() == false && unit.UseAlternateLicenseInformation == true;
            AlternateLicenseFile = unit.IsAlternateLicenseFileNull() ? string.Empty : unit.AlternateLicenseFile;

            UpdateSchemaIfNeeded =
                unit.IsRunSchemaUpdateOnStartupIfNecessaryNull() == false && unit.RunSchemaUpdateOnStartupIfNecessary == true;

            // Empty when the id is null; GetUnit matches a requested id against this value.
            BralanorOnlineUnitID = unit.IsNORDEVEXUnitIdNull() ? string.Empty : unit.NORDEVEXUnitId;
            return LoadConnectionInformation(siteInformation, unit);
        }

        private ErrorCode LoadConnectionInformation(SiteInformation siteInformation, DotNetApplicationSettings.UnitRow unit)
        {
            // Cleared so that a repeated Load keeps nothing from an earlier row.
            connectionPairs.Clear();

            try
            {
                var connectionRows = unit.GetApplicationSettingsRows();
                foreach (var row in connectionRows)
                {
                    // Rows missing the main or admin server or database name are skipped without
                    // any error.
                    if ((!string.IsNullOrEmpty(row.DatabaseServer) && !string.IsNullOrEmpty(row.DatabaseName)) &&
                        (!string.IsNullOrEmpty(row.AdminDatabaseServer) && !string.IsNullOrEmpty(row.AdminDatabaseName)))
                    {
                        var appType = (ApplicationType)row.ApplicationId;

                        // The "Disabled" column is read through the indexer and converted; true
                        // skips the row.
                        if (ObjectExtensions.ToType<bool>(row["Disabled"]))
                            continue;

                        #region Connection Information
                        //Get the production application connections.
                        var connInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, appType, row.DatabaseServer, row.DatabaseName, row.UserName, row.Password, string.Empty);

                        //Get the production alternate connections.
                        DatabaseConnectionInformation altConnInfo = null;
                        // The alternate connection exists only when both the alternate server and
                        // the alternate database name are set; otherwise it stays null.
                        if (!string.IsNullOrEmpty(DataTools.ToType<string>(row["AltDatabaseServer"])) && !string.IsNullOrEmpty(DataTools.ToType<string>(row["AltDatabaseName"])))
                        {
                            altConnInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, appType, row.AltDatabaseServer, row.AltDatabaseName, row.AltUserName, row.AltPassword, string.Empty);
                        }

                        //Get the production admin connection
                        var adminConnInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.Unknown, row.AdminDatabaseServer, row.AdminDatabaseName, row.AdminUserName, row.AdminPassword, string.Empty);

                        //Create a combined paired object.
                        var paired = new UnitApplicationInformation(adminConnInfo, connInfo, altConnInfo);

                        // Later rows for an application type that is already present are ignored.
                        if (!connectionPairs.ContainsKey(appType))
                        {
                            connectionPairs.Add(appType, paired);
                        }
                        #endregion Connection Information

                        try
                        {
                            // The directory comes from SiteInformation; it is empty when Load has
                            // not built paths for this application type.
                            var dllFilePath = siteInformation.GetApplicationDLLPath(appType);
                            paired.SetProgramLicensePath(dllFilePath);
                        }
                        catch (Exception ex)
                        {
                            // Returns at once, leaving the application types added earlier in
                            // connectionPairs.
                            return new ErrorCode(false,
                                string.Format("Unexpected exception trying to load license information for {0} in '{1}'.", appType.ToString(), UnitName),
                                ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception writes its stack trace to an attached debugger and comes
                // back as a failed ErrorCode.
                System.Diagnostics.Debugger.Log(0, "1", ex.StackTrace.ToString());
                return new ErrorCode(string.Format("Unexpected exception loading connection information for {0}", UnitName), ex);
            }


            return new ErrorCode();
        }

        /// <summary>
        /// Returns the unit's alternate license or the application's license file from dllFilePath,
        /// or null when the load fails or throws.
        /// </summary>
        public ProgramLicense LoadProgramLicense(ApplicationType application, string dllFilePath)
        {
            ProgramLicense license = null;
            try
            {
                // One alternate file serves all applications. It is cached after the first
                // non-null load, so a null result is tried again on the next call.
                if (UseAlternateLicenseFile == true)
                {
                    if (alternateLicense != null)
                    {
                        return alternateLicense;
                    }
                    license = alternateLicense = ProgramLicenseManager.LoadLicense(AlternateLicenseFile, false);
                }
                else
                {
                    // For example, directory "C:\svc\dlls\App\" with abbreviation "XY" gives
                    // "C:\svc\dlls\App\XY_License.DAT".
                    var licensePath = Path.Combine(dllFilePath, ApplicationTypeStrings.GetAbbreviationString(application) + "_License.DAT");
                    license = ProgramLicenseManager.LoadLicense(licensePath, false);
                    // Only with a debugger attached and no license read, a generated county
                    // subscription license is returned instead, valid from twelve months before
                    // now to twelve months after.
                    if (Debugger.IsAttached)
                    {
                        if (license == null)
                        {
                            license = new ProgramLicense
                            {
                                ApplicationType = application,
                                County = "Sampleton",
                                DatabaseType = DatabaseType.Microsoft_SQL,
                                ExpirationDate = DateTime.Now.AddMonths(12),
                                FilePath = licensePath,
                                IssueDate = DateTime.Now.AddMonths(-12),
                                State = "Michigan",
                                Unit = "Sampleton",
                                UnitType = UnitType.County,
                                LicenseType = LicenseType.Subscription,
                            };
                        }
                    }
                }
            }
            catch
            {
                //Something strange happened, eat it and move on.
                return null;
            }

            return license;
        }

        public UnitApplicationInformation GetUnitApplicationInformation(ApplicationType application)
        {
            if (connectionPairs.ContainsKey(application))
            {
                return connectionPairs[application];
            }

            return null;
        }

        public object GetConnectionInformationObject(ApplicationType applicationType)
        {
            if (connectionPairs.ContainsKey(applicationType))
            {
                return connectionPairs[applicationType].ConnectionInformationObject;
            }

            return null;
        }

        public object GetAlternateConnectionInformationObject(ApplicationType applicationType)
        {
            if (connectionPairs.ContainsKey(applicationType))
            {
                return connectionPairs[applicationType].AlternateConnectionInformationObject;
            }

            return null;
        }

        public object GetAdminConnectionInformationObject(ApplicationType applicationType)
        {
            if (connectionPairs.ContainsKey(applicationType))
            {
                return connectionPairs[applicationType].AdminConnectionInformationObject;
            }

            return null;
        }

        public ProgramLicense GetLicense(ApplicationType applicationType)
        {
            if (connectionPairs.ContainsKey(applicationType))
            {
                if (connectionPairs[applicationType].License == null)
                {
                    // Loads lazily on first use; a null result is not cached, so the next call
                    // tries again.
                    connectionPairs[applicationType].License = LoadProgramLicense(applicationType, connectionPairs[applicationType].LicensePath);
                }

                return connectionPairs[applicationType].License;
            }

            return null;
        }

    }


    /// <summary>
    /// This class represents secondary database connection handling for database connections that are only available to the local customer
    /// site.  This access method is performed by connecting to the remote administration database.
    /// </summary>
    public class UnitApplicationInformation
    {
        /// <summary>
        /// The date that the connection information was updated.
        /// </summary>
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// The date that the alternate connection information was updated.
        /// </summary>
        public DateTime? AlternateCreationDate { get; set; }

        /// <summary>
        /// Every admin connection that LoadConnectionInformation creates uses
        /// ApplicationType.Unknown, and all three connections are Microsoft SQL.
        /// </summary>
        public DatabaseConnectionInformation AdminConnectionInformation
        {
            get { return _AdminConnectionInformation; }
        }
        private DatabaseConnectionInformation _AdminConnectionInformation = null;

        public DatabaseConnectionInformation ConnectionInformation
        {
            get { return _ConnectionInformation; }
        }
        private DatabaseConnectionInformation _ConnectionInformation = null;

        public DatabaseConnectionInformation AlternateConnectionInformation
        {
            get { return _AlternateConnectionInformation; }
        }
        private DatabaseConnectionInformation _AlternateConnectionInformation = null;

        /// <summary>
        /// LoadConnectionInformation always passes non-null admin and main connections; the
        /// alternate one may be null.
        /// </summary>
        public UnitApplicationInformation(DatabaseConnectionInformation adminConnectionInformation,
            DatabaseConnectionInformation connectionInformation, DatabaseConnectionInformation alternateConnectionInformation)
        {
            _AdminConnectionInformation = adminConnectionInformation;
            _ConnectionInformation = connectionInformation;
            _AlternateConnectionInformation = alternateConnectionInformation;
        }

        /// <summary>
        /// These return the same references as the typed properties, only typed as object.
        /// </summary>
        public object ConnectionInformationObject => _ConnectionInformation;
        public object AlternateConnectionInformationObject => _AlternateConnectionInformation;
        public object AdminConnectionInformationObject => _AdminConnectionInformation;

        /// <summary>
        /// Holds the application's DLL directory from SiteInformation, which LoadProgramLicense
        /// combines with the license file name.
        /// </summary>
        public string LicensePath { get; private set; }
        /// <summary>
        /// Stays null until GetLicense loads a license successfully.
        /// </summary>
        public ProgramLicense License { get; set; }

        public void SetProgramLicensePath(string licensePath)
        {
            LicensePath = licensePath;
        }
    }

}
