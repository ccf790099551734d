using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeLia.Tools
{
    using NetFwTypeLib;
    using System.IO;
    using System.Collections;
    using MelveTor;
    using MelveTor.Tools;

    public static class FirewallTools
    {
        /// <summary>
        /// The COM class id used to create the Windows Firewall manager object.
        /// </summary>
        private const string CLSID_FIREWALL_MANAGER = "{304CE942-6E39-40D8-943A-B913C40C9CD4}";
        private const string PROGID_AUTHORIZED_APPLICATION = "HNetCfg.FwAuthorizedApplication";
        private const string PROGID_OPEN_PORT = "HNetCfg.FWOpenPort";

        private static INetFwMgr GetFirewallManager()
        {
            // This throws if the COM class cannot be created; callers catch that exception.
            Type objectType = Type.GetTypeFromCLSID(new Guid(CLSID_FIREWALL_MANAGER));
            return Activator.CreateInstance(objectType) as INetFwMgr;
        }

        /// <summary>
        /// returns true if the firewall is on and then false otherwise.
        /// </summary>
        /// <remarks>
        /// This function aparently was made to work on vista.
        /// It will do a wuery against the firewall manager to make 
        /// sure its loaded.  Other wise it will cause the app to 
        /// crash (sometimes).
        /// </remarks>
        public static bool IsFirewallEnabled()
        {
            // Any COM failure, including a missing firewall service, is reported as disabled
            // rather than thrown.
            try
            {
                // Create the FwMgr object.
                INetFwMgr fwMgr = GetFirewallManager();
                // Get the current state of the firewall.
                return fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// This function is used to authorize an application in the Windows 
        /// Firewall.
        /// </summary>
        public static bool AuthorizeApplication(string title, string applicationPath, NET_FW_SCOPE_ scope, NET_FW_IP_VERSION_ ipVersion)
        {
            try
            {
                // A path that does not exist is rejected before any COM object is created.
                if (!System.IO.File.Exists(applicationPath))
                {
                    return false;
                }
                // Create the type from prog id
                Type oNET_FW_Authorized_Application = Type.GetTypeFromProgID(PROGID_AUTHORIZED_APPLICATION);
                // The cast gives null if the object does not implement the interface; the property
                // set that follows then throws, and the outer catch returns false.
                INetFwAuthorizedApplication appAccess = Activator.CreateInstance(oNET_FW_Authorized_Application) as INetFwAuthorizedApplication;

                // Set the application properties
                appAccess.Name = title;
                appAccess.ProcessImageFileName = applicationPath;
                appAccess.Scope = scope;
                appAccess.IpVersion = ipVersion;
                appAccess.Enabled = true;

                // Create the FwMgr object.
                INetFwMgr fwMgr = GetFirewallManager();

                // Make sure the process has not been 
                //  authorized previlously.  
                try
                {
                    bool contains = false;
                    // An entry with the same path counts as already authorized, even if its name,
                    // scope or IP version differ. The call then returns true without changing that
                    // entry.
                    foreach (INetFwAuthorizedApplication app in fwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications)
                    {
                        // This is an exact, case-sensitive string match, so the same file written
                        // with different casing adds a second entry.
                        if (app.ProcessImageFileName == applicationPath)
                        {
                            contains = true;
                            break;
                        }
                    }
                    if (!contains)
                    {
                        fwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(appAccess);
                    }

                }
                catch (Exception)
                {
                    return false;
                }
                // True means the application is authorized, whether it was added now or already
                // present.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Is 64 bit.
        /// </summary>
        /// <returns>
        /// True if it is.
        /// </returns>
        public static bool Is64Bit()
        {
            // get the enviorment variables and loo at the content
            IDictionary environmentVariables = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Machine);
            // This reads the machine-level variable rather than the process one, so a 32-bit
            // process on a 64-bit machine still reports true.
            if (environmentVariables.Contains("PROCESSOR_ARCHITECTURE"))
            {
                // ToType comes from MelveTor.Tools.
                string s = environmentVariables["PROCESSOR_ARCHITECTURE"].ToType<string>();
                // if its set and refrences a 64 analysis then return true
                if (!string.IsNullOrEmpty(s) && s.Contains("64"))
                {
                    return true;
                }
            }
            return false;
        }

        ///<summary>
        ///  This function is used to Globally open Listening Port in the Windows Firewall.
        ///</summary>
        public static bool GloballyOpenPort(string title, int portNo, NET_FW_SCOPE_ scope, NET_FW_IP_PROTOCOL_ protocol, NET_FW_IP_VERSION_ ipVersion)
        {
            // Any failure while creating or setting the COM port object returns false.
            try
            {
                // Create the type from prog id
                Type tNetFwOpenPort = Type.GetTypeFromProgID(PROGID_OPEN_PORT);
                INetFwOpenPort openPort = Activator.CreateInstance(tNetFwOpenPort) as INetFwOpenPort;

                // Set the Port Properties
                openPort.Name = title;
                openPort.Port = portNo;
                openPort.Scope = scope;
                openPort.Protocol = protocol;
                openPort.IpVersion = ipVersion;

                // Create the FwMgr object.
                INetFwMgr fwMgr = GetFirewallManager();

                // Make sure the process has not been 
                // opened previlously.  
                try
                {
                    bool contains = false;
                    foreach (INetFwOpenPort port in fwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts)
                    {
                        // A port counts as already open only when the number, the protocol and
                        // the IP version match; scope is not compared.
                        if (port.Port == portNo && port.Protocol == protocol && port.IpVersion == ipVersion)
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (!contains)
                    {
                        fwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts.Add(openPort);
                    }

                }
                catch (Exception)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // True means the port is open, whether it was added now or already present.
            return true;
        }
    }
}
