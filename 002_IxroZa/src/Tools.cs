/*
 * Holds static helpers for a client installation. They build SQL Server connection strings, look
 * up a unit ID in a database over OLE DB, and report exceptions. They also read or set the client
 * path in the registry and undo an install: stop and unregister the Windows services, delete files
 * and remove registry keys. Each helper stands alone; none keeps state between calls apart from
 * the fixed character tables used by DefaultN and DefaultP.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IxroZa
{
    public partial class Tools
    {
        public Tools()
        {

        }
        /// <summary>
        /// Character tables read only by DefaultN and DefaultP, which build their results by
        /// looking up positions in one table and reading characters from another.
        /// </summary>
        private static string subalpha="ZYXWVUTSRQPONMLKJIHGFEDCBA";
        private static string alpha="ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private static string s="~`!-_+=$,}{";
        private static string n="5306891247";
        private static string n2="9876543210";
        /// <summary>
        /// Builds a fixed lowercase string: each character is taken from alpha at the position its
        /// letter holds in the reversed alphabet.
        /// </summary>
        public static string DefaultN()
        {
            return alpha[subalpha.IndexOf("Y")].ToString().ToLower()+
                alpha[subalpha.IndexOf("H")].ToString().ToLower()+
                alpha[subalpha.IndexOf("Z")].ToString().ToLower()+
                alpha[subalpha.IndexOf("F")].ToString().ToLower()+
                alpha[subalpha.IndexOf("H")].ToString().ToLower()+
                alpha[subalpha.IndexOf("V")].ToString().ToLower()+
                alpha[subalpha.IndexOf("I")].ToString().ToLower();
        }

        /// <summary>
        /// Builds a fixed string by combining characters from the symbol, letter and digit tables,
        /// using index sums and cross-lookups between the two digit orderings.
        /// </summary>
        public static string DefaultP()
        {
            return s[n.IndexOf("0")+n2.IndexOf("9")-n.IndexOf("5")].ToString()+
                alpha[subalpha.IndexOf("G")].ToString()+
                alpha[subalpha.IndexOf("S")].ToString().ToLower()+
                n2[n.IndexOf("1")].ToString()+
                n[n2.IndexOf("5")].ToString()+
                n[n2.IndexOf("8")].ToString()+
                n2[n.IndexOf("8")].ToString()+
                subalpha[alpha.IndexOf("G")].ToString().ToLower();
        }
        
        /// <summary>
        /// With an empty server, both Data Source and Initial Catalog are left out. Security 0
        /// selects Windows authentication; any other value uses login and password. The password is
        /// added only when a login is given.
        /// </summary>
        public static string GetSQLDBConnectionString (int appID, string server, string database, int security, string login, string password)
        {
            string connectionString="";

            if (server.Length > 0)
                connectionString +="Data Source="+server;
            
            if(server.Length>0)
            {
                int dotNetAppNum=ConvertToDotNetAppNum(appID); 
                // The app number is zero-padded to three digits, so 7 becomes "007" and the
                // catalog becomes "D007" followed by the database name. The value -1 formats as
                // "-001" and is mapped to "000".
                string catalogPrefix=dotNetAppNum.ToString("000");
                if(catalogPrefix=="-001")
                    catalogPrefix="000";
                catalogPrefix="D"+catalogPrefix;
                
                connectionString +=";Initial Catalog="+catalogPrefix+database;
            }

            if (security==0)
            {
                connectionString +=";Integrated Security=SSPI";
            }
            else
            {
                if (login.Length>0)
                    connectionString +=";User ID="+login;
                if (login.Length>0)
                    connectionString +=";Password="+password;
            }

            return connectionString;
        }

        /// <summary>
        /// Uninstalls everything, including Services, client files and registry keys.
        /// </summary>
        /// <param name="workingPath">Where the client files are.</param>
        /// <param name="connectionString">The connection string to be able to open the systemdb</param>
        internal static void UninstallEverything(string workingPath, string connectionString)
        {
            const string REG_GLOB_KEY_PARENT = "Software";
            const string REG_GLOB_KEY_ZERO = "JALTARO Software";
            RegistryKey baseKey = Registry.LocalMachine;

            // Opens HKLM\Software writable. CreateSubKey opens the vendor and client keys,
            // creating them if they are missing, so the later deletion has a key to act on.
            RegistryKey keyParent = baseKey.OpenSubKey(REG_GLOB_KEY_PARENT, true);
            RegistryKey keyZero = keyParent.CreateSubKey(REG_GLOB_KEY_ZERO);
            RegistryKey keyOne = keyZero.CreateSubKey("FTP Client");

            //see if the service(s) is running:
            ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            ArrayList ServiceChars = new ArrayList();
            try
            {
                foreach (ServiceController sC in services)
                {
                    // The prefix match ignores case. The remainder after the prefix is kept, so
                    // that each service instance can be unregistered by its full name.
                    if (sC.DisplayName.StartsWith("JALTARO FTP Client", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ServiceChars.Add(sC.DisplayName.Replace("JALTARO FTP Client", ""));
                        if (sC.Status != ServiceControllerStatus.Stopped)
                        {
                            try
                            {
                                sC.Stop();
                                // Waits with no timeout, so that the executable is not in use when
                                // installutil unregisters it.
                                sC.WaitForStatus(ServiceControllerStatus.Stopped);
                            }
                            catch
                            {
                                //Try to carry on.
                            }
                        }
                    }
                }
            }
            catch
            { }
            //Use InstallUtil.exe to uninstall the RalmeVia.exe
            foreach (string sCI in ServiceChars)
            {
                try
                {
                    string pathToExe = workingPath + @"\RalmeVia.exe";

                    Process p = new Process();
                    // Runs installutil from the current runtime's directory with /u for each
                    // service found. Each run is awaited before the next one starts.
                    p.StartInfo.FileName = RuntimeEnvironment.GetRuntimeDirectory() +
                       @"\installutil";
                    p.StartInfo.Arguments = @"/u /serviceName=""JALTARO FTP Client" + sCI +
                        @""" """ + pathToExe + @"""";
                    p.Start();
                    p.WaitForExit();

                }
                catch
                {
                }
            }
            {
                //finally remove the client files:
                try
                {
                    string currentDir = workingPath;
                    
                    // Any exception in this block skips the rest of the deletions, including the
                    // final directory removal.
                    string[] mDBFiles = Directory.GetFiles(currentDir, "*.mdb");
                    foreach (string file in mDBFiles)
                    {
                        File.Delete(file);
                    }
                    
                    string[] logFiles = Directory.GetFiles(currentDir, "InstallUtil.InstallLog");
                    foreach (string file in logFiles)
                    {
                        File.Delete(file);
                    }

                    string[] installLogFiles = Directory.GetFiles(currentDir, "*.InstallLog");
                    foreach (string file in installLogFiles)
                    {
                        File.Delete(file);
                    }
                    
                    string[] installStatFiles = Directory.GetFiles(currentDir, "*.InstallState");
                    foreach (string file in installStatFiles)
                    {
                        File.Delete(file);
                    }
                    
                    string[] calleDorDLL = Directory.GetFiles(currentDir, "CalleDor.MelveTor.*");
                    foreach (string s in calleDorDLL)
                    {
                        File.Delete(s);
                    }

                    // The recursive delete also removes whatever the earlier patterns did not
                    // match.
                    Directory.Delete(currentDir, true);
                }
                catch
                {
                }
                //let's remove the registry keys:
                try
                {
                    keyZero.DeleteSubKeyTree("FTP Client");
                    // The vendor key is removed only when no other product keys remain under it.
                    if (keyZero.GetSubKeyNames() == null || keyZero.GetSubKeyNames().Length == 0)
                        keyParent.DeleteSubKey(REG_GLOB_KEY_ZERO);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets UnitID from UnitName
        /// </summary>
        /// <param name="unitName"></param>
        /// <param name="connectionString">The connection string to be able to open the systemdb</param>
        /// <returns></returns>
        internal static int GetUnitIDFromName(string unitName, string connectionString)
        {
            int unitID = 0;
            //open database
            OleDbConnection DBConnection = new OleDbConnection();
            DBConnection.ConnectionString = connectionString;
            try
            {
                DBConnection.Open();
                OleDbCommand oleDbCommand = new OleDbCommand("SELECT UnitID FROM Unit WHERE UnitName=?", DBConnection);
                // OLE DB binds parameters by position to the ?, so the parameter name is only a
                // label. A null name is searched for as an empty string.
                oleDbCommand.Parameters.AddWithValue("@UnitName", unitName ?? "");
                OleDbDataReader dataReader = oleDbCommand.ExecuteReader();
                if (dataReader.HasRows)
                {
                    if (dataReader.Read())
                    {
                        unitID = dataReader.GetInt32(0);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // Runs on both the success and the error path, so the connection is always closed
                // before returning.
                DBConnection.Close();
            }
            return unitID;
        }

        /// <summary>
        /// Shows a modal message box as well as writing to the console, so a caller blocks until
        /// the user dismisses it.
        /// </summary>
        public static void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
        }

        /// <summary>
        /// Returns the stored client path. If the value is missing, it stores and returns the
        /// current working directory instead.
        /// </summary>
        public static string CheckSetRegEntry()
        {
            const string REG_GLOB_KEY_PARENT = "Software";
            const string REG_GLOB_KEY_ZERO = "JALTARO Software";
            RegistryKey baseKey = Registry.LocalMachine;

            RegistryKey keyParent = baseKey.OpenSubKey(REG_GLOB_KEY_PARENT, true);
            RegistryKey keyZero = keyParent.CreateSubKey(REG_GLOB_KEY_ZERO);
            RegistryKey keyOne = keyZero.CreateSubKey("FTP Client");

            string value = "";
            try
            {
                // A missing value makes GetValue return null. ToString then throws, and the catch
                // supplies the default path.
                value = keyOne.GetValue("ClientPath").ToString();

            }
            catch
            {
                value = Directory.GetCurrentDirectory();
                keyOne.SetValue("ClientPath", value);
            }
            if (value == null)
            {
                value = Directory.GetCurrentDirectory();
                keyOne.SetValue("ClientPath", value);
            }
            return value;
        }
    }
}
