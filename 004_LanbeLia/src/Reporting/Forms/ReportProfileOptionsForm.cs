using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Reporting.Forms.Options;
using MelveTor.Reporting;
using MelveTor.Settings;
using LanbeLia.UserInterface;
using LanbeLia.Reporting.Controls;
using LanbeLia.Settings;

namespace LanbeLia.Reporting.Forms
{
   public partial class ReportProfileOptionsForm : BRALANORForm
   {
      string _ReportName;
      string _CategoryName;
      string _DisplayName;
      long _ReportProfileDetailId = -1;

      IReportOptionsControl _ReportOptionsControl;

      /// <summary>
      /// Report name of the report this options form is for
      /// </summary>
      public string ReportName
      {
         get { return _ReportName; }
      }

      /// <summary>
      /// Report category of the report this options form is for
      /// </summary>
      public string CategoryName
      {
         get { return _CategoryName; }
      }

      /// <summary>
      /// Display name of the report this options form is for.  Display name of '.'
      /// is interpreted by the reporting engine as being the categories root report.
      /// </summary>
      public string DisplayName
      {
         get { return _DisplayName; }
      }

      /// <summary>
      /// Returns the report profile detail id for the profile associated with the report.
      /// </summary>
      public long ReportProfileDetailId
      {
         get { return _ReportProfileDetailId; }
      }

      /// <summary>
      /// Options control showing report options.
      /// </summary>
      public IReportOptionsControl ReportOptionsControl
      {
         get { return _ReportOptionsControl; }
      }


	  private IReportView reportInstance = null;

      bool origEmailSetting;
      bool origExcelSetting;



      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="reportView">Report view</param>
      /// <param name="displayName">Report display name</param>
      /// <param name="reportProfileDetailId">Report profile detail id</param>
      public ReportProfileOptionsForm(IReportView reportView, string displayName, long reportProfileDetailId)
      {
         InitializeComponent();

		// Must be set before CreateOptionsControl runs, because that method picks the view-based
		// overload only when reportInstance is non-null. The name-based constructor leaves it
		// null.
		reportInstance = reportView;

         _ReportName = reportView.ReportName;
         _CategoryName = reportView.ReportCategory;
         _DisplayName = displayName;
         _ReportProfileDetailId = reportProfileDetailId;

         CreateOptionsControl();
         CloseOnEscapeKey = true;

         btnEmailAddresses.Click += new EventHandler(btnEmailAddresses_Click);
      }


      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="reportName">Report name</param>
      /// <param name="categoryName">Report category name</param>
      /// <param name="displayName">Report display name</param>
      /// <param name="reportProfileDetailId">Report profile detail id</param>
      public ReportProfileOptionsForm(string reportName, string categoryName, string displayName, long reportProfileDetailId)
      {
         InitializeComponent();

         _ReportName = reportName;
         _CategoryName = categoryName;
         _DisplayName = displayName;
         _ReportProfileDetailId = reportProfileDetailId;

         CreateOptionsControl();

         btnEmailAddresses.Click += new EventHandler(btnEmailAddresses_Click);
      }



      /// <summary>
      /// On form closing
      /// </summary>
      /// <param name="e">CancelEventArgs</param>
      protected override void OnClosing(CancelEventArgs e)
      {
         // Runs on every close path, including after btnClose has already saved. An error is shown
         // but the close is not cancelled.
         if (ReportOptionsControl.ActiveReportView != null)
         {
            if ((ReportOptionsControl.ActiveReportView.ReportOptions != null) &&
               ((origEmailSetting != ckEmailAfterRun.Checked) || (origExcelSetting != ckRunToSpreadsheet.Checked)))
            {
               ReportOptionsControl.ActiveReportView.ReportOptions.EmailReportProfileReportAfterRun = ckEmailAfterRun.Checked;
               ReportOptionsControl.ActiveReportView.ReportOptions.ReportProfileRunReportToExcel = ckRunToSpreadsheet.Checked;
            }
            try
            {
               BaseSettingsManager.Save(ReportOptionsControl.ActiveReportView.ReportOptions);
            }
            catch (Exception exception)
            {
               BMessageBoxWithDetails.ShowError("An error occurred while attempting to save the current report options.", exception);
            }
         }
         base.OnClosing(e);
      }


	  protected override void OnShown(EventArgs e)
	  {
		  base.OnShown(e);

		  // Pending messages are processed before focus moves to the options button.
		  Application.DoEvents();
		  ReportOptionsControl.OptionsButton.Focus();
		  ReportOptionsControl.OptionsButton.Select();

		  // Keeps the email-addresses button enabled only while "Email Report After Report Run" is
		  // checked.
		  btnEmailAddresses.DataBindings.Add("Enabled", ckEmailAfterRun, "Checked");

		  if ((ReportOptionsControl.ActiveReportView != null) && (ReportOptionsControl.ActiveReportView.ReportOptions != null))
		  {
			  ckEmailAfterRun.Checked = ReportOptionsControl.ActiveReportView.ReportOptions.EmailReportProfileReportAfterRun;
			  ckRunToSpreadsheet.Checked = ReportOptionsControl.ActiveReportView.ReportOptions.ReportProfileRunReportToExcel;

			  // The originals are captured before the spreadsheet override below. If the saved
			  // setting was true but the view cannot export to Excel, the checkbox ends up false,
			  // differs from the original, and Close writes false back.
			  origEmailSetting = ckEmailAfterRun.Checked;
			  origExcelSetting = ckRunToSpreadsheet.Checked;

			  // Views without IExcelReportExport get the option forced to false and the checkbox
			  // hidden, so it can never be re-enabled here.
			  if (!(ReportOptionsControl.ActiveReportView is IExcelReportExport))
			  {
				  // remove the option entirely
				  ReportOptionsControl.ActiveReportView.ReportOptions.ReportProfileRunReportToExcel = false;   
				  ckRunToSpreadsheet.Checked = ReportOptionsControl.ActiveReportView.ReportOptions.ReportProfileRunReportToExcel;   

				  ckRunToSpreadsheet.Visible = false;    
			  }
		  }
	  }



