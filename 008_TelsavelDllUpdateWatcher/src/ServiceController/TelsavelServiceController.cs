using System;
using System.Data;
using System.IO;
using System.Text;
using MelveTor;
using MelveTor.Web;
using Telsavel.Objects;
using Telsavel.Objects.Tools;

namespace Telsavel.ServiceController
{
	/// <summary>
	/// The DLL watcher's control service: DLL versions, event log entries and service start/stop.
	/// </summary>
	public class TelsavelServiceController : ITelsavelServiceController
	{
		public Stream GetDllVersions(ApplicationType? applicationType)
		{
			var result = ServiceTools.GetDllVersionInformation(applicationType);
			// On failure the payload is the error text in ASCII, so any character outside ASCII
			// arrives as '?'; the success flag travels separately in the response buffer.
			if (!result.Success)
				return GetResultStream(false, Encoding.ASCII.GetBytes(result.ErrorCode.GetCombinedErrorString()));
			return GetResultStream(true, BaseWebTools.SerializeDataSetWithSchema(result.Result));
		}

		public Stream GetEventLogEntries(DateTime startTime)
		{
			// Any failure while reading the log or building the set is returned as a failed result
			// instead of being thrown to the caller.
			try
			{
				var dataSet = new DataSet();
				var table = dataSet.Tables.Add("EventLogEntries");
				table.Columns.Add("TimeGenerated", typeof(DateTime));
				table.Columns.Add("Source", typeof(string));
				table.Columns.Add("EntryType", typeof(string));
				table.Columns.Add("Message", typeof(string));
				foreach (var entry in ServiceTools.GetEventLogEntries(startTime))
					table.Rows.Add(entry.TimeGenerated, entry.Source, entry.EntryType.ToString(), entry.Message);
				return GetResultStream(true, BaseWebTools.SerializeDataSetWithSchema(dataSet));
			}
			catch (Exception ex)
			{
				return GetResultStream(false, Encoding.ASCII.GetBytes(new ErrorCode(ex).GetCombinedErrorString()));
			}
		}

		public Stream SetServiceStatus(ApplicationType? applicationType, StatusChangeType status)
		{
			ErrorCode result;
			try
			{
				result = new NORDEVEXServiceManager(NORDEVEXServiceType.TelsavelService, applicationType).SetStatus(status);
			}
			catch (Exception ex)
			{
				result = new ErrorCode(ex);
			}
			// The combined error text is sent whether or not the status change succeeded; only the
			// flag tells the two apart.
			return GetResultStream(result.Success, Encoding.ASCII.GetBytes(result.GetCombinedErrorString()));
		}

		private static Stream GetResultStream(bool success, byte[] resultBuffer)
		{
			// Every method answers through this helper, so all callers unpack the flag and the
			// payload the same way.
			return new MemoryStream(resultBuffer.BuildAndCompressWebResponseBuffer(success));
		}
	}
}
