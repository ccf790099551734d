/*
 * Provides a report picker with run settings. The user picks a category and a report, and sets
 * destination, copies, printer, margins/fonts and report options; the control keeps the chosen
 * report instance as the active view. InitializeFields calls OnLoadCategories, which calls
 * OnCategorySelected. That method fills the report list and preselects the last used report, then
 * calls SetActiveReport. SetActiveReport saves and disposes the previous view, gets a new one from
 * ApplicationGlobal.ReportManager, refreshes the controls, records the choice in LastReport and
 * raises ActiveReportChanged. Edits to child controls arrive through the CommitControlData handler
 * and are written into ActiveReportView.ReportOptions. SetActiveProfileReport switches to the
 * profile layout, and subclasses extend the control through the protected virtual hooks.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Reporting.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data.Auditing;
using MelveTor.Reporting;
using MelveTor.Settings;
using LanbeLia.Reporting.Other;
#endregion

namespace LanbeLia.Reporting.Controls
{
	public class ReportOptionsControl : LanbeLia.Controls.Base.BRALANORUserControl, IReportOptionsControl
	{
		#region Class Data members

		/// <summary>
		/// Standard shows the category and report pickers plus the destination, copies and printer
		/// panel. ReportProfile shows only the profile name and its options button (see
		/// ToggleDisplayStyles).
		/// </summary>
		DisplayType _DisplayType = DisplayType.Standard;
		/// <summary>
		/// Stays -1 until a profile sets it. It is passed to GetReportInstance whenever a report
		/// instance is created, including standard selections made afterwards.
		/// </summary>
		long _ReportProfileDetailId = -1;
        /// <summary>
        /// True until the first report view is created, so the very first SetActiveReport always
        /// clears ApplicationGlobal.TempSort.
        /// </summary>
        bool firstTimeSet = true;

		private IReportView _ActiveReportView;
        private ReportFilterManager reportFilterManager = null;

        /// <summary>
        /// Set when an options button is clicked and cleared on every report change. It lets
        /// OnShowOptionsDialog(true) skip the dialog before a run if the user already opened
        /// options for this report.
        /// </summary>
        private bool optionsClickedForActiveReport = false;

        #endregion

        #region Containers (Tabs, GroupBoxes, Panels)

        protected BReadOnlyField lbCurrentPrinter;
		protected BLabel label2;
		protected BComboBox comboDestination;
		private System.ComponentModel.IContainer components;
		protected BLabel bLabel2;
		protected BLabel labelCopies;
		protected BNumberBox ntbCopies;
		protected GroupPanel groupPanel2;
		protected BComboBox comboCategory;
		protected BComboBox comboReportName;
		protected BLabel label1;
		protected BLabel label7;
		protected BButton buttonOptions;

		protected BButton btnPrinterSettings;
        protected BPanel bPanel2;
		protected BPanel panelStandardReport;
		protected BPanel panelReportProfile;
		protected BReadOnlyField rtProfileDisplayName;
		protected BLabel bLabel3;
		protected BButton btnProfileOptions;
		protected BButton btnMarginFonts;
		protected BPanel panelSpreadsheet;
		protected System.Windows.Forms.PictureBox pbSpreadSheet;
        protected BLinkLabel btnSpreadsheet;
        protected BPanel panelBottom;
        #endregion

		public DisplayType DisplayType
		{
			get { return _DisplayType; }
			set
			{
                // Returning on an unchanged value avoids redoing the layout and moving focus to
                // the options button again.
                if (_DisplayType == value)
                    return;
                
                _DisplayType = value;

                ToggleDisplayStyles();
			}
		}

        public long ReportProfileDetailId
		{
            get { return _ReportProfileDetailId; }
            // Subclasses may set this through the property. SetActiveProfileReport writes the
            // backing field directly instead.
            protected set
			{
                if (_ReportProfileDetailId == value)
                    return;
                
                _ReportProfileDetailId = value;
			}
		}

		public IReportView ActiveReportView
		{
			get { return _ActiveReportView; }
		}

		public BButton OptionsButton
		{
			get { return buttonOptions; }
		}

		public BComboBox ReportNameComboBox
		{
			get { return comboReportName; }
		}

        /// <summary>
        /// When true, OnCategorySelected also lists reports whose IsVisible check fails for the
        /// current user settings.
        /// </summary>
        public bool ShowDisabledReports { get; set; }

        public event ActiveReportChangedEvent ActiveReportChanged;
        public event SetReportDirtyStatusEvent SetReportDirtyStatus;

        public event RefreshReportPreviewEvent RefreshReportPreview;

		public BTableLayoutPanel tableLayoutPanel1;
        protected GroupPanel gpReportPopulation;
        protected BPanel bPanel1;
        protected BPanel panelReportPopulation;
		protected BPanel bPanel4;
		private BTableLayoutPanel tableLayoutPanelStandard;
		private BTableLayoutPanel tableLayoutPanelBottom;

        public ReportOptionsControl()
		{
            InitializeComponent();
            // Matches the bottom panel to the report group width, and the Margins/Fonts button to
            // the Printer Settings button, so the two button columns line up.
            tableLayoutPanelBottom.Width = groupPanel2.Width;
			btnMarginFonts.Width = btnPrinterSettings.Width;

            // At design time none of the application globals below can be used, so only the
            // designer layout is built.
            if (ControlTools.DesignMode())
			return;

			// We set the height to 0 initially, until the Report Population
			// control is set up with the options
			tableLayoutPanel1.RowStyles[1].Height = 0;
            gpReportPopulation.Visible = false;

			FillDestinationComboBox();
            reportFilterManager = new ReportFilterManager(ApplicationGlobal.User, ApplicationGlobal.TableInformationDictionary);

            // Every committed value from the child combo boxes and number box goes through this
            // one handler, which updates the active report's options.
            CommitControlData += new CommitControlDataEvent(ReportOptionsControl_CommitControlData);

            // With separation on, OnCategorySelected adds built-in reports, a separator line and
            // then custom reports in a chosen order, so automatic sorting must be off to keep that
            // order.
            if(ApplicationGlobal.ApplicationConstants.AllowSeparationOfCustomReports)
                comboReportName.Sorted = false;
		}

		#region Overridden functions from base classes

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (ControlTools.DesignMode())
				return;

            // Applies the panel layout once the control exists, because DisplayType may have been
            // set, or the field written directly, before creation.
            ToggleDisplayStyles();

			if (ApplicationGlobal.ImageList != null)
                pbSpreadSheet.Image = ApplicationGlobal.ImageList.Images[39];
		}

        #endregion

		#region Refresh Functions
		/// <summary>
		/// Used to show the populated values of a report profile
		/// </summary>
		public void SetActiveProfileReport(IReportView reportView, string displayName, long reportProfileDetailId)
		{
            // Writes the fields rather than the DisplayType property, so no panel switching
            // happens in this call; the layout follows from OnCreateControl or a later property
            // change.
            _ReportProfileDetailId = reportProfileDetailId;
			
			_ActiveReportView = reportView;

			rtProfileDisplayName.Text = displayName;
			
			_DisplayType = DisplayType.ReportProfile;

			OnUpdateControlsWithCurrentReportSettings();
		}

		/// <summary>
		/// Used to show the populated values of a report profile
		/// </summary>
		public void SetActiveProfileReport(string reportName, string categoryName, string displayName, long reportProfileDetailId)
		{
			// Stored before the category checks, so the id stays updated even when the method
			// returns early on a null or unknown category.
			_ReportProfileDetailId = reportProfileDetailId;

			if (categoryName == null)
				return;

            if (!ApplicationGlobal.ReportManager.Categories.ContainsKey(categoryName))
                return;    
                
			_DisplayType = DisplayType.ReportProfile;
            
			// The previous view is disposed before it is replaced, which also runs the optional
			// memory flush.
			if (_ActiveReportView != null)
                SetActiveReportDeleted();

            // The result may be null; OnUpdateControlsWithCurrentReportSettings then returns
            // without touching the controls.
            _ActiveReportView = ApplicationGlobal.ReportManager.GetReportInstance(categoryName, reportName, ReportProfileDetailId);
			
            rtProfileDisplayName.Text = displayName;

			OnUpdateControlsWithCurrentReportSettings();
		}

		/// <summary>
		/// Focus to the Report name dropdown menu
		/// </summary>
		public void FocusReportNameDropDown()
		{
			comboReportName.Focus();
		}
        #endregion

        /// <summary>
        /// Displays all available reports
        /// </summary>
        public void InitializeFields(string defaultCategoryName)
		{
			OnLoadCategories(defaultCategoryName);
        }

		#region User menu option functions

        public void SetActiveReport(string categoryName, string reportName)
        {
            // Matches the category text case-insensitively. If no category matches, nothing
            // changes.
            for (int i = 0; i < comboCategory.Items.Count; i++)
            {
                if (comboCategory.Items[i].ToString().Equals(categoryName, StringComparison.InvariantCultureIgnoreCase))
                {
                    comboCategory.SelectedIndex = i;
                    // Writing LastReport before OnCategorySelected makes that method find
                    // reportName and preselect it when it refills the report list.
                    ApplicationGlobal.UserDatabaseSettings.LastReport[categoryName] = reportName;

                    OnCategorySelected();

                    return;
                }
            }
        }

        /// <summary>
        /// This function is to be call outside from a Client of this control.
        /// It's use to delete the ReportObject and the ReportView instance from memory after it is no longer needed.
        /// This is a memory intensive operation so don't call this unless you know that memory needs to be freed.
        /// </summary>
        public void SetActiveReportDeleted()
        {
            // Disposing here and nulling the field means later calls see no active view; most
            // public members check for null before using it.
            if (_ActiveReportView != null)
                _ActiveReportView.Dispose();

            _ActiveReportView = null;

            if (ApplicationGlobal.WindowsUserSettings.UseMemoryFlush)
                MelveTor.Tools.MemoryManagement.FlushMemory();
        }

        #endregion

		#region Options & Printer Functions
        /// <summary>
        /// Tells us that the Report has Custom Options that can be altered
        /// </summary>
        /// <returns></returns>
        public bool ReportHasOptions()
        {
            if (ActiveReportView == null)
                return false;

            // Only a report-specific options form counts here. The default population form that
            // OnShowOptionsDialog can build is not considered.
            ReportOptionsBaseForm ctrl = ApplicationGlobal.ReportManager.GetReportOptionsForm(ActiveReportView) as ReportOptionsBaseForm;

            return (ctrl != null);
        }

        /// <summary>
        /// Returns true when the caller may go on: before a run it means run, after a click it
        /// means options were accepted. It returns false when there is no view, no options exist,
        /// or the dialog was cancelled.
        /// </summary>
        public virtual bool OnShowOptionsDialog(bool showingBeforeRun)
        {
            if (ActiveReportView == null)
                return false;

            if (showingBeforeRun)
            {
                // The user already went through options for this report since it became active, so
                // the run proceeds without asking again.
                if (optionsClickedForActiveReport)
                    return true;
            }

            ReportOptionsBaseForm optionsForm = ApplicationGlobal.ReportManager.GetReportOptionsForm(ActiveReportView) as ReportOptionsBaseForm;
                
            if (optionsForm == null)
            {
                // Only the base control gets a fallback form, and never for the report named
                // "Report List". The form hosts a population control of the type configured in
                // ApplicationConstants, with its apply checkbox hidden.
                if (this is ReportOptionsWithPopulationControl == false && ActiveReportView.ReportName != "Report List")
                {
                    //Hmmmm... We don't have a specific form, but we do have report population options, so we'll use defaults
                    optionsForm = new ReportOptionsBaseForm(ActiveReportView);

                    IReportPopulationControl repCtrl = (IReportPopulationControl)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.ReportPopulationControlType);
                    repCtrl.Location = new Point(10, 10);
                    repCtrl.HideApplyOptionsCheckBox = true;
                    optionsForm.Controls.Add(repCtrl as BRALANORUserControl);
                    // Height is the 10 px top offset, plus the control height, plus a 6 px gap,
                    // plus the part of the form below the bevel line's parent. For example, a
                    // control 200 high on a 300-high form whose bevel parent is at Y 250 gives 10
                    // + 200 + 6 + 50 = 266.
                    optionsForm.Height = 10 + repCtrl.Height + 6 + (optionsForm.Height - optionsForm.bevelLine1.Parent.Location.Y);

                }
                else
                {
                    // Before a run, the lack of options must not block the report, so this returns
                    // true silently.
                    if (showingBeforeRun)
                    {
                        if(optionsForm != null)
                        {
                            optionsForm.Dispose();
                            optionsForm = null;
                        }
                        return true;
                    }

                    // The balloon is anchored to whichever options button is visible in the
                    // current display type.
                    Control theControlOfInterest = buttonOptions;

                    if (DisplayType == DisplayType.ReportProfile)
                        theControlOfInterest = btnProfileOptions;

                    string msg = "No report options exist for this report.";
                    string title = "Information";
                    BalloonTip BT = BalloonTip.GetBallonTip();
                    BT.Format(theControlOfInterest, BalloonTipType.MessageBalloon, title, msg, BalloonAlignment.BottomLeft, BalloonTipIcon.Info);
                    BT.Show();

                    //No Options available
                    return false;
                }
            }

            if (showingBeforeRun)
            {
                // When shown just before a run, accepting the dialog starts the run, so the OK
                // button is relabelled.
                optionsForm.OkButtonText = "&Run";
            }

            // On OK, the report is marked dirty and a preview refresh is requested before the form
            // is disposed. Both events fire only if someone is subscribed.
            if (optionsForm.ShowDialog() == DialogResult.OK)
            {
                // We will redraw the report if options were changed
                if (SetReportDirtyStatus != null)
                    SetReportDirtyStatus.Invoke(ActiveReportView.ReportName, ActiveReportView.ReportCategory, true, false);
                if (RefreshReportPreview != null)
                    RefreshReportPreview.Invoke(ActiveReportView);

                optionsForm.Dispose();
                optionsForm = null;
                
                return true;
            }

            optionsForm.Dispose();
            optionsForm = null;
            
            return false;
        }

        /// <summary>
        /// Fills combobox with all destinations, excluding excel when the active report can't export to it
        /// </summary>
        private void FillDestinationComboBox()
        {
            // This replaces the fixed items set in the designer with the values of the
            // ReportDestination enum.
            comboDestination.Items.Clear();
            
            // Enum.GetValues returns values in ascending order. Elsewhere SelectedIndex is cast
            // straight to ReportDestination, so an item's position must equal its enum value.
            foreach (ReportDestination item in Enum.GetValues(typeof(ReportDestination)))
            {
                // With no active view, neither spreadsheet check applies, so Spreadsheet is listed
                // and its link panel is shown.
                if (item == ReportDestination.Spreadsheet && ActiveReportView != null && !(ActiveReportView is IExcelReportExport))
                {
                    panelSpreadsheet.Visible = false;
                    continue;
                }

                if (item == ReportDestination.Spreadsheet && ActiveReportView is IExcelReportExport && ((ActiveReportView as IExcelReportExport).ExcelExporter == null))
                {
                    panelSpreadsheet.Visible = false;
                    continue;
                }

                if(item == ReportDestination.Spreadsheet)
                    panelSpreadsheet.Visible = true;
                    
                comboDestination.Items.Add(item.ToString());
            }
        }

        private void ToggleDisplayStyles()
        {
            // Profile mode shrinks the first row to 60 px and hides the standard pickers and
            // bottom settings, leaving only the profile name and its options button; standard mode
            // uses 87 px.
            if (DisplayType == DisplayType.ReportProfile)
            {
                tableLayoutPanel1.RowStyles[0].Height = 60;
                panelReportProfile.Visible = true;
                panelStandardReport.Visible = false;
                panelBottom.Visible = false;

                buttonOptions.Focus();
                buttonOptions.Select();
            }
            else
            {
                tableLayoutPanel1.RowStyles[0].Height = 87;
                panelReportProfile.Visible = false;
                panelStandardReport.Visible = true;
                panelBottom.Visible = true;
            }
        }

        public void SetActiveReport()
        {
            // With custom reports separated, the list can contain the separator string, which is
            // not a ReportObject and is ignored here.
            if (!(comboReportName.SelectedItem is ReportObject))
                return;

            ReportObject repObj = (ReportObject)comboReportName.SelectedItem;
            ReportCategory repCat = (ReportCategory)comboCategory.SelectedItem;

            if (repCat == null || repObj == null)
                return;

            // The outgoing report's options are saved before its view is disposed. A save failure
            // is reported but does not stop the switch.
            if (ActiveReportView != null && ActiveReportView.ReportOptions != null)
            {
                try
                {
                    BaseSettingsManager.Save(ActiveReportView.ReportOptions);
                }
                catch(Exception ex)
                {
                    BMessageBoxWithDetails.ShowError("An error occurred while attempting to save the current report options.", ex);
                }
                
                SetActiveReportDeleted();                
            }

            // The profile detail id goes along, so a profile-specific instance is requested when
            // one was set.
            _ActiveReportView = ApplicationGlobal.ReportManager.GetReportInstance(repCat.Name, repObj.Name, ReportProfileDetailId);

            if (_ActiveReportView == null)
                return;

            // A temporary sort survives a report change only if the new view uses it, and never on
            // the first selection.
            if (firstTimeSet || !ApplicationGlobal.TempSort.IsUsed(ActiveReportView))
            {
                ApplicationGlobal.TempSort.Clear();
            }

            firstTimeSet = false;

            // A user-defined sort with no stored name and no temporary sort has nothing to apply,
            // so it falls back to the default sort.
            if (ActiveReportView.ReportOptions != null && ActiveReportView.ReportOptions.AdvancedSortFilterOption == AdvancedSortFilter.UserDefined && string.IsNullOrEmpty(ActiveReportView.ReportOptions.CurrentAdvancedSortFilterName) && !ApplicationGlobal.TempSort.IsUsed(ActiveReportView))
            {
                ActiveReportView.ReportOptions.AdvancedSortFilterOption = AdvancedSortFilter.UseDefault;
            }

            OnUpdateControlsWithCurrentReportSettings();

            // The population subclass must rebind its embedded control to the new view and reload
            // it from the new options.
            if (this is ReportOptionsWithPopulationControl && (this as ReportOptionsWithPopulationControl).populationControl != null)
            {
                (this as ReportOptionsWithPopulationControl).populationControl.ResetActiveReportView();
                (this as ReportOptionsWithPopulationControl).populationControl.OnUpdateControlsWithCurrentReportSettings();
            }

            // Remembering the report per category lets OnCategorySelected reselect it later. Add
            // is used when the category has no entry yet.
            if (ApplicationGlobal.UserDatabaseSettings.LastReport.Contains(repCat.Name))
                ApplicationGlobal.UserDatabaseSettings.LastReport[repCat.Name] = repObj.Name;
            else
                ApplicationGlobal.UserDatabaseSettings.LastReport.Add(repCat.Name, repObj.Name);

			if (ActiveReportChanged != null)
                ActiveReportChanged(ActiveReportView);

			OnActiveReportChanged(ActiveReportView);

            // A newly active report has not had its options opened, so the next run may prompt for
            // options again.
            optionsClickedForActiveReport = false;
        }
        #endregion

		#region Events

		/// <summary>
		/// Expects ActiveReportView and its ReportOptions to be non-null; the callers check this
		/// before calling.
		/// </summary>
		private void UpdatePrinterAndCopiesControls()
		{
			ntbCopies.Value = ActiveReportView.ReportOptions.NumberOfCopies;

			if (!string.IsNullOrEmpty(ActiveReportView.ReportOptions.PrinterName))
			{
				lbCurrentPrinter.Text = ActiveReportView.ReportOptions.PrinterName;
			}
			else
			{
                // The placeholder stays if the default printer's name cannot be read from a fresh
                // PrintDialog.
                lbCurrentPrinter.Text = "<Error getting default printer name>";
                PrintDialog prnDlog = new PrintDialog();
                
                if (prnDlog.PrinterSettings != null)
                {
                    try
                    {
                        lbCurrentPrinter.Text = prnDlog.PrinterSettings.PrinterName;
                    }
                    catch
                    {
                        lbCurrentPrinter.Text = "<Error getting default printer name>";
                    }
                }
            }
		}

        private TableView GetAssociatedTableView()
        {
            return ApplicationGlobal.ReportManager.GetAssociatedTableView(ActiveReportView);
        }

		private void SetupPrinterSettings()
		{
			// Labels are refreshed only when the shared printer setup reports success.
			if(!ReportFormSharedTools.SetupPrinterSettings(ParentForm as BRALANORForm, ActiveReportView))
				return;

			UpdatePrinterAndCopiesControls();
		}

		private void comboReportName_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

        private void ReportOptionsControl_CommitControlData(object PreviousValue, Control control, CancelEventArgs e)
        {
            // Reacts only when the report name value really changed, so recommitting the same
            // selection does not recreate the view.
            if (control.Equals(comboReportName) && !MelveTor.Tools.DataTools.AreEqual(PreviousValue, ControlManager.GetValue(control)))
            {
                // Picking the separator line is refused by cancelling the commit.
                if(ApplicationGlobal.ApplicationConstants.AllowSeparationOfCustomReports && !(comboReportName.SelectedItem is ReportObject))
                {
                    e.Cancel = true;
                    return;
                }

                SetActiveReport();
            }

            if (control.Equals(comboCategory))
            {
                // The report list is reloaded when the category text differs from the committed
                // previous value.
                if (comboCategory.SelectedItem == null || !comboCategory.SelectedItem.ToString().Equals(PreviousValue))
                {
                    OnCategorySelected();
                }
            }
            else if (control.Equals(ntbCopies) && ActiveReportView != null)
            {
                // The copies box allows 1 to 999, which fits in the short range that
                // Convert.ToInt16 requires.
                ActiveReportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
            }
            else if (control.Equals(comboDestination) && ActiveReportView != null)
            {
                // Relies on combo position matching the enum value, as set up by
                // FillDestinationComboBox.
                ActiveReportView.ReportOptions.ReportDestination = (ReportDestination)comboDestination.SelectedIndex;
            }

        }
        
        #endregion

		#region Printer Settings & Options
		private void btnPrinterSettings_Click(object sender, EventArgs e)
		{
			if(ActiveReportView == null)
				return;

			SetupPrinterSettings();
		}

		private void buttonOptions_Click(object sender, EventArgs e)
		{
            optionsClickedForActiveReport = true;

			OnShowOptionsDialog(false);
		}

        private void btnMarginFonts_Click(object sender, EventArgs e)
        {
			// Font and margin values are captured before the dialog, which edits the view's
			// options in place; afterwards they are compared against these snapshots.
			bool HadLargeFonts = ActiveReportView.ReportUsingLargeFonts;
			bool WillHaveLargeFonts = ActiveReportView.ReportUsingLargeFonts;
			double oldLeftMargin = ActiveReportView.ReportOptions.LeftMargin;
			double oldRightMargin = ActiveReportView.ReportOptions.RightMargin;
			double oldTopMargin = ActiveReportView.ReportOptions.TopMargin;
			double oldBottomMargin = ActiveReportView.ReportOptions.BottomMargin;

			using(ReportMarginFontsForm frm = new ReportMarginFontsForm(ActiveReportView))
			{
                frm.ShowDialog();

				if(oldLeftMargin != ActiveReportView.ReportOptions.LeftMargin
					|| oldRightMargin != ActiveReportView.ReportOptions.RightMargin
					|| oldTopMargin != ActiveReportView.ReportOptions.TopMargin
					|| oldBottomMargin != ActiveReportView.ReportOptions.BottomMargin)
				{
					// One audit record is written only when at least one margin changed, with one
					// detail item for each changed margin holding its old and new values as text.
					AuditRecord ar = new AuditRecord();
					ar.ReferenceId = -1;
					ar.ReferenceTable = "Reporting";

					ar.UserName = ApplicationGlobal.User.Username;
					ar.AuditType = AuditTypes.UpdateRecord;
					ar.Description = "Report Margins Modified";
					ar.ReferenceFieldLabel1 = "Category:";
					ar.ReferenceFieldLabel2 = "Report Name:";
					ar.ReferenceField1 = this.ActiveReportView.ReportObject.Category.Name;
					ar.ReferenceField2 = this.ActiveReportView.ReportObject.Name;
					ar.AuditDate = DateTime.Now;

					if(oldLeftMargin != ActiveReportView.ReportOptions.LeftMargin)
					{
						ar.Details.Add(new AuditDetailItem(-1, "ReportMargins", "LeftMargin", "Left Margin", oldLeftMargin.ToString(), ActiveReportView.ReportOptions.LeftMargin.ToString(), AuditTypes.UpdateRecord));
					}

					if(oldRightMargin != ActiveReportView.ReportOptions.RightMargin)
					{
						ar.Details.Add(new AuditDetailItem(-1, "ReportMargins", "RightMargin", "Right Margin", oldRightMargin.ToString(), ActiveReportView.ReportOptions.RightMargin.ToString(), AuditTypes.UpdateRecord));
					}

					if(oldTopMargin != ActiveReportView.ReportOptions.TopMargin)
					{
						ar.Details.Add(new AuditDetailItem(-1, "ReportMargins", "TopMargin", "Top Margin", oldTopMargin.ToString(), ActiveReportView.ReportOptions.TopMargin.ToString(), AuditTypes.UpdateRecord));
					}

					if(oldBottomMargin != ActiveReportView.ReportOptions.BottomMargin)
					{
						ar.Details.Add(new AuditDetailItem(-1, "ReportMargins", "BottomMargin", "Bottom Margin", oldBottomMargin.ToString(), ActiveReportView.ReportOptions.BottomMargin.ToString(), AuditTypes.UpdateRecord));
					}


					AuditManager.InsertAuditRecord(ar, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
				}

				// Only a change in large-font use asks subscribers for a preview refresh; margin
				// changes are audited but not refreshed here.
				if(HadLargeFonts != ActiveReportView.ReportUsingLargeFonts
					|| WillHaveLargeFonts != ActiveReportView.ReportUsingLargeFonts)
				{
					if(RefreshReportPreview != null && ActiveReportView != null)
						RefreshReportPreview(ActiveReportView);
				}
			}
		}

		private void btnSpreadsheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            // Sets the combo position equal to the enum value. The link is visible only when
            // FillDestinationComboBox added the Spreadsheet item.
            comboDestination.SelectedIndex = (int)ReportDestination.Spreadsheet;

			if (ActiveReportView != null)
			{
				ActiveReportView.ReportOptions.ReportDestination = ReportDestination.Spreadsheet;
			}
		}
		#endregion

        #region Other RunReport Related Functions

        protected string GetCurrentTableIndex()
        {
            // Returns an empty string when the active report has no associated table view;
            // otherwise the helper fills the index by reference.
            TableView tv = GetAssociatedTableView();

            if (tv == null)
                return string.Empty;

            string index = string.Empty;
            string uniqueIndexHash = string.Empty;

            ApplicationStartup startup = ApplicationGlobal.MainForm.Startup;
            TableViewInformationHelper.GetTableInformationIndexNameAndValue(startup, null, tv.TableViewInformation.TableInformation,
                tv.TableViewInformation, ref index, ref uniqueIndexHash);            

            return index;
        }

        /// <summary>
        /// Subclasses override this to hide individual reports; it runs after the user-visibility
        /// check in OnCategorySelected.
        /// </summary>
        protected virtual bool IsReportVisible(ReportObject report)
        {
            return true;
        }
        #endregion

        protected virtual void OnLoadCategories(string defaultCategoryName)
        {
            // Categories not visible to the user are skipped unless hidden reports are shown
            // globally.
            comboCategory.Items.Clear();
            ReportCategory defCat = null;
            foreach (ReportCategory category in ApplicationGlobal.ReportManager.Categories.Values)
            {
                if (!category.VisibleToUser && !ApplicationGlobal.ShowHiddenReports)
                    continue;
                
                if (!string.IsNullOrEmpty(defaultCategoryName) && category.Name.Equals(defaultCategoryName, StringComparison.InvariantCultureIgnoreCase))
                    defCat = category;

                comboCategory.Items.Add(category);
            }

            // Without a case-insensitive match on the default name, the first listed category is
            // selected.
            if (defCat != null)
                comboCategory.SelectedItem = defCat;
            else
                comboCategory.SelectedIndex = 0;

            OnCategorySelected();
        }

        /// <summary>
        /// Called at the end of SetActiveReport, after subscribers to ActiveReportChanged have been
        /// notified.
        /// </summary>
        protected virtual void OnActiveReportChanged(MelveTor.Reporting.IReportView ActiveReportView)
        { }

        protected virtual void OnUpdateControlsWithCurrentReportSettings()
        {
            if (ActiveReportView == null || ActiveReportView.ReportOptions == null)
                return;

            // The list must be rebuilt before choosing an index, because the Spreadsheet item
            // depends on the current view.
            FillDestinationComboBox(); //Fill this with options that are available with the given report

            // A stored destination whose value is past the rebuilt list falls back to index 0. For
            // example, a stored value of 4 with only four items (0 to 3) selects index 0.
            if ((int)ActiveReportView.ReportOptions.ReportDestination >= comboDestination.Items.Count)
                comboDestination.SelectedIndex = 0;
            else
                comboDestination.SelectedIndex = (int)ActiveReportView.ReportOptions.ReportDestination;

            // Locked options keep their controls disabled so the stored destination and copies
            // cannot be edited.
            comboDestination.Enabled = !ActiveReportView.ReportOptions.ReportDestinationLocked;

            ntbCopies.Enabled = !ActiveReportView.ReportOptions.NumberOfCopiesLocked;

            UpdatePrinterAndCopiesControls();
        }

        protected virtual void OnCategorySelected()
        {
            comboReportName.Items.Clear();

            ReportCategory repCat = (ReportCategory)comboCategory.SelectedItem;
            
            // When a last-read time exists for the category, recently added reports are loaded
            // relative to it, and the time is then reset to now.
            if (ApplicationGlobal.ApplicationSettings != null && ApplicationGlobal.ApplicationSettings.DictReportCategoryLastReadTimes != null
                && ApplicationGlobal.ApplicationSettings.DictReportCategoryLastReadTimes.ContainsKey(repCat.Name))
            {
                repCat.LoadRecentlyAddedReports(ApplicationGlobal.ApplicationSettings.DictReportCategoryLastReadTimes[repCat.Name]);
                ApplicationGlobal.ApplicationSettings.DictReportCategoryLastReadTimes[repCat.Name] = DateTime.Now;
            }
            
            string selectedReport = null;
            // The report remembered for this category is looked up by name and matched
            // case-insensitively below.
            if (ApplicationGlobal.UserDatabaseSettings.LastReport.Contains(repCat.Name))
                selectedReport = (string)ApplicationGlobal.UserDatabaseSettings.LastReport[repCat.Name];

            ReportObject selectedReportObject = null;

            if (ApplicationGlobal.ApplicationConstants.AllowSeparationOfCustomReports)
            {
                Dictionary<string, ReportObject> builtInReportDictionary = new Dictionary<string,ReportObject>();
                Dictionary<string, ReportObject> customReportDictionary = new Dictionary<string,ReportObject>();
                List<string> builtInReportNames = new List<string>();
                List<string> customReportNames = new List<string>();

                foreach (ReportObject repObj in repCat.Reports)
                {
                    if (!ApplicationGlobal.ShowHiddenReports && !ShowDisabledReports && !repObj.IsVisible(ApplicationGlobal.UserApplicationSettings))
                        continue;
                
                    // Only non-system reports go to the custom group, and only when the user
                    // setting asks for separation.
                    if (repObj.Origin == ReportOrigin.System || !ApplicationGlobal.ApplicationConstants.AllowSeparationOfCustomReports || !ApplicationGlobal.UserApplicationSettings.SeparateCustomReports)
                    {
                        builtInReportDictionary[repObj.Name] = repObj;
                        builtInReportNames.Add(repObj.Name);
                    }
                    else
                    {
                        customReportDictionary[repObj.Name] = repObj;
                        customReportNames.Add(repObj.Name);
                    }
                }

                // Each group is sorted by name on its own, because the combo box's automatic
                // sorting is off in this mode.
                builtInReportNames.Sort();
                customReportNames.Sort();

                foreach(string reportName in builtInReportNames)
                {
                    ReportObject repObj = builtInReportDictionary[reportName];
                        
                    if (!IsReportVisible(repObj))
                        continue;

                    if (!string.IsNullOrEmpty(selectedReport) && repObj.Name.Equals(selectedReport, StringComparison.InvariantCultureIgnoreCase))
                        selectedReportObject = repObj;

                    comboReportName.Items.Add(repObj);

                    if (SetReportDirtyStatus != null)
                        SetReportDirtyStatus(repObj.Name, repCat.Name, true, true);
                }

                // The separator appears only when at least one custom report exists;
                // SetActiveReport and the commit handler ignore it.
                if(customReportNames.Count > 0)
                    comboReportName.Items.Add("------------------------------");

                foreach (string reportName in customReportNames)
                {
                    ReportObject repObj = customReportDictionary[reportName];

                    if (!IsReportVisible(repObj))
                        continue;

                    if (!string.IsNullOrEmpty(selectedReport) && repObj.Name.Equals(selectedReport, StringComparison.InvariantCultureIgnoreCase))
                        selectedReportObject = repObj;

                    comboReportName.Items.Add(repObj);

                    if (SetReportDirtyStatus != null)
                        SetReportDirtyStatus(repObj.Name, repCat.Name, true, true);
                }
            }
            else
            {
                foreach (ReportObject repObj in repCat.Reports)
                {
                    if (!ApplicationGlobal.ShowHiddenReports && !ShowDisabledReports && !repObj.IsVisible(ApplicationGlobal.UserApplicationSettings))
                        continue;
                
                    if (!IsReportVisible(repObj))
                        continue;

                    if (!string.IsNullOrEmpty(selectedReport) && repObj.Name.Equals(selectedReport, StringComparison.InvariantCultureIgnoreCase))
                        selectedReportObject = repObj;

                    comboReportName.Items.Add(repObj);

                    if (SetReportDirtyStatus != null)
                        SetReportDirtyStatus(repObj.Name, repCat.Name, true, true);
                }
            }


            // Selects the remembered report, else index 0, then activates it. If activation
            // throws, the catch tries a neighbouring item: index 1 when the first failed and more
            // exist, otherwise the next, otherwise the previous.
            try
            {
                if (selectedReportObject != null)
                    comboReportName.SelectedItem = selectedReportObject;
                else if (comboReportName.Items.Count > 0 && comboReportName.SelectedIndex != 0)
                    comboReportName.SelectedIndex = 0;

                if (comboReportName.SelectedItem != null)
                    SetActiveReport();
            }
            catch(Exception)
            {
                // For example, with three items and index 0 failing, index 1 is tried; with the
                // last of three failing, index 1 is tried.
                if(comboReportName.SelectedIndex == 0 && comboReportName.Items.Count > 1)
                    comboReportName.SelectedIndex = 1;
                else if(comboReportName.SelectedIndex + 1 < comboReportName.Items.Count)
                    comboReportName.SelectedIndex++;
                else if(comboReportName.SelectedIndex - 1 > 0)
                    comboReportName.SelectedIndex--;

                SetActiveReport();
            }
        }

        /// <summary>
        /// Lays out three rows in the outer table: report group at row 0, population group at row
        /// 1, and destination/copies/printer at row 2. btnProfileOptions shares
        /// buttonOptions_Click, so both options buttons behave the same.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.panelBottom = new LanbeLia.Controls.Common.BPanel();
            this.tableLayoutPanelBottom = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.labelCopies = new LanbeLia.Controls.Common.BLabel();
            this.btnPrinterSettings = new LanbeLia.Controls.Common.BButton();
            this.lbCurrentPrinter = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnMarginFonts = new LanbeLia.Controls.Common.BButton();
            this.panelSpreadsheet = new LanbeLia.Controls.Common.BPanel();
            this.pbSpreadSheet = new System.Windows.Forms.PictureBox();
            this.btnSpreadsheet = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.ntbCopies = new LanbeLia.Controls.Common.BNumberBox();
            this.comboDestination = new LanbeLia.Controls.Common.BComboBox();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.bPanel2 = new LanbeLia.Controls.Common.BPanel();
            this.panelStandardReport = new LanbeLia.Controls.Common.BPanel();
            this.tableLayoutPanelStandard = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.label7 = new LanbeLia.Controls.Common.BLabel();
            this.buttonOptions = new LanbeLia.Controls.Common.BButton();
            this.comboReportName = new LanbeLia.Controls.Common.BComboBox();
            this.comboCategory = new LanbeLia.Controls.Common.BComboBox();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.panelReportProfile = new LanbeLia.Controls.Common.BPanel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.rtProfileDisplayName = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnProfileOptions = new LanbeLia.Controls.Common.BButton();
            this.gpReportPopulation = new LanbeLia.Controls.GroupPanel();
            this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
            this.bPanel4 = new LanbeLia.Controls.Common.BPanel();
            this.panelReportPopulation = new LanbeLia.Controls.Common.BPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.panelSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.bPanel2.SuspendLayout();
            this.panelStandardReport.SuspendLayout();
            this.tableLayoutPanelStandard.SuspendLayout();
            this.panelReportProfile.SuspendLayout();
            this.gpReportPopulation.SuspendLayout();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gpReportPopulation, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(410, 216);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.AutoSize = true;
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelBottom.Controls.Add(this.tableLayoutPanelBottom);
            this.panelBottom.Location = new System.Drawing.Point(0, 137);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(410, 79);
            this.panelBottom.TabIndex = 1;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelBottom.AutoSize = true;
            this.tableLayoutPanelBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanelBottom.ColumnCount = 3;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBottom.Controls.Add(this.labelCopies, 0, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnPrinterSettings, 2, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.lbCurrentPrinter, 1, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.btnMarginFonts, 2, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.panelSpreadsheet, 2, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.bLabel2, 0, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.ntbCopies, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.comboDestination, 1, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(410, 79);
            this.tableLayoutPanelBottom.TabIndex = 9;
            // 
            // labelCopies
            // 
            this.labelCopies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCopies.AutoSize = true;
            this.labelCopies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelCopies.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCopies.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopies.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCopies.Location = new System.Drawing.Point(0, 37);
            this.labelCopies.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelCopies.Name = "labelCopies";
            this.labelCopies.Size = new System.Drawing.Size(96, 13);
            this.labelCopies.TabIndex = 3;
            this.labelCopies.Text = "Number of Copies:";
            this.labelCopies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPrinterSettings
            // 
            this.btnPrinterSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrinterSettings.AutoSize = true;
            this.btnPrinterSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPrinterSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrinterSettings.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPrinterSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrinterSettings.ForeColor = System.Drawing.Color.Black;
            this.btnPrinterSettings.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPrinterSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrinterSettings.ImageKey = "edit_16x16.bmp";
            this.btnPrinterSettings.Location = new System.Drawing.Point(306, 55);
            this.btnPrinterSettings.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.btnPrinterSettings.Name = "btnPrinterSettings";
            this.btnPrinterSettings.ReadOnly = false;
            this.btnPrinterSettings.Size = new System.Drawing.Size(103, 23);
            this.btnPrinterSettings.TabIndex = 8;
            this.btnPrinterSettings.Text = "Printer &Settings...";
            this.btnPrinterSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrinterSettings.UseVisualStyleBackColor = false;
            this.btnPrinterSettings.Click += new System.EventHandler(this.btnPrinterSettings_Click);
            // 
            // lbCurrentPrinter
            // 
            this.lbCurrentPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCurrentPrinter.AutoSize = true;
            this.lbCurrentPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentPrinter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentPrinter.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentPrinter.Location = new System.Drawing.Point(99, 62);
            this.lbCurrentPrinter.Margin = new System.Windows.Forms.Padding(3, 0, 0, 4);
            this.lbCurrentPrinter.Name = "lbCurrentPrinter";
            this.lbCurrentPrinter.Size = new System.Drawing.Size(180, 13);
            this.lbCurrentPrinter.TabIndex = 6;
            this.lbCurrentPrinter.Text = "Current Printer";
            this.lbCurrentPrinter.Underline = true;
            this.lbCurrentPrinter.UseMnemonic = false;
            // 
            // btnMarginFonts
            // 
            this.btnMarginFonts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarginFonts.AutoSize = true;
            this.btnMarginFonts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarginFonts.ForeColor = System.Drawing.Color.Black;
            this.btnMarginFonts.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarginFonts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarginFonts.ImageKey = "edit_16x16.bmp";
            this.btnMarginFonts.Location = new System.Drawing.Point(312, 30);
            this.btnMarginFonts.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.btnMarginFonts.Name = "btnMarginFonts";
            this.btnMarginFonts.ReadOnly = false;
            this.btnMarginFonts.Size = new System.Drawing.Size(97, 23);
            this.btnMarginFonts.TabIndex = 7;
            this.btnMarginFonts.Text = "&Margins/Fonts...";
            this.btnMarginFonts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarginFonts.UseVisualStyleBackColor = false;
            this.btnMarginFonts.Click += new System.EventHandler(this.btnMarginFonts_Click);
            // 
            // panelSpreadsheet
            // 
            this.panelSpreadsheet.AutoSize = true;
            this.panelSpreadsheet.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSpreadsheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelSpreadsheet.Controls.Add(this.pbSpreadSheet);
            this.panelSpreadsheet.Controls.Add(this.btnSpreadsheet);
            this.panelSpreadsheet.Location = new System.Drawing.Point(282, 3);
            this.panelSpreadsheet.Name = "panelSpreadsheet";
            this.panelSpreadsheet.Size = new System.Drawing.Size(125, 20);
            this.panelSpreadsheet.TabIndex = 2;
            // 
            // pbSpreadSheet
            // 
            this.pbSpreadSheet.Image = ((System.Drawing.Image)(Resource.excel));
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
            // bLabel2
            // 
            this.bLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(13, 62);
            this.bLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(83, 13);
            this.bLabel2.TabIndex = 5;
            this.bLabel2.Text = "Current Printer:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ntbCopies
            // 
            this.ntbCopies.BackColor = System.Drawing.SystemColors.Window;
            this.ntbCopies.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.Normal;
            this.ntbCopies.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ntbCopies.ForeColor = System.Drawing.Color.Blue;
            this.ntbCopies.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Integer;
            this.ntbCopies.Location = new System.Drawing.Point(99, 30);
            this.ntbCopies.Maximum = 999;
            this.ntbCopies.Minimum = 1;
            this.ntbCopies.Name = "ntbCopies";
            this.ntbCopies.Size = new System.Drawing.Size(63, 21);
            this.ntbCopies.TabIndex = 4;
            this.ntbCopies.Text = "0";
            this.ntbCopies.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbCopies.Value = 0;
            // 
            // comboDestination
            // 
            this.comboDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDestination.ForeColor = System.Drawing.Color.Green;
            this.comboDestination.FormattingEnabled = true;
            this.comboDestination.Items.AddRange(new object[] {
            "Screen",
            "Printer",
            "File",
            "Image"});
            this.comboDestination.Location = new System.Drawing.Point(99, 3);
            this.comboDestination.Name = "comboDestination";
            this.comboDestination.Size = new System.Drawing.Size(127, 21);
            this.comboDestination.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(31, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Destination:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupPanel2
            // 
            this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel2.AutoSize = true;
            this.groupPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupPanel2.ContentColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.Controls.Add(this.bPanel2);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Report";
            this.groupPanel2.Location = new System.Drawing.Point(3, 3);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(404, 81);
            this.groupPanel2.TabIndex = 0;
            // 
            // bPanel2
            // 
            this.bPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bPanel2.AutoSize = true;
            this.bPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bPanel2.BackColor = System.Drawing.Color.LightGray;
            this.bPanel2.Controls.Add(this.panelStandardReport);
            this.bPanel2.Controls.Add(this.panelReportProfile);
            this.bPanel2.Location = new System.Drawing.Point(3, 23);
            this.bPanel2.Name = "bPanel2";
            this.bPanel2.Size = new System.Drawing.Size(398, 58);
            this.bPanel2.TabIndex = 1;
            // 
            // panelStandardReport
            // 
            this.panelStandardReport.AutoSize = true;
            this.panelStandardReport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelStandardReport.BackColor = System.Drawing.Color.LightGray;
            this.panelStandardReport.Controls.Add(this.tableLayoutPanelStandard);
            this.panelStandardReport.Location = new System.Drawing.Point(0, 0);
            this.panelStandardReport.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panelStandardReport.Name = "panelStandardReport";
            this.panelStandardReport.Size = new System.Drawing.Size(398, 58);
            this.panelStandardReport.TabIndex = 0;
            // 
            // tableLayoutPanelStandard
            // 
            this.tableLayoutPanelStandard.AutoSize = true;
            this.tableLayoutPanelStandard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelStandard.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanelStandard.ColumnCount = 3;
            this.tableLayoutPanelStandard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStandard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelStandard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStandard.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanelStandard.Controls.Add(this.buttonOptions, 2, 1);
            this.tableLayoutPanelStandard.Controls.Add(this.comboReportName, 1, 1);
            this.tableLayoutPanelStandard.Controls.Add(this.comboCategory, 1, 0);
            this.tableLayoutPanelStandard.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelStandard.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelStandard.Name = "tableLayoutPanelStandard";
            this.tableLayoutPanelStandard.RowCount = 2;
            this.tableLayoutPanelStandard.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStandard.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStandard.Size = new System.Drawing.Size(395, 55);
            this.tableLayoutPanelStandard.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.LightGray;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(0, 4);
            this.label7.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Category:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOptions
            // 
            this.buttonOptions.AutoSize = true;
            this.buttonOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOptions.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonOptions.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOptions.ForeColor = System.Drawing.Color.Black;
            this.buttonOptions.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOptions.Location = new System.Drawing.Point(290, 30);
            this.buttonOptions.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.ReadOnly = false;
            this.buttonOptions.Size = new System.Drawing.Size(102, 23);
            this.buttonOptions.TabIndex = 5;
            this.buttonOptions.Text = "Report &Options...";
            this.buttonOptions.UseVisualStyleBackColor = false;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // comboReportName
            // 
            this.comboReportName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboReportName.DropDownHeight = 400;
            this.comboReportName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReportName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboReportName.ForeColor = System.Drawing.Color.Green;
            this.comboReportName.FormattingEnabled = true;
            this.comboReportName.IntegralHeight = false;
            this.comboReportName.Location = new System.Drawing.Point(59, 30);
            this.comboReportName.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.comboReportName.Name = "comboReportName";
            this.comboReportName.Size = new System.Drawing.Size(225, 21);
            this.comboReportName.Sorted = true;
            this.comboReportName.TabIndex = 3;
            this.comboReportName.SelectedIndexChanged += new System.EventHandler(this.comboReportName_SelectedIndexChanged);
            // 
            // comboCategory
            // 
            this.comboCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboCategory.DropDownHeight = 350;
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCategory.ForeColor = System.Drawing.Color.Green;
            this.comboCategory.FormattingEnabled = true;
            this.comboCategory.IntegralHeight = false;
            this.comboCategory.Location = new System.Drawing.Point(59, 3);
            this.comboCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new System.Drawing.Size(225, 21);
            this.comboCategory.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(18, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelReportProfile
            // 
            this.panelReportProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReportProfile.AutoSize = true;
            this.panelReportProfile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelReportProfile.BackColor = System.Drawing.Color.LightGray;
            this.panelReportProfile.Controls.Add(this.bLabel3);
            this.panelReportProfile.Controls.Add(this.rtProfileDisplayName);
            this.panelReportProfile.Controls.Add(this.btnProfileOptions);
            this.panelReportProfile.Location = new System.Drawing.Point(0, 0);
            this.panelReportProfile.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panelReportProfile.Name = "panelReportProfile";
            this.panelReportProfile.Size = new System.Drawing.Size(398, 24);
            this.panelReportProfile.TabIndex = 1;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(0, 4);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(38, 13);
            this.bLabel3.TabIndex = 1;
            this.bLabel3.Text = "Name:";
            // 
            // rtProfileDisplayName
            // 
            this.rtProfileDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtProfileDisplayName.AutoEllipsis = true;
            this.rtProfileDisplayName.BackColor = System.Drawing.Color.LightGray;
            this.rtProfileDisplayName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtProfileDisplayName.ForeColor = System.Drawing.Color.Navy;
            this.rtProfileDisplayName.Location = new System.Drawing.Point(44, 4);
            this.rtProfileDisplayName.Name = "rtProfileDisplayName";
            this.rtProfileDisplayName.Size = new System.Drawing.Size(229, 15);
            this.rtProfileDisplayName.TabIndex = 2;
            this.rtProfileDisplayName.Text = "rtProfileDisplayName";
            this.rtProfileDisplayName.UseMnemonic = false;
            // 
            // btnProfileOptions
            // 
            this.btnProfileOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProfileOptions.AutoSize = true;
            this.btnProfileOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnProfileOptions.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnProfileOptions.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnProfileOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProfileOptions.ForeColor = System.Drawing.Color.Black;
            this.btnProfileOptions.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnProfileOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProfileOptions.Location = new System.Drawing.Point(289, -1);
            this.btnProfileOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnProfileOptions.Name = "btnProfileOptions";
            this.btnProfileOptions.ReadOnly = false;
            this.btnProfileOptions.Size = new System.Drawing.Size(102, 23);
            this.btnProfileOptions.TabIndex = 6;
            this.btnProfileOptions.Text = "Report &Options...";
            this.btnProfileOptions.UseVisualStyleBackColor = false;
            this.btnProfileOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // gpReportPopulation
            // 
            this.gpReportPopulation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpReportPopulation.AutoSize = true;
            this.gpReportPopulation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gpReportPopulation.ContentColor = System.Drawing.SystemColors.Control;
            this.gpReportPopulation.Controls.Add(this.bPanel1);
            this.gpReportPopulation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpReportPopulation.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpReportPopulation.HeaderText = "Report Population";
            this.gpReportPopulation.Location = new System.Drawing.Point(3, 90);
            this.gpReportPopulation.Name = "gpReportPopulation";
            this.gpReportPopulation.Size = new System.Drawing.Size(404, 44);
            this.gpReportPopulation.TabIndex = 2;
            // 
            // bPanel1
            // 
            this.bPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bPanel1.AutoSize = true;
            this.bPanel1.BackColor = System.Drawing.Color.LightGray;
            this.bPanel1.Controls.Add(this.bPanel4);
            this.bPanel1.Controls.Add(this.panelReportPopulation);
            this.bPanel1.Location = new System.Drawing.Point(3, 21);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Size = new System.Drawing.Size(398, 20);
            this.bPanel1.TabIndex = 1;
            // 
            // bPanel4
            // 
            this.bPanel4.AutoSize = true;
            this.bPanel4.BackColor = System.Drawing.Color.LightGray;
            this.bPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel4.Location = new System.Drawing.Point(0, 0);
            this.bPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.bPanel4.Name = "bPanel4";
            this.bPanel4.Size = new System.Drawing.Size(398, 20);
            this.bPanel4.TabIndex = 0;
            // 
            // panelReportPopulation
            // 
            this.panelReportPopulation.AutoSize = true;
            this.panelReportPopulation.BackColor = System.Drawing.Color.LightGray;
            this.panelReportPopulation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelReportPopulation.Location = new System.Drawing.Point(0, 0);
            this.panelReportPopulation.Margin = new System.Windows.Forms.Padding(0);
            this.panelReportPopulation.Name = "panelReportPopulation";
            this.panelReportPopulation.Size = new System.Drawing.Size(398, 20);
            this.panelReportPopulation.TabIndex = 1;
            // 
            // ReportOptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ReportOptionsControl";
            this.Size = new System.Drawing.Size(410, 216);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.PerformLayout();
            this.panelSpreadsheet.ResumeLayout(false);
            this.panelSpreadsheet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.bPanel2.ResumeLayout(false);
            this.bPanel2.PerformLayout();
            this.panelStandardReport.ResumeLayout(false);
            this.panelStandardReport.PerformLayout();
            this.tableLayoutPanelStandard.ResumeLayout(false);
            this.tableLayoutPanelStandard.PerformLayout();
            this.panelReportProfile.ResumeLayout(false);
            this.panelReportProfile.PerformLayout();
            this.gpReportPopulation.ResumeLayout(false);
            this.gpReportPopulation.PerformLayout();
            this.bPanel1.ResumeLayout(false);
            this.bPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Releases designer components and drops the reference to the active view; disposing the
        /// view itself is done by SetActiveReportDeleted.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                _ActiveReportView = null;
            }

            base.Dispose(disposing);
        }
	}
}
