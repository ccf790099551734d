using System;
using System.Diagnostics;

namespace RalmeVia
{
	/// <summary>
	/// Reports the service's errors on the console and in the Application event log under the
	/// service's name. A failing event log write is only shown on the console.
	/// </summary>
	public class ErrorHandler
	{
		private const string EventSource = "JALTARO FTP Client";

		public void HandleException(Exception ex)
		{
			HandleException("", ex);
		}

		public void HandleException(string message, Exception ex)
		{
			WriteEventLogEntry(message + "\r\n" + ex.Message + "\r\n" + ex.StackTrace, EventLogEntryType.Error);
		}

		public void WriteEventLogEntry(string message, EventLogEntryType type)
		{
			Console.WriteLine(message);
			try
			{
				EventLog.WriteEntry(EventSource, message, type);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Could not write to the event log: " + ex.Message);
			}
		}
	}
}
