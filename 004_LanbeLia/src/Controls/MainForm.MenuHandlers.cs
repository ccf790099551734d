/*
 * Handles the main form's menu and toolbar events. It rebuilds the Reports drop-down from the
 * report manager and shows or hides top-level menus and help items from application settings each
 * time the menu strip paints or a drop-down opens. It also sends date, help, update, FTP, backup,
 * restore and database-switch commands to their modal dialogs, each disposed by a using block or
 * finally. Many handlers first pass a SecurityManager check and a MainUserControl.RequestSave
 * call, and a false result from either ends the handler. The posting and interest date handlers
 * let subscribers cancel through a CancelEventArgs before prompting, then write the chosen date to
 * both application and user database settings. Logout clears session state and menus and reruns
 * DoStartup, with the InLogoutClick flag blocking a second logout while one is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using LanbeLia;
using LanbeLia.Controls.Base;
using LanbeLia.Database;
using LanbeLia.Database.Utility;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Dialogs.Common;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Reporting;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Tools;
namespace LanbeLia.Controls {
	public partial class MainForm : BRALANORUserControl, IMainForm {
		/// <summary>
		/// Rebuilds the Reports drop-down from scratch, so calling it again replaces the entries
		/// rather than adding more. Report items come first, then two fixed groups, each after a
		/// separator: the favorites-clearing item and the profiles item. Startup gets the finished
		/// menu last.
		/// </summary>
		public void BuildReportMenu() {
			// With no report manager the existing Reports entries are left as they are, not
			// cleared.
			if (ApplicationGlobal.ReportManager == null)
				return;
			// remove current item entries
			reportsToolStripMenuItem.DropDownItems.Clear();
			foreach (ReportMenuItem item in ApplicationGlobal.ReportManager.MenuItems) {
				if (item.IsSeperator) {
					reportsToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
				}
				else {
					// An item is skipped only when a category with the same Name has VisibleToUser
					// false. Items with no matching category stay visible. For example, item
					// "Payroll" with category "Payroll" marked not visible is left out.
					bool categoryVisible = true;
					foreach (KeyValuePair<string, ReportCategory> cat in ApplicationGlobal.ReportManager.Categories) {
						if (cat.Value.Name == item.Name && cat.Value.VisibleToUser == false) {
							categoryVisible = false;
							break;
						}
					}
					if (categoryVisible)
						AddMenuItemToReport(item, reportsToolStripMenuItem);
				}
			}

			//# Report Favorites
			reportsToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			// Kept in a field so the DropDownOpening handler can enable or disable this item
			// later.
			reportFavoritesItem = new ToolStripMenuItem();
			reportFavoritesItem.Text = "Clear Report Favorites";
			reportFavoritesItem.Name = "Clear Report Favorites";
			reportFavoritesItem.Click += reportFavoritesItem_Click;
			reportsToolStripMenuItem.DropDownItems.Add(reportFavoritesItem);
			// The enabled state is set when the menu opens rather than here, so it reflects
			// favorites added or cleared after the menu was built.
			reportsToolStripMenuItem.DropDownOpening += reportsToolStripMenuItem_DropDownOpening;

			//# Report Profiles
			reportsToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			ToolStripMenuItem profileToolStripMenuItem = new ToolStripMenuItem();
			profileToolStripMenuItem.Text = "Report Profiles...";
			profileToolStripMenuItem.Name = "Report Profiles...";
			profileToolStripMenuItem.Click += reportProfileItem_Click;
			reportsToolStripMenuItem.DropDownItems.Add(profileToolStripMenuItem);

			// Runs after the fixed items are added, so the customization sees the complete menu.
			Startup.CustomizeReportMenu();
		}
		/// <summary>
		/// Sets Enabled on every View item except separators, which stay as they are.
		/// </summary>
		void EnableDisableViewMenuItems(bool enable) {
			foreach (ToolStripItem t in viewToolStripMenuItem.DropDown.Items) {
				//ignore separateors in menu
				if (t is ToolStripSeparator)
					continue;

				t.Enabled = enable;
			}
		}
		/// <summary>
		/// Opens the tools dialog only when CheckAdminAccess returns true for the given message.
		/// </summary>
		void msdtcToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!SecurityManager.CheckAdminAccess("You must have program administrator rights to use the MSDTC tools."))
				return;

			using (MsdtcToolsForm msdtcToolsForm = new MsdtcToolsForm()) {
				msdtcToolsForm.ShowDialog();
			}
		}
		/// <summary>
		/// Gated on the AdvancedHelp permission. The true argument is passed to HasAccess as with
		/// the other checks.
		/// </summary>
		private void workstationSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.HelpMenu.AdvancedHelp, true))
				return;

			using (WorkstationSettingsForm f = new WorkstationSettingsForm()) {
				f.ShowDialog();
			}
		}
		/// <summary>
		/// Leaves the clear-favorites item disabled while the favorites collection is empty, e.g.
		/// Count 0 gives Enabled false.
		/// </summary>
		void reportsToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
			if (reportFavoritesItem != null)
				reportFavoritesItem.Enabled = (ApplicationGlobal.ApplicationDatabaseSettings.ReportDataFieldsFavorites).Count > 0;
		}
		/// <summary>
		/// Recomputes menu visibility on every paint of the menu strip. Each top-level menu is
		/// hidden when its item collection has Count 0 and shown otherwise. Visible is only
		/// assigned when it differs from the wanted value.
		/// </summary>
		private void mainMenu_Paint(object sender, PaintEventArgs e) {
			if (logoutToolStripMenuItem != null)
				logoutToolStripMenuItem.Visible = ApplicationGlobal.ApplicationConstants.ShowUserLogoutMenuItem;
			if (TaskMenuItems.Count == 0) {
				if (tasksToolStripMenuItem.Visible) {
					tasksToolStripMenuItem.Visible = false;
				}
			}
			else {
				if (!tasksToolStripMenuItem.Visible) {
					tasksToolStripMenuItem.Visible = true;
				}
			}

			if (UtilityMenuItems.Count == 0) {
				if (utilitiesToolStripMenuItem.Visible) {
					utilitiesToolStripMenuItem.Visible = false;
				}
			}
			else {
				if (!utilitiesToolStripMenuItem.Visible) {
					utilitiesToolStripMenuItem.Visible = true;
				}
			}

			if (QuickSearchMenuItems.Count == 0) {
				if (quickSearchToolStripMenuItem.Visible) {
					quickSearchToolStripMenuItem.Visible = false;
				}
			}
			else {
				if (!quickSearchToolStripMenuItem.Visible) {
					quickSearchToolStripMenuItem.Visible = true;
				}
			}

			if (NavigationMenuItems.Count == 0) {
				if (navigationToolStripMenuItem.Visible) {
					navigationToolStripMenuItem.Visible = false;
				}
			}
			else {
				if (!navigationToolStripMenuItem.Visible) {
					navigationToolStripMenuItem.Visible = true;
				}
			}

			if (RecordsMenuItems.Count == 0) {
				if (recordsToolStripMenuItem.Visible) {
					recordsToolStripMenuItem.Visible = false;
				}
			}
			else {
				if (!recordsToolStripMenuItem.Visible) {
					recordsToolStripMenuItem.Visible = true;
				}
			}

			// The tip-of-the-day button and its separator are always toggled together, so no
			// orphan separator is left.
			if (!ApplicationGlobal.ApplicationConstants.UseTipOfTheDay) {
				tsbTipOfTheDay.Visible = false;
				toolStripSeparator8.Visible = false;
			}
			else {
				tsbTipOfTheDay.Visible = true;
				toolStripSeparator8.Visible = true;
			}

			// The website item and its separator are shown and enabled only for the accounting
			// application types listed. Every other type hides and disables them.
			if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingAccountsPayable ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingCashReceipting ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingFixedAssets ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingGeneralLedger ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingProjectManagement ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingBudgetPreparation ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingBudgetManagement ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingDataCorrection ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingMiscellaneousReceivables ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingPayroll ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingPearl ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingPurchaseOrder ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingTimesheets ||
					ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountingUtilityBilling) {
				financialManagementWebsiteToolStripMenuItem.Visible = true;
				financialManagementWebsiteToolStripMenuItem.Enabled = true;
				toolStripSeparator11.Visible = true;
			}
			else {
				financialManagementWebsiteToolStripMenuItem.Visible = false;
				financialManagementWebsiteToolStripMenuItem.Enabled = false;
				toolStripSeparator11.Visible = false;
			}

			if (ApplicationGlobal.ApplicationConstants.ShowFTPToStateHelpItem) {
				fTPFileToStateToolStripMenuItem.Visible = true;
			}
			else {
				fTPFileToStateToolStripMenuItem.Visible = false;
			}
		}

		/// <summary>
		/// A false RequestSave result keeps the program running. Otherwise QuitProgram is called
		/// with true.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;
			QuitProgram(true);
		}
		/// <summary>
		/// After the save check, the click is forwarded to tbButtonClicked subscribers with the
		/// sender and the same object cast as a ToolStripButton. The cast throws if the sender is
		/// any other item type.
		/// </summary>
		private void ToolStripBase_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			ToolStripButton button = (ToolStripButton)sender;
			if (tbButtonClicked != null) {
				tbButtonClicked(sender, button);
			}
		}
		/// <summary>
		/// Calls RequestSave on any menu item click. The result is not used here.
		/// </summary>
		private void mainMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			if (MainUserControl != null) {
				MainUserControl.RequestSave();
				return;
			}
		}
		/// <summary>
		/// A null InterestDateTimeSecurityItem means no permission check is made. Subscribers to
		/// OnInterestDateFormOpening can then set Cancel to stop before the dialog appears.
		/// </summary>
		private void interestDateToolStripButton_Click(object sender, EventArgs e) {
			if (InterestDateTimeSecurityItem != null) {
				if (!SecurityManager.HasAccess(InterestDateTimeSecurityItem, true))
					return;
			}

			CancelEventArgs cancelArgs = new CancelEventArgs();
			if (OnInterestDateFormOpening != null) {
				OnInterestDateFormOpening(this, cancelArgs);
			}
			if (cancelArgs.Cancel) {
				return;
			}

			// The dialog is prefilled with the current interest date. Cancel leaves the date and
			// both settings unchanged.
			using (Dialog.Common.GetValue getProperty = new Dialog.Common.GetValue("Enter new Interest Date", typeof(DateTime))) {
				getProperty.Width = 250;
				getProperty.Value = CurrentInterestDate;
				if (getProperty.ShowDialog() == DialogResult.Cancel)
					return;

				_CurrentInterestDate = getProperty.Value.ToType<DateTime>();
			}
			// Both the application and the user settings receive the same date before the display
			// is refreshed.
			ApplicationGlobal.ApplicationDatabaseSettings.InterestDate = CurrentInterestDate;
			ApplicationGlobal.UserDatabaseSettings.InterestDate = CurrentInterestDate;
			UpdateInterestDateDisplay();
		}
		/// <summary>
		/// Follows the same steps as the interest date handler, but uses the posting date, its
		/// security item and the OnPostDateFormOpening event.
		/// </summary>
		private void systemDateToolStripButton_Click(object sender, EventArgs e) {
			if (PostDateTimeSecurityItem != null) {
				if (!SecurityManager.HasAccess(PostDateTimeSecurityItem, true))
					return;
			}

			CancelEventArgs cancelArgs = new CancelEventArgs();
			if (OnPostDateFormOpening != null) {
				OnPostDateFormOpening(this, cancelArgs);
			}
			if (cancelArgs.Cancel) {
				return;
			}

			using (Dialog.Common.GetValue getProperty = new Dialog.Common.GetValue("Enter new Posting Date", typeof(DateTime))) {
				getProperty.Width = 250;
				getProperty.Value = CurrentSelectedDate;
				if (getProperty.ShowDialog() == DialogResult.Cancel)
					return;

				_CurrentSelectedDate = getProperty.Value.ToType<DateTime>();
			}
			ApplicationGlobal.ApplicationDatabaseSettings.CurrentDate = CurrentSelectedDate;
			// Reads the date back from the application settings after assigning it. User settings
			// and the display therefore get whatever value that settings object holds after the
			// assignment.
			_CurrentSelectedDate = ApplicationGlobal.ApplicationDatabaseSettings.CurrentDate;
			ApplicationGlobal.UserDatabaseSettings.CurrentDate = CurrentSelectedDate;
			UpdatePostingDateDisplay();
		}
		/// <summary>
		/// Acts only when the clicked item's text is exactly "About". The title bar is refreshed
		/// after the dialog closes.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
			ToolStripItem menuItem = (ToolStripItem)sender;
			string text = menuItem.Text;
			if (text == "About") {
				using (About f = new About(ApplicationGlobal.ApplicationConstants.ApplicationName, ApplicationGlobal.ApplicationConstants.SupportEmail, ApplicationGlobal.License.LicensedTo)) {
					DisplayMenuItemDialog(f);
				}
				SetTitleBar();
			}
		}
		/// <summary>
		/// Acts only for the item whose text is exactly "Hardware Compatibility...". The scan runs
		/// in the progress dialog's BackgroundWorker through hardwareTest_DoWork while a marquee
		/// bar shows.
		/// </summary>
		private void hardwareTestToolStripMenuItem_Click(object sender, EventArgs e) {
			ToolStripItem menuItem = (ToolStripItem)sender;
			string text = menuItem.Text;
			if (text == "Hardware Compatibility...") {
				EnviromentTools.WorkstationHardwareSpecs specs;
				using (ProgressDialog loadingDialog = new ProgressDialog("Scanning hardware...", "Hardware Compatibility Test")) {
					loadingDialog.Style = ProgressBarStyle.Marquee;
					loadingDialog.BackgroundWorker.DoWork += hardwareTest_DoWork;
					loadingDialog.ShowDialog();
					// A null worker result means no specs were produced. The user sees an error
					// and no test form opens.
					if (loadingDialog.ProgressWorkerResult == null) {
						BMessageBox.ShowError("Unable to load hardware specification information.");
						return;
					}
					specs = (EnviromentTools.WorkstationHardwareSpecs)loadingDialog.ProgressWorkerResult;
				}
				using (WorkstationHardwareTestForm f = new WorkstationHardwareTestForm(specs)) {
					DisplayMenuItemDialog(f);
				}
				SetTitleBar();
			}
		}
		/// <summary>
		/// Chooses a tutorial address from the current application type. Any type not listed leaves
		/// the string empty, and the user sees an information message instead.
		/// </summary>
		private void tutorialToolStripMenuItem_Click(object sender, EventArgs e) {
			string url = string.Empty;

			ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;
			if (appType == ApplicationType.AccountingAccountsPayable)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/15/Accounts-Payable";
			else if (appType == ApplicationType.AccountingCashReceipting)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/16/Cash-Receipting";
			else if (appType == ApplicationType.AccountingFixedAssets)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/17/Fixed-Assets";
			else if (appType == ApplicationType.AccountingGeneralLedger)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/18/General-Ledger";
			else if (appType == ApplicationType.AccountingMiscellaneousReceivables)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/20/Miscellaneous-Receivables";
			else if (appType == ApplicationType.AccountingPayroll)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/21/Payroll";
			else if (appType == ApplicationType.AccountingPurchaseOrder)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/22/Purchase-Order";
			else if (appType == ApplicationType.AccountingTimesheets)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/23/Timesheets";
			else if (appType == ApplicationType.AccountingUtilityBilling)
				url = "http://www.calledor.example/Learning-Center/Financial-Management/Tutorials/articleType/CategoryView/categoryId/24/Utility-Billing";
			else if (appType == ApplicationType.Assessing)
				url = "http://www.calledor.example/Learning-Center/Assessing-Property-Tax/Video-Tutorials/articleType/CategoryView/categoryId/26/Assessing-Tutorials";
			else if (appType == ApplicationType.AnimalLicense)
				url = "http://www.calledor.example/Learning-Center/Assessing-Property-Tax/Video-Tutorials/articleType/CategoryView/categoryId/28/Animal-License-Tutorials";
			else if (appType == ApplicationType.Taxation)
				url = "http://www.calledor.example/Learning-Center/Assessing-Property-Tax/Tutorials/articleType/CategoryView/categoryId/30/Tax-Tutorials";
			else if (appType == ApplicationType.Delinquent)
				url = "http://www.calledor.example/Learning-Center/Assessing-Property-Tax/Tutorials/articleType/CategoryView/categoryId/29/Delinquent-Tax-Tutorials";

			if (string.IsNullOrEmpty(url)) {
				BMessageBox.ShowInformation("Currently there are no tutorials available for this application.");
				return;
			}

			// Process.Start with an address hands it to the shell, which opens the default
			// browser. Any exception becomes a generic error message.
			try {
				Process.Start(url);
			}
			catch {
				BMessageBox.Show("Could not load tutorial", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void tsbTipOfTheDay_Click(object sender, EventArgs e) {
			using (WebTipOfTheDayViewer viewer = new WebTipOfTheDayViewer(ApplicationGlobal.ApplicationConstants.ApplicationType))
				viewer.ShowDialog();
		}
		private void otherBRALANORProgramsToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				// The relative path is resolved against the process's current working directory,
				// not the executable's folder.
				Process.Start(@"Documentation\allapps.pdf");
			}
			catch {
				BMessageBox.Show("Could not load application list", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void financialManagementWebsiteToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				Process.Start("http://www.calledor.example/Solutions/Financial-Management");
			}
			catch {
				BMessageBox.Show("Could not open web browser", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void connecttoBRALANORForumsToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				// The forum board is chosen by appending ApplicationConstants.ForumID to the query
				// string.
				Process.Start("http://www.calledor.example/forum/default.asp?b=" + ApplicationGlobal.ApplicationConstants.ForumID.ToString() + "&function=firstload");
			}
			catch {
				BMessageBox.Show("Could not open web browser", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// The permission check comes first, then the save prompt, then a data refresh. A null
		/// Startup skips the DoAdditionalWorkBeforeRunUpdate hook and goes straight to the download
		/// window.
		/// </summary>
		private void downloadLatestVersionToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true))
				return;
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;
			RefreshMainUserControlData();

			if (Startup == null || Startup.DoAdditionalWorkBeforeRunUpdate()) {
				ShowProgramDownloadWindow();
			}
		}
		/// <summary>
		/// Offers two download methods. Only the exact text "Automatic Download" leads to
		/// DoAutoDownload, and any other selection runs DoManualDownload. The finally block
		/// disposes the dialog even if a download method throws.
		/// </summary>
		public void ShowProgramDownloadWindow() {
			List<string> comboItems = new List<string>();
			comboItems.Add("Automatic Download");
			comboItems.Add("Manual Download");
			LanbeLia.Dialog.Common.GetListItem GetComboValue = new LanbeLia.Dialog.Common.GetListItem(comboItems.ToArray(), "Please select download method...");
			try {
				GetComboValue.ShowDialog();
				if (GetComboValue.DialogResult == DialogResult.OK) {
					// Processes pending window messages so the screen repaints after the dialog
					// closes and before the download work starts.
					Application.DoEvents();

					if (GetComboValue.SelectedValue as string == "Automatic Download") {
						DoAutoDownload();
					}
					else {
						DoManualDownload();
					}
				}
			}
			finally {
				if (GetComboValue != null)
					GetComboValue.Dispose();
			}
		}
		/// <summary>
		/// The FTP permission is checked only when ApplicationGlobal.User is set. The dialog opens
		/// with the configured remote path and an empty second argument.
		/// </summary>
		private void fTPFiletoCalleDorToolStripMenuItem_Click(object sender, EventArgs e) {
			if (ApplicationGlobal.User != null) {
				if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ConnectToFTPSite, true)) {
					return;
				}
			}

			using (FTPFile ftpFile = new FTPFile(ApplicationGlobal.ApplicationConstants.RemoteFTPPath, "", false)) {
				ftpFile.ShowDialog();
			}

		}
		private void fTPFileToStateToolStripMenuItem_Click(object sender, EventArgs e) {
			if (ApplicationGlobal.User != null) {
				if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ConnectToFTPSite, true)) {
					return;
				}
			}

			// Refreshes the main control's data before opening the state upload dialog, after the
			// same user-dependent permission check.
			RefreshMainUserControlData();

			using (FTPFileToState ftpFile = new FTPFileToState(ApplicationGlobal.ApplicationConstants.RemoteFTPPath)) {
				ftpFile.ShowDialog();
			}
		}
		/// <summary>
		/// Adds or removes the Import and Export submenus and their separator each time the File
		/// menu opens. They are placed from index 3 onward, and only when they have children. For
		/// example, with Import empty and Export holding 2 items, Import is removed, Export goes to
		/// index 3 and the separator to index 4.
		/// </summary>
		private void fileToolStripMenuItem_DropDownOpened(object sender, EventArgs e) {
			int imGroupPos = 3;
			bool imAdded = false;
			bool exAdded = false;

			if (importToolStripMenuItem.DropDownItems.Count == 0) {
				fileToolStripMenuItem.DropDownItems.Remove(importToolStripMenuItem);
			}
			else {
				// The Contains check stops duplicate insertion when the File menu opens again. An
				// item that is already present is not moved.
				if (!fileToolStripMenuItem.DropDownItems.Contains(importToolStripMenuItem)) {
					fileToolStripMenuItem.DropDownItems.Insert(imGroupPos, importToolStripMenuItem);
				}
				imGroupPos++;
				imAdded = true;
			}

			if (exportToolStripMenuItem.DropDownItems.Count == 0) {
				fileToolStripMenuItem.DropDownItems.Remove(exportToolStripMenuItem);
			}
			else {
				if (!fileToolStripMenuItem.DropDownItems.Contains(exportToolStripMenuItem)) {
					fileToolStripMenuItem.DropDownItems.Insert(imGroupPos, exportToolStripMenuItem);
				}
				imGroupPos++;
				exAdded = true;
			}


			// The separator is kept only when at least one of Import or Export is shown.
			if (!imAdded && !exAdded) {
				fileToolStripMenuItem.DropDownItems.Remove(separatorToolStripMenuItem);
			}
			else {
				if (!fileToolStripMenuItem.DropDownItems.Contains(separatorToolStripMenuItem)) {
					fileToolStripMenuItem.DropDownItems.Insert(imGroupPos, separatorToolStripMenuItem);
				}
				imGroupPos++;
			}

		}

		/// <summary>
		/// The Other submenu and its separator appear only when Other has child items. The download
		/// item is hidden and disabled whenever the administration settings disable program
		/// updates.
		/// </summary>
		private void helpToolStripMenuItem_DropDownOpened(object sender, EventArgs e) {
			if (otherToolStripMenuItem.DropDownItems.Count == 0) {
				otherToolStripMenuItem.Visible = false;
			}
			else {
				otherToolStripMenuItem.Visible = true;
			}

			if (!otherToolStripMenuItem.Visible) {
				toolStripSeparator3.Visible = false;
			}
			else {
				toolStripSeparator3.Visible = true;
			}

			if (ApplicationGlobal.AdministrationSettings.DisableProgramUpdates) {
				downloadLatestVersionToolStripMenuItem.Visible = false;
				downloadLatestVersionToolStripMenuItem.Enabled = false;
			}
			else {
				downloadLatestVersionToolStripMenuItem.Visible = true;
				downloadLatestVersionToolStripMenuItem.Enabled = true;
			}
		}
		/// <summary>
		/// Saves first, then checks the PrintReports permission. The clicked item's Name is passed
		/// to ShowReportDialog. After the dialog closes, the main control reloads with the Reports
		/// pagination value.
		/// </summary>
		void reportCategory_Click(object sender, EventArgs e) {
			Application.DoEvents(); // Needed for repaint
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			ToolStripMenuItem menu = (ToolStripMenuItem)sender;

			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.PrintReports, true))
				return;

			ApplicationGlobal.ReportManager.ShowReportDialog(menu.Name);

			// Requery records
			if (MainUserControl != null)
				MainUserControl.RequestLoad(Pagination.Reports);
		}
		/// <summary>
		/// Only an explicit No aborts. Yes clears the favorites collection in place, so the next
		/// time the Reports menu opens this item is disabled.
		/// </summary>
		void reportFavoritesItem_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			if (DialogResult.No == BMessageBox.Show("Are you sure you wish to clear our your report favorites?", "Clear Report Favorites", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				return;
			(ApplicationGlobal.ApplicationDatabaseSettings.ReportDataFieldsFavorites).Clear();
		}
		/// <summary>
		/// The profile permission is checked before the save prompt, unlike the category handler,
		/// which saves first.
		/// </summary>
		void reportProfileItem_Click(object sender, EventArgs e) {
			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Reporting.PrintReportProfiles, true))
				return;
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			Application.DoEvents();
			ApplicationGlobal.ReportManager.ShowReportProfileForm();
		}
		/// <summary>
		/// InLogoutClick ignores re-entrant clicks. It is reset on the cancelled-save path so later
		/// logout attempts still run.
		/// </summary>
		private void logoutToolStripMenuItem_Click(object sender, EventArgs e) {
			if (InLogoutClick)
				return;

			InLogoutClick = true;
			if (MainUserControl != null && !MainUserControl.RequestSave()) {
				InLogoutClick = false;
				return;
			}
			// The order matters: the before-logout hook, then saving settings, then creating the
			// progress form DoStartup may use, then hiding views and clearing credentials, menus,
			// the tree and the navigation stack. Only after all of that does startup run again.
			Startup.OnBeforeLogOut();
			SaveDatabaseSettings(false);
			if (startupProgress == null)
				startupProgress = new StartupProgress();

			RefreshMainUserControlData();
			HideApplicationViews();
			_Username = "";
			_Password = "";
			// _LoggedOut stays true only while DoStartup runs and is cleared before the
			// after-logout hook.
			_LoggedOut = true;
			ClearMenus();
			Tree.Nodes.Clear();

			LanbeLia.UserInterface.NavigationStackManager.Clear();
			DoStartup();
			_LoggedOut = false;
			Startup.OnAfterLogOut();
			InLogoutClick = false;
		}
		/// <summary>
		/// Settings are saved before the backup permission is checked, so they are written even
		/// when access is then denied.
		/// </summary>
		private void databaseBackupFileInformationToolStripMenuItem_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			SaveDatabaseSettings(false);
			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.BackupDatabase, true))
				return;

			using (DatabaseBackupZipInfoForm databaseBackupZipInfoForm = new DatabaseBackupZipInfoForm(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo)) {
				databaseBackupZipInfoForm.ShowDialog();
			}
		}

		/// <summary>
		/// Requires both the BackupDatabase permission and enterprise administrator access before
		/// opening the admin backup form.
		/// </summary>
		private void tsiBackupAdminDatabase_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.BackupDatabase, true))
				return;

			if (!SecurityManager.CheckEnterpriseAdminAccess("You must be an enterprise administrator to backup the admin database."))
				return;

			using (BackupDatabase databaseBackupForm = new BackupDatabase(ApplicationGlobal.AdministrationSettings.DbInfo)) {
				databaseBackupForm.ShowDialog();
			}
		}
		/// <summary>
		/// Saves settings, then requires the RestoreDatabase permission and enterprise
		/// administrator access. Views are hidden before the restore dialog opens.
		/// UpdateAfterDatabaseChanges runs with the dialog's DatabaseChanged flag however the
		/// dialog was closed.
		/// </summary>
		private void tsiRestoreAdminDatabase_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;
			SaveDatabaseSettings(false);

			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true))
				return;

			if (!SecurityManager.CheckEnterpriseAdminAccess("You must be an enterprise administrator to backup the admin database."))
				return;

			HideApplicationViews();
			using (RestoreAdminDatabase restoreAdminDatabase = new RestoreAdminDatabase(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.AdministrationSettings.DbInfo.DatabaseName)) {
				DialogResult dr = restoreAdminDatabase.ShowDialog();
				UpdateAfterDatabaseChanges(restoreAdminDatabase.DatabaseChanged);
			}
		}
		/// <summary>
		/// Like the restore handler, it hides application views before the switch dialog. It then
		/// passes that dialog's DatabaseChanged flag to UpdateAfterDatabaseChanges.
		/// </summary>
		private void tsiSelectDatabase_Click(object sender, EventArgs e) {
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;
			SaveDatabaseSettings(false);

			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ChangeActiveDatabase, true))
				return;

			HideApplicationViews();
			using (SwitchCurrentApplicationDatabase driverForm = new SwitchCurrentApplicationDatabase()) {
				driverForm.ShowDialog();
				UpdateAfterDatabaseChanges(driverForm.DatabaseChanged);
			}
		}
		/// <summary>
		/// Returns with no message unless a license exists and its type is LocalMultiUser or
		/// NetworkMultiUser. Settings are saved before the copy form opens.
		/// </summary>
		private void tsiCopyDatabaseBetweenServers_Click(object sender, EventArgs e) {
			if (ApplicationGlobal.License == null || (ApplicationGlobal.License.LicenseType != LicenseType.LocalMultiUser && ApplicationGlobal.License.LicenseType != LicenseType.NetworkMultiUser))
				return;
			if (MainUserControl != null && !MainUserControl.RequestSave())
				return;

			SaveDatabaseSettings(false);
			using (CopyDatabasesBetweenServersForm driverForm = new CopyDatabasesBetweenServersForm()) {
				driverForm.ShowDialog();
			}
		}
	}
}
