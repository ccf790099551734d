using LanbeLia.UserInterface;
using Microsoft.Win32;

namespace LanbeLia.TechSupportUtilities
{
    public class ForceTLS12 : Utility
    {
        public override string Name
        {
            get
            {
                return "Force TLS 1.2 for ROD Webservice Export";
            }
        }

        /// <summary>
        /// Warns when the machine lacks 4.5 but still sets the protocol. The setting applies only
        /// to this process and lasts until it exits.
        /// </summary>
        public override void Run()
        {
            // Forcing TLS 1.2 for all protocols in process
            // Test the local machine for .NET 4.5 or later first.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\")) 
            {
                // A missing Release value converts to 0, so the check fails and only the warning
                // is shown.
                int releaseKey = System.Convert.ToInt32(ndpKey.GetValue("Release"));
                if (!CheckFor45DotVersion(releaseKey)) 
                {
                    BMessageBox.ShowWarning("This local machine does not have .NET 4.5 or later installed on it.  This fix will not work until it does.");
                }
            }
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Checks the registry to see if .NET 4.5 or greater is installed on the current machine.
        /// </summary>
        /// <param name="releaseKey">The release Key registry value read in the Run() method.</param>
        /// <returns>Returns true if .NET 4.5 or greater is installed on the target machine.  Returns false if it is not installed.</returns>
        private bool CheckFor45DotVersion(int releaseKey)
        {
            // 378389 is the lowest Release value that means 4.5, so 4.5 and every later 4.x pass.
            if (releaseKey >= 378389) 
            {
                return true;
            }
            return false;
        }
    }
}
