using System;
using System.IO;
using System.ServiceModel;
using MelveTor;
using Telsavel.Objects;

namespace Telsavel.ServiceController
{
	/// <summary>
	/// Control endpoint of the DLL watcher (net.tcp, port P+2). Every answer is a compressed web
	/// response buffer (success flag + data), as the real-time service's answers are.
	/// </summary>
	[ServiceContract]
	public interface ITelsavelServiceController
	{
		/// <summary>
		/// The DLL versions of one application's folders, or of all supported applications when
		/// none is given: a serialized DataSet.
		/// </summary>
		[OperationContract]
		Stream GetDllVersions(ApplicationType? applicationType);

		/// <summary>
		/// The services' event log entries since the given time: a serialized DataSet.
		/// </summary>
		[OperationContract]
		Stream GetEventLogEntries(DateTime startTime);

		/// <summary>
		/// Starts, stops, restarts or kills the real-time service of an application (none: the
		/// service that serves all applications).
		/// </summary>
		[OperationContract]
		Stream SetServiceStatus(ApplicationType? applicationType, StatusChangeType status);
	}
}
