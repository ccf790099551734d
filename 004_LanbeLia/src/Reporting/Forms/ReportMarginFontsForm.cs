/*
 * Builds a dialog that links its margin boxes, font size radio buttons and alternate-margin
 * checkbox by property name to the ReportOptions of the given report view. It has no apply step:
 * Close only closes the form.
 */
using System;
using System.Windows.Forms;

using MelveTor.Reporting;
using LanbeLia.UserInterface;

namespace LanbeLia.Reporting.Forms
{
    public partial class ReportMarginFontsForm : LanbeLia.Dialog.Base.BRALANORForm
    {
      IReportView _ReportView;
      public IReportView ReportView
      {
	      get
	      {
		      return _ReportView;
	      }
      }

	    public ReportMarginFontsForm(MelveTor.Reporting.IReportView reportView)
	    {
		    InitializeComponent();

		     // The report view must be stored before SetupBindings runs, because SetupBindings
		     // reads ReportView.ReportOptions.
		     _ReportView = reportView;
        SetupBindings();
	    }

      // Bind the margin, font size and alternate margin controls to the report options
      private void SetupBindings()
      {
	      // The designer gave all three buttons the same string Value. These enum values replace
	      // it, and only rbNormalSize is passed to AddObjectLink.
	      rbNormalSize.Value = MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum.Normal;
	      rbLargeSize.Value = MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum.Large;
	      rbSmallSize.Value = MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum.Small;

        ControlTools.AddObjectLink(  rbNormalSize, "ReportFontSize", ReportView.ReportOptions );
        ControlTools.AddObjectLink(  ckAlternateMargins, "AlternateMargins", ReportView.ReportOptions  );
        
	      // Property names are plain strings, so renaming a ReportOptions property is not caught
	      // at compile time.
	      ControlTools.AddObjectLink(nbLeft, "LeftMargin", ReportView.ReportOptions);
	      ControlTools.AddObjectLink(nbTop, "TopMargin", ReportView.ReportOptions);
	      ControlTools.AddObjectLink(nbBottom, "BottomMargin", ReportView.ReportOptions);
	      ControlTools.AddObjectLink(nbRight, "RightMargin", ReportView.ReportOptions);
      }

      private void bButton1_Click(object sender, EventArgs e)
	    {
		    Close();
	    }
    }
}
