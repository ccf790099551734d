/*
 * Lets the user pick a folder, download the program update file into it through a WebDownload
 * dialog, and then confirm that file as the update to run. The folder box starts at the desktop,
 * or at the folder of the last accepted update file if that file still exists. OK checks three
 * things: the folder exists, it holds the file named by WebUpdateFilename, and the file's version
 * info carries the expected company name. Only after all three pass does it set RunAutoUpdateFile
 * and UpdatePathAndFileName and save the path in the application settings. Typing a key sequence
 * while the form is open sets EnableDiagnostics, and callers read these properties after the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using CalleDor.UserInterface;
using MelveTor.Settings;
using LanbeLia.Settings;
using System.Diagnostics;

namespace LanbeLia.Dialog.Common
{
    public partial class ManualDownloadForm : Base.BRALANORForm
    {
        /// <summary>
        /// Becomes true only when OK passes every check; Cancel sets it back to false.
        /// </summary>
        private bool _RunAutoUpdateFile;
        /// <summary>
        /// whether user chosen to run auto-update file.
        /// </summary>
        public bool RunAutoUpdateFile
        {
            get { return _RunAutoUpdateFile; }
        }

        /// <summary>
        /// Full path to the update file to run (includes file name).
        /// </summary>
        public string UpdatePathAndFileName
        {
            get { return _UpdatePathAndFileName; }
        }

        /// <summary>
        /// Cleared at the start of each OK attempt and filled only when that attempt passes every
        /// check, so a failed attempt leaves it empty.
        /// </summary>
        private string _UpdatePathAndFileName = string.Empty;
        /// <summary>
        /// Created in OnLoad, so it is still null if the form closes before loading, which
        /// OnClosing guards against.
        /// </summary>
        private KeySequenceHandler keySeq;

        /// <summary>
        /// Once the key sequence sets it, nothing in the form clears it again.
        /// </summary>
        private bool _EnableDiagnostics;
        public bool EnableDiagnostics
        {
            get
            {
                return _EnableDiagnostics;
            }
        }

        public ManualDownloadForm()
            : base(true)
        {
            InitializeComponent();

            linkVisitSite.LinkClicked += new LinkLabelLinkClickedEventHandler(linkVisitSite_LinkClicked);
            okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
            okCancel1.CancelClicked += new EventHandler(okCancel1_CancelClicked);
            
            // A directory browser fits here because the user chooses only a folder, and the file
            // name always comes from WebUpdateFilename.
            fileUpdateFile.FileBrowserMode = FileBrowserMode.Open;
            fileUpdateFile.BrowserType = BrowserType.Directory;
            fileUpdateFile.BTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            fileUpdateFile.BTextBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
            fileUpdateFile.BroswerFormTitle = "Select download location";
            // The trailing backslash marks the desktop path as a folder; this default is replaced
            // below when a saved update path still exists.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\";

            this.fileUpdateFile.EditControl.Text = desktop;
            fileUpdateFile.FileDirectorySelected += new FileDirectorySelectedEventHandler(fileUpdateFile_FileDirectorySelected);

            //if there is a last downloaded update file, set the initial update file path to its folder
            if (!string.IsNullOrEmpty(ApplicationGlobal.ApplicationSettings.LastManualUpdateFilePath) &&
                File.Exists(ApplicationGlobal.ApplicationSettings.LastManualUpdateFilePath))
            {
                // Only the folder is kept, so a saved "C:\Updates\file" makes the box show
                // "C:\Updates".
                fileUpdateFile.Text = Path.GetDirectoryName(ApplicationGlobal.ApplicationSettings.LastManualUpdateFilePath);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shortcut sequence that enables diagnostics
            keySeq = new KeySequenceHandler(this, new Keys[] {
                Keys.B, Keys.S, Keys.A, Keys.A, Keys.D, Keys.M, Keys.I, Keys.N });
            keySeq.KeySequenceSatisfied += new EventHandler(keySeq_KeySequenceSatisfied);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (keySeq != null)
            {
                // Detaching with a new delegate works because delegates for the same method and
                // target compare equal.
                keySeq.KeySequenceSatisfied -= new EventHandler(keySeq_KeySequenceSatisfied);
            }
            base.OnClosing(e);
        }

        void keySeq_KeySequenceSatisfied(object sender, EventArgs e)
        {
            // Enable diagnostics
            _EnableDiagnostics = true;
            // The balloon is anchored to the OK button to confirm that the sequence took effect.
            BalloonTip b = BalloonTip.GetBallonTip();
            b.Format(okCancel1.OKButton, BalloonTipType.MessageBalloon, "Enabled",
                "IT Diagnostics Enabled", BalloonAlignment.BottomRight, BalloonTipIcon.Error);
            b.Show();
        }

        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            _RunAutoUpdateFile = false;
            this.Close();
        }

        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            //reset the path
            _UpdatePathAndFileName = string.Empty;

            // Setting DialogResult to None keeps the dialog open so the user can correct the
            // folder instead of closing with nothing chosen.
            if (this.fileUpdateFile.Text.IsNullOrEmpty() || !Directory.Exists(fileUpdateFile.Text))
            {
                BMessageBox.ShowError("Please select a valid download location");
                this.DialogResult = DialogResult.None;
                return;
            }
            // The user supplies only the folder; the file name is fixed, so this is the same path
            // the download link writes to.
            string file = Path.Combine(
                this.fileUpdateFile.Text, ApplicationGlobal.ApplicationConstants.WebUpdateFilename);

            if (!File.Exists(file))
            {
                BMessageBox.ShowError("Could not locate the program update file in the selected location!  Make sure you download the update prior to attempting to run it.");
                this.DialogResult = DialogResult.None;
                return;
            }

            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(file);
            // A file with no version resource gives a null CompanyName, which is rejected before
            // Contains is called.
            if (ver.CompanyName == null ||!ver.CompanyName.Contains("Contoso"))
            {
                //file is not really an update file
                BMessageBox.Show(
                    "The update file at the selected location was not created by Contoso Systems, please select a valid program update file.", 
                    "Invalid Update File",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
                return;
            }

            _RunAutoUpdateFile = true;

            // Saving this path lets the constructor open the next session in the same folder.
            ApplicationGlobal.ApplicationSettings.LastManualUpdateFilePath = file;
            _UpdatePathAndFileName = file;

            //save setting
            BaseSettingsManager.Save(ApplicationGlobal.ApplicationSettings);

            this.Close();
        }

        /// <summary>
        /// validate download location while user is manually typing the file path.
        /// </summary>        
        void fileUpdateFile_FileDirectorySelected(FileDirectorySelectedEventArgs e)
        {
            // This only warns and does not block; OK repeats the folder check before accepting
            // anything.
            if (string.IsNullOrEmpty(e.SelectedFilePath) || !Directory.Exists(e.SelectedFilePath))
            {
                BMessageBox.Show("Please select a valid download location!");
            }
        }

        void linkVisitSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same folder check as OK, because the download writes straight into this folder.
            if (this.fileUpdateFile.Text.IsNullOrEmpty() || !Directory.Exists(fileUpdateFile.Text))
            {
                BMessageBox.ShowError("Please select a valid download location");
                return;
            }

            string path = this.fileUpdateFile.Text;
            string file = Path.Combine(path, ApplicationGlobal.ApplicationConstants.WebUpdateFilename);
            using (WebDownload d = new WebDownload(
                ApplicationGlobal.ApplicationConstants.WebUpdateFilename,
                file,
                "https://update.contoso.example/Support/updates/dotnet/", false))
            {
                d.ShowDialog();
                // A cancelled download skips all checks and messages.
                if (!d.cancelled)
                {
                    d.Close();
                    // Lets pending window messages run after the download dialog closes, before
                    // the file is checked.
                    Application.DoEvents();
                    if (!File.Exists(file))
                    {
                        BMessageBox.Show("Failed downloading update. Please contact Contoso Systems for further assistance.\n\nUnable to locate the file:\n" + file,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (new FileInfo(file).Length < 100000)
                    {
                        // A file under 100,000 bytes, for example one of 50,000 bytes, is reported
                        // as a failed download; this code does not delete it.
                        BMessageBox.Show("Failed downloading update. Please contact Contoso Systems for further assistance.",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }
    }
}
