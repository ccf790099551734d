/*
 * Hosts the main form's window lifecycle and menu handlers. When the control is placed on a form,
 * it configures that window, hooks its ResizeEnd and FormClosing events, and restores the saved
 * window geometry after clamping it to the current screens. ResizeEnd keeps the in-memory
 * WindowsUserSettings in step with the window. FormClosing then persists those settings, per-table
 * sort and column state, and database settings, and disposes the activity log. The remaining
 * handlers verify or copy the license, open the update log, and keep the Reports menu in step with
 * report category additions and removals.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Data;
using MelveTor.Interfaces;
using MelveTor.Settings;
using MelveTor.Reporting;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Controls.Common;
using LanbeLia.Dialogs.Common;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;
using MelveTor.Licensing;
using MelveTor.Security;
using LanbeLia.Tools;
using System.Diagnostics;
using System.Drawing;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        /// <summary>
        /// Runs each time the control's parent changes, so every step here must tolerate running
        /// repeatedly. The saved geometry is applied only when there is a parent form, settings are
        /// loaded, and WindowPosWidth is not -1; a -1 width leaves the form's own size and start
        /// position untouched.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (this.Parent != null && this.ParentForm != null)
            {
                // The parent form must be a BRALANORForm, or this cast throws
                // InvalidCastException.
                BRALANORForm theForm = (BRALANORForm)this.ParentForm;
                theForm.ControlBox = true;
                theForm.CloseOnEscapeKey = false;
                theForm.MaximizeBox = true;
                theForm.MinimizeBox = true;
                theForm.FormBorderStyle = FormBorderStyle.Sizable;
                // Unlike FormClosing below, this subscription is not removed before it is added,
                // so each pass with a parent form adds one more ResizeEnd handler. The handler
                // only copies the current bounds, so extra calls write the same values.
                this.ParentForm.ResizeEnd += ParentForm_ResizeEnd;

                if (this.TopLevelControl != null)
                {
                    // The minimum size only grows, never shrinks. For example, a minimum of
                    // 640x600 becomes 800x600, and 900x700 is left as it is.
                    if (this.TopLevelControl.MinimumSize.Width < 800 ||
                        this.TopLevelControl.MinimumSize.Height < 572)
                    {
                        this.TopLevelControl.MinimumSize = new Size(Math.Max(800, this.TopLevelControl.MinimumSize.Width),
                            Math.Max(572, this.TopLevelControl.MinimumSize.Height));
                    }
                }
            }

            if (this.ParentForm != null)
            {
                //make sure we don't add to this eventhandler more than once
                this.ParentForm.FormClosing -= ParentForm_FormClosing;
                this.ParentForm.FormClosing += ParentForm_FormClosing;
            }

            // Settings are loaded on demand here so that the restore block below has values to
            // work with; without a _Startup object nothing is loaded and the restore is skipped.
            if (_Startup != null && ApplicationGlobal.WindowsUserSettings == null)
            {
                _Startup.LoadWindowsUserSettings();
            }

            if (this.ParentForm != null && ApplicationGlobal.WindowsUserSettings != null &&
                ApplicationGlobal.WindowsUserSettings.WindowPosWidth != -1)
            {
                //verify screens in case the windows user switched computers
                int desktopWidth = 0;
                int desktopHeight = 0;
                // The desktop is treated as the screens' widths added together and the tallest
                // screen's height. For example, screens of 1920x1080 and 1280x1024 give 3200x1080,
                // so a saved width of 4000 is cut to 3200.
                foreach (Screen s in Screen.AllScreens)
                {
                    desktopWidth += s.Bounds.Width;
                    desktopHeight = Math.Max(desktopHeight, s.Bounds.Height);
                }
                ApplicationGlobal.WindowsUserSettings.WindowPosWidth = Math.Min(
                    ApplicationGlobal.WindowsUserSettings.WindowPosWidth, desktopWidth);
                ApplicationGlobal.WindowsUserSettings.WindowPosHeight = Math.Min(
                    ApplicationGlobal.WindowsUserSettings.WindowPosHeight, desktopHeight);
                // X is limited so the whole window width fits inside the desktop, and it is never
                // negative. With width 3200 on a 3200-wide desktop, a saved X of 500 becomes
                // min(500, 0) = 0. Y is handled the same way with the height.
                ApplicationGlobal.WindowsUserSettings.WindowPosX = Math.Max(0,
                    Math.Min(ApplicationGlobal.WindowsUserSettings.WindowPosX,
                        desktopWidth - ApplicationGlobal.WindowsUserSettings.WindowPosWidth));
                ApplicationGlobal.WindowsUserSettings.WindowPosY = Math.Max(0,
                    Math.Min(ApplicationGlobal.WindowsUserSettings.WindowPosY,
                        desktopHeight - ApplicationGlobal.WindowsUserSettings.WindowPosHeight));
                //set the form pos
                this.ParentForm.Location = new Point(ApplicationGlobal.WindowsUserSettings.WindowPosX,
                    ApplicationGlobal.WindowsUserSettings.WindowPosY);
                this.ParentForm.Width = ApplicationGlobal.WindowsUserSettings.WindowPosWidth;
                this.ParentForm.Height = ApplicationGlobal.WindowsUserSettings.WindowPosHeight;
                // Location and size are set before the maximized state, so a maximized window
                // still has the saved normal bounds to return to when it is restored.
                this.ParentForm.WindowState = (ApplicationGlobal.WindowsUserSettings.WindowPosMaximized
                    ? FormWindowState.Maximized
                    : FormWindowState.Normal);

                //so don't call startposition center
                this.ParentForm.StartPosition = FormStartPosition.Manual;
                // The tree pane never takes more than half the form. For example, a saved width of
                // 700 on a 1200-wide form gives a splitter distance of 600. A saved width of zero
                // or less keeps the designer value.
                if (ApplicationGlobal.WindowsUserSettings.TreeViewWidth > 0)
                {
                    this.splitContainer1.SplitterDistance = Math.Min(ApplicationGlobal.WindowsUserSettings.TreeViewWidth,
                        this.ParentForm.Width / 2);
                }

                // The panel is sized to the table view plus a scaled 23-pixel margin. For example,
                // a height of 200 at scale 1.5 gives 200 + (int)34.5 = 234.
                groupPanelUserControl.Height =
                    TableViewSubControl.Height +
                    (int)(23 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                groupPanelUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                // With the fixed panel cleared, neither side of splitContainer2 keeps its size on
                // resize, so MaximizeTree can lay out the tree height itself.
                if (MaximizeTreeHeight)
                {
                    splitContainer2.FixedPanel = FixedPanel.None;
                    MaximizeTree();
                }
            }
        }

        /// <summary>
        /// The tree height is recomputed after every resize of this control while
        /// MaximizeTreeHeight is set.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (MaximizeTreeHeight)
            {
                MaximizeTree();
            }
        }

        /// <summary>
        /// The base colors are applied first. Then every nested control that implements
        /// IThemedControl, at any depth reached by Flatten, is refreshed.
        /// </summary>
        public override void RefreshColors()
        {
            base.RefreshColors();

            //Update colors of subforms
            foreach (var themedControl in this.Controls.Flatten().OfType<LanbeLia.Interfaces.IThemedControl>())
            {
                themedControl.RefreshColors();
            }
        }

        #region Events
        /// <summary>
        /// Compares the license in the shared program folder with the local one, and offers to copy
        /// it only when they differ. Any exception along the way, including one from the copy, is
        /// shown in a details box instead of being thrown.
        /// </summary>
        private void VerifyLicenseFIleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                LicenseVerificationTools ltools = new LicenseVerificationTools();
                LicenseVeficiationResultWrapper result = ltools.CompareSharedProgramFolderLicenseToLocalLicense(
                    ApplicationGlobal.ApplicationSettings, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, ApplicationGlobal.License);

                string message = result.GetResultMessage();

                // Only a shared license that differs from the local one is offered for copying. Every other result,
                // including unlisted ones, just shows the result message.
                switch (result._licenseCompareResultEnum)
                {
                    case LicenseComparisonResult.licensesDoNotMatch:
                        message += "\r\n\r\nWould you like to use the shared program license?";

                        // Declining the prompt does nothing further. The local license stays as it
                        // is and no second message is shown.
                        if (BMessageBox.Show(message, "Copy Shared Program Folder license", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            ErrorCode ec = ltools.CopyLicenseFromSharedProgramFolderToLocalFolder();
                            if (ec.Success)
                            {
                                // A null result means the file was copied but could not be loaded
                                // into memory, so ApplicationGlobal.License keeps the old license
                                // until the application restarts.
                                ProgramLicense license = ltools.ReloadProgramLicense();

                                if (license != null)
                                {
                                    ApplicationGlobal.License = license;
                                    BMessageBox.Show("Operation Complete", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    BMessageBox.Show("The license file was copied successfully.  You must restart the application for the new license to take effect.", "Information", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                BMessageBox.Show("An error occurred during the file copy.  Exception: " + ec.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        break;
                    case LicenseComparisonResult.licensesMatch:
                    case LicenseComparisonResult.invalidSharedProgramFolderLicense:
                    default:
                        BMessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.Show("An exception was encountered while trying to verify your license file", "Information", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbCoursewareVideosClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the web page through the shell's default handler. Any failure to start it,
                // of any exception type, is reduced to one error message.
                Process.Start("https://www.softwarevendor.example/?hash=HASH_PLACEHOLDER&return_url=/learning-center/courseware-videos/");
            }
            catch
            {
                BMessageBox.Show("Could not load courseware website.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbOnlineCommunity_Click(object sender, EventArgs e)
        {
        }

        private void tsbSupportCommunity_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The update log normally uses the running application's type, but a subscriber to
        /// OnGetAppTypeForUpdateLog can replace it; when several handlers are attached, the last
        /// one's return value is used.
        /// </summary>
        private void tsbUpdateManager_Click(object sender, EventArgs e)
        {
            ApplicationType appTypeForUpdate = ApplicationGlobal.ApplicationConstants.ApplicationType;
            if (OnGetAppTypeForUpdateLog != null)
            {
                appTypeForUpdate = OnGetAppTypeForUpdateLog();
            }

            ViewDetailedUpdateLog(appTypeForUpdate);
        }

        /// <summary>
        /// The viewer is shown modally and is disposed when the using block ends. The auto-download
        /// request is read only after the dialog closes, and it goes ahead only if the current user
        /// passes the DownloadLatestVersion security check.
        /// </summary>
        private void ViewDetailedUpdateLog(ApplicationType appTypeForUpdate)
        {
            using (UpdateLogViewer ulv = new UpdateLogViewer(appTypeForUpdate))
            {
                ulv.ShowDialog();

                if (ulv.AutoDownloadLatestVersion)
                {
                    if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true))
                    {
                        return;
                    }
                    DoAutoDownload();
                }
            }
        }

        /// <summary>
        /// The user-left message and the active view's notice are sent before the DesignMode and
        /// license checks, so they go out even when nothing is saved. The order that follows is:
        /// the startup hook before the settings save, then the window geometry, user settings,
        /// table info and database settings, the activity log disposal, and finally the startup
        /// exit hook.
        /// </summary>
        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ApplicationGlobal.ProgramMultiCaster != null)
            {
                ApplicationGlobal.ProgramMultiCaster.SendUserLeftMessage();
            }
            if (ActiveView != null)
            {
                ActiveView.OnParentFormClosing(e);
            }

            if (DesignMode)
            {
                return;
            }

            // Without a loaded license the handler stops here, so no settings, table info or
            // activity log cleanup takes place.
            if (ApplicationGlobal.License == null)
            {
                return;
            }

            if (Startup != null)
            {
                Startup.DoAdditionalSavingOnExitBeforeSettingsSaved();
            }
              

            //save window positions
            if (ParentForm != null && ApplicationGlobal.WindowsUserSettings != null)
            {
                ApplicationGlobal.WindowsUserSettings.WindowPosX = ParentForm.Location.X;
                ApplicationGlobal.WindowsUserSettings.WindowPosY = ParentForm.Location.Y;
                ApplicationGlobal.WindowsUserSettings.WindowPosWidth = this.ParentForm.Width;
                ApplicationGlobal.WindowsUserSettings.WindowPosHeight = this.ParentForm.Height;
                ApplicationGlobal.WindowsUserSettings.WindowPosMaximized =
                    (ParentForm.WindowState == FormWindowState.Maximized);
                ApplicationGlobal.WindowsUserSettings.TreeViewWidth = this.splitContainer1.SplitterDistance;
            }
            try
            {
                // The storage target depends on SettingObjectType. Database-backed settings are
                // saved through UserDatabaseSettings, and anything else is written to
                // WindowsUserSettings.dat in the user data path.
                if (ApplicationGlobal.WindowsUserSettings.SettingObjectType == SettingObjectType.Database)
                {
                    MelveTor.Settings.BaseSettingsManager.Save(ApplicationGlobal.UserDatabaseSettings);
                }
                else
                {
                    // DbInfo is cleared on the in-memory object before the file is written, and it
                    // stays cleared afterwards.
                    ApplicationGlobal.WindowsUserSettings.DbInfo = null;
                    SettingsManager<WindowsUserSettings>.Save(ApplicationGlobal.WindowsUserSettings,
                        MiscTools.GetUserDataPath() + "WindowsUserSettings.dat", true);
                }
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Error saving User Application Settings to the Database", ex);
            }
            //save all tableinformation after filling in sorts and columns order
            if (Startup != null && Startup.ViewDictionary != null)
            {
                // Only entries that are TableView instances and not yet disposed write their table
                // info. Other view types are skipped.
                foreach (string viewKey in Startup.ViewDictionary.Keys)
                {
                    if (Startup.ViewDictionary[viewKey] is TableView)
                    {
                        TableView tableView = Startup.ViewDictionary[viewKey] as TableView;
                        if (!tableView.IsDisposed)
                        {
                            tableView.SaveTableInfo();
                        }
                    }
                }
            }
            // Passing true suppresses the OnBeforeDatabaseChanged notification, which is only
            // raised when settings are saved while the program keeps running.
            SaveDatabaseSettings(true);
            if (ApplicationGlobal.ActivityLogManager != null)
            {
                // The activity log is disposed only after all the saves above have run.
                ApplicationGlobal.ActivityLogManager.Dispose();
            }

            if (Startup != null)
            {
                Startup.DoAdditionalSavingOnExit();
            }
        }

        /// <summary>
        /// Copies the window bounds and maximized state into the settings after each move or
        /// resize, so the values are current even if closing does not reach its own save. The
        /// splitter distance is not updated here.
        /// </summary>
        private void ParentForm_ResizeEnd(object sender, EventArgs e)
        {
            if (ApplicationGlobal.WindowsUserSettings != null && this.ParentForm != null)
            {
                ApplicationGlobal.WindowsUserSettings.WindowPosX = this.ParentForm.Location.X;
                ApplicationGlobal.WindowsUserSettings.WindowPosY = this.ParentForm.Location.Y;
                ApplicationGlobal.WindowsUserSettings.WindowPosWidth = this.ParentForm.Width;
                ApplicationGlobal.WindowsUserSettings.WindowPosHeight = this.ParentForm.Height;
                ApplicationGlobal.WindowsUserSettings.WindowPosMaximized =
                    (this.ParentForm.WindowState == FormWindowState.Maximized);
            }

            if (MaximizeTreeHeight)
            {
                MaximizeTree();
            }
        }


        /// <summary>
        /// Categories that are hidden from the user get no menu entry. The item's Name is set to
        /// the category name so that ItemRemoved can find it by key; the index argument is not
        /// used.
        /// </summary>
        private void ReportCategories_ItemAdded(ReportCategory item, int index)
        {
            if (!item.VisibleToUser)
            {
                return;
            }
            ToolStripMenuItem newMenu = new ToolStripMenuItem();
            newMenu.Text = item.Name;
            newMenu.Name = item.Name;
            newMenu.Click += new EventHandler(reportCategory_Click);
            reportsToolStripMenuItem.DropDownItems.Add(newMenu);
        }

        /// <summary>
        /// Looks up the item by the category name. IndexOfKey returns the first match, and -1 when
        /// there is none, in which case nothing is removed.
        /// </summary>
        private void ReportCategories_ItemRemoved(ReportCategory item)
        {
            int index = reportsToolStripMenuItem.DropDownItems.IndexOfKey(item.Name);
            if (index >= 0)
            {
                reportsToolStripMenuItem.DropDownItems.RemoveAt(index);
            }
        }

        /// <summary>
        /// Unless SuspendInvalidLicenseHandler is set, an invalid license shows an error and then
        /// calls QuitProgram(false).
        /// </summary>
        private void ProgramLicenseManager_InvalidLicense(object sender, EventArgs e)
        {
            if (SuspendInvalidLicenseHandler)
            {
                return;
            }

            BMessageBox.Show("Invalid license file, program cannot continue.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            QuitProgram(false);
        }

        /// <summary>
        /// True when either of the two silent login modes is set.
        /// </summary>
        private bool IsSilentLogin()
        {
            return (SilentDebugTestLogin || SilentSchemaUpdate);
        }

        /// <summary>
        /// Saves the user database settings and the user application settings separately, so a
        /// failure in one still lets the other and the table settings be saved. Each failure is
        /// reported in its own message box.
        /// </summary>
        private void SaveDatabaseSettings(bool isShutdown)
        {
            if (ApplicationGlobal.UserDatabaseSettings != null)
            {
                try
                {
                    BaseSettingsManager.Save(ApplicationGlobal.UserDatabaseSettings);
                }
                catch (Exception ex)
                {
                    BMessageBoxWithDetails.ShowError("Error saving User Settings to the Database", ex);
                }
            }
            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                try
                {
                    BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
                }
                catch (Exception ex)
                {
                    BMessageBoxWithDetails.Show("Error saving User Application Settings to the Database", "Error", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            UserDatabaseTableSettings userDbTableSettings = new UserDatabaseTableSettings();
            try
            {
                // Stores the current user's key and sort properties for every table in
                // TableInformationDictionary, along with the startup's additional filters. Any
                // exception from this save is swallowed.
                userDbTableSettings.SaveKeysAndSortProperties(ApplicationGlobal.DatabaseSettings.ConnectionInformation,
                    ApplicationGlobal.User.Id, ApplicationGlobal.TableInformationDictionary, Startup.GetUserDatabaseTableAdditionalFilterDictionary());
            }
            catch (Exception)
            {

            }
            // When the program is not shutting down, the startup is told that the database is
            // about to change, after the settings have been saved.
            if (!isShutdown)
            {
                Startup.OnBeforeDatabaseChanged();
            }
        }

        #endregion

        private void panelMainForm_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer components container, if one exists, before the base control's
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
