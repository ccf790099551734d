/*
 * Runs a list of database maintenance actions, in order, over one shared open connection as a
 * background process. Run starts from a successful error code, merges in what RunUtilities
 * returns, and then raises the completion event. The list stops at the first action after which
 * the combined result is no longer successful. Exceptions from opening the connection or running
 * an action become an error code instead of escaping.
 */
using System;
using System.Collections.Generic;
using static System.ExceptionExtensions;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Processes.Misc
{
	public class DBMaintenanceProcess : BProcess
	{
		private DatabaseConnectionInformation _DbInfo;
		private List<DbMaintenanceUtility> _UtilitiesToRun;
		private ErrorCode _ErrorCode;
		private string _ExceptionErrorMessage;
		private Exception _ProcessException;

		public ErrorCode ErrorCode
		{
			get { return _ErrorCode; }
		}

		public string ExceptionErrorMessage
		{
			get { return _ExceptionErrorMessage; }
		}

		public Exception ProcessException
		{
			get { return _ProcessException; }
			set
			{
				if (_ProcessException == value)
					return;

				_ProcessException = value;
			}
		}

		public DBMaintenanceProcess(DatabaseConnectionInformation dbInfo, List<DbMaintenanceUtility> utilitiesToRun)
		{
			_DbInfo = dbInfo;
			_UtilitiesToRun = utilitiesToRun;
		}

		public override void Run()
		{
			// Reset at the start of each run, so ErrorCode reflects only the latest run.
			_ErrorCode = new ErrorCode(true);

			Exception processException = null;

			try
			{
				ErrorCode rtnValue = RunUtilities();
				_ErrorCode.CombineErrorCode(rtnValue);
			}
			catch (Exception ex)
			{
				// RunUtilities catches its own exceptions, so this catch handles only exceptions
				// thrown elsewhere in the try block.
				processException = ex;
				_ExceptionErrorMessage = ex.Message;
				_ProcessException = ex;
			}

			//Signal the end of the process
			OnProcessCompleted(new ProcessCompletedEventArgs(null, processException, CancellationPending));
		}

		private ErrorCode RunUtilities()
		{
			ErrorCode result = new ErrorCode();

			try
			{
				using (LorreviaConnection sqlConn = new LorreviaConnection(_DbInfo))
				{
					sqlConn.Open();

					foreach (DbMaintenanceUtility utility in _UtilitiesToRun)
					{
						result.CombineErrorCode(utility.Action(sqlConn));

						// Stops at the first failure; the remaining utilities are not run.
						if (!result.Success)
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Replaces everything combined so far, so the returned code describes only the
				// exception.
				result = ex.CreateErrorCode();
			}

			return result;
		}
	}

	/// <summary>
	/// Pairs display text with a database action; ToString returns the text, so a list of utilities
	/// displays readable names.
	/// </summary>
	public class DbMaintenanceUtility
	{
		public string Text { get; set; }

		public DatabaseMaintenanceUtilityAction Action { get; set; }

		public DbMaintenanceUtility(string utilityText, DatabaseMaintenanceUtilityAction action)
		{
			Text = utilityText;
			Action = action;
		}
		public override string ToString()
		{
			return Text;
		}
	}
}
