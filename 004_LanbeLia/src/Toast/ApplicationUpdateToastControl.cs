/*
 * Builds the content of an update-notification toast. The constructor fills the title and info
 * text with the application name, the running version and the version of the given setup file.
 * Clicking the link raises UpdateLinkClicked and then hides ParentToastForm, so the owner should
 * set that property and subscribe before the toast is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using static LanbeLia.Settings.ApplicationGlobal;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace LanbeLia.Toast
{
    public partial class ApplicationUpdateToastControl : Controls.Base.BRALANORUserControl, IToastControl
    {
        public delegate void OnUpdateLinkClicked();
        
        public ApplicationUpdateToastControl(string networkSetupFileName)
        {
            InitializeComponent();

            this.linkUpdateNow.LinkClicked += new LinkLabelLinkClickedEventHandler(linkUpdateNow_LinkClicked);

            string application_version = "Unknown";
            string update_version = "Unknown";

            // Any exception, such as a missing entry assembly or a setup file that cannot be read,
            // is swallowed. A value left unassigned then stays "Unknown", while
            // application_version keeps its value if the failure happens after it was set.
            try
            {
                Version ver = Assembly.GetEntryAssembly().GetName().Version;
                var deploymentVersion = Tools.MiscTools.GetApplicationVersionDateString();

                application_version = string.Format("{0} ({1})", deploymentVersion, ver.ToString().Trim());

                FileVersionInfo fi_info = FileVersionInfo.GetVersionInfo(networkSetupFileName);
                var fileDate = string.Empty;

                FileInfo fi = new FileInfo(networkSetupFileName);
                if (fi != null)
                {
                    fileDate = fi.LastWriteTime.ToString("MM/dd/yyyy");
                }

                // Gives the file's last-write date in "MM/dd/yyyy" form, followed by the trimmed
                // product version in parentheses.
                update_version = string.Format("{0} ({1})", fileDate, fi_info.ProductVersion.Trim());
            }
            catch (Exception)
            {
            }

            // The designer text "{0} Update Available" is used as the template, so this produces,
            // for example, the application name followed by "Update Available".
            this.lblTitle.Text = string.Format(lblTitle.Text, ApplicationConstants.ApplicationName);
            // Names containing "System" get a message without the word "program"; the designer's
            // info text is replaced in both branches.
            if (ApplicationConstants.ApplicationName.Contains("System"))
            {
                this.lblUpdateInfo.Text = string.Format(
                    "Your version of the {0} needs to be updated.\nYour Version: {1}\nLatest Version: {2}\nPlease click the link below to update at your earliest convenience.",
                    ApplicationConstants.ApplicationName, application_version, update_version);
            }
            else
            {
                this.lblUpdateInfo.Text = string.Format(
                    "Your version of the {0} program needs to be updated.\nYour Version: {1}\nLatest Version: {2}\nPlease click the link below to update at your earliest convenience.",
                ApplicationConstants.ApplicationName, application_version, update_version);
            }
            
        }

        /// <summary>
        /// Subscribers run before the toast is hidden; if there are no subscribers or no parent
        /// form, that step is skipped.
        /// </summary>
        private void linkUpdateNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (UpdateLinkClicked != null)
            {
                UpdateLinkClicked();

            }

            if (ParentToastForm != null)
            {
                ParentToastForm.Hide();
            }
        }

        public event OnUpdateLinkClicked UpdateLinkClicked;

        public ToastFormBase ParentToastForm
        {
            get { return toastForm; }
            set { toastForm = value; }
        }

        private ToastFormBase toastForm;
    }
}
