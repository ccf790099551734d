/*
 * Edits the FTP transfer options held in ApplicationGlobal.AdministrationSettings and can upload a
 * test file with them. On load the three sub-option check boxes have their Enabled bound to the
 * preferred-method radio button, the stored settings are reloaded, and their values are pushed
 * into the controls. Each committed control change pulls all four flags back into the shared
 * settings object, unless a push is under way. Closing with OK saves that object; any other result
 * reloads it and drops the edits, and the Test button always uses the live, unsaved values.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal
{
    public partial class FtpSettings:BRALANORForm
    {
        /// <summary>
        /// Set only while PushSettingsToGUI writes the controls, so commit events raised by those
        /// writes do not pull half-updated control states back into the settings.
        /// </summary>
        private bool pushing;

        public FtpSettings()
        {
            InitializeComponent();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            // The three sub-options follow rbUsePreferredMethod.Checked, so they are greyed out
            // whenever the alternate method is chosen.
            ckUsePassiveMode.DataBindings.Add("Enabled",rbUsePreferredMethod,"Checked");
            ckBypass.DataBindings.Add("Enabled",rbUsePreferredMethod,"Checked");
            ckUseBits.DataBindings.Add("Enabled", rbUsePreferredMethod,"Checked");
            // Loading must come before the push so the controls show the stored values.
            LoadSettings();
            PushSettingsToGUI();
        }
        protected internal override void  OnCommitControlData( object previousValue, Control control, CancelEventArgs e )
        {
 	         base.OnCommitControlData( previousValue, control, e );
             if( !pushing ) {
                PullSettingsFromGUI();
             }
        }
        protected override void OnClosing(CancelEventArgs e)
        {
 	          // Pulled values already sit in the shared settings object, so a cancel needs the
 	          // reload to restore the stored values.
 	          if( DialogResult== DialogResult.OK ) {
                SaveSettings();
            } else {
                LoadSettings();
            }
            base.OnClosing( e );
        }

        private void btnTest_Click( object sender, EventArgs e )
        {
            RunTest();
        }

        private void LoadSettings()
        {
            BaseSettingsManager.Load( ApplicationGlobal.AdministrationSettings );
        }

        private void SaveSettings()
        {
            BaseSettingsManager.Save( ApplicationGlobal.AdministrationSettings );
        }

        private void PushSettingsToGUI()
        {
            pushing = true;
            // UseWin32FTP wins over UseBITSDownload: if both are true, the alternate method is
            // selected and ckUseBits is not touched here.
            if( ApplicationGlobal.AdministrationSettings.UseWin32FTP  ) {
                rbUseAlternateMethod.Checked = true;
            } else if ( ApplicationGlobal.AdministrationSettings.UseBITSDownload ) {
                rbUsePreferredMethod.Checked = true;
                ckUseBits.Checked = true;
            }else {
                rbUsePreferredMethod.Checked = true;
            }
            ckUsePassiveMode.Checked = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
            ckBypass.Checked = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;
            pushing = false;
        }

        private void PullSettingsFromGUI()
        {
            // The preferred method is not a flag of its own; it is stored as UseWin32FTP being
            // false.
            ApplicationGlobal.AdministrationSettings.UseWin32FTP = rbUseAlternateMethod.Checked;
            ApplicationGlobal.AdministrationSettings.UsePassiveFTP = ckUsePassiveMode.Checked;
            ApplicationGlobal.AdministrationSettings.BypassProxyFTP = ckBypass.Checked;
            ApplicationGlobal.AdministrationSettings.UseBITSDownload = ckUseBits.Checked;
        }

        private void RunTest()
        {
            try {
                // Disables the form for the blocking test; the finally block re-enables it even
                // when an exception occurs.
                Enabled = false;
                string s = Path.GetTempFileName();
                using( StreamWriter writer = File.CreateText(s) ) {
                    writer.WriteLine("FTP Test");
                }
                // ASCII mode is requested exactly when the Win32 method is off.
                bool useAscii = !ApplicationGlobal.AdministrationSettings.UseWin32FTP;
                var ftp = new IxroZa("ftp://ftp.vendor.example",
                                           FtpTools.DefaultN(ApplicationGlobal.License),
                                           FtpTools.DefaultP(ApplicationGlobal.License),
                                           useAscii
                              ) {
                                  UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP,
                                  UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP,
                                  BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP,
                                  RemotePath = ApplicationGlobal.ApplicationConstants.RemoteFTPPath + "/Files"
                              };
                CreateRemotePathIfNecessary(ftp);
                // A false result gives a plain error, while a thrown exception is shown with its
                // details by the catch block.
                if( ftp.UploadFile( s,"FTPTest.txt" ) ) {
                    BMessageBox.ShowInformation("FTP Successful.");
                } else {
                    BMessageBox.ShowError("FTP Failed.");
                }
            }
            catch( Exception x ) {
                BMessageBoxWithDetails.ShowError("FTP Failed.", x);
            }
            finally {
                Enabled = true;
            }
        }

        /// <summary>
        /// Checks three directories in order (DotNet/FtpRoot, RemoteFTPPath, then ftp.RemotePath,
        /// which is RemoteFTPPath plus "/Files") and creates each one that is missing.
        /// </summary>
        private void CreateRemotePathIfNecessary(IxroZa ftp)
        {
            if( !ftp.DirectoryExists("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot) ) {
                ftp.CreateDirectory("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot);
            }
            if( !ftp.DirectoryExists(ApplicationGlobal.ApplicationConstants.RemoteFTPPath) ) {
                ftp.CreateDirectory(ApplicationGlobal.ApplicationConstants.RemoteFTPPath);
            }
            if( !ftp.DirectoryExists(ftp.RemotePath) ) {
                ftp.CreateDirectory(ftp.RemotePath);
            }
        }
      
    }
}
