/*
 * Holds the server host's path and connection constants. It builds the data folder path by moving
 * the per-user roaming path under the all-users application data root, and it places the unit
 * settings file in that folder.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Telsavel.Objects
{
    public static class TELSAVEL_CONSTANTS
    {
        public static string GetTELSAVELServerAllUsersDataPath()
        {

            string commonAppFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // TELSAVEL Server
            string telsavelServerPath = string.Empty;
            string telsavelCompanyFolder = "BS&A Software";
            string telsavelServerDataFolder = "Telsavel.ServerHost";
            string telsavelServerDataPath = string.Empty;
            string telsavelCompanyDataVersionPath = String.Empty;

            // telsavelCompanyDataVersionPath is always empty at this point, so the trailing segment
            // built below is empty.
            if (String.IsNullOrEmpty(telsavelCompanyDataVersionPath))
            {
                telsavelCompanyDataVersionPath = telsavelServerDataPath;
            }
            string telsavelUserAppFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            telsavelServerPath = telsavelUserAppFolderPath + @"\" + telsavelCompanyFolder + @"\" + telsavelServerDataFolder + "\\" + telsavelCompanyDataVersionPath;
            // Cutting at the last backslash and appending one leaves the path ending in exactly
            // one separator.
            int appDataIndex = telsavelServerPath.LastIndexOf("\\");
            telsavelServerPath = telsavelServerPath.Substring(0, appDataIndex) + "\\";
            // Before major version 6 the user folder segment is "Application Data\" (17
            // characters), and from 6 on it is "Roaming\" (8 characters). Only the text after that
            // segment is kept, so ...\AppData\Roaming\A\B\ becomes A\B\.
            if (Environment.OSVersion.Version.Major < 6)
            {
                appDataIndex = telsavelServerPath.IndexOf(@"Application Data\");
                telsavelServerPath = telsavelServerPath.Substring(appDataIndex + 17, telsavelServerPath.Length - (appDataIndex + 17));
            }
            else
            {
                appDataIndex = telsavelServerPath.IndexOf(@"Roaming\");
                telsavelServerPath = telsavelServerPath.Substring(appDataIndex + 8, telsavelServerPath.Length - (appDataIndex + 8));
            }

            // Re-roots the relative part under the common data folder; for example, A\B\ becomes
            // C:\ProgramData\A\B\.
            return Path.Combine(commonAppFolderPath, telsavelServerPath);

        }

        public static string UNIT_SETTINGS_FILE
        {
            get
            {
                // Built on each read, so it follows the current environment's folder paths.
                return Path.Combine(GetTELSAVELServerAllUsersDataPath(), @"UnitSettings.xml");
            }
        }

        public static string TELSAVEL_APPLICATION_DLLS_DIR = @"ApplicationDLLs";

        public static string TELSAVEL_TEST_SERVER_NAME = "localhost";
        public static string TELSAVEL_TEST_SERVER_PORT = "6001";
    }
}
