using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;

namespace RalmeVia
{
	/// <summary>
	/// Installs RalmeVia.exe as the service of one unit, as 002 runs installutil when a unit is added
	/// or removed: /unit=4 /serviceName="JALTARO FTP Client - 4" /account=user. Without a service name
	/// it is unit 1's service, "JALTARO FTP Client".
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller
		: Installer
	{
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
		private System.ServiceProcess.ServiceInstaller serviceInstaller1;

		public ProjectInstaller()
		{
			InitializeComponent();
		}

		#region required overrides
		protected override void OnBeforeUninstall(IDictionary savedState)
		{
			SetServiceNameFromCommandLine();

			base.OnBeforeUninstall(savedState);
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);

			try
			{
				#region Add unit switch to Imagepath if it's there
				// The service is started with its unit: Main hands "/unit=N" to OnStart.
				if (Context.Parameters.ContainsKey("unit"))
				{
					string KeyName = "SYSTEM\\CurrentControlSet\\Services\\" + this.serviceInstaller1.ServiceName;

					using (var key = Registry.LocalMachine.OpenSubKey(KeyName, true))
					{
						if (key != null)
						{
							var imagePath = key.GetValue("ImagePath").ToString() + " /unit=" + Context.Parameters["unit"];
							key.SetValue("ImagePath", imagePath);
						}
					}
				}
				#endregion
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("{0}:\n{1}", "An exception was thrown during service installation", ex.ToString()));
			}
		}

		protected override void OnBeforeInstall(IDictionary savedState)
		{
			SetServiceNameFromCommandLine();

			// "user" asks for the account at install time; the names of ServiceAccount are taken.
			if (Context.Parameters.ContainsKey("account"))
			{
				serviceProcessInstaller1.Account = (ServiceAccount)Enum.Parse(typeof(ServiceAccount), Context.Parameters["account"], true);
			}

			base.OnBeforeInstall(savedState);
		}
		#endregion

		/// <summary>
		/// If "servicename" was set from the command line, the service is named from it, else the
		/// InitializeComponent settings stay.
		/// </summary>
		private void SetServiceNameFromCommandLine()
		{
			if (Context.Parameters.ContainsKey("servicename"))
			{
				serviceInstaller1.DisplayName = Context.Parameters["servicename"];
				serviceInstaller1.ServiceName = Context.Parameters["servicename"];
			}
		}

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
			this.serviceInstaller1.DisplayName = "JALTARO FTP Client";
			this.serviceInstaller1.ServiceName = "JALTARO FTP Client";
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
