/*
 * Replaces the database backup service executable. It gets the service's FTP client from the
 * application database settings, reads the running service's build date and lets the user pick a
 * replacement file. It shows both dates for confirmation, then uploads the file and restarts the
 * service. Each failure or refusal shows an error or just returns, and in every such case it does
 * so before anything is uploaded.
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
    public class ForceUpdateBackupService : Utility
    {
        public override string Name
        {
            get
            {
                return "Force Backup Service Update";
            }
        }

        public ForceUpdateBackupService()
        {
        }

        public override void Run()
        {
            IxroZa client = IxroZa.GetBackupServiceFTPClient(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);

            if(client == null)
            {
                BMessageBox.ShowError("Unable to connect to database backup service to verify version information.");
                return;
            }

            DateTime? serviceDate = null;
            try
            {
                serviceDate = client.GetBackupServiceBuildDate();
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Unable to get backup service build date.", ex);
                return;
            }

            // A null date aborts just as an exception does, so the confirmation below always has a
            // service date to show.
            if(! serviceDate.HasValue)
            {
                BMessageBox.ShowError("Unable to retrieve backup service version information.");
                return;
            }

            string filename = "BackupService.exe";
            // The upload name is the default local name with a temp prefix, so the file is always
            // sent as tempBackupService.exe whatever the chosen file is called.
            string serverFilename = "temp" + filename;
            // The suggested path is BackupService.exe in a fixed folder under the machine-wide
            // common application data directory.
            string sServiceFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Northwind Labs");
            filename = Path.Combine(sServiceFolder, filename);

            // Prompts again until the entered path exists. Cancel returns. A missing file shows an
            // error and reopens the prompt with the last accepted path, since filename changes
            // only on success. An existing file reaches the break.
            while (true)
            {
                using (GetValue getFile = new GetValue("Enter the backup service filename:", typeof(string)))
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


            DateTime fileDate = DateTime.Today;
            FileInfo serviceFile = new FileInfo(filename);
            // The file's last write time is shown as its build date; the Today default is always
            // overwritten.
            fileDate = serviceFile.LastWriteTime;

            DialogResult result = BMessageBox.ShowYesNoQuestion("Backup Service Build Date: " + serviceDate.Value.ToString("MM/dd/yyyy") + "\nSelected File's Build Date: " + fileDate.ToString("MM/dd/yyyy") + "\n\nAre you sure you wish to continue?");
            if (result != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // The upload has to succeed before the restart runs. An exception from either call
                // is shown with details and skips the success message.
                client.UploadFile(filename, serverFilename);
                client.RestartBackupService();
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Error updating database backup service.", ex);
                return;
            }
            BMessageBox.ShowInformation("Backup Service Updated.");
        }
        }
}
