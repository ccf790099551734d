/*
 * Polls the admin database once a minute for the newest DLL update recorded for one application
 * type. When that row's timestamp is later than the last one seen, it raises
 * OnNotifyRestartRequired with the row's file name. Polling starts in the constructor, and the
 * last-seen time starts at construction, so only rows updated afterwards trigger a notification.
 * Query or read failures are written to the event log, and the next tick tries again.
 */
using System;
using System.Data;
using System.Timers;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Tools;

namespace Telsavel.DllUpdateWatcher
{
	public class RTDatabaseWatcher : INotifyRestartRequired
	{
		public DateTime LastUpdateTime { get; private set; }
		public ApplicationType ApplicationType { get; private set; }
		public DatabaseConnectionInformation AdminDBInfo { get; private set; }

		public event NotifyRestartRequired OnNotifyRestartRequired;

		private Timer timer;

		public RTDatabaseWatcher(DatabaseConnectionInformation dbInfoAdmin, ApplicationType appType)
		{
			this.LastUpdateTime = DateTime.Now;
			this.AdminDBInfo = dbInfoAdmin;
			this.ApplicationType = appType;
			// System.Timers.Timer raises Elapsed on thread-pool threads, and AutoReset repeats it
			// every 60,000 ms.
			timer = new Timer(60 * 1000);
			timer.AutoReset = true;
			timer.Elapsed += timer_Elapsed;
			timer.Start();
		}

		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			var provider = LorreviaProviderFactory.GetProvider(AdminDBInfo.DBType);

			// Sorting on lastUpdateTime descending with TOP 1 keeps only the newest row for this
			// application.
			var strQuery = String.Format("SELECT TOP 1 {0} FROM DLLsForRealTimeService WHERE {1} ORDER BY {2} DESC",
				provider.DelimitColumns("lastUpdateTime", "fileName"),
				provider.DelimitEqual("Application",
				(int)this.ApplicationType),
				provider.DelimitColumns("lastUpdateTime"));

			try
			{
				DataRow row = DataTools.GetDataRow(this.AdminDBInfo, strQuery);

				if (row == null) return;

				DateTime lastUpdateTime = row["lastUpdateTime"].ToType<DateTime>();
				string fileName = row["fileName"].ToType<string>();

				// Equal or older timestamps are ignored, so the same newest row notifies at most
				// once.
				if (lastUpdateTime <= this.LastUpdateTime) return;

				this.LastUpdateTime = lastUpdateTime;

				if (OnNotifyRestartRequired != null)
				{
					OnNotifyRestartRequired(fileName, this.ApplicationType);
				}
			}
			catch (Exception ex)
			{
				ErrorCode err = new ErrorCode("Error checking last update time in database", ex);
				EventLogItem eli = new EventLogItem(err, EventLogSource.Database);

				ServiceTools.WriteToEventLog(eli);
			}
		}
	}
}