      /// <summary>
      /// On form load
      /// </summary>
      /// <param name="e">EventArgs</param>
      protected override void OnLoad(EventArgs e)
      {
         // Runs before base.OnLoad so Load handlers see the final height. The options control
         // already exists because the constructor created it.
         SetFormHeight();

         base.OnLoad(e);
      }

	  /// <summary>
	  /// Returns the lowest bottom edge among visible children, recursing into panels. It returns 0
	  /// when none are visible.
	  /// </summary>
	  private int GetControlActualHeight(Control control)
	  {
		  int height = 0;

		  foreach (Control childControl in control.Controls)
		  {
			  if (childControl.Visible)
			  {
				  // This control can possess child objects inside panels, so the height of the panel itself is not enough.
				  if (childControl is Panel)
				  {
					  // Pull the controls inside of the panel.
					  int tempHeight = GetControlActualHeight(childControl);
					  // Panels whose content measures 0 or 1 are ignored. Heights inside a panel
					  // are taken in that panel's own coordinates, and only a GroupPanel also
					  // counts its own bottom edge.
					  if (tempHeight > 1)
					  {
						  height = Math.Max(height, tempHeight);
						  if (childControl is GroupPanel)
						  {
							  height = Math.Max(height, childControl.Location.Y + childControl.Height);
						  }
					  }
				  }
				  else
				  {

					  height = Math.Max(height, childControl.Location.Y + childControl.Height);
				  }
			  }
		  }
		  return height;
	  }


      /// <summary>
      /// Sets the forms height based on the options control
      /// </summary>
      private void SetFormHeight()
      {
         int height;
         // Options controls that are not Controls cannot be measured, so a fixed height is used
         // instead.
         if (ReportOptionsControl is Control)
         {
            Control control = ReportOptionsControl as Control;
            
			height = GetControlActualHeight(control);
			// A 5 pixel gap, the email panel and a fixed 97 are added to the content height. For
			// example, 250 + 5 + 57 + 97 = 409.
			this.Height = height + 5 + panelEmailOptions.Height + 97;

         }
         else if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox)
         {
            Height = 325;
         }
         else
         {
            Height = 300;
         }
      }

      /// <summary>
      /// Handles the send emails button click.
      /// </summary>
      /// <param name="sender">Object raising event</param>
      /// <param name="e">EventArgs</param>
      private void btnEmailAddresses_Click(object sender, EventArgs e)
      {
         using (var form = new ReportProfileEmailAddresses(ReportOptionsControl.ActiveReportView))
         {
            form.ShowDialog();
         }
      }


      /// <summary>
      /// Creates the options control
      /// </summary>
      private void CreateOptionsControl()
      {
         // The configured type must implement IReportOptionsControl and derive from
         // BRALANORUserControl. Otherwise the cast or the Dock assignment throws.
         _ReportOptionsControl = (IReportOptionsControl)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.ReportOptionsControlType);

         (_ReportOptionsControl as BRALANORUserControl).Dock = DockStyle.Fill;

         // Clearing first ensures the panel hosts only this one options control.
         optionsPanel.Controls.Clear();

		 if (reportInstance == null)
		 {
			 ReportOptionsControl.SetActiveProfileReport(ReportName, CategoryName, DisplayName, ReportProfileDetailId);
		 }
		 else
		 {
			 // this overload takes the report view interface instead of the report names
			 ReportOptionsControl.SetActiveProfileReport(reportInstance, DisplayName, ReportProfileDetailId);
		 }


         optionsPanel.Controls.Add(_ReportOptionsControl as BRALANORUserControl);
      }


      private void btnMarginFonts_Click(object sender, EventArgs e)
      {

         bool origUsingLargeFonts = ReportOptionsControl.ActiveReportView.ReportUsingLargeFonts;
         
		 bool newUsingLargeFonts = ReportOptionsControl.ActiveReportView.ReportUsingLargeFonts;

		 using (var form = new ReportMarginFontsForm(ReportOptionsControl.ActiveReportView))
		 {
			 form.ShowDialog();
		 }
	  }

      /// <summary>
      /// Handles the close button.
      /// </summary>
      /// <param name="sender">Object sending event</param>
      /// <param name="e">Event arguments</param>
      private void btnClose_Click(object sender, EventArgs e)
      {
         if (ReportOptionsControl.ActiveReportView != null)
         {
            if (ReportOptionsControl.ActiveReportView.ReportOptions != null)
            {
               // The checkbox values are copied into the options here. Closing by Escape or the
               // title bar skips this step, and OnClosing copies them before saving the options.
               if ((origEmailSetting != ckEmailAfterRun.Checked) ||
                  (origExcelSetting != ckRunToSpreadsheet.Checked))
               {
                  ReportOptionsControl.ActiveReportView.ReportOptions.EmailReportProfileReportAfterRun = ckEmailAfterRun.Checked;
                  ReportOptionsControl.ActiveReportView.ReportOptions.ReportProfileRunReportToExcel = ckRunToSpreadsheet.Checked;
                  // A failed save here does not block Close(). OnClosing then saves again and
                  // reports any error.
                  try
                  {
                     BaseSettingsManager.Save(ReportOptionsControl.ActiveReportView.ReportOptions);
                  }
                  catch
                  {
                  }
               }
            }
         }
         Close();
      }
   }
}
