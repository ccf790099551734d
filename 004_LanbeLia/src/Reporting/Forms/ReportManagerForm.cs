using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Interfaces;
using LanbeLia.Reporting.Controls;
using LanbeLia.Reporting.Other;
using LanbeLia.Security;
using static LanbeLia.Settings.ApplicationGlobal;
using ApplicationGlobal = LanbeLia.Settings.ApplicationGlobal;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Reporting;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.Threading;
using MelveTor.Tools;
using MelveTor.Tools.ActiveDirectory;
using MelveTor.Tools.ZipTools;

namespace LanbeLia.Reporting.Forms
{
    public partial class ReportManagerForm : BRALANORForm
    {
        public static char[] InvalidCharacters = new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        #region Private Fields

        Dictionary<string, Bitmap> dictPreviewBitmaps = new Dictionary<string, Bitmap>();
        Dictionary<string, bool> dictDirtyReports = new Dictionary<string, bool>();
        BThreadPool previewThreadPool;
        int retryCount = 0;
        bool runningReport = false;
        IReportOptionsControl _ReportOptionsControl;
        #endregion // Private Fields

        #region Public Properties

        public IReportOptionsControl ReportOptionsControl
        {
            get { return _ReportOptionsControl; }
        }

        public bool RunEnabled
        {
            get { return buttonRun.Enabled; }
            set { buttonRun.Enabled = value; }
        }

        public bool ShowDisabledReports
        {
            get
            {
                var ctrl = ReportOptionsControl as ReportOptionsControl;

                return ctrl == null ? false : ctrl.ShowDisabledReports;
            }
            set
            {
                var ctrl = ReportOptionsControl as ReportOptionsControl;

                if (ctrl != null)
                {
                    ctrl.ShowDisabledReports = value;
                }
            }
        }

        #endregion
        #region Constructors

        public ReportManagerForm() : this((string)null)
        {
            
        }
  
        public ReportManagerForm(string defaultCategoryName) : base(true)
        {
            InitializeComponent();
            tsbAudit.Click += tsbAudit_Click;

            // In the designer, setup stops here, so no thread pool, options control or menu items
            // are created.
            if (ControlTools.DesignMode())
            { return; }

            previewThreadPool = new BThreadPool(this);

            foreach (ToolStripItem c in toolStrip1.Items)
            {
                c.Font = ControlTools.GetBralanorDefaultFont(c.Font);
                c.Font = ControlTools.ScaleFont(c.Font, ApplicationConstants.GuiScaleFactor);
            }

            // The configured type must implement IReportOptionsControl and also be a UserControl,
            // because it is cast to both and placed in the panel.
            _ReportOptionsControl = (IReportOptionsControl)Activator.CreateInstance(ApplicationConstants.ReportOptionsControlType);
            ((UserControl)ReportOptionsControl).Anchor = AnchorStyles.Left | AnchorStyles.Top;
            reportOptionsPanel.Controls.Clear();
            reportOptionsPanel.Controls.Add(((UserControl)ReportOptionsControl));

            ReportOptionsControl.DisplayType = DisplayType.Standard;
            ReportOptionsControl.ActiveReportChanged += ReportOptionsControl_ActiveReportChanged;
            ReportOptionsControl.SetReportDirtyStatus += ReportOptionsControl_SetReportDirtyStatus;
            ReportOptionsControl.RefreshReportPreview += ReportOptionsControl_RefreshReportPreview;
            ReportOptionsControl.InitializeFields(defaultCategoryName);

            ckUseReportPreview.Checked = ApplicationGlobal.UserDatabaseSettings.ShowReportSamples;
            ckUseReportPreview.CheckedChanged += ckUseReportPreview_CheckedChanged;

            tsbBackupAllUserReports.Click += tsbBackupAllUserReports_Click;
            tsbRestoreAllUserReports.Click += tsbRestoreAllUserReports_Click;
            
            
            // Painting is frozen while the window is repositioned so the intermediate sizes are
            // not drawn.
            FreezePainting(true);

            if (ckUseReportPreview.Checked)
            {
                RepositionWindow();
            }


            FreezePainting(false);

            AddToolsItems();
        }

        private void AddToolsItems()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Manage Report Library...", null, ReportLibrary_Click);
            // Items are positioned relative to tsbExport. The lock item goes at +2 so that it
            // lands after the library item inserted at +1.
            tsbTools.DropDownItems.Insert(tsbTools.DropDownItems.IndexOf(tsbExport) + 1, item);

            if (ApplicationGlobal.User.EnterpriseAdministrator || ApplicationGlobal.User.SecurityAccess[ApplicationConstants.ApplicationType] == SecurityAccess.AdministratorAccess)
            {
                item = new ToolStripMenuItem("Lock User Reports from Editing...", null, ManageLockedReports_Click);
                tsbTools.DropDownItems.Insert(tsbTools.DropDownItems.IndexOf(tsbExport) + 2, item);
            }

            item = new ToolStripMenuItem("Send Report Options To BRADETEC", null, SendReportOptionsToBRALANOR_Click);
            tsbTools.DropDownItems.Add(item);

            if (ApplicationGlobal.License != null && (ApplicationGlobal.License.LicenseType == LicenseType.SqlCombinedSuite || ApplicationGlobal.License.LicenseType == LicenseType.InternalSuiteDemo))
            {
                AddReportImportExportItems();

                if (Debugger.IsAttached)
                {
                    tsbTools.DropDownItems.Add(new ToolStripSeparator());
                    item = new ToolStripMenuItem("Export Report For Falcon", null, ExportReportForFalcon_Click);
                    tsbTools.DropDownItems.Add(item);
                }
                tsbTools.DropDownItems.Add(new ToolStripSeparator());
                item = new ToolStripMenuItem("Export User Reports For BRALANOR Cloud", null, ExportUserReportsForBRALANORCloud_Click);
                tsbTools.DropDownItems.Add(item);
            }
        }
        private void AddReportImportExportItems(string suffix = "")
        {
            // The "ExportToFile" name guards against adding the group twice. The group can be
            // added from the constructor for certain licenses and again when the background
            // machine check succeeds.
            if (!tsbTools.DropDownItems.ContainsKey("ExportToFile"))
            {
                tsbTools.DropDownItems.Add(new ToolStripSeparator());
                var item = new ToolStripMenuItem("Export Report Options To File" + suffix, null, ExportReportOptionsToFile_Click);
                item.Name = "ExportToFile";
                tsbTools.DropDownItems.Add(item);
                item = new ToolStripMenuItem("Export Report Options To Clipboard" + suffix, null, ExportReportOptionsToClipboard_Click);
                tsbTools.DropDownItems.Add(item);
                item = new ToolStripMenuItem("Export Report Options To Email" + suffix, null, ExportReportOptionsToEmail_Click);
                tsbTools.DropDownItems.Add(item);
                tsbTools.DropDownItems.Add(new ToolStripSeparator());
                item = new ToolStripMenuItem("Import Report Options From File" + suffix, null, ImportReportOptionsFromFile_Click);
                tsbTools.DropDownItems.Add(item);
                item = new ToolStripMenuItem("Import Report Options From Clipboard Text" + suffix, null, ImportReportOptionsFromClipboard_Click);
                tsbTools.DropDownItems.Add(item);
            }
        }

        private void SendReportOptionsToBRALANOR_Click(object sender, EventArgs e)
        {
            if (this.ReportOptionsControl.ActiveReportView == null)
            {
                return;
            }

            var result = BMessageBox.ShowYesNoQuestion("Are you sure you wish to send your current report options for the report '" + this.ReportOptionsControl.ActiveReportView.ReportName + "' to JALTARO Software Support?");

            if (result != DialogResult.Yes)
            {
                return;
            }

            // The file name is the report name plus a timestamp with a 12-hour hour, minute and
            // AM/PM, and is written to the temp folder before upload.
            var fileName = this.ReportOptionsControl.ActiveReportView.ReportName + DateTime.Now.ToString("MM_dd_yyyy-hh_mm_tt") + ".rxml";
            var path = Path.Combine(Path.GetTempPath(), fileName);

            ErrorCode errorCode = ReportOptionsImportExportTools.ExportToFile(this.ReportOptionsControl.ActiveReportView, path);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
                return;
            }

            try
            {
                var remoteFileName = fileName;
                var remotePath = ApplicationConstants.RemoteFTPPath + "/ReportOptions";

                IxroZa ftpClient = new IxroZa("ftp://ftp.support.example", FtpTools.DefaultN(ApplicationGlobal.License), FtpTools.DefaultP(ApplicationGlobal.License), 21, false);
                ftpClient.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
                ftpClient.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
                ftpClient.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;
                ftpClient.RemotePath = remotePath;

                // The parent folders are created one level at a time before the upload, from the
                // application root down to the ReportOptions folder.
                if (!ftpClient.DirectoryExists("DotNet/" + ApplicationConstants.FtpRoot))
                {
                    ftpClient.CreateDirectory("DotNet/" + ApplicationConstants.FtpRoot);
                }

                if (!ftpClient.DirectoryExists(ApplicationConstants.RemoteFTPPath))
                {
                    ftpClient.CreateDirectory(ApplicationConstants.RemoteFTPPath);
                }

                if (!ftpClient.DirectoryExists(remotePath))
                {
                    ftpClient.CreateDirectory(remotePath);
                }

                ftpClient.UploadFile(path, remoteFileName);
            }
            catch (Exception ex)
            {
                errorCode = new ErrorCode("An error occurred while sending the report options to JALTARO Software.", ex);
                MiscTools.DisplayError(errorCode, false);
                return;
            }

