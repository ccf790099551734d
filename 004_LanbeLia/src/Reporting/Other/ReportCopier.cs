/*
 * Copies a report as a background process. Run clears any previous exception and error state and
 * resets the cancellation flag. It then hands the parameters given at construction to the report
 * manager's CopyReport and merges the returned error code into its own. It raises the completion
 * event even when the copy throws. Callers read ErrorCode and ProcessException once the process
 * has completed.
 */
using System;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using static LanbeLia.Settings.ApplicationGlobal;
using MelveTor;
using MelveTor.Tools;

namespace LanbeLia.Reporting.Other
{
	public class ReportCopier : BProcess
	{
		#region Fields area
		private ReportCreationParameters reportCreationParameters;
		#endregion
		#region Ctor area
		public ReportCopier(ReportCreationParameters reportCreationParameters)
		{
			this.reportCreationParameters = reportCreationParameters;
		}
		#endregion

		#region Private and protected
		private ErrorCode _ErrorCode = new ErrorCode(true);
		public ErrorCode ErrorCode
		{
			get { return _ErrorCode; }
		}

		private Exception _ProcessException;
		public Exception ProcessException
		{
			get { return _ProcessException; }
		}

		public override void Run()
		{
			_ProcessException = null;
			// A fresh error code on each run keeps errors from an earlier run from leaking into
			// this one.
			_ErrorCode = new ErrorCode(true);
			CancellationPending = false;

			try
			{
				CopyReport();
			}
			catch (Exception err)
			{
                // The exception is kept and recorded as a failed error code rather than rethrown,
                // so the completion event below still fires.
                _ProcessException = err;
                _ErrorCode.CombineErrorCode(new ErrorCode(false, "Creating report copy failed with error: " + ExceptionTools.GetExceptionDetailsString(err, ApplicationGlobal.License)));
            }

	        // No result object is passed; the event carries only the caught exception, if any, and
	        // the cancellation flag.
	        OnProcessCompleted(new ProcessCompletedEventArgs(null, _ProcessException, CancellationPending));
		}

		private void CopyReport()
		{
			ErrorCode errorCode = ApplicationGlobal.ReportManager.CopyReport(reportCreationParameters);
			_ErrorCode.CombineErrorCode(errorCode);
		}
		#endregion
	}
}
