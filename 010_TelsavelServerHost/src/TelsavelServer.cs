/*
 * Runs the service as a WCF host over net.tcp for one application type, or as the aggregator when
 * no type is given. ApplicationManager is created lazily, limited to this instance's
 * ApplicationType, and shared by settings loading, refresh commands and the service host. Starting
 * reads the endpoint from the first RemoteSite row of the loaded DataSet, shifts the port per
 * application type, loads a certificate from disk and opens the host; OnStop closes it. A refresh
 * custom command reloads the unit settings file into the same ApplicationManager.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using MelveTor;
using log4net;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.TelsavelServiceReference;
using Telsavel.Objects.Tools;
using Telsavel.Services;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Telsavel.ServerHost
{
	public class TelsavelServer
		: NORDEVEXServiceBase
	{
		#region fields
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private TelsavelServiceHost serviceHost;
		#endregion

		#region properties
		public ApplicationManager ApplicationManager
		{
			get
			{
				// Created on first use, from OnLoadSettings, OnStartWorker or a refresh;
				// LimitToApplicationType is copied from the base ApplicationType only at that
				// moment.
				if (this._ApplicationManager == null)
				{
					this._ApplicationManager = new ApplicationManager(ServiceTools.IsBralanorHosted);
					this._ApplicationManager.LimitToApplicationType = this.ApplicationType;
				}

				return this._ApplicationManager;
			}
		}
		private ApplicationManager _ApplicationManager;
		#endregion

		#region constructors
		/// <summary>
		/// The nullable type goes to the base class unchanged; the None fallback below only feeds
		/// the log4net thread property and the debug message.
		/// </summary>
		public TelsavelServer
			(ApplicationType? appType)
			: base(default(NORDEVEXServiceType), appType)
		{
			// otherwise, the below ApplicationType tests cause compiler warnings
			ApplicationType myAppType = MelveTor.ApplicationType.None;
			if (appType.HasValue) { myAppType = (ApplicationType)appType; }

			var strApplicationType = MelveTor.ApplicationTypeStrings.GetString(myAppType);
			if (strApplicationType == "None")
			{
				strApplicationType = "Aggregator"; // override None with Aggregator
			}
			log4net.ThreadContext.Properties["app"] = strApplicationType;
			if (log.IsDebugEnabled)
			{
				log.Debug(string.Format("TelsavelServer() Constructor for {0}", myAppType));
			}
		}
		#endregion

		#region methods
		#region protected methods
		protected override ErrorCode OnStartService()
		{
			return this.OnStartWorker();
		}
		protected override void OnCustomCommand(int command)
		{
			base.OnCustomCommand(command);

			if (command == ServiceTools.RefreshCommand)
			{

				// Settings are loaded into a fresh dataset first, so a file that fails to load
				// leaves the running ApplicationManager untouched and only writes an event log
				// entry.
				using (var ds = new DotNetApplicationSettings())
				{
					var result = new DotNetApplicationSettingsManager(ds).Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);
					if (!result.Success)
					{
						ServiceTools.WriteToEventLog(new EventLogItem(result));
					}
					else
					{
						// reload ApplicationManager
						try
						{
							// Reload works on the same ApplicationManager that was handed to the
							// service host, and the host is not reopened here.
							result = this.ApplicationManager.Reload(ds);
							if (!result.Success)
							{
								ServiceTools.WriteToEventLog(new EventLogItem(result));
							}
							else
							{
								ServiceTools.WriteToEventLog(new EventLogItem("Successfully refreshed settings on TELSAVEL Service."));
							}
						}
						catch (Exception exc)
						{
							ServiceTools.WriteToEventLog(new EventLogItem(new ErrorCode("An unexpected exception occurred while attempting to reload the unit settings.", exc)));
						}
					}
				}

				return;
			}
		}
		protected override void OnStop()
		{
			base.OnStop();

			// serviceHost stays null when startup returned before InitializeServiceHost, for
			// example with no address or no certificate.
			if (this.serviceHost != null)
			{
				this.serviceHost.Close();
			}
		}
		protected override ErrorCode OnLoadSettings(out ErrorCode warning)
		{
			return this.ApplicationManager.Load(this.DataSet, out warning);
		}
		#endregion

		#region public methods
		public ErrorCode Start()
		{
			ErrorCode warning = new ErrorCode();
			// A failed settings load does not stop startup: warnings are logged when warn logging
			// is on, the worker still runs, and both results are merged by CombineErrorCode.
			var response = this.LoadSettings(out warning);
			if (!response.Success)
			{
				if (log.IsWarnEnabled)
				{
					log.Warn(response.Message);
					if (!warning.Success)
					{
						log.Warn(warning.Message);
					}
				}

				return response.CombineErrorCode(this.OnStartWorker());
			}

			return this.OnStartWorker();
		}
		public string GetServerConnectionInfo()
		{
			string info = string.Empty;

			// Matches the row whose ApplicationId equals the integer value of this instance's
			// ApplicationType; with no match the result is an empty string.
			var setting = this.DataSet.ApplicationSettings.FirstOrDefault(c => c.ApplicationId == this.ApplicationType.ToType<int>());
			if (setting != null)
			{
				info = string.Format("(SVR: '{0}' DB: '{1}')", setting.DatabaseServer, setting.DatabaseName);
			}

			return info;
		}
		#endregion
		#region private worker methods
		private ErrorCode OnStartWorker()
		{
			// The test server name and port are fallbacks, replaced by the first RemoteSite row
			// when the DataSet has one; further rows are ignored.
			string serverName = TELSAVEL_CONSTANTS.TELSAVEL_TEST_SERVER_NAME;
			string port = TELSAVEL_CONSTANTS.TELSAVEL_TEST_SERVER_PORT;
			X509Certificate2 certificate = null;

			if (this.DataSet != null && this.DataSet.RemoteSite.Count > 0)
			{
				serverName = this.DataSet.RemoteSite[0].IpAddress;
				port = this.DataSet.RemoteSite[0].PortNumber.ToString();
			}

			if (serverName.IsNullOrEmpty() || port.IsNullOrEmpty())
			{
				string err = "Please enter a valid Port Number and IP Address under the Global Site Settings tab for the Real Time Service.  The service cannot start without this information.";
				if (log.IsFatalEnabled) { log.Fatal(err); }
				return new ErrorCode(false, err);
			}

			/// Applications hosted on the same machine with the TELSAVEL Service, using Bridge, and sharing Remote Site using same Port Number cannot connect to TELSAVEL
			/// This fix makes every application type hosted on the same machine to use a unique port number, even sharing the same remote site
			if (this.ApplicationManager.LimitToApplicationType != null)
			{
				if ((ApplicationType)this.ApplicationManager.LimitToApplicationType != MelveTor.ApplicationType.None)
				{
					const int aggregatorPort = 2;
					// Worked example: a site port of 9000 and an application type with integer
					// value 3 give 9000 + 3 + 2 = 9005; with no type or None the port stays 9000.
					port = (port.ToType<int>() + this.ApplicationManager.LimitToApplicationType.ToType<int>() + aggregatorPort).ToString();
				}
			}

			// TELSAVEL_Client.pfx is expected in the same folder as the unit settings file.
			var x509CertificatePath = Path.Combine(Path.GetDirectoryName(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE), "TELSAVEL_Client.pfx");
			certificate = this.LoadCertificateFromFile(x509CertificatePath);
			if (certificate == null)
			{
				var err = string.Format("Unabled to load certificate '{0}'", x509CertificatePath);
				if (log.IsFatalEnabled) { log.Fatal(err); }
				return new ErrorCode(false, err);
			}

			this.InitializeServiceHost(serverName, port, certificate);
			return new ErrorCode();
		}
		private X509Certificate2 LoadCertificateFromFile(string certificateFileName)
		{
			if (!File.Exists(certificateFileName))
			{
				return null;
			}

			// Opened with an empty password and MachineKeySet, so the private key is placed in the
			// machine key store instead of a user profile.
			return new X509Certificate2(certificateFileName, string.Empty, X509KeyStorageFlags.MachineKeySet);
		}
		private void InitializeServiceHost(string serverName, string port, X509Certificate2 certificate)
		{
			this.serviceHost = new TelsavelServiceHost(this.ApplicationManager, typeof(TelsavelService));

			// This serive has SSL/TLS client authentication
			// Note, need to set the client ValidationMode to Validation off for TELSAVEL client to send/receive
			serviceHost.Credentials.ServiceCertificate.Certificate = certificate;
			serviceHost.Credentials.ClientCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.None;

			// create the binding
			var binding = new NetTcpBinding(SecurityMode.Message);
			// Size and connection limits are raised to int.MaxValue so large messages are not
			// refused by quota checks.
			binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
			binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
			binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
			binding.ReaderQuotas.MaxDepth = 32; // cannot be zero or negative value
			binding.MaxReceivedMessageSize = int.MaxValue;
			binding.MaxBufferSize = int.MaxValue;
			binding.MaxConnections = int.MaxValue;
			binding.MaxBufferPoolSize = int.MaxValue;
			binding.ListenBacklog = int.MaxValue;
			binding.TransferMode = TransferMode.StreamedResponse; // important for large transfers

			if (certificate == null)
			{
				// Use no security
				binding.Security.Mode = SecurityMode.None;
				binding.Security.Message.ClientCredentialType = MessageCredentialType.None;
				binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
			}
			else
			{
				// Use SSL
				binding.Security.Mode = SecurityMode.Transport;
				binding.Security.Message.ClientCredentialType = MessageCredentialType.None;
				// Transport security replaces the Message mode the binding was created with, and
				// clients authenticate with a certificate at the TCP level.
				binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Certificate;
			}

			// Since this is a self-hosted service, you can add the service endpoints programmatically.
			var endpoint = serviceHost.AddServiceEndpoint(typeof(ITelsavelService), binding, string.Format("net.tcp://{0}:{1}", serverName, port));

			// This code is needed if the service certificate does not have the domain. Without it, the service will fail with exception about the endpoint identity.
			System.ServiceModel.EndpointAddress endpointAddress = null;
			if ((certificate != null) && (serviceHost.Credentials.ServiceCertificate.Certificate != null))
			{
				// The DNS identity is the certificate subject with "CN=" removed, so "CN=server01"
				// becomes "server01".
				endpointAddress = new System.ServiceModel.EndpointAddress(
					new Uri(string.Format("net.tcp://{0}:{1}", serverName, port)),
					System.ServiceModel.EndpointIdentity.CreateDnsIdentity(serviceHost.Credentials.ServiceCertificate.Certificate.SubjectName.Name.Replace("CN=", "")));
			}
			else
			{
				endpointAddress = new System.ServiceModel.EndpointAddress(new Uri(string.Format("net.tcp://{0}:{1}", serverName, port)));
			}

			// Now use it for the endpoint address
			endpoint.Address = endpointAddress;

			// turn on fault exceptions
			var serviceDebug = serviceHost.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>();

			// if not found - add a behavior that will include exceptions in fault messages
			if (serviceDebug == null)
			{
				// Either way, fault messages sent to clients carry exception details.
				serviceHost.Description.Behaviors.Add(new System.ServiceModel.Description.ServiceDebugBehavior() { IncludeExceptionDetailInFaults = true });
			}
			else
			{
				// make sure setting is turned ON
				if (!serviceDebug.IncludeExceptionDetailInFaults)
				{
					serviceDebug.IncludeExceptionDetailInFaults = true;
				}
			}

			// the service can now be accessed.
			serviceHost.Open();
		}
		#endregion
		#endregion
		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
