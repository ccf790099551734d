using System;
using System.IO;
using System.ServiceProcess;
using log4net.Config;
using MelveTor;
using Telsavel.Objects.Tools;

namespace Telsavel.ServerHost
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			XmlConfigurator.ConfigureAndWatch(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.xml")));
			// this is how this service switches what type of TELSAVELService it acts as
			var args = System.Environment.GetCommandLineArgs();
			ApplicationType? app = null;
			if (args != null)
			{
				foreach (var arg in args)
				{
					// Matching ignores case, and if the switch appears more than once the last one
					// wins; with no switch app stays null.
					if (arg.StartsWith("/Application=", System.StringComparison.OrdinalIgnoreCase))
					{
						app = arg.Substring("/Application=".Length).ToType<ApplicationType>();
					}
				}
			}

			ServiceBase[] ServicesToRun = new ServiceBase[]
			{
				new TelsavelServer(app),
			};
			ServiceBase.Run(ServicesToRun);
		}
	}
}
