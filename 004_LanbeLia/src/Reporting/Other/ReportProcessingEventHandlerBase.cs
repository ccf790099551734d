/*
 * Base handler for report processing events. Its virtual hooks do nothing by default, and
 * OnReportBeforePrint returns true, so subclasses override only what they need. It also drives a
 * report generator object through reflection. InitializeForReportProfiles stores the generator and
 * report-to-run objects. RunThroughReportGenerator then initializes the view and asks the handler
 * supplied by the report manager whether printing may go on. It sets the generator's ReportView
 * and the target's Report property, and finally invokes the generator's Run. Dispose only drops
 * the view reference.
 */
using System;
using System.Reflection;
using LanbeLia.Settings;
using static LanbeLia.Settings.ApplicationGlobal;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Other
{
	public class ReportProcessingEventHandlerBase : IReportProcessingEventHandlerBase
	{
		#region Ctor area
		public ReportProcessingEventHandlerBase(IReportView reportView)
		{
			_ReportView = reportView;
		}
		#endregion

		#region Public properties
		private bool _ReplaceReportViewIfNecessary;
		public bool ReplaceReportViewIfNecessary
		{
			get { return _ReplaceReportViewIfNecessary; }
			set
			{
				if (_ReplaceReportViewIfNecessary == value) return;
				_ReplaceReportViewIfNecessary = value;
			}
		}

		private bool? _ShowProgress;
		public bool? ShowProgress
		{
			get { return _ShowProgress; }
			set
			{
				if (_ShowProgress == value) return;
				_ShowProgress = value;
			}
		}

		private ReportDestination? _ReportDestination;
		public ReportDestination? ReportDestination
		{
			get { return _ReportDestination; }
			set
			{
				if (_ReportDestination == value) return;
				_ReportDestination = value;
			}
		}

		private IReportView _ReportView;
		public IReportView ReportView
		{
			get { return _ReportView; }
			// Only subclasses can swap the view; the guard compares references, not contents.
			protected set
			{
				if (_ReportView == value)
					return;

				_ReportView = value;
			}
		}


		public ReportOptionsBase ReportOptions
		{
			// Returns null once Dispose has cleared the view.
			get { return _ReportView == null ? null : _ReportView.ReportOptions; }
		}

		private object _ReportGeneratorObject;
		public object ReportGeneratorObject
		{
			get { return _ReportGeneratorObject; }
		}

		private object _ReportToRunObject;
		public object ReportToRunObject
		{
			get { return _ReportToRunObject; }
		}
		#endregion

		#region Public methods
		public void Dispose()
		{
			_ReportView = null;
		}

		public void RunThroughReportGenerator(IReportView reportView)
		{
			// Nothing happens until InitializeForReportProfiles has supplied a generator.
			if (ReportGeneratorObject == null)
				return;

			reportView.InitializeReport();

		    IReportProcessingEventHandlerBase reportProcessingEventHandler = ApplicationGlobal.ReportManager.GetReportProcessingEventHandler(reportView);
            if (reportProcessingEventHandler != null)
            {
            	// The negated result means true stops the run, so an OnReportBeforePrint of false
            	// cancels it. The handler is disposed right after that call either way.
            	bool onBeforePrintReturn = !reportProcessingEventHandler.OnReportBeforePrint();
            	reportProcessingEventHandler.Dispose();
                if (onBeforePrintReturn)
                    return;
            }

			Type runnableType = ReportGeneratorObject.GetType();
			// A missing ReportView property quietly ends the run without calling Run.
			PropertyInfo reportViewPropertyInfo = runnableType.GetProperty("ReportView");
			if (reportViewPropertyInfo == null)
				return;

			reportViewPropertyInfo.SetValue(ReportGeneratorObject, reportView, null);

			if (ReportToRunObject != null)
			{
				Type runnableType2 = ReportToRunObject.GetType();
				// The Report property receives the view itself. If the property is absent, the run
				// stops before Run is invoked.
				PropertyInfo reportViewPropertyInfoReportToRun = runnableType2.GetProperty("Report");
				if (reportViewPropertyInfoReportToRun == null)
					return;

				reportViewPropertyInfoReportToRun.SetValue(ReportToRunObject, reportView, null);
			}

			MethodInfo runMethod = runnableType.GetMethod("Run");
			if (runMethod == null)
				return;

			// Invoke passes no arguments, so Run must take none. Exceptions thrown inside Run
			// arrive wrapped in TargetInvocationException.
			runMethod.Invoke(ReportGeneratorObject, null);
		}

		public virtual void InitializeForReportProfiles(object reportGenerator, object reportToRunObject)
		{ _ReportToRunObject = reportToRunObject; _ReportGeneratorObject = reportGenerator; }

		public virtual bool OnReportBeforePrint()
		{ return true; }

		public virtual void OnReportAfterPrint()
		{ }

		public virtual void OnBeforeReportDataSetDisposed()
		{ }

		/// <summary>
		/// The ref parameter lets an override substitute a different view before the preview is
		/// shown.
		/// </summary>
		public virtual void OnReportBeforePreview(ref IReportView reportView)
		{ }

		public virtual void OnReportPreviewLinkClicked(ReportPreviewLinkClickedArgs args)
		{ }
		#endregion
	}
}
