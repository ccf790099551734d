/*
 * Configures log4net from the application configuration file, then runs a single Windows service
 * whose remote address and port come from the unit settings file.
 */
using System.IO;
using System.ServiceProcess;
using log4net;
using log4net.Config;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Tools;

namespace Telsavel.DllUpdateWatcher
{
	static class Program
	{
		static void Main()
		{
			XmlConfigurator.ConfigureAndWatch(new FileInfo(System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
			var log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
			log4net.ThreadContext.Properties["app"] = "DllWatcher";
			if (log.IsInfoEnabled) log.Info("Starting Dll Watcher");

			ServiceBase.Run(new ServiceBase[] { MakeDllWatcherService() });
		}

		private static ServiceBase MakeDllWatcherService()
		{
			// The settings object is disposed once the watcher is built, so only the address and
			// port read below outlive this block.
			using (var unitSettings = new DotNetApplicationSettings())
			{
				var unitSettingsManager = new DotNetApplicationSettingsManager(unitSettings);
				var loadResult = unitSettingsManager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);
				// A failed load is only written to the event log, and construction goes on to read
				// the first remote site from the data set.
				if (!loadResult.Success)
				{
					ServiceTools.WriteToEventLog(new EventLogItem(loadResult, EventLogSource.EventViewer));
				}
				var remoteIpAddress = unitSettingsManager.DataSet.RemoteSite[0].IpAddress;
				// The watcher gets a port two above the configured one, e.g. 5000 becomes 5002.
				var port = unitSettingsManager.DataSet.RemoteSite[0].PortNumber + 2;

				return new RTDllWatcher(remoteIpAddress, port);
			}
		}
	}
}
