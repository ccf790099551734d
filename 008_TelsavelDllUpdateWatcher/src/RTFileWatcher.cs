using System;
using System.Collections.Generic;
using System.IO;
using MelveTor;
using Telsavel.Objects.Tools;

namespace Telsavel.DllUpdateWatcher
{
	/// <summary>
	/// Class to watch for changes in specified directories.  Based 
	/// on System.IO.FileSystemWatcher with modifications.
	/// </summary>
	public class RTFileWatcher : FileSystemWatcher, INotifyRestartRequired
	{
		#region Events

		public event NotifyRestartRequired OnNotifyRestartRequired;

		#endregion

		#region Properties

		/// <summary>
		/// List of directories to watch
		/// </summary>
		public List<string> DirectoriesToWatch
		{
			get;
			private set;
		}

		private Dictionary<string, ApplicationType> _DictDirectoryToApplicationType = new Dictionary<string, ApplicationType>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Dictionary that matches the directory name to ApplicationType.
		/// </summary>
		public Dictionary<string, ApplicationType> DictDirectoryToApplicationType
		{
			get { return _DictDirectoryToApplicationType; }
			set
			{
				if (_DictDirectoryToApplicationType == value) return;

				_DictDirectoryToApplicationType = value;
			}
		}

		#endregion

		public RTFileWatcher(string dllLocation)
			: base(dllLocation)
		{
			this.DirectoriesToWatch = new List<string>();
			this.DirectoriesToWatch.Add(dllLocation);
			// DirectoryName is in the filter as well, but the Filter below still limits events to
			// names matching *.dll.
			this.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.DirectoryName;

			// Watch only for dll's
			this.Filter = "*.dll";

			// Only Changed and Created are subscribed; renames and deletes never signal a restart.
			this.Changed += new FileSystemEventHandler(this.BaseDLLFolderWatcherNotification);
			this.Created += new FileSystemEventHandler(this.BaseDLLFolderWatcherNotification);
			// Subdirectories are watched, but outside hosted mode RestartRequired only accepts
			// files directly inside a watched directory.
			this.IncludeSubdirectories = true;
			this.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Notify the main service that a dll in the RT Service folder has been 
		/// changed.  Thus, the service should restart to capture the new changes.
		/// </summary>
		private void SignalRestartRequired(FileSystemEventArgs e)
		{
			if (OnNotifyRestartRequired == null) return;

			ApplicationType? applicationType = null;

			// An exact match on the full path wins over a match on its containing directory; the
			// dictionary ignores case.
			if (this.DictDirectoryToApplicationType.ContainsKey(e.FullPath))
			{
				applicationType = this.DictDirectoryToApplicationType[e.FullPath];
			}
			else if (this.DictDirectoryToApplicationType.ContainsKey(System.IO.Path.GetDirectoryName(e.FullPath)))
			{
				applicationType = this.DictDirectoryToApplicationType[System.IO.Path.GetDirectoryName(e.FullPath)];
			}

			// Raised even when no application type matched, in which case the type is null.
			OnNotifyRestartRequired(e.FullPath, applicationType);
		}


		private void HandleNotification(FileSystemEventArgs e)
		{
			if (!this.RestartRequired(e))
				return;

			SignalRestartRequired(e);
		}

		private bool RestartRequired(FileSystemEventArgs e)
		{
			// Only manage created and changed events.  
			if (e.ChangeType != WatcherChangeTypes.Changed && e.ChangeType != WatcherChangeTypes.Created)
				return false;

			// In hosted mode every created or changed dll anywhere under the tree signals a
			// restart.
			if (ServiceTools.IsBralanorHosted) 
				return true;

			var changedFileDirectory = System.IO.Path.GetDirectoryName(e.FullPath) ?? "";
			if (string.IsNullOrEmpty(changedFileDirectory)) return false;
			// List.Contains compares with case, unlike the case-insensitive directory dictionary.
			return this.DirectoriesToWatch.Contains(changedFileDirectory);
		}

		private void BaseDLLFolderWatcherNotification(object sender, FileSystemEventArgs e)
		{
			this.HandleNotification(e);
		}
	}
}
