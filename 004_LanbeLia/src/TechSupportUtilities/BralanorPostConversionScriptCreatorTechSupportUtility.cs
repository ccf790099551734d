/*
 * Launches an external script-creator executable from a network share after a few checks. Run
 * stops at the first failed check and shows a message box for it. The checks run in order: the
 * user's domain name, the share folder on one of two servers, then the executable inside that
 * folder. Only when all of them pass does it start the process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    class BralanorPostConversionScriptCreatorTechSupportUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "BralanorPostConversionScriptCreator...";
            }
        }

        #endregion

        #region Method: Run

        public override void Run()
        {
            // This needs to be on the BRALANOR Network
            if (!Environment.UserDomainName.ContainsCaseInsensitive("Calledor")) {
                BMessageBox.Show("BralanorPostConversionScriptCreator", "Your Machine Must be a part of the BRALANOR Domain to access this application. Please call BS&A Software for further assistance.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The program is in different locations on the network.
            string applicationPath = @"\\appserver1.example\BRALANOR\BralanorPostConversionScriptCreator\";
            if (!System.IO.Directory.Exists(applicationPath)) {
                // The second server is tried only when the first folder is missing. The next check
                // then tests whichever path is now held and gives up if that one is missing too.
                applicationPath = @"\\appserver2.example\BRALANOR\BralanorPostConversionScriptCreator\";
            }
            if (!System.IO.Directory.Exists(applicationPath)) {
                BMessageBox.Show("BralanorPostConversionScriptCreator", "Unable To Find Application. Please call BS&A Software for further assistance.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Combine path together
            applicationPath += @"Application Files\BRALANORPostConversionSqlScriptCreator_1_0_0_0\BRALANORPostConversionSqlScriptCreator.exe";
            // The folder path ends with a backslash, so appending the relative executable path
            // gives a full file path under whichever share was found.
            if (!System.IO.File.Exists(applicationPath)) {
                BMessageBox.Show("BralanorPostConversionScriptCreator", "Unable To Find Application. Please call BS&A Software for further assistance.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Start The App
            var startInfo = new ProcessStartInfo(applicationPath);
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            // Process.Start does not wait for the program to exit, so Run returns as soon as the
            // process is launched.
            Process.Start(startInfo);
        }

        #endregion
    }
}
