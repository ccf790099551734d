/*
 * Collects report views from a report-profile run as child windows of an MDI container, and acts
 * on them together: printing all of them, tiling or cascading them, and e-mailing them in a chosen
 * format. AddReportToContainer records each view in a list and in a dictionary keyed by display
 * name, then shows its child window. Closing a child removes the view from both, after first
 * letting the view prepare for dataset disposal. To e-mail, the form asks the first report for
 * export options and runs a background worker under a progress dialog. The worker exports every
 * report to a temp file; the files are attached to one message, sent through Outlook or else MAPI,
 * and then deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Reporting;
using MelveTor.Tools;
using System.Text.RegularExpressions;

namespace LanbeLia.Reporting.Forms {
	public class ReportProfileToScreenContainerForm : BRALANORForm {
		private System.ComponentModel.IContainer components;

		private MenuStrip menuStrip1;
		private ToolStripMenuItem windowToolStripMenuItem;
		private ToolStripMenuItem layoutToolStripMenuItem;
		private ToolStripMenuItem tileHorozontallyToolStripMenuItem;
		private ToolStripMenuItem tileVerticallyToolStripMenuItem;
		private ToolStripMenuItem cascadeToolStripMenuItem;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripStatusLabel tslSelectedReport;
		private ToolStripMenuItem printAllReportsToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;

		public ReportProfileToScreenContainerForm()
			: this("Report Profile Reports") {
		}

		/// <summary>
		/// Open views in the order they were added; the first one supplies the e-mail export
		/// options, and AddReportToContainer rejects a view that is already present.
		/// </summary>
		private List<IReportView> listReports = new List<IReportView>();
		/// <summary>
		/// Lets FormClosing, which only has the form, find the view through the form's Text.
		/// </summary>
		private Dictionary<string, IReportView> _nameToReportDict = new Dictionary<string, IReportView>();
		/// <summary>
		/// Guards listReports and _nameToReportDict while views are added and removed.
		/// </summary>
		private object lockObject = new object();
		public ReportProfileToScreenContainerForm(string runType) {
			InitializeComponent();
			this.IsMdiContainer = true;
			// Appends " Reports" unless the text already ends with "reports", ignoring case and
			// surrounding spaces. For example, "Daily" becomes "Daily Reports", while "Monthly
			// Reports" is left as it is.
			if (!(runType.ToLower().Trim().EndsWith("reports"))) {
				runType += " Reports";
			}
			this.Text = runType + " - Generated: " + DateTime.Now.ToString("MM/dd/yyyy") + "   " + DateTime.Now.ToShortTimeString();
			// Built in code and inserted as the first menu item; all five entries share
			// OnSendAsEmailClick, which tells them apart by their Text.
			ToolStripMenuItem tsiSendEmail = new ToolStripMenuItem();
			tsiSendEmail.Name = "tsiSendEmail";
			tsiSendEmail.Size = new System.Drawing.Size(85, 20);
			tsiSendEmail.Text = "E-&mail As";
			tsiSendEmail.DropDownItems.Add( new ToolStripMenuItem("PDF File...", null, new EventHandler(OnSendAsEmailClick)) );
			tsiSendEmail.DropDownItems.Add(new ToolStripMenuItem("Text File...", null, new EventHandler(OnSendAsEmailClick)));
			tsiSendEmail.DropDownItems.Add(new ToolStripMenuItem("CSV File...", null, new EventHandler(OnSendAsEmailClick)));
			tsiSendEmail.DropDownItems.Add(new ToolStripMenuItem("Rich Text File...", null, new EventHandler(OnSendAsEmailClick)));
			tsiSendEmail.DropDownItems.Add(new ToolStripMenuItem("Image File...", null, new EventHandler(OnSendAsEmailClick)));
			menuStrip1.Items.Insert(0, tsiSendEmail);
		}

		private void OnSendAsEmailClick(object sender, EventArgs e) {
			if (listReports.Count == 0) {
				BMessageBox.Show("No report to email.", "Email Reports", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem == null) {
				return;
			}
			// The entry's text picks the export type, and any text not matched falls back to
			// IMAGE. Changing an entry's text above without changing these comparisons sends
			// images.
			EmailExportFileType emailExportFileType = EmailExportFileType.IMAGE;
			if (menuItem.Text == "PDF File...") {
				emailExportFileType = EmailExportFileType.PDF;
			} else if (menuItem.Text == "Text File...") {
				emailExportFileType = EmailExportFileType.TEXT;
			} else if (menuItem.Text == "CSV File...") {
				emailExportFileType = EmailExportFileType.CSV;
			} else if (menuItem.Text == "Rich Text File...") {
				emailExportFileType = EmailExportFileType.RTF;
			} else {
				emailExportFileType = EmailExportFileType.IMAGE;
			}

			string extention = "png";
			// Fills the extension through the out parameter; a null result stops the handler
			// before any file is made.
			object exportOptions = listReports[0].GetReportExportOptionsForEmail(emailExportFileType, out extention);
			if (exportOptions == null) {
				return;
			}

			// Options and extension are packed into one array, because DoWork reads them back from
			// e.Argument as object[].
			object[] argument = new object[] { exportOptions, extention };

			using (LanbeLia.Dialog.Common.ProgressDialog progressDialog = new LanbeLia.Dialog.Common.ProgressDialog("Creating email attachments...", "Send Email", argument)) {
				progressDialog.SetStartAsMarqueeProgressMode();
				progressDialog.DisplayCancelButton = false;
				progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
				progressDialog.ShowDialog();
				List<string> fileNames = progressDialog.ProgressWorkerResult as List<string>;

				// A message is built only if at least one file was produced; the subject carries
				// the Windows user name.
				if (listReports.Count > 0 && fileNames.Count > 0) {
					string subject = "Reports From " + SystemInformation.UserName;
					BRALANOREmailMessage email = new BRALANOREmailMessage(subject, string.Empty, string.Empty, ApplicationGlobal.ApplicationDatabaseSettings.UnitEmail);
					email.SetAppDBSettings(ApplicationGlobal.ApplicationDatabaseSettings);
					email.SetLicense(ApplicationGlobal.License);
					MelveTor.ErrorCode result = new MelveTor.ErrorCode(true);

					email.FilesToAttach.AddRange(fileNames);

					// Outlook is preferred when available; otherwise the message goes through
					// MAPI, owned by this form's window handle, and any failure is shown to the
					// user.
					if (email.OutlookIsAvailable()) {
						result = email.SendEmailThroughOutlook(false);
					} else {
						result = email.SendEmailThroughMAPI(this.Handle, false);
					}
					if (!result.Success) {
						BMessageBox.Show(result.Message, "Error Sending Email", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				// Each delete has its own try, so one file that cannot be removed does not stop
				// the rest.
				foreach (String fileName in fileNames) {
					try {
						File.Delete(fileName);
					} catch {
					}
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread; e.Result is set to the list first and then filled in place.
		/// </summary>
		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
			object[] argument = e.Argument as object[];
			object exportOptions = argument[0];
			string extention = MelveTor.Tools.DataTools.ToType<string>(argument[1]);

			List<String> listFileNames = new List<string>();
			e.Result = listFileNames;

			string fullPath = string.Empty;
			string tempPath = Path.GetDirectoryName(Path.GetTempFileName());

			foreach (IReportView reportView in this.listReports) {
				// Characters that are invalid in file names are escaped into a regex character
				// class and replaced by spaces, so a name such as "Sales/Q1" becomes "Sales Q1".
				string invalid = System.Text.RegularExpressions.Regex.Escape(new string(Path.GetInvalidFileNameChars()));
				string myPattern = string.Format("[{0}]", invalid);
				string cleanReportName = Regex.Replace(reportView.ReportName, myPattern, " ");

				fullPath = Path.Combine(tempPath, cleanReportName) + "." + extention;
				// A name already used in this run gets a suffix: a second "Sales" with extension
				// pdf becomes Sales_1.pdf, and a third becomes Sales_2.pdf.
				int count = 1;
				while (listFileNames.Contains(fullPath)) {
					fullPath = Path.Combine(tempPath, cleanReportName + "_" + count.ToString()) + "." + extention;
					count++;
				}

				reportView.CreateExportFile(fullPath, exportOptions);

				listFileNames.Add(fullPath);
			}
		}

		/// <summary>
		/// A view is recorded only when the report manager returns a child form. displayName must
		/// be unique among open windows, because Dictionary.Add throws on a repeated key.
		/// </summary>
		public void AddReportToContainer(IReportView reportView, string displayName) {
			lock (lockObject) {
				if (listReports.Contains(reportView)) {
					return;
				}
				Form childForm = ApplicationGlobal.ReportManager.GetReportMDIChildForm(this, reportView, displayName);

				if (childForm != null) {
					listReports.Add(reportView);
					_nameToReportDict.Add(displayName, reportView);
					childForm.Activated += new EventHandler(childForm_Activated);
					childForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(childForm_FormClosing);
					childForm.Show();
				}
			}
		}

		/// <summary>
		/// Shows the active child's caption in the status bar, or "none selected" when there is no
		/// active child.
		/// </summary>
		void childForm_Activated(object sender, EventArgs e) {
			if (this.ActiveMdiChild == null) {
				this.tslSelectedReport.Text = "none selected";
				return;
			}
			this.tslSelectedReport.Text = this.ActiveMdiChild.Text;
		}

		/// <summary>
		/// A form whose Text is not a key is ignored. Otherwise, unless the view sets
		/// IgnoreDataSetDisposeInReportProfile, its handler's OnBeforeReportDataSetDisposed runs
		/// before the view is removed under the lock.
		/// </summary>
		private void childForm_FormClosing(object sender, FormClosingEventArgs e) {
			Form f = sender as Form;
			string displayName = f.Text;
			if (!_nameToReportDict.ContainsKey(displayName)) {
				return;
			}
			IReportView rv = _nameToReportDict[displayName];
			if (!rv.IgnoreDataSetDisposeInReportProfile) {
				if (rv.ReportProcessingEventHandler != null) {
					rv.ReportProcessingEventHandler.OnBeforeReportDataSetDisposed();
				}
			}
			lock (lockObject) {
				listReports.Remove(rv);
				_nameToReportDict.Remove(displayName);
			}
		}
		private void tileHorozontallyToolStripMenuItem_Click(object sender, EventArgs e) {
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void tileVerticallyToolStripMenuItem_Click(object sender, EventArgs e) {
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		private void cascadeToolStripMenuItem_Click(object sender, EventArgs e) {
			this.LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary>
		/// Calls PrintReportAfterRun on every open view, in list order.
		/// </summary>
		private void printAllReportsToolStripMenuItem_Click(object sender, EventArgs e) {
			foreach (IReportView r in listReports) {
				r.PrintReportAfterRun();
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			this.Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.printAllReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tileHorozontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslSelectedReport = new System.Windows.Forms.ToolStripStatusLabel();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.AllowMerge = false;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printAllReportsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.exitToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.MdiWindowListItem = this.windowToolStripMenuItem;
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(592, 24);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// printAllReportsToolStripMenuItem
			// 
			this.printAllReportsToolStripMenuItem.Image = global::LanbeLia.ToolBarImages.print_16x16;
			this.printAllReportsToolStripMenuItem.Name = "printAllReportsToolStripMenuItem";
			this.printAllReportsToolStripMenuItem.Size = new System.Drawing.Size(112, 20);
			this.printAllReportsToolStripMenuItem.Text = "&Print All Reports";
			this.printAllReportsToolStripMenuItem.Click += new System.EventHandler(this.printAllReportsToolStripMenuItem_Click);
			// 
			// windowToolStripMenuItem
			// 
			this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
			this.windowToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
			this.windowToolStripMenuItem.Text = "&Active Report";
			// 
			// layoutToolStripMenuItem
			// 
			this.layoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tileHorozontallyToolStripMenuItem,
            this.tileVerticallyToolStripMenuItem,
            this.cascadeToolStripMenuItem});
			this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
			this.layoutToolStripMenuItem.Size = new System.Drawing.Size(98, 20);
			this.layoutToolStripMenuItem.Text = "&Layout Windows";
			// 
			// tileHorozontallyToolStripMenuItem
			// 
			this.tileHorozontallyToolStripMenuItem.Name = "tileHorozontallyToolStripMenuItem";
			this.tileHorozontallyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.tileHorozontallyToolStripMenuItem.Text = "Tile Horizontally";
			this.tileHorozontallyToolStripMenuItem.Click += new System.EventHandler(this.tileHorozontallyToolStripMenuItem_Click);
			// 
			// tileVerticallyToolStripMenuItem
			// 
			this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
			this.tileVerticallyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.tileVerticallyToolStripMenuItem.Text = "Tile Vertically";
			this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
			// 
			// cascadeToolStripMenuItem
			// 
			this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
			this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.cascadeToolStripMenuItem.Text = "Cascade";
			this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tslSelectedReport});
			this.statusStrip1.Location = new System.Drawing.Point(0, 344);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(592, 22);
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(88, 17);
			this.toolStripStatusLabel1.Text = "Active Report:";
			// 
			// tslSelectedReport
			// 
			this.tslSelectedReport.Name = "tslSelectedReport";
			this.tslSelectedReport.Size = new System.Drawing.Size(74, 17);
			this.tslSelectedReport.Text = "none selected";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Image = global::LanbeLia.Resource.close_10x10;
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// ReportProfileToScreenContainerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 366);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = true;
			this.Name = "ReportProfileToScreenContainerForm";
			this.ShowInTaskbar = true;
			this.Text = "Generated Reports";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
