/*
 * Runs a Windows Forms dialog where the user picks a report from one category, chooses its output
 * destination and number of copies, and then runs it. The constructor fills the report combo and
 * calls SetActiveReport. SetActiveReport saves and disposes the previous report view, asks the
 * report manager for a new one and rebuilds the destination list. Every handler shares the single
 * reportView field, which is replaced on each selection change and disposed in OnClosing. The run
 * button copies the control values into the report options, saves them, runs the report through
 * the report manager and closes with OK. When OnlyGetDestination is set, the run is skipped so the
 * caller can read SelectedDestination instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveTor.Reporting;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Settings;
using LanbeLia.Settings;
using MelveTor.Tools;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Common;

namespace LanbeLia.Reporting.Forms
{
	/// <summary>
	/// Subclasses can hook OnBeforeReportRun and OnAfterReportRun, and can override ResizeDialog.
	/// </summary>
	public class DestinationOnlyForCategoryReportDialog : BRALANORForm
	{
		/// <summary>
		/// When true, a failed ReportErrorCode after the run button is pressed is shown through
		/// MiscTools.DisplayError.
		/// </summary>
		private bool _DisplayErrorMessages = false;
		/// <summary>
		/// When true, the run button only records the chosen destination and closes; the report
		/// manager is not asked to run anything.
		/// </summary>
		private bool _OnlyGetDestination = false;
		/// <summary>
		/// Replaced by the result of RunReport; it keeps its previous value when the run is
		/// skipped.
		/// </summary>
		private ErrorCode _ReportErrorCode = new ErrorCode(true);
		/// <summary>
		/// While an options form is open, its ReportPopulationLocked flag is set true; it is
		/// cleared only after the user confirms that form with OK.
		/// </summary>
		private bool _LockReportPopulation = true;

		/// <summary>
		/// Null whenever no report could be created. ForceUpdateDestination and SetPrinterName read
		/// it without checking, so call them only while a report is active.
		/// </summary>
		private IReportView reportView;
		private ReportCategory reportCategory;

		private System.ComponentModel.IContainer components;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private BComboBox comboDestination;
		private BNumberBox ntbCopies;
		private BLabel labelCopies;
		private BButton buttonClose;
		private BButton buttonRun;
		private BLabel label2;
		private BLabel lblDescription;
        private BButton btnPrinterSetup;
        private BLabel bLabel1;
        private BReadOnlyField lbCurrentPrinter;
        private BButton btnReportOptions;
        private BLabel label1;
        private BLabel label7;
        private BComboBox comboReportName;
        private BReadOnlyField rtCategoryName;
        private BPanel panelSpreadsheet;
        private PictureBox pbSpreadSheet;
        private BLinkLabel btnSpreadsheet;
        protected BButton btnMarginFonts;

		/// <summary>
		/// Raised with the new view after each successful report selection, and on demand by
		/// ForceOnReportSelectionChangedEvent.
		/// </summary>
		public event ReportSelectedChangedEvent OnReportSelectedChangedEvent;

		# region Public Properties

		public bool DisplayErrorMessages
		{
			set
			{
				if (_DisplayErrorMessages == value)
					return;

				_DisplayErrorMessages = value;
			}
			get { return _DisplayErrorMessages; }
		}

		public string TitleText
		{
			set
			{
				if (this.Text == value)
					return;

				this.Text = value;
			}
			get { return this.Text; }
		}

		public string RunReportText
		{
			set
			{
				if (buttonRun.Text == value)
					return;

				buttonRun.Text = value;
			}
			get { return buttonRun.Text; }
		}

		public ErrorCode ReportErrorCode
		{
			set
			{
				if (_ReportErrorCode == value)
					return;

				_ReportErrorCode = value;
			}
			get { return _ReportErrorCode; }
		}

		public bool OnlyGetDestination
		{
			set
			{
				if (_OnlyGetDestination == value)
					return;

				_OnlyGetDestination = value;
			}
			get { return _OnlyGetDestination; }
		}

		/// <summary>
		/// The combo index is cast straight to the enum. This relies on SetActiveReport adding
		/// destinations in enum order starting at zero; with nothing selected the index is -1,
		/// which casts to an undefined value.
		/// </summary>
		public ReportDestination SelectedDestination
		{
			get
			{
				return (ReportDestination)comboDestination.SelectedIndex;
			}
		}

		public bool LockReportPopulation
		{
			set
			{
				if (_LockReportPopulation == value) return;
				_LockReportPopulation = value;
			}
			get
			{
				return _LockReportPopulation;
			}
		}

		/// <summary>
		/// Visible and Enabled are kept equal. The designer starts the button hidden and disabled,
		/// and buttonRunReport_Click reads this property to decide whether to prompt for options
		/// first.
		/// </summary>
		public bool ShowReportOptions
		{
			set
			{
				if (btnReportOptions.Visible == value) return;
				btnReportOptions.Visible = value;
				btnReportOptions.Enabled = value;
			}
			get
			{
				return btnReportOptions.Visible;
			}
		}
		# endregion

		#region Constructors and Dispose

        /// <summary>
        /// Passes a null filter, so every report visible under the user's settings is listed.
        /// </summary>
        public DestinationOnlyForCategoryReportDialog(ReportCategory reportCategory, string defaultReportName, string dialogTitle,
            string runReportButtonText)
            : this(reportCategory, defaultReportName, dialogTitle, runReportButtonText, null)
		{ }
        /// <summary>
        /// The delegate, when given, can exclude individual reports. A null or empty title or
        /// button text falls back to the defaults set below.
        /// </summary>
        public DestinationOnlyForCategoryReportDialog(ReportCategory reportCategory, string defaultReportName, string dialogTitle, 
            string runReportButtonText, ShouldIncludeReportEvent shouldIncludeReportDelegate)
			: base(true)
		{
			InitializeComponent(); 

			# region General Properties

			if (!String.IsNullOrEmpty(dialogTitle))
				this.Text = dialogTitle;
			else
				this.Text = "Run Report";

			if (!String.IsNullOrEmpty(runReportButtonText))
				buttonRun.Text = runReportButtonText;
			else
				buttonRun.Text = "&Run Report";

			#endregion

			this.reportCategory = reportCategory;
			rtCategoryName.Text = reportCategory.Name;

			comboReportName.Items.Clear();

			// With no name supplied, the report remembered for this category name by OnClosing
			// becomes the default.
			if (String.IsNullOrEmpty(defaultReportName) && ApplicationGlobal.UserDatabaseSettings.LastReport.ContainsKey(reportCategory.Name))
				defaultReportName = (string)ApplicationGlobal.UserDatabaseSettings.LastReport[reportCategory.Name];

			ReportObject defaultReport = null;
			// A report is listed only when it is visible to the current user settings and accepted
			// by the filter. The combo is Sorted, so items appear alphabetically rather than in
			// category order.
			foreach (ReportObject ro in reportCategory.Reports)
			{
                if (ro.IsVisible(ApplicationGlobal.UserApplicationSettings))
				{
                    if (shouldIncludeReportDelegate == null || shouldIncludeReportDelegate(ro))
                    {
                        if (!String.IsNullOrEmpty(defaultReportName) && ro.Name.Equals(defaultReportName, StringComparison.InvariantCultureIgnoreCase))
                            defaultReport = ro;
                        comboReportName.Items.Add(ro);
                    }
				}
			}

			// Selects the named report, or falls back to the first item, and creates reportView.
			SetActiveReport(defaultReportName);

			// If no report could be created, the combo and Margins/Fonts handlers are never
			// attached. Attaching them only after SetActiveReport keeps the initial selection from
			// re-entering SetActiveReport through SelectedIndexChanged.
			if (reportView == null) return;

			lblDescription.Text = "Please choose your target destination";
			ntbCopies.AssociatedLabel = labelCopies;
			
			comboReportName.SelectedIndexChanged += new EventHandler(comboReportName_SelectedIndexChanged);
			btnMarginFonts.Click += new EventHandler(btnMarginFonts_Click);
		}
			
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// Save errors are shown but do not cancel the close. The report name is stored per
		/// category name so the next dialog for this category preselects it.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (reportView != null)
			{
				// save the report options
				try
				{
					BaseSettingsManager.Save(reportView.ReportOptions);
				}
				catch (Exception ex) { BMessageBoxWithDetails.ShowError("An error occurred while attempting to save the current report options.", ex); }
	
				// save the last report to the user database settings
				if (reportCategory != null && reportView.ReportObject != null)
					ApplicationGlobal.UserDatabaseSettings.LastReport[reportCategory.Name] = reportView.ReportObject.Name;

				SetActiveReportDeleted();
			}

			base.OnClosing(e);
		}
		#endregion

		#region Methods

		/// <summary>
		/// The dialog only ever grows. With designer values, descRight is 15+193=208 and closeRight
		/// is 340+105=445, so the width is at least 459. The height is at least
		/// (15+13)+(180-15)+23+14=230.
		/// </summary>
		protected virtual void ResizeDialog()
		{
			int descRight = lblDescription.Location.X + lblDescription.Width;
			int descTop = lblDescription.Location.Y + lblDescription.Height;
			int closeRight = buttonClose.Location.X + buttonClose.Width;
			int actionHeight = buttonRun.Location.Y - lblDescription.Location.Y;

			this.Width = Math.Max(this.Width, Math.Max(descRight + 14, closeRight + 14));
			this.Height = Math.Max(this.Height, descTop + actionHeight + buttonRun.Height + 14);
		}

		public void ForceOnReportSelectionChangedEvent()
		{
			if (OnReportSelectedChangedEvent != null && this.reportView != null)
                OnReportSelectedChangedEvent(reportView);
		}

		/// <summary>
		/// A stored destination whose index is beyond the current list, for example Spreadsheet
		/// after that entry was dropped for a non-Excel view, falls back to index 0.
		/// </summary>
		public void ForceUpdateDestination()
		{
			if ((int)reportView.ReportOptions.ReportDestination >= this.comboDestination.Items.Count)
				this.comboDestination.SelectedIndex = 0;
			else
				this.comboDestination.SelectedIndex = (int)reportView.ReportOptions.ReportDestination;

			this.ntbCopies.Value = reportView.ReportOptions.NumberOfCopies;
			EnableDisableCopies();
		}
		#endregion

		#region "UI Events"

		/// <summary>
		/// Switches the dialog to the named report, rebuilding reportView and every control that
		/// depends on it. An empty name means "use the first item".
		/// </summary>
		private void SetActiveReport(string reportName)
		{
			ReportObject selectedReport = null;
			// If several visible, listed reports match the name case-insensitively, the last one
			// wins.
			foreach (ReportObject ro in reportCategory.Reports)
			{
				if (ro.IsVisible(ApplicationGlobal.UserApplicationSettings) && comboReportName.Items.Contains(ro) && !String.IsNullOrEmpty(reportName) && ro.Name.Equals(reportName, StringComparison.InvariantCultureIgnoreCase))
					selectedReport = ro;
			}

			try
			{
				if (selectedReport != null)
					comboReportName.SelectedItem = selectedReport;
				else
				{
					// When already at index 0, selectedReport stays null and nothing below is
					// rebuilt. On an empty combo, setting index 0 throws and the catch block runs.
					if (comboReportName.SelectedIndex != 0)
					{
						comboReportName.SelectedIndex = 0;
						selectedReport = (ReportObject)comboReportName.Items[0];
					}
				}
			}
			catch (Exception)
			{
				// If selecting throws, the selection moves to a neighbouring item. selectedReport
				// is not updated here, so the rebuild below may not run.
				if (comboReportName.SelectedIndex == 0 && comboReportName.Items.Count > 1)
					comboReportName.SelectedIndex = 1;
				else if (comboReportName.SelectedIndex + 1 < comboReportName.Items.Count)
					comboReportName.SelectedIndex++;
				else if (comboReportName.SelectedIndex - 1 > 0)
					comboReportName.SelectedIndex--;
			}

			if (selectedReport != null && reportCategory != null)
			{
				// The outgoing view's copies and destination are saved before it is disposed, so
				// each report keeps its own settings.
				if (reportView != null)
				{
					// save the copies and destination options
					reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
					reportView.ReportOptions.ReportDestination = (ReportDestination)comboDestination.SelectedIndex;
					try
					{
						// save the settings
						BaseSettingsManager.Save(reportView.ReportOptions);
					}
					catch (Exception ex) { BMessageBoxWithDetails.ShowError("Saving report options failed.", ex); }

					SetActiveReportDeleted();
				}

				reportView = ApplicationGlobal.ReportManager.GetReportInstance(reportCategory.Name, selectedReport.Name, -1);
				// reportView has already been disposed and nulled at this point. A failed named
				// report retries once with an empty name, which falls back to the first item. A
				// failure on that fallback path shows an error instead of recursing again.
				if (reportView == null)
				{
					if (String.IsNullOrEmpty(reportName))
						BMessageBox.Show("Unable to create the default report '" + selectedReport.Name + "'.", "Error Creating Report Object", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					else
						SetActiveReport(String.Empty);
					
					return;
				}

				panelSpreadsheet.Visible = false;

				// The list is rebuilt in enum order. Spreadsheet is added only for views
				// implementing IExcelReportExport, and the spreadsheet shortcut panel is shown
				// only in that case.
				comboDestination.Items.Clear();
				foreach (ReportDestination rd in Enum.GetValues(typeof(ReportDestination)))
				{
					if (!(reportView is IExcelReportExport) && rd == ReportDestination.Spreadsheet) continue;

					if (rd == ReportDestination.Spreadsheet)
						panelSpreadsheet.Visible = true;

					comboDestination.Items.Add(rd.ToString());
				}

				if (reportView == null) return;
				
				// Same out-of-range fallback as ForceUpdateDestination.
				if ((int)reportView.ReportOptions.ReportDestination >= this.comboDestination.Items.Count)
					this.comboDestination.SelectedIndex = 0;
				else
					this.comboDestination.SelectedIndex = (int)reportView.ReportOptions.ReportDestination;

				if (OnReportSelectedChangedEvent != null)
                    OnReportSelectedChangedEvent(reportView);

				// A report can force its stored destination by locking it; the combo is then
				// disabled.
				comboDestination.Enabled = !reportView.ReportOptions.ReportDestinationLocked;

				ntbCopies.Value = reportView.ReportOptions.NumberOfCopies;
				SetPrinterName();
				EnableDisableCopies();
				return;
			}
		}

		public void SetActiveReportDeleted()
		{
			if (reportView != null)
				reportView.Dispose();

			reportView = null;

			if (ApplicationGlobal.WindowsUserSettings.UseMemoryFlush)
				MemoryManagement.FlushMemory();
		}

		/// <summary>
		/// Indexes 0 and 1 are the first two destinations in enum order. Only those enable the
		/// copies box and printer setup. The copies box also honours NumberOfCopiesLocked and is
		/// left unchanged when no view exists.
		/// </summary>
		private void EnableDisableCopies()
		{
			if (comboDestination.SelectedIndex != 1 && comboDestination.SelectedIndex != 0) // printer or screen so control copies
			{
				ntbCopies.Enabled = false;
				btnPrinterSetup.Enabled = false;
			}
			else
			{
				btnPrinterSetup.Enabled = true;
				if (reportView != null && reportView.ReportOptions != null)
					ntbCopies.Enabled = !reportView.ReportOptions.NumberOfCopiesLocked;
			}
		}

		/// <summary>
		/// Uses the printer stored in the report options. Otherwise it reads the default printer
		/// from a new PrintDialog's PrinterSettings, and the placeholder text remains if that read
		/// throws.
		/// </summary>
		private void SetPrinterName()
		{
			if (!String.IsNullOrEmpty(reportView.ReportOptions.PrinterName))
			{
				lbCurrentPrinter.Text = reportView.ReportOptions.PrinterName;
			}
			else
			{
				lbCurrentPrinter.Text = "<Error getting default printer name>";
				PrintDialog cdPrinter = new PrintDialog();
				if (cdPrinter.PrinterSettings != null)
    				try
				    {
                        lbCurrentPrinter.Text = cdPrinter.PrinterSettings.PrinterName;
				    }
				    catch
				    {
					    lbCurrentPrinter.Text = "<Error getting default printer name>";
				    }
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Each user selection builds a fresh report view through SetActiveReport.
		/// </summary>
		void comboReportName_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReportObject ro = (ReportObject)comboReportName.SelectedItem;
			if (ro != null)
				SetActiveReport(ro.Name);
		}

		private void lblDescription_Resize(object sender, EventArgs e)
		{
			ResizeDialog();
		}

		/// <summary>
		/// If the optional options prompt is cancelled, the method returns before anything runs and
		/// the dialog stays open.
		/// </summary>
		private void buttonRunReport_Click(object sender, EventArgs e)
		{
			if (ShowReportOptions && ApplicationGlobal.UserApplicationSettings.DisplayExtraReportOptionsPrompt)
			{
                using (BRALANORForm reportOptions = ApplicationGlobal.ReportManager.GetReportOptionsForm(reportView))
				{
					if (reportOptions != null && reportOptions is ReportOptionsBaseForm)
					{
						ReportOptionsBaseForm baseOptions = reportOptions as ReportOptionsBaseForm;
						if (LockReportPopulation) baseOptions.ReportView.ReportOptions.ReportPopulationLocked = true;
						baseOptions.ShowDialog();
						if (baseOptions.DialogResult != DialogResult.OK) return;
						if (LockReportPopulation) baseOptions.ReportView.ReportOptions.ReportPopulationLocked = false;
					}
				}
			}

			if (reportView == null)
			{
				BMessageBox.Show("Error:  Unable to create report.  Report cannot be run.", "Error Running Report", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// update the copies and destination based on UI
			reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
			reportView.ReportOptions.ReportDestination = (ReportDestination)comboDestination.SelectedIndex;

			// A required file path that is missing or invalid closes the dialog with Cancel
			// instead of running.
			if (!ApplicationGlobal.ReportManager.HasFilePathIsRequiredAndFilePathIsValid(reportView))
			{
				DialogResult = DialogResult.Cancel;
				Close();
				return;
			}

			// hide the window while the report runs
			this.Visible = false;

			if (reportView != null)
			{
				if (!OnlyGetDestination)
				{
					// Copies and destination are written again after the hook, so any change the
					// hook made to those two fields is overwritten by the control values.
					OnBeforeReportRun(reportView);

					// update the copies and destination based on UI
					reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
					reportView.ReportOptions.ReportDestination = (ReportDestination)comboDestination.SelectedIndex;
					try
					{
						// save the settings
						BaseSettingsManager.Save(reportView.ReportOptions);
					}
					catch (Exception ex) { BMessageBoxWithDetails.ShowError("Saving report options failed.", ex); }

					ReportErrorCode = ApplicationGlobal.ReportManager.RunReport(reportView, true);
					OnAfterReportRun(reportView);
				}

				// With OnlyGetDestination, this checks whatever code was already stored, such as
				// the initial value or one assigned by the caller.
				if (this.DisplayErrorMessages && !ReportErrorCode.Success)
					MiscTools.DisplayError(ReportErrorCode, true, false);
			}

			// DoEvents pumps pending messages so the hidden window repaints away before Close.
			// Close runs OnClosing, which saves the options and disposes reportView.
			DialogResult = DialogResult.OK;
			this.Visible = false;
			Application.DoEvents();
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Called only when the report is actually run, not in destination-only mode.
		/// </summary>
		protected virtual void OnAfterReportRun(IReportView reportView) { }
		protected virtual void OnBeforeReportRun(IReportView reportView) { }

		private void buttonClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void comboDestination_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableDisableCopies();
		}

		/// <summary>
		/// The current copy count is pushed into the options first so the shared printer setup sees
		/// it. It is read back afterwards because setup may change it. A false result leaves the
		/// labels untouched.
		/// </summary>
		private void btnPrinterSetup_Click(object sender, EventArgs e)
		{
			if (reportView == null) return;
			reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
			if (!LanbeLia.Reporting.Other.ReportFormSharedTools.SetupPrinterSettings(this, reportView)) return;

			SetPrinterName();
			ntbCopies.Value = reportView.ReportOptions.NumberOfCopies;
		}

		/// <summary>
		/// Margins are snapshotted before the form opens and compared after it closes. An audit
		/// record is written only if at least one margin changed, with one detail per changed
		/// margin; for example, a left margin changed from 0.5 to 0.75 produces a single detail
		/// with old value 0.5 and new value 0.75. Font changes are not compared.
		/// </summary>
		private void btnMarginFonts_Click(object sender, EventArgs e)
		{
			if (reportView == null) return;
			double left = reportView.ReportOptions.LeftMargin;
			double right = reportView.ReportOptions.RightMargin;
			double top = reportView.ReportOptions.TopMargin;
			double bottom = reportView.ReportOptions.BottomMargin;

			using(var frm = new LanbeLia.Reporting.Forms.ReportMarginFontsForm(this.reportView))
			{ 
				frm.ShowDialog();

				if (left != reportView.ReportOptions.LeftMargin || right != reportView.ReportOptions.RightMargin
					 || top != reportView.ReportOptions.TopMargin || bottom != reportView.ReportOptions.BottomMargin)
				{
					// Build the audit record
					MelveTor.Data.Auditing.AuditRecord ar = new MelveTor.Data.Auditing.AuditRecord();
					ar.ReferenceId = -1;
					ar.ReferenceTable = "Reporting";
					ar.UserName = LanbeLia.Settings.ApplicationGlobal.User.Username;
					ar.AuditType = MelveTor.Data.Auditing.AuditTypes.UpdateRecord;
					ar.Description = "Report Margins Modified";
					ar.ReferenceFieldLabel1 = "Category:";
					ar.ReferenceFieldLabel2 = "Report Name:";
					ar.ReferenceField1 = this.reportView.ReportObject.Category.Name;
					ar.ReferenceField2 = this.reportView.ReportObject.Name;
					ar.AuditDate = System.DateTime.Now;

					if (left != reportView.ReportOptions.LeftMargin)
						ar.Details.Add(new MelveTor.Data.Auditing.AuditDetailItem(-1, "ReportMargins", "LeftMargin", "Left Margin", left.ToString(), reportView.ReportOptions.LeftMargin.ToString(), MelveTor.Data.Auditing.AuditTypes.UpdateRecord));

					if (right != reportView.ReportOptions.RightMargin)
						ar.Details.Add(new MelveTor.Data.Auditing.AuditDetailItem(-1, "ReportMargins", "RightMargin", "Right Margin", right.ToString(), reportView.ReportOptions.RightMargin.ToString(), MelveTor.Data.Auditing.AuditTypes.UpdateRecord));

					if (top != reportView.ReportOptions.TopMargin)
						ar.Details.Add(new MelveTor.Data.Auditing.AuditDetailItem(-1, "ReportMargins", "TopMargin", "Top Margin", top.ToString(), reportView.ReportOptions.TopMargin.ToString(), MelveTor.Data.Auditing.AuditTypes.UpdateRecord));

					if (bottom != reportView.ReportOptions.BottomMargin)
						ar.Details.Add(new MelveTor.Data.Auditing.AuditDetailItem(-1, "ReportMargins", "BottomMargin", "Bottom Margin", bottom.ToString(), reportView.ReportOptions.BottomMargin.ToString(), MelveTor.Data.Auditing.AuditTypes.UpdateRecord));

					// Insert the audit record into the database
					MelveTor.Data.Auditing.AuditManager.InsertAuditRecord(ar, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
				}
			}
		}

		/// <summary>
		/// Without an options form for this report, a balloon tip is shown instead. The population
		/// lock follows the same set-before-show, clear-after-OK order as the run button.
		/// </summary>
		private void btnReportOptions_Click(object sender, EventArgs e)
		{
			ReportOptionsBaseForm reportOptions = ApplicationGlobal.ReportManager.GetReportOptionsForm(reportView) as ReportOptionsBaseForm;
			if (reportOptions == null)
			{
				BalloonTip bt = BalloonTip.GetBallonTip();
                bt.Format(btnReportOptions, BalloonTipType.MessageBalloon, "Information", "No report options exist for this report.");
				bt.Show();
				return;
			}

			if (LockReportPopulation) reportOptions.ReportView.ReportOptions.ReportPopulationLocked = true;
			reportOptions.ShowDialog();
			if (reportOptions.DialogResult != DialogResult.OK) return;
			if (LockReportPopulation) reportOptions.ReportView.ReportOptions.ReportPopulationLocked = false;

			reportOptions.Dispose();
			reportOptions = null;
		}

		/// <summary>
		/// Selecting the combo by the enum's integer value relies on the combo being in enum order.
		/// The destination is also written directly into the options.
		/// </summary>
		private void btnSpreadsheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			comboDestination.SelectedIndex = (int)ReportDestination.Spreadsheet;
			if (reportView != null)
				reportView.ReportOptions.ReportDestination = ReportDestination.Spreadsheet;
		}
		#endregion

		#region Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container before the base form disposes.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.comboDestination = new LanbeLia.Controls.Common.BComboBox();
            this.ntbCopies = new LanbeLia.Controls.Common.BNumberBox();
            this.labelCopies = new LanbeLia.Controls.Common.BLabel();
            this.buttonClose = new LanbeLia.Controls.Common.BButton();
            this.buttonRun = new LanbeLia.Controls.Common.BButton();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.lblDescription = new LanbeLia.Controls.Common.BLabel();
            this.btnPrinterSetup = new LanbeLia.Controls.Common.BButton();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentPrinter = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnReportOptions = new LanbeLia.Controls.Common.BButton();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.label7 = new LanbeLia.Controls.Common.BLabel();
            this.comboReportName = new LanbeLia.Controls.Common.BComboBox();
            this.rtCategoryName = new LanbeLia.Controls.Common.BReadOnlyField();
            this.panelSpreadsheet = new LanbeLia.Controls.Common.BPanel();
            this.pbSpreadSheet = new System.Windows.Forms.PictureBox();
            this.btnSpreadsheet = new LanbeLia.Controls.Common.BLinkLabel();
            this.btnMarginFonts = new LanbeLia.Controls.Common.BButton();
            this.panelSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 174);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(433, 2);
            this.bevelLine1.TabIndex = 16;
            this.bevelLine1.TabStop = false;
            // 
            // comboDestination
            // 
            this.comboDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDestination.ForeColor = System.Drawing.Color.Green;
            this.comboDestination.FormattingEnabled = true;
            this.comboDestination.Items.AddRange(new object[] {
            "Screen",
            "Printer",
            "File",
            "Image"});
            this.comboDestination.Location = new System.Drawing.Point(101, 93);
            this.comboDestination.Name = "comboDestination";
            this.comboDestination.Size = new System.Drawing.Size(208, 21);
            this.comboDestination.TabIndex = 7;
            this.comboDestination.SelectedIndexChanged += new System.EventHandler(this.comboDestination_SelectedIndexChanged);
            // 
            // ntbCopies
            // 
            this.ntbCopies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ntbCopies.BackColor = System.Drawing.SystemColors.Window;
            this.ntbCopies.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.Normal;
            this.ntbCopies.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ntbCopies.ForeColor = System.Drawing.Color.Blue;
            this.ntbCopies.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Integer;
            this.ntbCopies.Location = new System.Drawing.Point(101, 120);
            this.ntbCopies.Maximum = 999D;
            this.ntbCopies.Minimum = 1D;
            this.ntbCopies.Name = "ntbCopies";
            this.ntbCopies.Size = new System.Drawing.Size(53, 21);
            this.ntbCopies.TabIndex = 13;
            this.ntbCopies.Text = "0";
            this.ntbCopies.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbCopies.Value = 0D;
            // 
            // labelCopies
            // 
            this.labelCopies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCopies.AutoSize = true;
            this.labelCopies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelCopies.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCopies.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopies.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCopies.Location = new System.Drawing.Point(52, 123);
            this.labelCopies.Name = "labelCopies";
            this.labelCopies.Size = new System.Drawing.Size(43, 13);
            this.labelCopies.TabIndex = 12;
            this.labelCopies.Text = "Copies:";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(340, 180);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.ReadOnly = false;
            this.buttonClose.Size = new System.Drawing.Size(105, 23);
            this.buttonClose.TabIndex = 17;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRun
            // 
            this.buttonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRun.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRun.ForeColor = System.Drawing.Color.Black;
            this.buttonRun.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRun.Location = new System.Drawing.Point(229, 180);
            this.buttonRun.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.ReadOnly = false;
            this.buttonRun.Size = new System.Drawing.Size(105, 23);
            this.buttonRun.TabIndex = 0;
            this.buttonRun.Text = "&Run Report";
            this.buttonRun.UseVisualStyleBackColor = false;
            this.buttonRun.Click += new System.EventHandler(this.buttonRunReport_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(30, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Destination:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDescription.Location = new System.Drawing.Point(15, 15);
            this.lblDescription.MaximumSize = new System.Drawing.Size(420, 500);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(193, 13);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Please choose your target destination.";
            this.lblDescription.Resize += new System.EventHandler(this.lblDescription_Resize);
            // 
            // btnPrinterSetup
            // 
            this.btnPrinterSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrinterSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrinterSetup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPrinterSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrinterSetup.ForeColor = System.Drawing.Color.Black;
            this.btnPrinterSetup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPrinterSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrinterSetup.Location = new System.Drawing.Point(340, 145);
            this.btnPrinterSetup.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.btnPrinterSetup.Name = "btnPrinterSetup";
            this.btnPrinterSetup.ReadOnly = false;
            this.btnPrinterSetup.Size = new System.Drawing.Size(105, 23);
            this.btnPrinterSetup.TabIndex = 11;
            this.btnPrinterSetup.Text = "Printer &Settings...";
            this.btnPrinterSetup.UseVisualStyleBackColor = false;
            this.btnPrinterSetup.Click += new System.EventHandler(this.btnPrinterSetup_Click);
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 150);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(83, 13);
            this.bLabel1.TabIndex = 14;
            this.bLabel1.Text = "Current Printer:";
            // 
            // lbCurrentPrinter
            // 
            this.lbCurrentPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCurrentPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentPrinter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentPrinter.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentPrinter.Location = new System.Drawing.Point(101, 150);
            this.lbCurrentPrinter.Name = "lbCurrentPrinter";
            this.lbCurrentPrinter.Size = new System.Drawing.Size(233, 13);
            this.lbCurrentPrinter.TabIndex = 15;
            this.lbCurrentPrinter.Text = "Current Printer";
            this.lbCurrentPrinter.Underline = true;
            this.lbCurrentPrinter.UseMnemonic = false;
            // 
            // btnReportOptions
            // 
            this.btnReportOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReportOptions.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReportOptions.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnReportOptions.Enabled = false;
            this.btnReportOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportOptions.ForeColor = System.Drawing.Color.Black;
            this.btnReportOptions.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnReportOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReportOptions.Location = new System.Drawing.Point(337, 64);
            this.btnReportOptions.Name = "btnReportOptions";
            this.btnReportOptions.ReadOnly = false;
            this.btnReportOptions.Size = new System.Drawing.Size(105, 23);
            this.btnReportOptions.TabIndex = 8;
            this.btnReportOptions.Text = "Report &Options...";
            this.btnReportOptions.UseVisualStyleBackColor = false;
            this.btnReportOptions.Visible = false;
            this.btnReportOptions.Click += new System.EventHandler(this.btnReportOptions_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(55, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name:";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(37, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Category:";
            // 
            // comboReportName
            // 
            this.comboReportName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboReportName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReportName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboReportName.ForeColor = System.Drawing.Color.Green;
            this.comboReportName.FormattingEnabled = true;
            this.comboReportName.Location = new System.Drawing.Point(101, 66);
            this.comboReportName.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.comboReportName.Name = "comboReportName";
            this.comboReportName.Size = new System.Drawing.Size(208, 21);
            this.comboReportName.Sorted = true;
            this.comboReportName.TabIndex = 5;
            // 
            // rtCategoryName
            // 
            this.rtCategoryName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rtCategoryName.AutoSize = true;
            this.rtCategoryName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCategoryName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCategoryName.ForeColor = System.Drawing.Color.Navy;
            this.rtCategoryName.Location = new System.Drawing.Point(101, 42);
            this.rtCategoryName.Name = "rtCategoryName";
            this.rtCategoryName.Size = new System.Drawing.Size(79, 13);
            this.rtCategoryName.TabIndex = 3;
            this.rtCategoryName.Text = "Current Printer";
            this.rtCategoryName.UseMnemonic = false;
            // 
            // panelSpreadsheet
            // 
            this.panelSpreadsheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSpreadsheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelSpreadsheet.Controls.Add(this.pbSpreadSheet);
            this.panelSpreadsheet.Controls.Add(this.btnSpreadsheet);
            this.panelSpreadsheet.Location = new System.Drawing.Point(315, 89);
            this.panelSpreadsheet.Name = "panelSpreadsheet";
            this.panelSpreadsheet.Size = new System.Drawing.Size(130, 21);
            this.panelSpreadsheet.TabIndex = 9;
            // 
            // pbSpreadSheet
            // 
            this.pbSpreadSheet.Image = Resource.excel;
            this.pbSpreadSheet.Location = new System.Drawing.Point(0, 1);
            this.pbSpreadSheet.Margin = new System.Windows.Forms.Padding(0);
            this.pbSpreadSheet.Name = "pbSpreadSheet";
            this.pbSpreadSheet.Size = new System.Drawing.Size(19, 19);
            this.pbSpreadSheet.TabIndex = 54;
            this.pbSpreadSheet.TabStop = false;
            // 
            // btnSpreadsheet
            // 
            this.btnSpreadsheet.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnSpreadsheet.AutoSize = true;
            this.btnSpreadsheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnSpreadsheet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSpreadsheet.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnSpreadsheet.LinkColor = System.Drawing.Color.Green;
            this.btnSpreadsheet.Location = new System.Drawing.Point(22, 4);
            this.btnSpreadsheet.Name = "btnSpreadsheet";
            this.btnSpreadsheet.Size = new System.Drawing.Size(100, 13);
            this.btnSpreadsheet.TabIndex = 0;
            this.btnSpreadsheet.TabStop = true;
            this.btnSpreadsheet.Text = "Select Spreadsheet";
            this.btnSpreadsheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSpreadsheet_LinkClicked);
            // 
            // btnMarginFonts
            // 
            this.btnMarginFonts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarginFonts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarginFonts.ForeColor = System.Drawing.Color.Black;
            this.btnMarginFonts.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarginFonts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarginFonts.ImageKey = "edit_16x16.bmp";
            this.btnMarginFonts.Location = new System.Drawing.Point(340, 119);
            this.btnMarginFonts.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.btnMarginFonts.Name = "btnMarginFonts";
            this.btnMarginFonts.ReadOnly = false;
            this.btnMarginFonts.Size = new System.Drawing.Size(105, 21);
            this.btnMarginFonts.TabIndex = 10;
            this.btnMarginFonts.Text = "&Margins/Fonts...";
            this.btnMarginFonts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarginFonts.UseVisualStyleBackColor = false;
            // 
            // DestinationOnlyForCategoryReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 215);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.btnMarginFonts);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.rtCategoryName);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.btnPrinterSetup);
            this.Controls.Add(this.comboDestination);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.ntbCopies);
            this.Controls.Add(this.lbCurrentPrinter);
            this.Controls.Add(this.labelCopies);
            this.Controls.Add(this.panelSpreadsheet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboReportName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnReportOptions);
            this.Name = "DestinationOnlyForCategoryReportDialog";
            this.Text = "Run Report";
            this.panelSpreadsheet.ResumeLayout(false);
            this.panelSpreadsheet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