            BMessageBox.ShowInformation("Report Options Successfully Sent To JALTARO Software.");
        }

        private void ManageLockedReports_Click(object sender, EventArgs e)
        {
            string categoryName = this.ReportOptionsControl.ActiveReportView == null ? string.Empty : this.ReportOptionsControl.ActiveReportView.ReportCategory;

            using (ManageLockedUserReportsForm form = new ManageLockedUserReportsForm(ApplicationGlobal.ReportManager, ApplicationGlobal.AdministrationSettings, categoryName))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ForceCategoryReload();
                }
            }
        }
        private void ReportLibrary_Click(object sender, EventArgs e)
        {
            string categoryName = this.ReportOptionsControl.ActiveReportView == null ? string.Empty : this.ReportOptionsControl.ActiveReportView.ReportCategory;

            using (var form = new ReportLibrary(ApplicationGlobal.ReportManager, LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings, categoryName))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ForceCategoryReload();
                }
            }
        }
        private void ExportReportOptionsToFile_Click(object sender, EventArgs e)
        {
            if (this.ReportOptionsControl.ActiveReportView == null)
            {
                return;
            }

            string filename = this.ReportOptionsControl.ActiveReportView.ReportName + DateTime.Now.ToString("MM_dd_yyyy-hh_mm_tt") + ".rxml";

            using (SaveFileDialog form = new SaveFileDialog())
            {
                form.Title = "Enter a name for the report options file";
                form.Filter = "Export Files (*.rxml)|*.rxml";
                form.FilterIndex = 0;
                form.FileName = filename;

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                filename = form.FileName;
            }

            ErrorCode errorCode = ReportOptionsImportExportTools.ExportToFile(this.ReportOptionsControl.ActiveReportView, filename);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
            }
            else
            {
                BMessageBox.Show("Report Options Succesfully Exported To File.");
            }
        }

        private void ExportReportOptionsToEmail_Click(object sender, EventArgs e)
        {
            string toAddress = string.Empty;

            // Support addresses are filled in as the default only for combined-suite licenses on
            // the listed applications. The user can still edit or clear them, and a blank entry
            // cancels the send.
            if (ApplicationGlobal.License != null && ApplicationGlobal.License.LicenseType == LicenseType.SqlCombinedSuite)
            {
                if (ApplicationConstants.ApplicationType == ApplicationType.PayrollV4
                    || ApplicationConstants.ApplicationType == ApplicationType.HumanResourcesV4
                    || ApplicationConstants.ApplicationType == ApplicationType.PositionControlV4
                    || ApplicationConstants.ApplicationType == ApplicationType.ReportingV4
                    || ApplicationConstants.ApplicationType == ApplicationType.GeneralLedgerV4
                    || ApplicationConstants.ApplicationType == ApplicationType.AccountsRecievableV4
                    || ApplicationConstants.ApplicationType == ApplicationType.FixedAssetsV4
                    || ApplicationConstants.ApplicationType == ApplicationType.InventoryV4
                    || ApplicationConstants.ApplicationType == ApplicationType.NotificationCenterV4
                    || ApplicationConstants.ApplicationType == ApplicationType.UtilityBillingV4
                    )
                {
                    toAddress = "analyst.one@support.example;analyst.two@support.example";
                }
                
            }

            using (var form = new Dialog.Common.GetValue("Please enter an email address.", typeof(string)))
            {
                form.Value = toAddress;

                DialogResult dlgResult = form.ShowDialog();

                if (dlgResult != DialogResult.OK)
                {
                    return;
                }

                toAddress = form.Value.ToString();

                if (string.IsNullOrEmpty(toAddress.Trim()))
                {
                    return;
                }
            }

            ErrorCode errorCode = ReportOptionsImportExportTools.EmailReportOptions(this.ReportOptionsControl.ActiveReportView, toAddress);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
            }
            else
            {
                BMessageBox.Show("Report Options Successfully Emailed.");
            }
        }
        private void ExportReportOptionsToClipboard_Click(object sender, EventArgs e)
        {
            ErrorCode errorCode = ReportOptionsImportExportTools.ExportToClipboard(this.ReportOptionsControl.ActiveReportView);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
            }
            else
            {
                BMessageBox.Show("Report Options Are Now Stored In The ClipBoard.");
            }
        }

        private void ExportUserReportsForBRALANORCloud_Click(object sender, EventArgs e)
        {
            List<ReportObject> reportObjects = new List<ReportObject>();

            using (MultipleReportsPickerForm reportForm = new MultipleReportsPickerForm(string.Empty, true))
            {
                DialogResult exportDialogResult = reportForm.ShowDialog();

                if (exportDialogResult != DialogResult.OK)
                {
                    return;
                }
                // An OK result with no reports picked is treated as a cancel, with a message.
                if (reportForm.ListReports == null || reportForm.ListReports.Count == 0)
                {
                    BMessageBox.Show("Not reports were selected.", "Export Reports To BRALANOR Cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                reportObjects = reportForm.ListReports;
            }

            if (reportObjects.Count == 0)
            {
                BMessageBox.ShowError("No reports were selected for export");
                return;
            }

            string folder = string.Empty;

            using (FolderBrowserDialog fb = new FolderBrowserDialog())
            {
                fb.Description = "Please select the folder where you would like the export reports saved.";
                fb.ShowNewFolderButton = true;

                if (fb.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                folder = fb.SelectedPath;
            }

            // Year, month and day are not zero-padded, so month 3 appears as "3". The hour uses a
            // 12-hour clock and is followed by AM/PM. Files made within the same minute get the
            // same name, which the duplicate handling in the worker resolves.
            string zipFilename = string.Format("{0}_{1}_{2}_{3}__{4}_{5}_{6}.zip",
                            "BRALANORCloudReportExport",
                            DateTime.Now.Year.ToString("f0"),
                            DateTime.Now.Month.ToString("f0"),
                            DateTime.Now.Day.ToString("f0"),
                            DateTime.Now.ToString("hh"),
                            DateTime.Now.ToString("mm"),
                            DateTime.Now.ToString("tt"));
            var fullZipFilename = Path.Combine(folder, zipFilename);

            List<string> exportedFiles = new List<string>();
            var args = new object[] { fullZipFilename, exportedFiles, reportObjects };


            ErrorCode result;

            using (ProgressDialog dlg = new ProgressDialog("Please wait while the reports are exported.", "Export Reports To BRALANOR Cloud", args))
            {
                dlg.Style = ProgressBarStyle.Marquee;
                dlg.BackgroundWorker.DoWork += this.exportBRALANORCloudReportsBackgroundWorker_DoWork;
                dlg.ShowDialog();

                // The worker stores an ErrorCode in its result, and this cast depends on that.
                result = dlg.ProgressWorkerResult as ErrorCode;

                Application.DoEvents();
            }

            if (result.Success)
            {
                BMessageBox.Show("Export To BRALANOR Cloud Succeeded.  Created file '" + fullZipFilename + "'.", "Export To BRALANOR Cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MiscTools.DisplayError(result, false);
            }
        }
        void exportBRALANORCloudReportsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            var exportFilename = args[0].ToType<string>();
            var exportedFiles = (List<string>)args[1];
            var reportObjects = (List<ReportObject>)args[2];

            // The result starts as success and is replaced if an exception is caught. The
            // ExportReportForFalcon failure path returns with that call's error as the result.
            e.Result = new ErrorCode(true);

            try
            {
                foreach (ReportObject reportObject in reportObjects)
                {
                    using (var reportView = ApplicationGlobal.ReportManager.GetReportInstance(reportObject.ReportCategoryName, reportObject.Name, -1, false))
                    {
                        string exportedFileName;
                        ErrorCode expErrorCode = ApplicationGlobal.ReportManager.ExportReportForFalcon(reportView, out exportedFileName);

                        if (!expErrorCode.Success)
                        {
                            e.Result = expErrorCode;
                            return;
                        }

                        // Ticks make each temporary file name unique even when the same report
                        // name appears in more than one category. Characters that are illegal in
                        // file names are then removed from the whole name.
                        var targetExportFileName = $"{reportObject.Name}__{reportObject.ReportCategoryName}__{ApplicationTypeStrings.GetString(ApplicationConstants.ApplicationType)}__{DateTime.Now.Ticks}.txt";
                        foreach (var c in System.IO.Path.GetInvalidFileNameChars())
                        {
                            targetExportFileName = targetExportFileName.Replace(c.ToString(), string.Empty);
                        }

                        var targetFullExportFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), targetExportFileName);

                        // The exported file is moved, not copied, into the temp folder under its
                        // new name. These moved files are what get zipped.
                        File.Move(exportedFileName, targetFullExportFilename);

                        exportedFiles.Add(targetFullExportFilename);
                    }
                }

                // Handle Duplicates
                string newExportFile = exportFilename;

                int count = 1;
                // If the target already exists, a counter is added before the extension. For
                // example, "Export.zip" becomes "Export(1).zip", then "Export(2).zip". The last 4
                // characters are removed on the assumption that the name ends in ".zip", which the
                // format above guarantees. The counter is always applied to the original name, not
                // the previous attempt.
                while (File.Exists(exportFilename))
                {
                    exportFilename = newExportFile.Substring(0, newExportFile.Length - 4) + "(" + count.ToString() + ").zip";
                    count++;
                }

                Zipper zipClass = new Zipper(exportFilename, 5, 10000);
                zipClass.ApplicationType = ApplicationConstants.ApplicationType;
                zipClass.SignWithApplicationType = false;
                // The signature is built from the numeric application type plus a fixed suffix.
                // SignWithApplicationType is turned off so that this custom signature is the one
                // used.
                zipClass.ZipSigniture = ((int)ApplicationConstants.ApplicationType).ToString() + "_FalconReportBackup";

                ArrayList exportedList = new ArrayList();
                foreach (string s in exportedFiles)
                {
                    exportedList.Add(s);
                }

                zipClass.ZipFiles(exportedList);
            }
            catch (Exception ex)
            {
                e.Result = new ErrorCode(ex);
            }
        }

        private void ExportReportForFalcon_Click(object sender, EventArgs e)
        {
            if (this.ReportOptionsControl.ActiveReportView == null)
            {
                BMessageBox.Show("No report is currently selected to export for falcon import", "Export To Falcon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string exportedFileName;
            ErrorCode errorCode = ApplicationGlobal.ReportManager.ExportReportForFalcon(this.ReportOptionsControl.ActiveReportView, out exportedFileName);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
            }
            else
            {
                var txt = File.ReadAllText(exportedFileName);

                var diagResult = BMessageBoxWithDetails.Show("Export To Falcon Succeeded.  Click Yes to copy to clipboard", "Export To Falcon", txt, MessageBoxButtons.YesNo, MessageBoxIcon.None);

                if (diagResult == DialogResult.Yes)
                {
                    Clipboard.SetDataObject(txt, true);
                }
            }
        }

        private void ImportReportOptionsFromFile_Click(object sender, EventArgs e)
        {
            string filename = string.Empty;

            using (OpenFileDialog form = new OpenFileDialog())
            {
                form.Title = "Enter a name for the report options file";
                form.Filter = "Export Files (*.rxml)|*.rxml";
                form.FilterIndex = 0;

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                filename = form.FileName;
            }

            ErrorCode errorCode = ReportOptionsImportExportTools.ImportFromFile(this.ReportOptionsControl.ActiveReportView, filename);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
            }
            else
            {
                BMessageBox.ShowInformation("Report Options Successfully Imported.");
            }
        }
        private void ImportReportOptionsFromClipboard_Click(object sender, EventArgs e)
        {
            string reportOptionsXML = string.Empty;
            using (var form = new NoteFormBasic())
            {
                form.IgnoreForceCaps = true;
                form.OkCancel.ShowCancel = true;
                form.Text = "Paste Report XML Text Below";
                DialogResult dr = form.ShowDialog();

                if (dr != DialogResult.OK)
                {
                    return;
                }

                reportOptionsXML = form.Notes.Trim();
            }

            ErrorCode errorCode = ReportOptionsImportExportTools.ImportFromText(this.ReportOptionsControl.ActiveReportView, reportOptionsXML);

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
            }
            else
            {
                BMessageBox.ShowInformation("Report Options Successfully Imported.");
            }
        }

        #endregion // Constructors

        #region Overrides

        public override Control GetLastControl()
        {
            return buttonRun;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ShowHideSampleWindow();
            LoadSettings();

            // The internal test-machine check runs in the background so the form opens without
            // waiting. When it succeeds, the import/export items are added with an " (internal)"
            // suffix.
            VerifyInternalTestMachineAsync();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (ControlTools.DesignMode())
            { return; }

            // The options-control setup here is skipped at design time, just as in the
            // constructor.
            ReportOptionsControl.FocusReportNameDropDown();

            if (!ApplicationConstants.AllowReportFontAdjustments)
            {
                this.setMarginsFontsForAllReportsToolStripMenuItem.Visible = false;
                this.setMarginsFontsForAllReportsToolStripMenuItem.Enabled = false;
            }

            // When the sample option is not available, it is turned off and the user setting is
            // persisted as off before the layout is recalculated.
            if (!ApplicationConstants.ShowSampleReportOption)
            {
                ckUseReportPreview.Checked = false;
                ckUseReportPreview.Visible = false;
                ckUseReportPreview.Enabled = false;

                ApplicationGlobal.UserDatabaseSettings.ShowReportSamples = false;
            }

            ShowHideSampleWindow();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Options are saved before the active report is released. A failed save is reported
            // and does not prevent closing.
            if (ReportOptionsControl.ActiveReportView != null)
            {
                try
                {
                    BaseSettingsManager.Save(this.ReportOptionsControl.ActiveReportView.ReportOptions);
                }
                catch (Exception ex)
                {
                    BMessageBoxWithDetails.ShowError("An error occurred while attempting to save the current report options.", ex);
                }

                ReportOptionsControl.SetActiveReportDeleted();
            }

            // The bounds are saved only while the window is not maximized, so the remembered size
            // is the normal size. The maximized flag is saved in every case.
            if (WindowState != FormWindowState.Maximized)
            {
                ApplicationGlobal.WindowsUserSettings.ReportWindowPosX = Location.X;
                ApplicationGlobal.WindowsUserSettings.ReportWindowPosY = Location.Y;
                ApplicationGlobal.WindowsUserSettings.ReportWindowPosWidth = this.Width;
                ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight = this.Height;
            }
            ApplicationGlobal.WindowsUserSettings.ReportWindowPosMaximized = (WindowState == FormWindowState.Maximized);
        }

        #endregion // Overrides

        #region Private Methods

        void VerifyInternalTestMachineAsync()
        {
            BackgroundWorker bg = new BackgroundWorker();
            bg.RunWorkerCompleted += bg_RunWorkerCompleted;
            bg.DoWork += bg_DoWork;
            bg.RunWorkerAsync();
        }

        private void LoadSettings()
        {
            if (ApplicationGlobal.AdministrationSettings == null)
            { return; }

            BaseSettingsManager.Load(ApplicationGlobal.AdministrationSettings);
        }

        private void ShowHideSampleWindow()
        {
            if (ckUseReportPreview.Checked)
            {
                gpReportPreview.Visible = true;
                bTableLayoutPanel1.AutoSize = false;
                this.MaximizeBox = true;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                // The preview layout fixes the window at 585 pixels high, with the width from
                // GetMinWidthWithPreview.
                this.MinimumSize = new Size(this.GetMinWidthWithPreview(), 585);
                this.Width = this.GetMinWidthWithPreview();
                this.Height = 585;
                this.CenterToParent();
            }
            else
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }

                // AutoSize is switched on briefly so the form fits its layout. This measures the
                // size of the borders and the area outside the table, and that difference is then
                // added to the table's size once the preview column is removed.
                this.AutoSize = true;
                var heightDiff = this.Height - bTableLayoutPanel1.Height;
                var widthDiff = this.Width - bTableLayoutPanel1.Width;
                var newHeight = 0;
                var newWidth = 0;
                this.AutoSize = false;
                gpReportPreview.Visible = false;
                bTableLayoutPanel1.AutoSize = true;
                newHeight += heightDiff + bTableLayoutPanel1.Height;
                // The preview column's width is subtracted, because gpReportPreview is hidden but
                // its column may still hold width.
                newWidth += widthDiff + (bTableLayoutPanel1.Width - bTableLayoutPanel1.GetColumnWidths()[bTableLayoutPanel1.GetColumn(gpReportPreview)]);
                this.MinimumSize = new Size(newWidth, newHeight);
                this.Width = newWidth;
                this.Height = newHeight;
                this.CenterToParent();
                this.MaximizeBox = false;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
            }
        }

        /// <summary>
        /// The preview width is 900, reduced to fit the narrowest screen less 5 pixels. For
        /// example, an 800-pixel-wide screen gives 795.
        /// </summary>
        private int GetMinWidthWithPreview()
        {
            // Allow some extra space
            var extraSpace = 5;
            var minWidth = 900;

            foreach (Screen s in Screen.AllScreens)
            {
                minWidth = Math.Min(minWidth, s.Bounds.Width - extraSpace);
            }

            return minWidth;
        }

        private void RunSelectedReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.PrintReports, true))
                return;

            // The finally block below always resets this flag, even on the early returns that
            // follow.
            runningReport = true;
            try
            {
                if (ReportOptionsControl == null)
                    return;
                if (ReportOptionsControl.ActiveReportView == null)
                    return;

                if (ReportOptionsControl.ActiveReportView.ReportObject != null)
                {
                    if (ReportOptionsControl.ActiveReportView.ReportObject.RequiresAdminAccess && !SecurityManager.CheckAdminAccess("You must be an administrator to run this report."))
                    {
                        return;
                    }

                    if (ReportOptionsControl.ActiveReportView.ReportObject.SecurityItem != null)
                    {
                        if (!SecurityManager.HasAccess(ReportOptionsControl.ActiveReportView.ReportObject.SecurityItem, true))
                        {
                            return;
                        }
                    }
                }

                if (ApplicationGlobal.UserApplicationSettings.DisplayExtraReportOptionsPrompt)
                {
                    if (!ReportOptionsControl.OnShowOptionsDialog(true))
                    {
                        return;
                    }
                }

                // Options are saved before the run only for the population-style options control.
                // A failed save is reported but does not stop the run.
                if (ReportOptionsControl is ReportOptionsWithPopulationControl)
                {
                    try
                    {
                        BaseSettingsManager.Save(this.ReportOptionsControl.ActiveReportView.ReportOptions);
                    }
                    catch (Exception ex)
                    {
                        BMessageBoxWithDetails.ShowError("An error occurred while attempting to save the current report options.", ex);
                    }
                }

                // The output filename and destination are read before RunReport, because the
                // finally block clears ReportOutputFilename afterwards and the Excel prompt below
                // still needs it.
                string reportOutputFilename = string.Empty;
                ReportDestination reportDestination = ReportDestination.Printer;

                if (ReportOptionsControl.ActiveReportView != null
                    && ReportOptionsControl.ActiveReportView.ReportOptions != null )
                {
                    reportOutputFilename = ReportOptionsControl.ActiveReportView.ReportOptions.ReportOutputFilename;
                    reportDestination = ReportOptionsControl.ActiveReportView.ReportOptions.ReportDestination;
                }

                ErrorCode errorCode = ApplicationGlobal.ReportManager.RunReport(ReportOptionsControl.ActiveReportView, true);

                if (!errorCode.Success)
                {
                    MiscTools.DisplayError(errorCode, true);
                }

                // The Excel prompt appears only when the run succeeded, the destination was Excel,
                // and the file actually exists on disk.
                if (!string.IsNullOrEmpty(reportOutputFilename)
                    && File.Exists(reportOutputFilename)
                    && (reportDestination == ReportDestination.Spreadsheet)
                    && (errorCode.Success)
                    )
                {
                    DialogResult spreadsheetResult = BMessageBox.ShowYesNoQuestion("Successfully created Excel export file.  Do you wish to view the spreadsheet at this time?");
                    if (spreadsheetResult == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(reportOutputFilename);
                    }
                }

                // The active report is reloaded after every run, whether or not it succeeded,
                // before the window may close itself.
                ReportOptionsControl.SetActiveReport();

                if (errorCode.Success && LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings.CloseReportWindowAfterSuccessfulRun)
                {
                    Close();
                }
            }
            finally
            {
                // this could be aggregating filenames.
                if (ReportOptionsControl != null
                    && ReportOptionsControl.ActiveReportView != null
                    && ReportOptionsControl.ActiveReportView.ReportOptions != null)
                {
                    // The output filename is cleared after each run so the next run starts without
                    // the previous file name.
                    ReportOptionsControl.ActiveReportView.ReportOptions.ReportOutputFilename = string.Empty;
                }

                runningReport = false;
            }
        }

        private void ImportFPCFile()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.ImportFPCReports, true))
                return;

            if (ApplicationConstants.ReportConverterType == null
                || string.IsNullOrEmpty(ApplicationConstants.ReportConversionReportDatFile)
                || string.IsNullOrEmpty(ApplicationConstants.ReportConversionDictFile))
            {
                return;
            }

            using (ImportFPCDialog form = new ImportFPCDialog("Select FPC Report To Import", string.Empty))
            {
                form.DefaultExtension = "fpc";
                form.FileFilter = "Old BRALANOR Reports (*.fpc)|*.fpc";

                if (form.ShowDialog() != DialogResult.OK || form.FilesToImport.Count <= 0)
                {
                    return;
                }

                string file = string.Empty;

                try
                {
                    // moved out of loop
                    ErrorCode errorCode = new ErrorCode(true);

                    // moved out of loop
                    List<string> reportsInserted = new List<string>();
                    List<string> reportCategoriesInserted = new List<string>();
                    List<StatusList> fpcConversionWarningsList = new List<StatusList>();

                    // don't use the import form's report name due to name trimming
                    string firstReportName = string.Empty;
                    string firstReportCategory = string.Empty;

                    for (int i = 0; i < form.FilesToImport.Count; i++)
                    {
                        file = form.FilesToImport[i];
                        string importedReportName;
                        string importedReportCategory;
                        ErrorCode errCd = ApplicationGlobal.ReportManager.ImportFPCReport(
                            file,
                            ApplicationGlobal.ApplicationSettings.ReportConversionDictFile,
                            ApplicationGlobal.ApplicationSettings.ReportConversionReportDatFile,
                            ApplicationConstants.ReportConverterType,
                            out importedReportName, out importedReportCategory);

                        // aggregate
                        errorCode.CombineErrorCode(errCd);

                        if (errCd.Success)
                        {
                            // If form.ReportNamesToImport has been specified, use that name.
                            string importedReportNotImplyingDupeNameYet = importedReportName;
                            // Names from the dialog are matched to files by index. When the dialog
                            // supplied fewer names than files, the converter's name is kept.
                            if (form.ReportNamesToImport.Count > i)
                            {
                                importedReportNotImplyingDupeNameYet = form.ReportNamesToImport[i];
                            }

                            // Trim out not allowed file name characters.
                            string[] invalid = new string[] { "\\", "/", ":", "*", "?", "\"", "<", ">", "|" };
                            foreach (string remove in invalid)
                            {
                                importedReportNotImplyingDupeNameYet = importedReportNotImplyingDupeNameYet.Replace(remove, string.Empty);
                            }

                            // Rename Report if not matching what was passed in.  This assumes that the reports are named by order in list.
                            if (!string.IsNullOrEmpty(importedReportNotImplyingDupeNameYet) && importedReportName != importedReportNotImplyingDupeNameYet)
                            {
                                // Get Report Name & Increment If Duplicate 
                                int countOfDupeNames = 1;
                                string returnedDupeName = importedReportNotImplyingDupeNameYet;

                                // Names are tried as name, then name_1, name_2, and so on, until
                                // one is free in the imported report's category. The loop also
                                // stops when the candidate equals the name the converter already
                                // gave the report, because that name belongs to the report itself.
                                while (ApplicationGlobal.ReportManager.Categories[importedReportCategory].CategoryContainsReportName(returnedDupeName) && importedReportName != returnedDupeName)
                                {
                                    returnedDupeName = importedReportNotImplyingDupeNameYet + "_" + countOfDupeNames.ToString();

                                    countOfDupeNames += 1;
                                }

                                // The name produced by the loop is passed through
                                // GetCustomConvertedReportName afterwards, so the final name may
                                // differ from the one checked for duplicates.
                                returnedDupeName = ApplicationGlobal.ReportManager.GetCustomConvertedReportName(returnedDupeName);

                                using (var conn = new LorreviaConnection(DatabaseSettings.AdminConnectionInformation))
                                {
                                    conn.Open();

                                    try
                                    {
                                        // Developers Note:  This might be the first instance of having to do this rename poorly here
                                        //   so in future instances it may be better to move this to a method 
                                        //   in the application's reporting logic.
                                        LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseSettings.AdminConnectionInformation.DBType);
                                        // Both the UserReports and ReportOptions rows are matched
                                        // on the old name and renamed, keeping the report and its
                                        // saved options linked. The two tables use different
                                        // column names for the same category and name.
                                        string whereClause =
                                            provider.DelimitEqual("application", ApplicationConstants.ApplicationType)
                                            + " AND " + provider.DelimitEqual("reportCategoryName", importedReportCategory)
                                            + " AND " + provider.DelimitEqual("filename", importedReportName);

                                        DataTools.UpdateRecord(conn, null, "UserReports", "filename", returnedDupeName, whereClause);
                                        DataTools.UpdateRecord(conn, null, "UserReports", "lastModifiedDate", DateTime.Now, whereClause);

                                        whereClause =
                                            provider.DelimitEqual("application", ApplicationConstants.ApplicationType)
                                            + " AND " + provider.DelimitEqual("reportCategory", importedReportCategory)
                                            + " AND " + provider.DelimitEqual("reportName", importedReportName);

                                        DataTools.UpdateRecord(conn, null, "ReportOptions", "reportName", returnedDupeName, whereClause);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // reload the reports
                                ApplicationGlobal.ReportManager.LoadUserReports();
                                importedReportName = returnedDupeName;

                            }


                            // The first report that succeeds, not the first file, becomes the
                            // report selected after the import.
                            if (reportsInserted.Count == 0)
                            {
                                firstReportName = importedReportName;
                                firstReportCategory = importedReportCategory;
                            }

                            reportsInserted.Add(importedReportName);
                            reportCategoriesInserted.Add(importedReportCategory);
                            fpcConversionWarningsList.Add(ApplicationGlobal.ReportManager.FPC_ConversionWarnings);
                        }
                    }

                    string areOrHasTextPluralized = " has";
                    // The plural wording is based on how many files were selected, not how many
                    // actually imported.
                    if (form.FilesToImport.Count > 1)
                        areOrHasTextPluralized = "s have";

                    string statusMessage =
                        "The following report" + areOrHasTextPluralized + " successfully been imported: \n";

                    bool hadWarnings = false;

                    AuditRecord auditRecord = new AuditRecord();
                    auditRecord.AuditDate = DateTime.Now;
                    auditRecord.AuditType = AuditTypes.InsertRecord;
                    auditRecord.Description = "Report(s) Imported";

                    // Report audits use the numeric application type as the reference id and
                    // "_Reports" as the table, which is what tsbAudit_Click queries.
                    auditRecord.ReferenceId = (int)ApplicationConstants.ApplicationType;
                    auditRecord.ReferenceTable = "_Reports";
                    auditRecord.UserName = ApplicationGlobal.User.Username;

                    for (int i = 0; i < reportsInserted.Count; i++)
                    {
                        string warnings = string.Empty;
                        if (fpcConversionWarningsList[i] != null && fpcConversionWarningsList[i].WarningCount > 0)
                        {
                            if (fpcConversionWarningsList[i].WarningCount == 1)
                                warnings = " (1 Warning)";
                            else
                                warnings = string.Format(" ({0} Warnings)", fpcConversionWarningsList[i].WarningCount.ToString("n0"));
                        }

                        statusMessage +=
                            string.Format("Name: {0, -40}  Category: {1} {2}\n", reportsInserted[i], reportCategoriesInserted[i], warnings);

                        // auditing
                        auditRecord.Details.Add(new AuditDetailItem(auditRecord.ReferenceId, auditRecord.ReferenceTable, "ReportName", "Report Name / Category", string.Empty, string.Format("Name: {0} / Category: {1}", reportsInserted[i], reportCategoriesInserted[i]), AuditTypes.InsertRecord));

                        // warnings
                        if (fpcConversionWarningsList[i] != null && fpcConversionWarningsList[i].WarningCount > 0)
                        {
                            hadWarnings = true;
                            statusMessage += string.Format("{0, -12}\n", "WARNINGS:");
                            foreach (StatusCode status in fpcConversionWarningsList[i].Statuses)
                            {
                                statusMessage += string.Format("{0, -12}- {1}\n", string.Empty, status.Message);
                            }
                        }
                    }



                    // An audit record is written only if at least one report was inserted, even
                    // when the overall import failed.
                    if (auditRecord.Details.Count > 0)
                    {
                        AuditManager.InsertAuditRecord(auditRecord, DatabaseSettings.AdminConnectionInformation);
                    }

                    if (errorCode.Success)
                    {
                        if (!hadWarnings)
                        {
                            BMessageBox.Show(statusMessage, "Import Reports", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            using (var warningForm = new ImportFPCFileSuccessWithWarningsForm(statusMessage))
                            {
                                warningForm.ShowDialog();
                            }
                        }

                        ReportOptionsControl.SetActiveReport(firstReportCategory, firstReportName);
                    }
                    else
                    {
                        // On a partial failure, the reports that did import are listed first, then
                        // the combined error is shown. The active report is not changed in this
                        // case.
                        if(reportsInserted.Count > 0)
                        {
                            statusMessage += "\n*** Some reports had errors during import.  Click OK to see error report ***";

                            BMessageBox.Show(statusMessage, "Import Reports", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // NOTE WE SHOWED A FAILED MESSAGE WITH PARTIAL IMPORTS!
                        MiscTools.DisplayError(errorCode, true, "Report Import Failed");


                    }
                }
                catch (Exception ex)
                {
                    string reportName = file.Substring(file.LastIndexOf('\\') + 1).ToLower();
                    reportName = reportName.Remove(reportName.IndexOf(".fpc"));
                    reportName = StringTools.ToTitleCase(reportName);

                    BMessageBoxWithDetails.ShowError("Could not import report '" + reportName + "'.", ex);
                }
            }
        }

        private void ImportReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.ImportZipReports, true))
                return;

            using (GetFile form = new GetFile("Select Report Zip To Import", string.Empty))
            {
                form.OpenFileDialog.DefaultExt = "zip";
                form.OpenFileDialog.Filter = "Exported Reports (*.zip)|*.zip";

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (string.IsNullOrEmpty(form.FileName))
                {
                    BMessageBox.ShowError("No file was selected, Import cancelled.");
                    return;
                }

                using (ImportMultipleReportsForm impMulti = new ImportMultipleReportsForm(form.FileName))
                {
                    impMulti.ShowDialog();

                    if (impMulti.ImportedReports)
                    {
                        ReportOptionsControl.SetActiveReport(impMulti.FirstImportedReport.Category, impMulti.FirstImportedReport.Name);
                    }
                }
            }
        }

        static void InsertAuditRecord(string description, string oldReportName, string newReportName, string reportCategory)
        {
            AuditRecord auditRecord = new AuditRecord();
            auditRecord.AuditDate = DateTime.Now;
            auditRecord.AuditType = AuditTypes.InsertRecord;
            auditRecord.Description = description;

            auditRecord.ReferenceId = (int)ApplicationConstants.ApplicationType;
            auditRecord.ReferenceTable = "_Reports";
            auditRecord.UserName = ApplicationGlobal.User.Username;

            auditRecord.ReferenceFieldLabel1 = "Category";
            auditRecord.ReferenceField1 = reportCategory;

            auditRecord.Details.Add(new AuditDetailItem(auditRecord.ReferenceId, auditRecord.ReferenceTable, "ReportName", "Report Name", oldReportName, newReportName, AuditTypes.InsertRecord));

            AuditManager.InsertAuditRecord(auditRecord, DatabaseSettings.AdminConnectionInformation);
        }

        private void ExportReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.ExportReports, true))
                return;
            if (ReportOptionsControl.ActiveReportView == null)
            {
                string message = "You must select a report to export.";
                string caption = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbExport, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);

                balloonTip.Show();

                return;
            }

            using (ExportMultipleReportsForm exportForm = new ExportMultipleReportsForm(this.ReportOptionsControl.ActiveReportView.ReportCategory))
            {
                exportForm.ShowDialog();
            }
        }

        /// <summary>
        /// The bounds are built from all screens: widths are added together, and the height is the
        /// tallest screen. For example, two 1920x1080 screens give 3840x1080. A saved width of 5000
        /// becomes 3840, and X is clamped to at most maxWidth minus width so the window stays on
        /// screen. A saved X of 3000 with a width of 1000 becomes 2840.
        /// </summary>
        private void RepositionWindow()
        {
            if (ApplicationGlobal.WindowsUserSettings.ReportWindowPosWidth > 0 && ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight > 0)
            {
                var maxWidth = 0;
                var maxHeight = 0;

                foreach (Screen screen in Screen.AllScreens)
                {
                    maxWidth += screen.Bounds.Width;
                    maxHeight = Math.Max(maxHeight, screen.Bounds.Height);
                }

                ApplicationGlobal.WindowsUserSettings.ReportWindowPosWidth = Math.Min(ApplicationGlobal.WindowsUserSettings.ReportWindowPosWidth, maxWidth);

                if (ckUseReportPreview.Checked)
                {
                    // With the preview shown, the height is kept at least 585, which is the
                    // minimum ShowHideSampleWindow uses.
                    ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight = Math.Max(585, Math.Min(ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight, maxHeight));
                }
                else
                {
                    ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight = Math.Min(ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight, maxHeight);
                }

                ApplicationGlobal.WindowsUserSettings.ReportWindowPosX = Math.Min(ApplicationGlobal.WindowsUserSettings.ReportWindowPosX, maxWidth - ApplicationGlobal.WindowsUserSettings.ReportWindowPosWidth);
                ApplicationGlobal.WindowsUserSettings.ReportWindowPosY = Math.Min(ApplicationGlobal.WindowsUserSettings.ReportWindowPosY, maxHeight - ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight);

                StartPosition = FormStartPosition.Manual;
                Location = new Point(ApplicationGlobal.WindowsUserSettings.ReportWindowPosX, ApplicationGlobal.WindowsUserSettings.ReportWindowPosY);

                Width = ApplicationGlobal.WindowsUserSettings.ReportWindowPosWidth;
                Height = ApplicationGlobal.WindowsUserSettings.ReportWindowPosHeight;
            }
            else
            {
                // With no saved size, the window opens maximized and centred on its parent.
                ApplicationGlobal.WindowsUserSettings.ReportWindowPosMaximized = true;
                StartPosition = FormStartPosition.CenterParent;
            }

            // The saved maximized flag is applied last, so a maximized window keeps the normal
            // bounds set above for when it is restored.
            WindowState = (ApplicationGlobal.WindowsUserSettings.ReportWindowPosMaximized ? FormWindowState.Maximized : FormWindowState.Normal);
        }

        private void AddUserReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.AddReports, true))
                return;

            if (ReportOptionsControl.ActiveReportView == null)
            {
                string message = "No report selected.  Please select a report first.";
                string caption = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(ReportOptionsControl.ReportNameComboBox, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomMiddle, BalloonTipIcon.Error);

                balloonTip.Show();

                return;
            }

            string selectedCategory = ReportOptionsControl.ActiveReportView.ReportCategory;
            ReportCategory selectedReportCategory = ApplicationGlobal.ReportManager.Categories[selectedCategory];

            string[] userEditableReports = ApplicationGlobal.ReportManager.GetUserEditableReports(selectedReportCategory);

            string baseOnReportName = string.Empty;

            var reportCreationParameters = new Interfaces.ReportCreationParameters();
            try
            {
                // A picker of user-editable reports is shown unless blank reports are allowed and
                // the category defines a blank report name. In that case the add-report form,
                // which can also produce a blank report, is used instead.
                if (!ApplicationGlobal.ReportManager.AllowAddingBlankReports
                    || string.IsNullOrEmpty(selectedReportCategory.BlankReportNameForCategory))
                {
                    // shouldn't happen as can add blank reports except for inventory which requires paramete
                    if (userEditableReports == null || userEditableReports.Length == 0)
                    {
                        BMessageBox.Show("No user reports are available for the report category '" + selectedCategory + "'.", "Cannot Add User Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    using (var dlg = new LanbeLia.Dialog.Common.GetListItem(userEditableReports, "Add New Report", "Please select the report on which you would like to base the new report"))
                    {
                        DialogResult userEditableReportDialogResult = dlg.ShowDialog();

                        if (userEditableReportDialogResult != DialogResult.OK
                            || string.IsNullOrEmpty(dlg.SelectedValue.ToType<string>())
                            )
                        {
                            return;
                        }

                        baseOnReportName = dlg.SelectedValue.ToType<string>();

                        reportCreationParameters.AddBlankReport = false;
                        reportCreationParameters.BaseReportToCopy = ApplicationGlobal.ReportManager.GetReportInstanceToBaseAddedReportOn(selectedCategory, baseOnReportName);
                    }
                }

                else // We don't have user reports but inventory has blankreportnameforcategory
                {
                    // Inventory has custom add report form because of multiple options and the user selections.
                    using (var dlg = new ReportManagerAddReportForm(selectedCategory, selectedReportCategory.BlankReportNameForCategory, userEditableReports))
                    {
                        DialogResult result = dlg.ShowDialog();

                        if (result != DialogResult.OK)
                        {
                            return;
                        }

                        reportCreationParameters.ReportMasterTableName = dlg.BlankReportMasterTableName;
                        reportCreationParameters.AddBlankReport = !dlg.AddBasedOnTemplateReport;
                        reportCreationParameters.ChildTables = dlg.ChildTablesForBlankReport;
                        reportCreationParameters.IncludePageHeader = dlg.IncludePageHeader;
                        reportCreationParameters.IncludeReportFooter = dlg.IncludeReportFooter;

                        if (dlg.AddBasedOnTemplateReport)
                            baseOnReportName = dlg.ReportNameToUseAsTemplate;
                        else
                            baseOnReportName = selectedReportCategory.BlankReportNameForCategory;

                        reportCreationParameters.BaseReportToCopy = ApplicationGlobal.ReportManager.GetReportInstanceToBaseAddedReportOn(selectedCategory, baseOnReportName);
                    }
                }

                if (reportCreationParameters.BaseReportToCopy == null)
                {
                    BMessageBox.Show("Unable to create report '" + baseOnReportName + "' in report category '" + selectedCategory + "' to copy.", "Error Creating New Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A blank report needs a master table. Without one, nothing is added.
                if (reportCreationParameters.AddBlankReport && string.IsNullOrEmpty(reportCreationParameters.ReportMasterTableName))
                {
                    BMessageBox.Show("No master table selected for blank report.  No report will be added.", "Add New Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string message = string.Empty;
                if (!reportCreationParameters.BaseReportToCopy.VerifyHasSecurityAccessToModifyReport(ReportModificationAction.Add, true, out message))
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        BMessageBox.Show(message, "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    return;
                }

                if (!reportCreationParameters.AddBlankReport)
                {
                    DialogResult confirmResult = BMessageBox.Show("You are about to add a report based on '" + reportCreationParameters.BaseReportToCopy.ReportName + "'.\n\nWould you like to continue?",
                        "Confirmation",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (confirmResult != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    string message2 = string.Empty;
                    if (reportCreationParameters.ChildTables.Count == 0)
                    {
                        message2 = "You are about to add a blank report with the following table:\n";
                    }
                    else
                    {
                        message2 = "You are about to add a blank report with the following tables:\n";
                    }
                    message2 = message2 + "\n" + reportCreationParameters.ReportMasterTableName;
                    foreach (string str in reportCreationParameters.ChildTables)
                    {
                        message2 = message2 + "\n" + str;
                    }
                    message2 += "\n\nWould you like to continue?";

                    DialogResult confirmResult = BMessageBox.Show(message2, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (confirmResult != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // New names are now user-prompted rather than user-entered!
                using (var f = new LanbeLia.Dialog.Common.GetValue("Please enter a name for the new report", typeof(string)))
                {
                    f.Text = "Add New Report";
                    string sNewReportNameTest;
                    if (!PromptForReportName(f, out sNewReportNameTest))
                        return;
                    reportCreationParameters.NewReportName = sNewReportNameTest;
                }

                // The report name must be checked again because PromptForReportName can return
                // true with an empty string.
                if (string.IsNullOrEmpty(reportCreationParameters.NewReportName))
                {
                    return;
                }

                reportCreationParameters.CopyReportOptionsAndFilters = ApplicationConstants.CopyReportOptionsWhenCopyingReports;

                CreateAndEditReport(reportCreationParameters, selectedCategory);
            }
            finally
            {
                // The template report instance is disposed whatever happens, including every early
                // return and after CreateAndEditReport has used it.
                if (reportCreationParameters != null && reportCreationParameters.BaseReportToCopy != null)
                {
                    reportCreationParameters.BaseReportToCopy.Dispose();
                    reportCreationParameters.BaseReportToCopy = null;
                }
            }
        }

        private void EditCurrentReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.EditReports, true))
                return;
            if (ReportOptionsControl.ActiveReportView == null)
            {
                string message = "You must first select a report to edit.";
                string caption = "Information";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbEdit, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Info);

                balloonTip.Show();

                return;
            }

            // A locked report can still be edited by enterprise administrators and application
            // administrators.
            if (ReportOptionsControl.ActiveReportView.ReportObject.IsLocked(ApplicationGlobal.AdministrationSettings) && !ApplicationGlobal.User.EnterpriseAdministrator && ApplicationGlobal.User.SecurityAccess[ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess)
            {
                string message = "This report has been locked from editing by an administrator.";
                string caption = "Information";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbEdit, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Info);

                balloonTip.Show();

                return;
            }
            
            // System reports that are not flagged editable are refused. The exception is an
            // internal license outside Payroll, which may open the report in the editor after
            // confirming.
            if ((ReportOptionsControl.ActiveReportView.ReportObject.Origin == ReportOrigin.System) && (ReportOptionsControl.ActiveReportView.ReportObject.SystemEditable == false))
            {
                if(ApplicationConstants.ApplicationType == ApplicationType.Payroll)
                {
                    BMessageBox.ShowInformation("You cannot edit system reports.\r\n\r\nIf you would like to be able to edit a report, you must first create a user report which can be based on a handful of system reports.  This is done to allow us to update and change the system reports over time without affecting your custom report(s).");
                    return;
                }
                else
                {
                    if (ApplicationGlobal.License == null || ApplicationGlobal.License.IsInternal() == false)
                    {
                        string message = "You cannot edit system reports.";
                        string caption = "Information";

                        BalloonTip balloonTip = BalloonTip.GetBallonTip();
                        balloonTip.Format(tsbEdit, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Info);

                        balloonTip.Show();

                        return;
                    }

                    DialogResult dr = BMessageBox.Show("You are attempting to edit a system report.  Because you are using an internal license you may view this in the report editor, however you will not be able to save changes and the report layout may not contain any useful information.\n\nAre you sure you wish to continue?", "Edit System Report", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr != DialogResult.Yes)
                    { return; }
                }
            }

            string errorMessage = string.Empty;

            if (!ReportOptionsControl.ActiveReportView.VerifyHasSecurityAccessToModifyReport(ReportModificationAction.Edit, true, out errorMessage))
            {
                if(!string.IsNullOrEmpty(errorMessage))
                {
                    BMessageBox.Show(errorMessage, "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return;
            }

            ErrorCode errorCode = new ErrorCode(true);

            try
            {
                errorCode = ApplicationGlobal.ReportManager.EditUserReport(this.ReportOptionsControl.ActiveReportView);
            }
            catch (Exception ex)
            {
                errorCode = new ErrorCode(false, "Editing the user report failed with the following error: " + ExceptionTools.GetExceptionDetailsString(ex, ApplicationGlobal.License));
            }

            if (errorCode.Success)
            {
                // After an edit, the report is marked dirty with an overwrite so its cached
                // preview is regenerated instead of reused.
                SetReportDirtyStatus(ReportOptionsControl.ActiveReportView.ReportName, ReportOptionsControl.ActiveReportView.ReportCategory, true, false);
                ReportOptionsControl.SetActiveReport();
            }
            else
            {
                MiscTools.DisplayError(errorCode, false);
            }
        }

        private void DeleteCurrentReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.RemoveReports, true))
                return;
            if (ReportOptionsControl.ActiveReportView == null)
            {
                string message = "You must select a report to delete.";
                string caption = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbDelete, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);

                balloonTip.Show();
                return;
            }

            if (ReportOptionsControl.ActiveReportView.ReportObject.Origin == ReportOrigin.System)
            {
                string message = "You may not delete a system report.";
                string caption = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbDelete, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);

                balloonTip.Show();
                return;
            }

            string errorMessage = string.Empty;

            if (!ReportOptionsControl.ActiveReportView.VerifyHasSecurityAccessToModifyReport(ReportModificationAction.Delete, true, out errorMessage))
            {
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    BMessageBox.Show(errorMessage, "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return;
            }

            DialogResult confirmResult = BMessageBox.ShowCheckBoxConfirmation("Are you sure you want to delete report '" + this.ReportOptionsControl.ActiveReportView.ReportName + "'?", "Confirmation", "I wish to delete the selected report.");

            if (confirmResult != DialogResult.Yes)
            {
                return;
            }

            // The category is captured before deletion. It is then used to reselect within the
            // same category with no report chosen.
            string categoryName = ReportOptionsControl.ActiveReportView.ReportCategory;
            ErrorCode deleteResult = ApplicationGlobal.ReportManager.DeleteUserReport(ReportOptionsControl.ActiveReportView);

            if (deleteResult.Success)
            {
                // auditing
                InsertAuditRecord("Report Deleted",
                    ReportOptionsControl.ActiveReportView.ReportName,
                    "N/A",
                    categoryName);

                ReportOptionsControl.SetActiveReportDeleted();
                ReportOptionsControl.SetActiveReport(categoryName, null);
            }
            else
            {
                BMessageBoxWithDetails.Show(deleteResult.Message, "Error", deleteResult.Details, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void RenameCurrentReport()
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.RenameReports, true))
                return;
            if (ReportOptionsControl.ActiveReportView == null)
            {
                string message = "You must select a report to rename.";
                string caption = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbRename, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                return;
            }

            if (ReportOptionsControl.ActiveReportView.ReportObject.Origin == ReportOrigin.System)
            {
                string message = "You may not rename a system report.";
                string caption = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbRename, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                return;
            }

            var originalReportName = this.ReportOptionsControl.ActiveReportView.ReportName;

            using (var f = new LanbeLia.Dialog.Common.GetValue("Please enter a new name for the report", typeof(string)))
            {
                f.Text = "Rename Report";
                f.Value = originalReportName;

                string newName;
                if (!PromptForReportName(f, out newName))
                    return;

                if (!string.IsNullOrEmpty(newName))
                {
                    ErrorCode errorCode = ApplicationGlobal.ReportManager.RenameUserReport(ReportOptionsControl.ActiveReportView, newName);

                    if (errorCode.Success)
                    {
                        // auditing
                        InsertAuditRecord("Report Renamed",
                            originalReportName,
                            newName,
                            ReportOptionsControl.ActiveReportView.ReportCategory);

                        // The report is reselected under its new name so the control points at the
                        // renamed report.
                        ReportOptionsControl.SetActiveReport(ReportOptionsControl.ActiveReportView.ReportCategory, newName);
                    }
                    else
                    {
                        BMessageBoxWithDetails.Show(errorCode.Message, "Error", errorCode.Details, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// With onlyIfNotInDictionary, an existing entry is never overwritten, so a report already
        /// marked dirty stays dirty. Otherwise the flag is set or added unconditionally. The key is
        /// categoryName + reportName, the same as the preview cache.
        /// </summary>
        private void SetReportDirtyStatus(string reportName, string categoryName, bool isDirty, bool onlyIfNotInDictionary)
        {
            if (onlyIfNotInDictionary)
            {
                if (!dictDirtyReports.ContainsKey(categoryName + reportName))
                {
                    dictDirtyReports.Add(categoryName + reportName, isDirty);
                }
            }
            else
            {
                if (dictDirtyReports.ContainsKey(categoryName + reportName))
                {
                    dictDirtyReports[categoryName + reportName] = isDirty;
                }
                else
                {
                    dictDirtyReports.Add(categoryName + reportName, isDirty);
                }
            }
        }

        private void ForceCategoryReload()
        {
            if (ReportOptionsControl.ActiveReportView == null)
            {
                return;
            }

            var reportCategory = ReportOptionsControl.ActiveReportView.ReportCategory;
            var reportName = ReportOptionsControl.ActiveReportView.ReportName;
            ReportOptionsControl.SetActiveReport(reportCategory, reportName);
        }

        public bool PromptForReportName(LanbeLia.Dialog.Common.GetValue gv, out string newReportName)
        {
            var provider = LorreviaProviderFactory.GetProvider(DatabaseSettings.AdminConnectionInformation.DBType);
            newReportName = string.Empty;
            // The dialog is shown again until the name passes every check, or until the user
            // cancels, which returns false. A name that passes sets newReportName and returns
            // true.
            while (true)
            {
                if (gv.ShowDialog() != DialogResult.OK)
                    return false;

                // So we can change/update the progress message as we gather information.
                // Need to do this before we check to see if the report name exists.
                gv.Visible = false;
                Application.DoEvents();

                newReportName = gv.Value.ToString();

                // Check to Ensure it does not yet exist
                bool reportExists = ReportExists(newReportName);
                string invalidChars = @"\ / : * ? "" < > |";

                // Any of the characters in InvalidCharacters is rejected. invalidChars above is
                // only the text shown to the user and must be kept in step with that array.
                if (newReportName.LastIndexOfAny(InvalidCharacters) != -1)
                {
                    BMessageBox.Show("Report names may not contain the following characters: " + invalidChars, "Error Renaming Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (reportExists)
                {
                    BMessageBox.Show("A report with the name '" + newReportName + "' already exists.  You must enter a unique name.", "Error Renaming Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    string selectedCategory = ReportOptionsControl.ActiveReportView.ReportCategory;
                    ReportCategory selectedReportCategory = ApplicationGlobal.ReportManager.Categories[selectedCategory];

                    bool reportWithName = false;

                    // After the database check, the in-memory category is also searched, ignoring
                    // case, so a name differing only in letter case counts as taken.
                    foreach (ReportObject ro in selectedReportCategory.Reports)
                    {
                        if (ro.Name.ToLower() == newReportName.ToLower())
                        {
                            BMessageBox.Show("A report with the name '" + newReportName + "' already exists.  You must enter a unique name.", "Error Renaming Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            reportWithName = true;
                            break;
                        }
                    }

                    if (!reportWithName)
                    {
                        break;
                    }
                }
            }

            return true;
        }

        public bool ReportExists(string newReportName)
        {
            var provider = LorreviaProviderFactory.GetProvider(DatabaseSettings.AdminConnectionInformation.DBType);
            // The lookup covers only the active report's category and the current application, so
            // the same name may exist in other categories.
            string whereClause = provider.DelimitColumn("filename") + " = " + provider.DelimitValue(newReportName)
                + " AND " + provider.DelimitColumn("reportCategoryName") + " = " + provider.DelimitValue(this.ReportOptionsControl.ActiveReportView.ReportCategory)
                + " AND " + provider.DelimitColumn("application") + " = " + provider.DelimitValue((int)ApplicationConstants.ApplicationType);

            int count = DataTools.GetRecordCount(DatabaseSettings.AdminConnectionInformation, "userReports", whereClause);

            return (count > 0);
        }

        public bool CreateReport(Interfaces.ReportCreationParameters reportCreationParameters, string newReportCategory)
        {
            ReportCopier reportCopier = new ReportCopier(reportCreationParameters);

            using (ProgressDialog dlg = new ProgressDialog(reportCopier, "Please wait while the system is adding your new report.", "Adding report"))
            {
                dlg.Style = ProgressBarStyle.Marquee;
                dlg.ShowDialog();

                dlg.Visible = false;
                Application.DoEvents();

                // The progress dialog is hidden and pending messages are processed before the
                // message boxes, so they do not appear behind it. An audit record is written only
                // when the copy succeeded.
                if (!reportCopier.ErrorCode.Success)
                {
                    BMessageBoxWithDetails.Show("Could not create report '" + reportCreationParameters.NewReportName + "'.", "Error", reportCopier.ErrorCode.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    InsertAuditRecord("Report Added",
                        string.Empty,
                        reportCreationParameters.NewReportName,
                        newReportCategory);
                }
            }

            return true;
        }

        public void CreateAndEditReport(Interfaces.ReportCreationParameters reportCreationParameters, string newReportCategory)
        {
            if (CreateReport(reportCreationParameters, newReportCategory))
            {
                ReportOptionsControl.SetActiveReport(newReportCategory, reportCreationParameters.NewReportName);
                EditCurrentReport();
            }
        }

        public void RefreshReportsWindow()
        {
            ShowHideSampleWindow();
        }

        #endregion // Private Methods

        #region ReportPreview Methods

        private void LoadReportBitmapAsync(IReportView reportView)
        {
            if (!LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.ShowReportSamples)
            {
                return;
            }

            string message = string.Empty;

            // A report the user cannot run shows an empty preview instead of being rendered, and
            // the access message is not shown here.
            if (reportView == null || (reportView != null && !reportView.VerifyHasSecurityAccessToRunReport(false, out message)))
            {
                pbGeneratingPreview.Visible = false;
                pbPreviewReport.SetImage(null);
                pbPreviewReport.Visible = true;
                return;
            }

            // Check dictionary for report preview
            if (dictDirtyReports.ContainsKey(reportView.ReportCategory + reportView.ReportName) && dictDirtyReports[reportView.ReportCategory + reportView.ReportName] == false
                && dictPreviewBitmaps.ContainsKey(reportView.ReportCategory + reportView.ReportName) && dictPreviewBitmaps[reportView.ReportCategory + reportView.ReportName] != null)
            {
                pbGeneratingPreview.Visible = false;
                pbPreviewReport.SetImage(dictPreviewBitmaps[reportView.ReportCategory + reportView.ReportName]);
                pbPreviewReport.Visible = true;
                return;
            }

            pbGeneratingPreview.Visible = true;
            pbPreviewReport.Visible = false;

            // Rendering happens on the pool's worker. loadPreview_RunWorkerCompleted receives the
            // result back on the UI thread.
            previewThreadPool.QueueWorkItem(new ThreadPoolDoWorkEventHandler(loadPreview_DoWork), new ThreadPoolRunWorkerCompletedEventHandler(loadPreview_RunWorkerCompleted), reportView);
        }

        private void loadPreview_DoWork(ThreadPoolWorkerEventArgs e)
        {
            IReportView rv = (IReportView)e.Argument;

            if (rv == null)
            {
                return;
            }

            // A fresh instance is fetched by category and name so the worker does not render
            // through the view the UI is using. The completion handler disposes it.
            IReportView previewReportView = LanbeLia.Settings.ApplicationGlobal.ReportManager.GetReportInstance(rv.ReportCategory, rv.ReportName);

            Bitmap bmp = null;

            ErrorCode errorCode = LanbeLia.Settings.ApplicationGlobal.ReportManager.GetReportPreviewBitmap(previewReportView, ref bmp);

            e.Results = new object[] { previewReportView, errorCode, bmp };
        }

        // This method is directly called by threadpool on completion of
        // of background worker operation.
        // It is always executed on the UI thread
        private void loadPreview_RunWorkerCompleted(ThreadPoolWorkerEventArgs e)
        {
            // Results stays null when the worker got no report view and returned early, so there
            // is nothing to show or dispose.
            object[] args = (object[])e.Results;
            if (args == null)
            {
                return;
            }

            IReportView rv = (IReportView)args[0];
            ErrorCode errorResult = (ErrorCode)args[1];
            Bitmap bmp = (Bitmap)args[2];

            try
            {
                // A bitmap is cached for its own report even when that report is no longer active,
                // so switching back later can reuse it.
                if (bmp != null && ReportOptionsControl != null)
                {
                    if (ReportOptionsControl.ActiveReportView != null && ReportOptionsControl.ActiveReportView.ReportName == rv.ReportName && ReportOptionsControl.ActiveReportView.ReportCategory == rv.ReportCategory)
                    {
                        pbGeneratingPreview.Visible = false;
                        pbPreviewReport.SetImage(bmp);
                        pbPreviewReport.Visible = true;
                    }
                    else
                    {
                        pbGeneratingPreview.Visible = false;
                        pbPreviewReport.SetImage(null);
                        pbPreviewReport.Visible = true;
                    }

                    // Cache keys are category name followed by report name with no separator,
                    // matching the key built in SetReportDirtyStatus and LoadReportBitmapAsync.
                    // For example, category "Payroll" with report "Summary" gives
                    // "PayrollSummary". The three places must build keys the same way.
                    if (!dictPreviewBitmaps.ContainsKey(rv.ReportCategory + rv.ReportName))
                    {
                        dictPreviewBitmaps.Add(rv.ReportCategory + rv.ReportName, bmp);
                    }
                    else
                    {
                        dictPreviewBitmaps[rv.ReportCategory + rv.ReportName] = bmp;
                    }

                    // Marking the report clean lets LoadReportBitmapAsync serve this bitmap from
                    // the cache until something marks the report dirty again.
                    if (dictDirtyReports.ContainsKey(rv.ReportCategory + rv.ReportName))
                    {
                        dictDirtyReports[rv.ReportCategory + rv.ReportName] = false;
                    }
                    else
                    {
                        dictDirtyReports.Add(rv.ReportCategory + rv.ReportName, false);
                    }
                }
                else
                {
                    pbGeneratingPreview.Visible = false;
                    pbPreviewReport.SetImage(null);
                    pbPreviewReport.Visible = true;
                }

                if (!errorResult.Success)
                {
                    // Errors from a preview that finishes after the window has been hidden or
                    // closed are dropped instead of popping up over other windows.
                    if (!this.Visible)
                    {
                        return;
                    }
                    MiscTools.DisplayError(errorResult, true, "Error Generating Sample Report");
                    return;
                }

                if (bmp == null)
                {
                    BMessageBox.Show("There was an unexpected error attempting to generate a sample report.", "Sample Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (this.ReportOptionsControl != null && this.ReportOptionsControl.ActiveReportView != null)
                {
                    if (this.ReportOptionsControl.ActiveReportView.ReportName != rv.ReportName || this.ReportOptionsControl.ActiveReportView.ReportCategory != rv.ReportCategory)
                    {
                        // The user switched reports while this preview was rendering. If nothing
                        // else is queued and the picture box is showing an empty image, the
                        // preview for the now-active report is requested again. retryCount caps
                        // this at 5 chained attempts, then resets to 0, so two reports flipping
                        // back and forth cannot loop forever.
                        if (previewThreadPool.NumThreadsQueued == 0 && pbPreviewReport.Image == null && pbPreviewReport.Visible == true)
                        {
                            if (retryCount < 5)
                            {
                                retryCount++;
                                LoadReportBitmapAsync(this.ReportOptionsControl.ActiveReportView);
                                return;
                            }
                            else
                            {
                                retryCount = 0;
                            }
                        }
                    }
                }
            }
            finally
            {
                // rv is the separate instance loaded by loadPreview_DoWork, not the control's
                // active view, so disposing it here leaves the screen's report untouched. This
                // runs on every path, including the early returns above.
                if (rv != null)
                {
                    rv.Dispose();
                    rv = null;
                    if (ApplicationGlobal.WindowsUserSettings != null && ApplicationGlobal.WindowsUserSettings.UseMemoryFlush)
                        MemoryManagement.FlushMemory();
                }
            }
        }

        #region Background Workers
        void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            string message;
            e.Result = BRALANOREmailTools.IsCurrentMachineBRALANORMachine(out message);
        }

        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }

            if ((bool)e.Result == true)
            {
                AddReportImportExportItems(" (internal)");
            }
        }

        // new methods for advanced windows group
        private void tsbRestoreAllUserReports_Click(object sender, EventArgs e)
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.RestoreUserReports, true))
                return;

            DialogResult result = BMessageBox.Show("Warning... The restore process will overwrite any user reports which already exist within the system.\n\nDo you wish to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result != DialogResult.Yes)
            {
                return;
            }

            using (GetFile f = new GetFile("Select User Report Backup Zip To Restore", string.Empty))
            {
                f.OpenFileDialog.DefaultExt = "zip";
                f.OpenFileDialog.Filter = "User Report Backup (*.zip)|*.zip";

                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (string.IsNullOrEmpty(f.FileName))
                {
                    BMessageBox.ShowError("No file was selected, Import cancelled.");
                    return;
                }


                List<ReportExportObject> rpsEnabled = new List<ReportExportObject>();
                List<ReportExportObject> allReportsToReimport = new List<ReportExportObject>();

                // Note using overload to set the import to enabled reports first.
                ErrorCode error = ApplicationGlobal.ReportManager.ImportReports(f.FileName, true, rpsEnabled, ref allReportsToReimport, isRestoreUserReports: true);

                if (!error.Success)
                {
                    MiscTools.DisplayError(error, true);
                    return;
                }

                // Configure Our Overwrite Flags, Then Import All 
                foreach (ReportExportObject export in allReportsToReimport)
                {
                    export.OverwriteExisting = true;
                }
                rpsEnabled = new List<ReportExportObject>(allReportsToReimport);

                // Results have been reset from earlier export.
                allReportsToReimport.Clear();

                error = ApplicationGlobal.ReportManager.ImportReports(f.FileName, false, rpsEnabled, ref allReportsToReimport, true);

                if (!error.Success)
                {
                    MiscTools.DisplayError(error, true);
                }
                else
                {
                    BMessageBox.ShowInformation("Successfully restored all user reports.");

                    // This uses the active report's category to rebuild the fields after the
                    // restore.
                    ReportOptionsControl.InitializeFields(ReportOptionsControl.ActiveReportView?.ReportCategory);
                }
            }
        }

        private void tsbBackupAllUserReports_Click(object sender, EventArgs e)
        {
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.BackupUserReports, true))
                return;

            using (ProgressDialog dlg = new ProgressDialog("Gathering Reports to Backup...", "Backup All User Reports"))
            {
                dlg.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                dlg.BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                dlg.Style = ProgressBarStyle.Marquee;
                dlg.ShowDialog();
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker always returns an array of an ErrorCode and the report list, and this
            // unpacking depends on that shape.
            object[] args = (object[])e.Result;
            ErrorCode errorCode = args[0] as ErrorCode;
            List<ReportExportObject> reportsToBackup = (List<ReportExportObject>)args[1];

            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, false);
                return;
            }

            string folder = string.Empty;
            using (FolderBrowserDialog fb = new FolderBrowserDialog())
            {
                fb.Description = "Please select the folder where you would like the backup saved.";
                fb.ShowNewFolderButton = true;

                if (fb.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                folder = fb.SelectedPath;
            }

            // A folder is needed even after the dialog returns OK, because the selected path can
            // be empty or may no longer exist.
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                BMessageBox.ShowError("You must select a valid directory to save the backup to.");
                return;
            }

            try
            {
                string fileName;
                ErrorCode exportResult = ApplicationGlobal.ReportManager.ExportReports(reportsToBackup, folder, out fileName, true);

                if (exportResult.Success)
                {
                    DialogResult result = BMessageBox.Show("User Reports successfully backed up.\n\nFile Location:  " + fileName
                                           + "\n\nWould you like to email them to JALTARO tech support?\n\n", "Backup All User Reports", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                    if (result == DialogResult.Yes)
                    {
                        string application = ApplicationTypeStrings.GetString(ApplicationConstants.ApplicationType);

                        string message = "Attached is a backup of all user reports from " + application + " on " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + ".";

                        if (ApplicationGlobal.License != null)
                        {
                            message += "\nLicensed To: " + ApplicationGlobal.License.LicensedTo;
                        }
                        else
                        {
                            message += "\nLicensed To: *No License Found*";
                        }

                        message += "\nApp Version: " + MiscTools.GetApplicationVersionDateString();

                        if (ApplicationGlobal.User != null)
                        {
                            message += "\nUser Name: " + ApplicationGlobal.User.Username;
                            message += "\nUser Email: " + ApplicationGlobal.User.Email;
                            message += "\nUser Full Name: " + ApplicationGlobal.User.FullName;
                        }

                        // try to get associated AD user if available
                        try
                        {
                            UserInfo userInfo = UserInfo.GetCurrentUser();
                            if (userInfo.HasActiveDirectoryEntry)
                            {
                                message += "\nAD User: " + userInfo.Name;
                                message += "\nAD Email: " + userInfo.Mail;
                            }
                        }
                        catch
                        {
                            // fail without error
                        }

                        if (ApplicationGlobal.ApplicationDatabaseSettings != null
                            && ApplicationGlobal.ApplicationDatabaseSettings.DbInfo != null)
                        {
                            message += "\nDatabase Server: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
                            message += "\nDatabase: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
                        }

                        try
                        {
                            exportResult = BRALANOREmailTools.SendEmail("Backup of All User Reports", message,
                                ApplicationConstants.SupportEmail, ApplicationGlobal.ApplicationDatabaseSettings, fileName, ApplicationGlobal.License);

                            if (!exportResult.Success)
                            {
                                MiscTools.DisplayError(exportResult, false, "Error Sending Email");
                            }
                            else
                            {
                                BMessageBox.Show("Email sent successfully", "Email Backup of All User Reports", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        catch (Exception emailEx)
                        {
                            BMessageBoxWithDetails.Show("Sending email failed.", emailEx);
                        }
                    }
                }
                else
                {
                    MiscTools.DisplayError(exportResult, true);
                }
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                foreach (ReportExportObject r in reportsToBackup)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append("'" + r.Name + "'");
                }

                BMessageBoxWithDetails.ShowError("Could not backup reports:  " + sb.ToString(), ex);
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ErrorCode errorCode = new ErrorCode();
            List<ReportExportObject> reportsToBackup = new List<ReportExportObject>();

            // Gather user reports
            foreach (KeyValuePair<string, ReportCategory> categoryPair in LanbeLia.Settings.ApplicationGlobal.ReportManager.Categories)
            {
                // Only user-origin reports that are visible to the user and sit in visible
                // categories are backed up. If there are none, the result is an error.
                if (categoryPair.Value.VisibleToUser)
                {
                    foreach (ReportObject report in categoryPair.Value.Reports)
                    {
                        if (report.IsVisible(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings) && report.Origin == ReportOrigin.User)
                        {
                            reportsToBackup.Add(new ReportExportObject(categoryPair.Value.Name, report.Name));
                        }
                    }
                }
            }

            if (reportsToBackup.Count <= 0)
            {
                errorCode = new ErrorCode(false, "No user reports were found to backup.");
            }

            e.Result = new object[] { errorCode, reportsToBackup };
        }
        #endregion // Background Workers
        #endregion // ReportPreview Methods
        #region Event Handler Methods
        private void ReportOptionsControl_ActiveReportChanged(IReportView _ActiveReportView)
        {
            LoadReportBitmapAsync(_ActiveReportView);
        }

        private void ReportOptionsControl_RefreshReportPreview(IReportView _ActiveReportView)
        {
            // While a report is running, preview refresh requests from the options control are
            // ignored so no preview render competes with the run.
            if (runningReport)
                return;
            LoadReportBitmapAsync(_ActiveReportView);
        }

        private void ReportOptionsControl_SetReportDirtyStatus(string reportName, string categoryName, bool isDirty, bool onlyIfNotInDictionary)
        {
            SetReportDirtyStatus(reportName, categoryName, isDirty, onlyIfNotInDictionary);
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            RunSelectedReport();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsbAudit_Click(object sender, EventArgs e)
        {
            using (var auditForm = new RecordAuditSummaryForm("_Reports", (int)ApplicationConstants.ApplicationType, DatabaseSettings.AdminConnectionInformation))
            {
                auditForm.AuditTrailType = AuditTrailType.ControlledChange;
                auditForm.DisplayName = "Report";
                auditForm.ShowDialog();
            }
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            AddUserReport();
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            EditCurrentReport();
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            DeleteCurrentReport();
        }

        private void tsbRename_Click(object sender, EventArgs e)
        {
            RenameCurrentReport();
        }

        private void tsbTools_Click(object sender, EventArgs e)
        {
            this.tsbTools.ShowDropDown();
        }

        private void tsbImportFPC_Click(object sender, EventArgs e)
        {
            ImportFPCFile();
        }

        private void tsbImport_Click(object sender, EventArgs e)
        {
            ImportReport();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            ExportReport();
        }

        private void ckUseReportPreview_CheckedChanged(object sender, EventArgs e)
        {
            ApplicationGlobal.UserDatabaseSettings.ShowReportSamples = ckUseReportPreview.Checked;
            ShowHideSampleWindow();
            if (!ckUseReportPreview.Checked)
            {
                // Turning the preview off drops every cached bitmap and dirty flag, so turning it
                // back on renders every report fresh.
                dictDirtyReports.Clear();
                dictPreviewBitmaps.Clear();
            }
            else
            {
                // Reselecting the active report triggers ActiveReportChanged, which requests a
                // preview.
                ReportOptionsControl.SetActiveReport();
            }
        }

        private void setPrinterOptionsForAllReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BMessageBox.ShowYesNoQuestion("This option allows you to set all reports to a specified Print Driver and Paper Size. Continue?") != DialogResult.Yes)
            {
                return;
            }

            using (PrintDialog pd = new PrintDialog())
            {
                pd.AllowCurrentPage = false;
                pd.AllowPrintToFile = false;
                pd.AllowSelection = false;
                pd.AllowSomePages = false;
                pd.ShowHelp = false;
                pd.ShowNetwork = false;
                pd.Document = new PrintDocument();

                if (pd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ReportSettingsChanger reportSettingsChanger = new ReportSettingsChanger(pd.PrinterSettings);

                using (ProgressDialog dlg = new ProgressDialog(reportSettingsChanger, "Please wait while the system is updating the Printer Settings.", "Updating report settings"))
                {
                    dlg.Style = ProgressBarStyle.Marquee;
                    // The cancel button is hidden, so the settings change always runs to
                    // completion.
                    dlg.DisplayCancelButton = false;

                    dlg.ShowDialog();

                    dlg.Visible = false;
                    Application.DoEvents();
                }

                // The active report is released and then reselected so that it reloads with the
                // settings the changer has just written.
                this.ReportOptionsControl.SetActiveReportDeleted();
                this.ReportOptionsControl.SetActiveReport();

                if (!reportSettingsChanger.ErrorCode.Success)
                {
                    BMessageBoxWithDetails.Show("Could not update Reports with new Printer Settings.", "Error", reportSettingsChanger.ErrorCode.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    BMessageBox.ShowInformation("Successfully updated Printer Settings.");
                }
            }
        }

        private void setMarginsFontsForAllReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BMessageBox.ShowYesNoQuestion("This option allows you to set the fonts on system reports that support custom font sizes.  This process cannot be undone.  Do you wish to continue?") != DialogResult.Yes)
            {
                return;
            }


            List<ReportObject> reportObjects = new List<ReportObject>();

            using (MultipleReportsPickerForm reportForm = new MultipleReportsPickerForm(string.Empty, false))
            {
                DialogResult reportPickerDialogReult = reportForm.ShowDialog();

                if (reportPickerDialogReult != DialogResult.OK)
                {
                    return;
                }
                if (reportForm.ListReports == null || reportForm.ListReports.Count == 0)
                {
                    BMessageBox.Show("Not reports were selected.", "Update Report Fonts", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                reportObjects = reportForm.ListReports;
            }


            using (ReportDefaultFontSettingsForm reportDefaultFontSettingsForm = new ReportDefaultFontSettingsForm(null))
            {
                if (reportDefaultFontSettingsForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ReportSettingsChanger reportSettingsChanger = new ReportSettingsChanger(reportDefaultFontSettingsForm.Options, reportObjects);

                using (ProgressDialog dlg = new ProgressDialog(reportSettingsChanger, "Please wait while the font settings are updated.", "Updating report settings"))
                {
                    dlg.Style = ProgressBarStyle.Marquee;
                    dlg.DisplayCancelButton = false;

                    dlg.ShowDialog();

                    dlg.Visible = false;
                    Application.DoEvents();
                }

                this.ReportOptionsControl.SetActiveReportDeleted();
                this.ReportOptionsControl.SetActiveReport();

                if (!reportSettingsChanger.ErrorCode.Success)
                {
                    BMessageBoxWithDetails.Show("Could not update Reports with new Font Sizes.", "Error", reportSettingsChanger.ErrorCode.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    BMessageBox.ShowInformation("Successfully updated Font Sizes.");
                }
            }
        }
        #endregion // Event Handler Methods

        #region Report Options Import / Export

        public static class ReportOptionsImportExportTools
        {
            public static ErrorCode ExportToFile(IReportView reportView, string fileName)
            {
                if (reportView == null || reportView.ReportOptions == null)
                {
                    return new ErrorCode(false, "Unable to access report options object.");
                }

                try
                {
                    string reportOptionsXML = DataTools.ConvertObjectToBinaryXMLString(reportView.ReportOptions);
                    File.WriteAllText(fileName, reportOptionsXML);
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error saving report options.", ex);
                }

                return new ErrorCode();
            }

            public static ErrorCode ExportToText(IReportView reportView, out string reportOptionsXML)
            {
                reportOptionsXML = string.Empty;

                if (reportView == null || reportView.ReportOptions == null)
                {
                    return new ErrorCode(false, "Unable to access report options object.");
                }

                try
                {
                    reportOptionsXML = DataTools.ConvertObjectToBinaryXMLString(reportView.ReportOptions);
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error saving report options.", ex);
                }

                return new ErrorCode();
            }

            public static ErrorCode ExportToClipboard(IReportView reportView)
            {
                if (reportView == null || reportView.ReportOptions == null)
                {
                    return new ErrorCode(false, "Unable to access report options object.");
                }

                try
                {
                    string reportOptionsXML = DataTools.ConvertObjectToBinaryXMLString(reportView.ReportOptions);
                    Clipboard.SetText(reportOptionsXML);
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error saving report options.", ex);
                }

                return new ErrorCode();
            }

            public static ErrorCode EmailReportOptions(IReportView reportView, string toEmail)
            {
                if (reportView == null || reportView.ReportOptions == null)
                {
                    return new ErrorCode(false, "Unable to access report options object.");
                }

                try
                {
                    string reportOptionsXML = DataTools.ConvertObjectToBinaryXMLString(reportView.ReportOptions);
                    string subject = "Report Options For '" + reportView.ReportName + "'";
                    string body = reportOptionsXML;
                    string recipient = toEmail;
                    string senderAddress = "app@support.example";

                    UserInfo userInfo = UserInfo.GetCurrentUser();
                    // The sender is the Active Directory mail address when one exists. Otherwise
                    // the fixed default sender is used.
                    if (userInfo.HasActiveDirectoryEntry)
                    {
                        senderAddress = userInfo.Mail;
                    }

                    BRALANOREmailMessage emailMessage = new BRALANOREmailMessage(subject, body, recipient, senderAddress);

                    // A recipient string containing ";" is split and moved to MultipleAddresses,
                    // clearing the single-address field. This is how the semicolon-separated
                    // default from ExportReportOptionsToEmail_Click reaches every address.
                    if (emailMessage.RecipientAddress.Contains(";"))
                    {
                        string[] addresses = emailMessage.RecipientAddress.Split(';');
                        emailMessage.RecipientAddress = string.Empty;
                        emailMessage.MultipleAddresses.AddRange(addresses);
                    }

                    emailMessage.SMTPServerName = "mail.support.example";
                    emailMessage.SMTPUserName = "SMTP_USER_NAME";
                    emailMessage.SMTPPassword = "SMTP_PASSWORD";
                    emailMessage.SendEmailThroughSMTP();
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error saving report options.", ex);
                }

                return new ErrorCode();
            }

            public static ErrorCode ImportFromFile(IReportView reportView, string fileName)
            {
                try
                {
                    string reportOptionsXML = File.ReadAllText(fileName);
                    return ImportFromText(reportView, reportOptionsXML);
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error importing report options.", ex);
                }
            }

            public static ErrorCode ImportFromText(IReportView reportView, string reportOptionsXML)
            {
                if (reportView == null || reportView.ReportOptions == null)
                {
                    return new ErrorCode(false, "Unable to access report options object.");
                }

                try
                {
                    Type optionsType = reportView.ReportOptions.GetType();
                    // The text is deserialized as the active report's own options type. A null
                    // result means the text belongs to another report type, and the current
                    // options are left unchanged.
                    object newSettings = (IBaseSettings)DataTools.ConvertFromBinaryXMLStringToObject(optionsType, reportOptionsXML);

                    if (newSettings == null)
                    {
                        return new ErrorCode(false, "Unable to load report option settings.  This is generally caused by attempting to load settings from the wrong type of report.");
                    }

                    AssignSettingValues(reportView.ReportOptions, newSettings);
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error importing importing options.", ex);
                }

                return new ErrorCode();
            }

            /// <summary>
            /// This copies every public writable property from newSettingsObject onto
            /// settingsObject in place, so existing references to the options object see the
            /// imported values. Properties marked XmlIgnore are skipped, as are read-only ones.
            /// </summary>
            private static void AssignSettingValues(object settingsObject, object newSettingsObject)
            {
                Type settingsType = settingsObject.GetType();
                MemberInfo[] members = settingsType.GetMembers();

                for (int i = 0; i < members.Length; i++)
                {
                    if (members[i].MemberType != MemberTypes.Property)
                    {
                        continue;
                    }

                    PropertyInfo property = settingsType.GetProperty(members[i].Name);
                    object[] ignoreAttributes = property.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);

                    if (ignoreAttributes.Length != 0 || !property.CanWrite)
                    {
                        continue;
                    }

                    object newValue = property.GetValue(newSettingsObject, null);

                    // A null value is still assigned below, so an imported null clears the current
                    // value.
                    if (newValue != null)
                    {
                        object[] deepCopyAttributes = newValue.GetType().GetCustomAttributes(typeof(DeepCopySettingsObjectAttribute), true);

                        // Values whose type carries DeepCopySettingsObjectAttribute are merged
                        // member by member into the existing object instead of being replaced.
                        // This assumes the current value is not null.
                        if (deepCopyAttributes.Length != 0)
                        {
                            object currentValue = property.GetValue(settingsObject, null);
                            AssignSettingValues(currentValue, newValue);
                            continue;
                        }
                    }

                    property.SetValue(settingsObject, newValue, null);
                }
            }
        }

        #endregion // Report Options Import / Export
    }
}
