/*
 * Shows a modal window explaining a .NET Framework 4.0 update and lets the user start a locally
 * stored installer package. The constructor loads fixed HTML into an embedded browser and wires
 * the handlers. Links clicked inside that HTML are handed to the shell instead of being followed
 * in the embedded browser. The install link asks for confirmation first; RunUpdate then launches
 * the package, either under stored admin credentials or as the current user, and kills the running
 * process once the installer has started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor.Settings;
using MelveTor.Tools;


namespace LanbeLia.Toast
{
    public partial class DetailedDotNetFourInfo : BRALANORForm
    {
        
        /// <summary>
        /// Fixed page shown in the browser; its two anchors are the only links a user can follow,
        /// and each click passes through webBrowser1_Navigating.
        /// </summary>
        private const string HtmlText =
@"<body link='blue' vlink='blue' alink='blue'>
<u><b>Updating BS&A .NET Applications to Target Microsoft .NET Framework 4.0</b></u>
<p>In the coming months, our .NET product line will begin using an updated version of the Microsoft .NET Framework, available free of charge from Microsoft.</p>

What does this mean for you?
<ul> 
<li>The framework update will keep your .NET software on the cutting edge of Windows Operating System technology</li>
<li>New, robust software features planned for future BS&A releases will be more easily implemented</li>
<li>It will allow us to use newer versions of some external components we provide to our users (GIS mapping from ThinkGeo as an example)</li>
<li>It will allow us to continue offering the world-class support to which you are accustomed</li>
</ul>
 
<p>When we update our applications, some users will have to download the updated version of the framework which is available from Microsoft.  Please click one of the links below to begin the download.</p>

<a href='http://www.microsoft.com/en-us/download/details.aspx?id=17851'>Web Installer</a></br>
<a href='http://www.microsoft.com/en-us/download/details.aspx?id=17718'>Standalone Installer</a>
</br></br>
 
<b>Supported Operating Systems</b>
<ul> 
<li>Windows XP SP3</li>
<li>Windows Server 2003 SP2</li>
<li>Windows Vista SP1 or later</li>
<li>Windows Server 2008 (not supported on Server Core Role)</li>
<li>Windows 7</li>
<li>Windows Server 2008 R2 (not supported on Server Core Role)</li>
<li>Windows 7 SP1</li>
<li>Windows Server 2008 R2 SP1</li>
</ul>
</body>";
        public DetailedDotNetFourInfo()
        {
            InitializeComponent();
            // Assigning DocumentText makes the browser navigate to about:blank while it loads the
            // HTML, which is why the Navigating handler lets that one address through.
            webBrowser1.DocumentText = HtmlText;
            webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);

            btnClose.Click += new EventHandler(btnClose_Click);
            linkInstall.LinkClicked += new LinkLabelLinkClickedEventHandler(linkInstall_LinkClicked);
        }

        #region private methods

        private void RunUpdate()
        {
            try
            {
                // The installer must already be in the all-users data root; nothing here downloads
                // it, so a missing file is handled just below.
                string installPackagePath = Path.Combine(MelveTor.Settings.CommonFolderTools.GetAllUsersDataPathBralanorRoot(), "dotNetFx40.exe");
                string arguments = "/passive /showfinalerror /promptrestart";
                
                // if our package isn't present, show an error and exit.
                if (File.Exists(installPackagePath) == false)
                {
                    // A missing package ends the method before any process is started or killed,
                    // leaving the application running.
                    BMessageBox.Show(".NET update install package not found!",
                        "Framework not updated",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Decides between launching under the stored admin account and launching as the
                // current user.
                bool AdminEnabled = ElevatedSecurityTools.UserCanRunAsAdmin(ApplicationGlobal.AdministrationSettings);
                
                if (AdminEnabled == true)
                {
                    System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo(installPackagePath); 
                    SecureString password = ElevatedSecurityTools.GetActualAdminPassword(ApplicationGlobal.AdministrationSettings.DbInfo);
                    si.UserName = ElevatedSecurityTools.GetActualAdminUsernameAsString(ApplicationGlobal.AdministrationSettings.DbInfo);
                    si.Password = password;
                    si.Domain = ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainName;
                    // Starting a process under another user's credentials requires UseShellExecute
                    // to be false, which is why the arguments and working directory are set on the
                    // start info directly.
                    si.UseShellExecute = false;
                    si.Arguments = arguments;
                    si.WorkingDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
                    try
                    {
                        System.Diagnostics.Process.Start(si);
                        // Reached only if Start did not throw; if it does throw, the inner catch
                        // reports the error and the application keeps running.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    catch (System.Exception ex)
                    {
                        BMessageBoxWithDetails.ShowError("Error running update!", ex);

                    }
                }
                else
                {
                    // Without admin rights the package starts as the current user; if Start
                    // throws, Kill is skipped and the outer catch reports the failure.
                    System.Diagnostics.Process.Start(installPackagePath, arguments);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            catch (System.Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Failed to run update.", ex);
            }
        }
        #endregion

        #region Event handlers
        void linkInstall_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any result other than Yes, including closing the prompt, returns without installing.
            if(BMessageBox.ShowCheckBoxConfirmation("Installing the .NET Framework takes several minutes and may require you to restart your computer.  You will not be able to work in the BS&A Applications while this upgrade is running.  Do you wish to continue?",
                "Confirm .NET 4.0 Install",
                "Yes, I wish to install the Microsoft .NET Framework Update",
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // don't do anything
                return;
            }
            RunUpdate();
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every navigation except the initial about:blank load is cancelled, and its URL is passed
        /// to Process.Start, so clicked links open through the shell's default handler rather than
        /// replacing the page in this window.
        /// </summary>
        void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.ToString() == "about:blank")
                return;
            e.Cancel = true;
            System.Diagnostics.Process.Start(e.Url.ToString());
        }
        #endregion
    }
}
