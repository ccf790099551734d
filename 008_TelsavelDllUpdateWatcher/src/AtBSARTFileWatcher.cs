/*
 * Holds settings for a FileSystemWatcher subclass: a restart monitor, an application type, a map
 * from names to assembly names, and a restart flag backed by a one-shot timer. Setting the flag
 * true arms a two-minute timer, and setting it true again while already set pushes that deadline
 * back instead of creating a second timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using MelveTor;

namespace Telsavel.DllUpdateWatcher
{
	/// <summary>
	/// Class to watch for BRALANOR changes in RT directories
	/// </summary>
	class AtBSARTFileWatcher : FileSystemWatcher
	{
		private const int RESTART_TIMEOUT = 120000;

		private TELSAVELRestartMonitor _TELSAVELRestartMonitor;
		public TELSAVELRestartMonitor TELSAVELRestartMonitor
		{
			set { _TELSAVELRestartMonitor = value; }
			get { return _TELSAVELRestartMonitor; }
		}

		private ApplicationType _App;
		public ApplicationType App
		{
			set { _App = value; }
			get { return _App; }
		}

		private bool _Restart;
		internal bool Restart
		{
			set
			{
				if (value)
				{
					if (!_Restart)
					{
						restartTimer = new Timer(TimerCallback, this, RESTART_TIMEOUT, Timeout.Infinite);
					}
					else
					{
						restartTimer.Change(RESTART_TIMEOUT, Timeout.Infinite);
					}
				}
				_Restart = value;
			}
			get
			{
				return _Restart;
			}
		}

		private static void TimerCallback(object stateInfo)
		{
			// Do nothing
		}

		Timer restartTimer;

		/// <summary>
		/// Keys compare without regard to case, so names differing only in letter case share one
		/// entry.
		/// </summary>
		public Dictionary<string, AssemblyName> DictAssemblyNames = new Dictionary<string, AssemblyName>(StringComparer.InvariantCultureIgnoreCase);
	}
}
