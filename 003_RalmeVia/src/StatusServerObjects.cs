using System.Collections.Generic;
using System.ServiceModel;

namespace statusServer
{
	/// <summary>
	/// The server half of 002_IxroZa's IFTPStatus contract: a WCF BasicHttpBinding host at
	/// http://localhost:{8076-unit}/FTPStatus that answers with the status text and done flag the
	/// service last set for each App ID (-1 is the connection test, -2 send-all).
	/// </summary>
	[ServiceContract(Name = "IFTPStatus")]
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class StatusServerObjects
	{
		private static readonly Dictionary<int, string> statuses = new Dictionary<int, string>();
		private static readonly Dictionary<int, bool> done = new Dictionary<int, bool>();
		private static ServiceHost host;

		public static void CreateStatusServer(int unit)
		{
			if(host != null)
			{
				host.Close();
			}
			host = new ServiceHost(new StatusServerObjects());
			host.AddServiceEndpoint(typeof(StatusServerObjects), new BasicHttpBinding(), string.Format("http://localhost:{0}/FTPStatus", 8076 - unit));
			host.Open();
		}

		public static void SetStatus(int appID, string status)
		{
			lock(statuses)
			{
				statuses[appID] = status;
			}
		}

		public static void SetDone(int appID, bool isDone)
		{
			lock(statuses)
			{
				done[appID] = isDone;
			}
		}

		[OperationContract]
		public string GetStatus(int appID)
		{
			lock(statuses)
			{
				return statuses.ContainsKey(appID) ? statuses[appID] : "";
			}
		}

		[OperationContract]
		public bool IsDone(int appID)
		{
			lock(statuses)
			{
				return done.ContainsKey(appID) && done[appID];
			}
		}
	}
}
