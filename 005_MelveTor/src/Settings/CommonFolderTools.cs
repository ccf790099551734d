/*
 * Works out where shared program folders live on disk for each application type.
 * AdjustApplicationType first folds several types onto a shared one, so those types share one
 * folder. GetCommonFolder reads the stored path from the SharedProgramFolder table and keeps the
 * answer per type in two static dictionaries for up to five seconds. When no path comes back, it
 * falls back to GetDefaultCommonFolder. That method picks either a given network folder or a
 * per-machine data folder built from the entry assembly's attributes, and makes sure the
 * application subfolder beneath it exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using MelveTor.Security;
using MelveTor.Licensing;
using MelveTor.Tools;


namespace MelveTor.Settings
{
    public static class CommonFolderTools
    {
        /// <summary>
        /// Last path read from the database per adjusted application type. An empty string means
        /// the lookup failed or found nothing, which sends GetCommonFolder to the default folder.
        /// </summary>
        private static Dictionary<ApplicationType, string> _dictCachedPaths = new Dictionary<ApplicationType, string>();
        /// <summary>
        /// Time of the last database lookup per adjusted type. GetCommonFolder compares it with
        /// DateTime.Now to decide whether the cached path is more than five seconds old.
        /// </summary>
        private static Dictionary<ApplicationType, DateTime> _dictLastChecked = new Dictionary<ApplicationType, DateTime>();

        /// <summary>
        /// WorkOrder & FleetManagement use the inventory setting, so compensate for it here.
        /// HumanResources, HRPostBeta & Timesheets use the Payroll setting, so compensate for it here.
        /// </summary>
        public static ApplicationType AdjustApplicationType(ApplicationType appType)
        {
            // The three types listed here become Payroll, WorkOrder and FleetManagement become
            // InventoryManagement, and any other value comes back unchanged.
            // GetDefaultCommonFolder, CreateApplicationFolder and the database-info
            // GetCommonFolder all call this first, so their callers may pass the unmapped value.
            switch (appType)
            {
                case ApplicationType.HumanResources:
                case ApplicationType.HRPostBeta:
                case ApplicationType.Timesheets:
                    return ApplicationType.Payroll;
            }

            if (appType == ApplicationType.WorkOrder || appType == ApplicationType.FleetManagement)
                return ApplicationType.InventoryManagement;
            else
                return appType;
        }

        public static string GetAllUsersDataPathBralanorRoot()
        {
            string commonApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Returns the company folder directly under the machine-wide application data folder,
            // with no product or version segment, unlike GetAllUsersDataPath.
            return Path.Combine(commonApplicationDataPath, "Contoso Civic");
        }

        public static string GetAllUsersDataPath()
        {
            string commonApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string pathRemainder = string.Empty;
            // Fallback company and product names, kept when the entry assembly lacks the matching
            // attributes.
            string companyName = "Contoso Civic";
            string productName = "CivicSuite";
            string fileVersion = string.Empty;
            string infVersion = string.Empty;

            // Get Application Identifying Information for this Assembly/Application.
            System.Reflection.Assembly assemblyInfo = System.Reflection.Assembly.GetEntryAssembly();
            // Attributes are matched by exact type comparison, so an attribute of a derived type
            // is not picked up.
            Attribute[] attributes = Attribute.GetCustomAttributes(assemblyInfo);
            foreach (Attribute thisAttribute in attributes)
            {
                if (thisAttribute.GetType() == typeof(System.Reflection.AssemblyFileVersionAttribute))
                    fileVersion = ((System.Reflection.AssemblyFileVersionAttribute)thisAttribute).Version;
                else if (thisAttribute.GetType() == typeof(System.Reflection.AssemblyInformationalVersionAttribute))
                    infVersion = ((System.Reflection.AssemblyInformationalVersionAttribute)thisAttribute).InformationalVersion;
                else if (thisAttribute.GetType() == typeof(System.Reflection.AssemblyProductAttribute))
                    productName = ((System.Reflection.AssemblyProductAttribute)thisAttribute).Product;
                else if (thisAttribute.GetType() == typeof(System.Reflection.AssemblyCompanyAttribute))
                    companyName = ((System.Reflection.AssemblyCompanyAttribute)thisAttribute).Company;
            }
            // The informational version wins; the file version is used only when no informational
            // version was found.
            string appVersion = infVersion;
            if (string.IsNullOrEmpty(appVersion))
                appVersion = fileVersion;

            string roamingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            if (FileTools.IsPathLocal(roamingPath))
            {
                // Local installation.
                pathRemainder = roamingPath + @"\" + companyName + @"\" + productName + @"\" + appVersion;

                // Cuts the string back to its last backslash, which drops the version segment and
                // keeps a trailing backslash; with an empty version the string ends the same way.
                // Example: "C:\Users\x\AppData\Roaming\Co\Prod\2.1" becomes
                // "C:\Users\x\AppData\Roaming\Co\Prod\".
                int i = pathRemainder.LastIndexOf("\\");
                pathRemainder = pathRemainder.Substring(0, i) + @"\";
                if (Environment.OSVersion.Version.Major < 6)
                {
                    // Version 5 (Win XP)
                    i = pathRemainder.IndexOf("Application Data\\");
                    // Skips past the 17 characters of "Application Data\" so only the company and
                    // product part after it remains.
                    pathRemainder = pathRemainder.Substring(i + 17, pathRemainder.Length - (i + 17));
                }
                else
                {
                    // Version 6.0 (VISTA) & version 6.1 (Win7)
                    i = pathRemainder.IndexOf(@"Roaming\");
                    // Skips past the 8 characters of "Roaming\", so the example above leaves
                    // "Co\Prod\", and the method returns the machine-wide data folder combined
                    // with "Co\Prod\".
                    pathRemainder = pathRemainder.Substring(i + 8, pathRemainder.Length - (i + 8));
                }
            }
            else
            {
                // Network (non-local) installation.
                pathRemainder = companyName + @"\" + productName + @"\" + appVersion;
            }

            return Path.Combine(commonApplicationDataPath, pathRemainder);
        }

        public static string GetAllUsersDocumentsPath()
        {
            // Delegates to GetAllUsersDataPath, so both methods return the same folder.
            return GetAllUsersDataPath();
        }

        /// <returns>Returns the common folder, without the trailing slash.</returns>
        public static string GetDefaultCommonFolder(ApplicationType appType, string netCommonDirectory)
        {
            appType = CommonFolderTools.AdjustApplicationType(appType);

            // Failures are gathered here instead of thrown, so the method still returns a path
            // when creating a folder fails.
            ErrorCode errorCode = new ErrorCode(true);
            string commonFolderWithoutApplication = string.Empty;

            // A supplied network folder is used only if it already exists; a missing one falls
            // through to the per-machine folder.
            if (!string.IsNullOrEmpty(netCommonDirectory))
            {
                DirectoryInfo di = new DirectoryInfo(netCommonDirectory);
                if (di.Exists)
                    commonFolderWithoutApplication = netCommonDirectory;
            }

            if (string.IsNullOrEmpty(commonFolderWithoutApplication))
            {
                commonFolderWithoutApplication = GetAllUsersDocumentsPath();
                DirectoryInfo di = new DirectoryInfo(commonFolderWithoutApplication);
                if (!di.Exists)
                {
                    // The folder didn't exist, so try to create it.
                    try { di.Create(); }
                    catch (Exception ex) { errorCode.CombineErrorCode(new ErrorCode(false, "Failed to create common network folders:\n\n" + ex.Message)); }
                }
            }

            // No common setting was found and we don't have a backup either.
            if (commonFolderWithoutApplication == null || commonFolderWithoutApplication.Length == 0)
                commonFolderWithoutApplication = Environment.CurrentDirectory;

            // Create the application folder to simply the creation process and 
            // ensure it is there.
            string commonFolderWithApplication;
            // The out value receives the base folder, with a trailing backslash and any trailing
            // application folder name removed, not the application subfolder itself. That base
            // folder is what this method returns, while CreateApplicationFolder makes sure the
            // subfolder under it exists.
            ErrorCode ec = CreateApplicationFolder(commonFolderWithoutApplication, appType, out commonFolderWithApplication);
            if (!ec.Success)
                errorCode.CombineErrorCode(ec);

            return commonFolderWithApplication;
        }

        public static ErrorCode CreateApplicationFolder(string folder, ApplicationType appType,
            out string commonFolderWithoutApplication)
        {
            appType = AdjustApplicationType(appType);
            ErrorCode errorCode = new ErrorCode();

            // Folder name for the adjusted type; it is both the suffix looked for below and the
            // subfolder created.
            string applicationFolder = ApplicationTypeStrings.GetString(appType);

            // Remove the last "\" as it messes up our simple logic checks.
            if (!string.IsNullOrEmpty(folder) && folder[folder.Length - 1] == '\\')
                folder = folder.Substring(0, folder.Length - 1);

            // Starts as the trimmed input, so the input comes back unchanged when it doesn't end
            // with the application folder name.
            commonFolderWithoutApplication = folder;
            // Folder is a properly formatted "common folder without application" path.
            if (folder.Length > applicationFolder.Length
                && folder.Substring(folder.Length - applicationFolder.Length).Equals(applicationFolder, StringComparison.InvariantCultureIgnoreCase))
            {
                // The tail of the string is matched case-insensitively, then the string is cut at
                // the last backslash. For example, with an application folder string of "Payroll",
                // "D:\Shared\Payroll\" is first trimmed to "D:\Shared\Payroll" and then becomes
                // "D:\Shared". A string with no backslash, or with one only at index 0, is kept as
                // is.
                int slashIndex = folder.LastIndexOf('\\');
                if (slashIndex > 0)
                    commonFolderWithoutApplication = folder.Substring(0, slashIndex);
            }

            string commonFolderWithApplication = Path.Combine(commonFolderWithoutApplication, applicationFolder);

            DirectoryInfo di = new DirectoryInfo(commonFolderWithApplication);
            if (!di.Exists)
            {
                try
                {
                    // A creation failure goes into the returned ErrorCode, with exception details,
                    // rather than being thrown.
                    di.Create();
                }
                catch (Exception ex)
                {
                    errorCode.CombineErrorCode(new ErrorCode(false, "Failed to create common network folders.",
                        ExceptionTools.GetExceptionDetailsString(ex, (ProgramLicense)null)));
                }
            }

            return errorCode;
        }

        public static string GetCommonFolder(AdministrationSettings adminSettings, ApplicationType appType)
        {
            return GetCommonFolder(adminSettings.DbInfo, appType);
        }

        public static string GetCommonFolder(Data.DatabaseConnectionInformation adminDBInfo, ApplicationType appType)
        {
            appType = CommonFolderTools.AdjustApplicationType(appType);
            bool check = false;

            // Queries the database again when this type was never looked up or its last lookup is
            // more than five seconds old. For example, calls at 0 s and 3 s share one query, and a
            // call at 6 s queries again.
            if (!_dictLastChecked.ContainsKey(appType))
            {
                check = true;
            }
            else if ((DateTime.Now - _dictLastChecked[appType]).TotalSeconds > 5)
            {
                check = true;
            }

            if (check)
            {
                // The time is stamped before the query, so a failing database is also retried at
                // most once every five seconds.
                _dictLastChecked[appType] = DateTime.Now;
                // Don't risk any exceptions, so invalidate the cache no matter what.
                _dictCachedPaths[appType] = string.Empty;

                // Any failure while opening or querying is swallowed, leaving the empty cache
                // entry set just above.
                using (Data.SqlClient.LorreviaConnection connection = new Data.SqlClient.LorreviaConnection(adminDBInfo))
                {
                    try
                    {
                        connection.Open();
                        // Queries with the adjusted type, so mapped types read their shared row.
                        string commonFolder = GetCommonFolder(connection, null, appType);

                        _dictCachedPaths[appType] = StringTools.GetString(commonFolder);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (!_dictCachedPaths.ContainsKey(appType))
            {
                return CommonFolderTools.GetDefaultCommonFolder(appType, string.Empty);
            }
            else
            {
                // An empty result, whether from a failure or an empty stored path, yields the
                // default folder. That folder is recomputed on every such call, which may create
                // folders on disk.
                if (string.IsNullOrEmpty(_dictCachedPaths[appType]))
                {
                    return CommonFolderTools.GetDefaultCommonFolder(appType, string.Empty);
                }
                else
                {
                    // The stored path is returned as read, without the trimming or subfolder
                    // creation that the default path gets.
                    return _dictCachedPaths[appType];
                }
            }
        }

        public static string GetCommonFolder(Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction, ApplicationType appType)
        {
            Data.SqlClient.LorreviaProvider provider = connection.Provider;

            // Matches rows whose applicationType column equals the enum's integer value. The type
            // is used exactly as passed, with no AdjustApplicationType mapping. The connection's
            // provider supplies the column and equality quoting.
            string whereConstraint = provider.DelimitEqual("SharedProgramFolder", "applicationType", ((int)appType).ToString());
            string queryCommand = "SELECT " + provider.DelimitColumn("SharedProgramFolder", "path") + " FROM SharedProgramFolder WHERE " + whereConstraint;

            // ExecuteScalar reads only the first column of the first row.
            object commonFolderObject = DataTools.ExecuteScalar(connection, transaction, queryCommand);
            return StringTools.GetString(commonFolderObject);
        }
    }
}
