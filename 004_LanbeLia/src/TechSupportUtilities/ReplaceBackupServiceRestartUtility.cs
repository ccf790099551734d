/*
 * Replaces the helper program that restarts the database backup service. It gets the backup
 * service's FTP client, lets the user choose a local file, asks for confirmation naming that file
 * and passes the path to ReplaceBackupServiceRestartApp. Unlike the service update, it reads and
 * compares no build date.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using LanbeLia.UserManagement.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

using ICSharpCode.SharpZipLib.Zip;

namespace LanbeLia.TechSupportUtilities
{
    public class ReplaceBackupServiceRestartUtility : Utility
    {
        public override string Name
        {
            get
            {
                return "Replace Backup Service Restart Application";
            }
        }

        public ReplaceBackupServiceRestartUtility()
        {
        }

        public override void Run()
        {
            IxroZa client = IxroZa.GetBackupServiceFTPClient(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);

            // Without a client nothing can be sent, so the utility stops before asking for a file.
            if(client == null)
            {
                BMessageBox.ShowError("Unable to connect to database backup service to verify version information.");
                return;
            }

            
            string filename = "BackupRestartApp.exe";
            
            string sServiceFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Northwind Labs");
            // The suggested path is BackupRestartApp.exe in a fixed folder under the machine-wide
            // common application data directory.
            filename = Path.Combine(sServiceFolder, filename);

            // Prompts again until the entered path exists. Cancel returns. A missing file shows an
            // error and reopens the prompt with the last accepted path, since filename changes
            // only on success. The using block disposes each prompt before the next pass.
            while (true)
            {
                using (GetValue getFile = new GetValue("Enter the backup service restart filename:", typeof(string)))
                {
                    getFile.TitleText = "Force Backup Service Update";
                    getFile.Value = filename;
                    getFile.ShowDialog();

                    if (getFile.DialogResult != DialogResult.OK)
                    { 
                        return;
                    }

                    string sTempFile = StringTools.GetString(getFile.Value);
                    if (! (File.Exists(sTempFile)))
                    {
                        BMessageBox.ShowError("Unable to locate SLQ Service Update File: '" + sTempFile + "'.");
                        continue;
                    }

                    filename = sTempFile;
                }

                break;
            }


            // The confirmation shows the full chosen path, so the user can check the exact file
            // before anything is sent.
            DialogResult result = BMessageBox.ShowYesNoQuestion("Replace backup service restart application with:\n" + filename + "\n\nAre you sure you wish to continue?");
            if (result != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // Only the local path is passed. An exception is shown with details and skips the
                // success message.
                client.ReplaceBackupServiceRestartApp(filename);
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Error updating database backup service restart application.", ex);
                return;
            }
            BMessageBox.ShowInformation("Backup Service Restart Application Updated.");
        }
        }
}
