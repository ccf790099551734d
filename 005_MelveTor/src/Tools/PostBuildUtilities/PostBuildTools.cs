/*
 * Supplies settings and database lookups for the post-build utilities. PostBuildOptions turns
 * command-line switches into settings, filling defaults for any left empty. PostBuildTools
 * resolves the admin database connection and, from it, a map from every ApplicationType to the
 * shared group's database for that application, which PostBuildReportRunner indexes directly.
 */
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.SharedDataBaseGroups;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelveTor.Tools.PostBuildUtilities
{
    /// <summary>
    /// DBInfo is null when the group has no database for the application;
    /// CreatePostBuildAppInfoDictionary always leaves DLLFile empty.
    /// </summary>
    public class PostBuildAppInfo
    {
        public ApplicationType ApplicationType;
        public DatabaseConnectionInformation DBInfo;
        public string DLLFile = string.Empty;
        public PostBuildAppInfo(ApplicationType appType, DatabaseConnectionInformation dbInfo, string dllFile)
        {
            DBInfo = dbInfo;
            ApplicationType = appType;
            DLLFile = dllFile;
        }
    }

    public class PostBuildOptions
    {
        public String BackupFolder = String.Empty;
        public String BlankZipFolder = String.Empty;
        public String GroupName = String.Empty;
        public String ServerName = String.Empty;
        public String DLLFolder = String.Empty;
        public string LogFile = String.Empty;
        public string ReleaseType = String.Empty;
        public DateTime? BuildDate = null;

        /// <summary>
        /// Switch names are matched by upper-casing the argument, so case does not matter, while
        /// the value after '=' keeps its case. Unknown arguments are ignored, a repeated switch
        /// keeps its last value, and the result is always success.
        /// </summary>
        public ErrorCode ParseStartupArguments(string[] args)
        {
            foreach (String arg in args)
            {
                if (arg.ToUpper().StartsWith("/BACKUPFOLDER="))
                {
                    this.BackupFolder = arg.Substring("/BACKUPFOLDER=".Length);
                }
                else if (arg.ToUpper().StartsWith("/BLANKZIPFOLDER="))
                {
                    this.BlankZipFolder = arg.Substring("/BLANKZIPFOLDER=".Length);
                }
                else if (arg.ToUpper().StartsWith("/GROUPNAME="))
                {
                    this.GroupName = arg.Substring("/GROUPNAME=".Length);
                }
                else if (arg.ToUpper().StartsWith("/SERVERNAME="))
                {
                    this.ServerName = arg.Substring("/SERVERNAME=".Length);
                }
                else if (arg.ToUpper().StartsWith("/DLLFOLDER="))
                {
                    this.DLLFolder = arg.Substring("/DLLFOLDER=".Length);
                }
                else if (arg.ToUpper().StartsWith("/LOGFILE="))
                {
                    this.LogFile = arg.Substring("/LOGFILE=".Length);
                }
                else if (arg.ToUpper().StartsWith("/RELEASETYPE="))
                {
                    this.ReleaseType = arg.Substring("/RELEASETYPE=".Length);
                }
                else if (arg.ToUpper().StartsWith("/BUILDDATE="))
                {
                    // An unparsable date leaves BuildDate null so the DLL fallback below can fill
                    // it; a parsed one keeps only its date part.
                    var strDate = arg.Substring("/BUILDDATE=".Length);
                    DateTime dt;
                    if (DateTime.TryParse(strDate, out dt))
                    {
                        this.BuildDate = dt.Date;
                    }
                }
            }

            // Defaults also apply to a switch given with nothing after '='.
            if (String.IsNullOrEmpty(this.BackupFolder))
            {
                this.BackupFolder = @"\\buildhost.example\BRALANOR\Blanks";
            }
            if (String.IsNullOrEmpty(this.BlankZipFolder))
            {
                this.BlankZipFolder = @"C:\BlankZips";
            }
            if (String.IsNullOrEmpty(this.ServerName))
            {
                this.ServerName = "buildhost.example";
            }
            if (String.IsNullOrEmpty(this.DLLFolder))
            {
                this.DLLFolder = @"\\releasehost.example\Release Build";
            }
            if (String.IsNullOrEmpty(this.LogFile))
            {
                this.LogFile = @"C:\PostBuildUtilityErrors.txt";
            }
            if (String.IsNullOrEmpty(this.ReleaseType))
            {
                this.ReleaseType = "Dev";
            }
            // Derived after the release type default, so running with no switches gives
            // "Blank_Dev".
            if (String.IsNullOrEmpty(GroupName))
            {
                this.GroupName = "Blank_" + this.ReleaseType;
            }

            // The DLL's last write date is used only when no valid build date was given and the
            // file exists in DLLFolder.
            if (this.BuildDate == null && !string.IsNullOrEmpty(this.DLLFolder)
                && System.IO.File.Exists(System.IO.Path.Combine(this.DLLFolder, "CalleDor.MelveTor.dll")))
            {
                var fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(this.DLLFolder, "CalleDor.MelveTor.dll"));
                if (fileInfo != null)
                {
                    this.BuildDate = fileInfo.LastWriteTime.Date;
                }
            }
            return new ErrorCode();
        }
    }

    /// <summary>
    /// The admin database and the databases of one shared database group that the post-build
    /// utilities run against.
    /// </summary>
    public static class PostBuildTools
    {
        /// <summary>
        /// The override connection string when one is given, else the "Admin" database on the
        /// server with the default login.
        /// </summary>
        public static DatabaseConnectionInformation GetAdminDatabaseConnectionInformation(string serverName, string adminConnectionStringOverride)
        {
            if (!String.IsNullOrWhiteSpace(adminConnectionStringOverride))
            {
                return DatabaseConnectionInformation.FromSqlConnectionString(adminConnectionStringOverride);
            }
            return new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.AdminDatabase, serverName, "Admin", DbDefaultTools.DefaultN(), DbDefaultTools.DefaultP());
        }

        /// <summary>
        /// One entry for every application, holding the group's database for it (null when the
        /// group has none). A group that cannot be loaded gives a null row and no databases.
        /// </summary>
        public static Dictionary<ApplicationType, PostBuildAppInfo> CreatePostBuildAppInfoDictionary(DatabaseConnectionInformation dbAdminInfo, string groupName, out SharedDBGroupsDataSet.SharedDatabaseGroupsRow groupRow)
        {
            // Any exception while loading the groups is swallowed, leaving groupRow null.
            groupRow = null;
            try
            {
                SharedDBGroupsManager manager = new SharedDBGroupsManager(dbAdminInfo);
                manager.LoadSharedDBGroups();
                groupRow = manager.GetSharedDBGroupRow(groupName);
            }
            catch (Exception)
            {
            }

            var appInfos = new Dictionary<ApplicationType, PostBuildAppInfo>();
            foreach (ApplicationType appType in Enum.GetValues(typeof(ApplicationType)))
            {
                // Takes the first detail row whose application equals the enum's integer value;
                // rows with a null application are passed over and later matches ignored.
                var details = groupRow == null ? null : groupRow.GetSharedDatabaseGroupDetailsRows().FirstOrDefault(row => !row.IsapplicationNull() && row.application == (int)appType);
                appInfos[appType] = new PostBuildAppInfo(appType, details == null ? null : details.DbConnectionInfo, string.Empty);
            }
            return appInfos;
        }
    }
}
