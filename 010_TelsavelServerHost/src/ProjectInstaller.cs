/*
 * Installs or removes one instance of the Windows service, letting the installer's command-line
 * parameters rename it and choose which application type it runs as. OnBeforeInstall and
 * OnBeforeUninstall copy the servicename parameter onto the service installer before the base
 * steps run. OnBeforeInstall also builds the dependency list. Install then edits the service's
 * registry key after base.Install has created it, appending the /Application switch that
 * Program.Main reads and setting the start flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using MelveTor;
using Microsoft.Win32;
using Telsavel.Objects.Tools;

namespace Telsavel.ServerHost
{
	[RunInstaller(true)]
	public class ProjectInstaller
		: Installer
	{
		private System.ComponentModel.IContainer components = null;
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
		private System.ServiceProcess.ServiceInstaller serviceInstaller1;

		public ProjectInstaller()
		{
			InitializeComponent();
		}

		#region required overrides
		/// <summary>
		/// The servicename parameter must be passed again on uninstall; without it the default name
		/// from InitializeComponent is removed, not the renamed instance.
		/// </summary>
		protected override void OnBeforeUninstall(IDictionary savedState)
		{
			#region set the service name(s) from the command line
			// if "servicename" was set from the command line, then set the service name from it else don't change it (use InitializeComponent settings)
			if (Context.Parameters.ContainsKey("servicename"))
			{
				serviceInstaller1.DisplayName = Context.Parameters["servicename"];
				serviceInstaller1.ServiceName = Context.Parameters["servicename"];
			}
			#endregion

			base.OnBeforeUninstall(savedState);
		}

		public override void Install(IDictionary stateSaver)
		{
			// Runs first because the service's key under CurrentControlSet\Services exists only
			// after the base install has registered the service.
			base.Install(stateSaver);

			try
			{
				#region Add Application switch to Imagepath if it's there
				// Add any extra command line switches to the Imagepath for the service
				if (Context.Parameters.ContainsKey("applicationtype"))
				{
					string KeyName = "SYSTEM\\CurrentControlSet\\Services\\" + this.serviceInstaller1.ServiceName;

					using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(KeyName, true))
					{
						if (key != null)
						{
							// For example, applicationtype X turns the stored path into the same
							// path followed by " /Application=X", which Program.Main parses into
							// the ApplicationType given to TelsavelServer.
							var imagePath = key.GetValue("ImagePath").ToString() + " /Application=" + Context.Parameters["applicationtype"];
							key.SetValue("ImagePath", imagePath);
							key.Close();
						}
					}
				}
				#endregion

				#region set service dependencies
				string serviceKeyName = string.Format(@"System\CurrentControlSet\Services\{0}", serviceInstaller1.ServiceName);
				// In a service registry key, Start 2 means automatic start and DelayedAutostart 1
				// turns delayed automatic start on.
				const int serviceStartType = 2;
				const int serviceDelayedAutoStart = 1;
				using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(serviceKeyName, true))
				{
					regKey.SetValue("Start", serviceStartType);
					if (Environment.OSVersion.Version.Major >= 6)
					{
						//reset the flag for delayed service start for windows vista/7/server2008
						regKey.SetValue("DelayedAutostart", serviceDelayedAutoStart, RegistryValueKind.DWord);
					}
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Failures here only go to the console, so installation still completes, possibly
				// without the switch or the start flags.
				Console.WriteLine(string.Format("{0}:\n{1}", "An exception was thrown during service installation", ex.ToString()));
			}
		}
		protected override void OnBeforeInstall(IDictionary savedState)
		{
			#region set the service name(s) from the command line
			// if "servicename" was set from the command line, then set the service name from it else don't change it (use InitializeComponent settings)
			if (Context.Parameters.ContainsKey("servicename"))
			{
				serviceInstaller1.DisplayName = Context.Parameters["servicename"].ToType<string>();
				serviceInstaller1.ServiceName = Context.Parameters["servicename"].ToType<string>();
			}
			#endregion

			base.OnBeforeInstall(savedState);

			#region check for side-by-side TELSAVEL Service installations
			// Get all services on this computer
			var services = ServiceController.GetServices();
			var serviceList = new List<string>();

			// loop thru and check for the MSSQLSERVER Service
			foreach (var ctrl in services)
			{
				// Only running services are added: the default instance name or any name prefixed
				// MSSQL$.
				if (ctrl.ServiceName.Equals("MSSQLSERVER", StringComparison.InvariantCultureIgnoreCase) || ctrl.ServiceName.StartsWith("MSSQL$", StringComparison.InvariantCultureIgnoreCase))
				{
					if (ctrl.Status == ServiceControllerStatus.Running)
					{
						serviceList.Add(ctrl.ServiceName);
					}
				}
			}

			// The watcher service depends on neither name below, the None-type service depends on
			// the watcher only, and every other instance depends on both.
			if (serviceInstaller1.ServiceName != ServiceTools.GetDLLWatcherServiceName(true, true))
			{
				serviceList.Add(ServiceTools.GetDLLWatcherServiceName(true, true));

				var telsavelServiceName = ServiceTools.GetTelsavelServiceName(new ApplicationType?(MelveTor.ApplicationType.None), true, true);
				if (serviceInstaller1.ServiceName != telsavelServiceName)
				{
					serviceList.Add(telsavelServiceName);
				}
			}

			// Set here because base.Install, which runs after this method, is where the
			// ServiceInstaller writes the dependency list.
			serviceInstaller1.ServicesDependedOn = serviceList.ToArray();
			#endregion
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
			// 
			// serviceProcessInstaller1
			// 
			this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller1.Password = null;
			this.serviceProcessInstaller1.Username = null;
			// 
			// serviceInstaller1
			// 
			this.serviceInstaller1.Description = "Communicates with bsaonline.com to allow remote access of your data.";
			this.serviceInstaller1.DisplayName = "Realtime Data Service";
			this.serviceInstaller1.ServiceName = "Realtime Data Service";
			this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});

		}
	}
}
