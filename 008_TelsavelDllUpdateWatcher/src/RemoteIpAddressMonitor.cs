/*
 * Periodically asks an external lookup service for this machine's public IP address and reports
 * changes. Start runs one check immediately on the thread pool, then repeats it every four hours.
 * Each check compares the result with the last known address and raises RemoteIpAddressChanged.
 * When a previous address existed, it also files a support request through the CRM service naming
 * the registered units. The last known address sits in a volatile field because checks run on
 * timer and pool threads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using BRALANORCrmService = MelveTor.com.calledor.crm2016service;

namespace Telsavel.DllUpdateWatcher
{
	public class RemoteIpAddressMonitor : IDisposable
	{
		// The appSettings key IpLookupUrl points the lookup elsewhere, for example at this machine.
		private static readonly string IP_LOOKUP_URL = ConfigurationManager.AppSettings["IpLookupUrl"] ?? "http://myip.vendor.example";
		private readonly Timer _timer;
		/// <summary>
		/// A HashSet, so adding the same unit name twice lists it only once in the request.
		/// </summary>
		private readonly ICollection<string> _unitNames = new HashSet<string>();
		private bool _disposed;
		private volatile string _ipAddress;

		public RemoteIpAddressChangedEventHandler RemoteIpAddressChanged;

		public RemoteIpAddressMonitor(string ipAddress)
		{
			_ipAddress = ipAddress;
			// 4.0*60*60*1000 is 14,400,000 ms, which is four hours between checks.
			_timer = new Timer(4.0*60*60*1000);
			_timer.AutoReset = true;
			_timer.Elapsed += _timer_Elapsed;
		}

		public void AddUnit(string unitName)
		{
			_unitNames.Add(unitName);
		}

		public void Start()
		{
			// The first check runs right away instead of waiting out the first four-hour interval.
			Task.Run(() => _timer_Elapsed(null, null));
			_timer.Start();
		}

		public void Stop()
		{
			_timer.Stop();
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			// Repeated calls return early, so the timer is disposed only once.
			_disposed = true;
			_timer.Dispose();
		}

		private static string ValidateIpAddress(string ipAddress)
		{
			IPAddress address;
			// Returns the parsed address in IPAddress's own text form, or null when the text does
			// not parse.
			return !IPAddress.TryParse(ipAddress, out address) ? null : address.ToString();
		}

		private static async Task<string> GetIpAddress()
		{
			using (var client = new WebClient())
			{
				byte[] response;
				try
				{
					response = await client.DownloadDataTaskAsync(IP_LOOKUP_URL);
				}
				catch (WebException)
				{
					// A failed download counts as no answer, and the caller then skips the check
					// without touching the stored address.
					return null;
				}
				return response == null ? null : ValidateIpAddress(Encoding.ASCII.GetString(response));
			}
		}

		private static void NotifyIpAddressChanged(string oldIpAddress, string newIpAddress, IEnumerable<string> unitNames)
		{
			using (var serviceClient = new BRALANORCrmService.CustomerRequestService())
			{
				var request = new BRALANORCrmService.BralanorOnlineHelpRequest();
				request.FullName = "Dynamic TELSAVEL IP Address Change";
				request.Phone = "";
				request.Email = "telsavel@vendor.example";
				request.Description = $"Affected units: {string.Join(", ", unitNames)}{Environment.NewLine}{Environment.NewLine}IP Address has changed from {oldIpAddress} to {newIpAddress}{Environment.NewLine}{Environment.NewLine}";
				// The title names the unit when exactly one is registered; otherwise it says
				// Multiple Units, including when none are.
				request.Title = $"Dynamic TELSAVEL IP Address Changed - {(unitNames.Count() == 1 ? unitNames.First() : "Multiple Units")}";
				serviceClient.SubmitBralanorOnlineHelpRequest(request);
			}
		}

		/// <summary>
		/// Async void, so an exception thrown after the await that is not caught here ends the process.
		/// </summary>
		private async void _timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			var oldIpAddress = _ipAddress;
			var newIpAddress = await GetIpAddress();
			if (newIpAddress == null)
				return;
			// Addresses are compared as strings, so a constructor value written differently from
			// IPAddress.ToString output counts as a change on the first check.
			if (newIpAddress != oldIpAddress)
			{
				RemoteIpAddressChanged?.Invoke(this, new RemoteIpAddressChangedEventArgs(oldIpAddress, newIpAddress));
				// A null starting address means nothing was known yet, so the event is raised but
				// no support request is filed.
				if (oldIpAddress != null)
				{
					try
					{
						NotifyIpAddressChanged(oldIpAddress, newIpAddress, _unitNames);
					}
					catch (Exception)
					{
						// The support request service could not be reached or returned a fault.
					}
				}
			}
			// Reached only after a successful lookup, so a failed lookup keeps later checks
			// comparing against the last good address.
			_ipAddress = newIpAddress;
		}
	}

	/// <summary>
	/// Carries the previous and new address to RemoteIpAddressChanged handlers; the previous one is
	/// null when no address was known before.
	/// </summary>
	public class RemoteIpAddressChangedEventArgs : EventArgs
	{
		private readonly string _OldIpAddress;
		private readonly string _NewIpAddress;

		public string OldIpAddress => _OldIpAddress;
		public string NewIpAddress => _NewIpAddress;

		public RemoteIpAddressChangedEventArgs(string oldIpAddress, string newIpAddress)
		{
			_OldIpAddress = oldIpAddress;
			_NewIpAddress = newIpAddress;
		}
	}
}
