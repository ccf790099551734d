/*
 * Restarts a service through a NORDEVEXServiceManager in two cases: when callers request it, or
 * when the service stays in a pending state too long. Callers set Restart and LastDllUpdate, and a
 * one-second timer restarts the running service once 30 seconds have passed since LastDllUpdate. A
 * ten-second timer counts consecutive pending-state checks and forces a restart after more than
 * 11. Both timers start in the constructor. The restarting flag, guarded by lock(this), keeps
 * restarts from overlapping.
 */
using MelveTor;
using Telsavel.Objects;
using Telsavel.Objects.Tools;
using log4net;
using System;
using System.Diagnostics;
using System.Timers;

namespace Telsavel.DllUpdateWatcher
{
  public class TELSAVELRestartMonitor
  {
    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    private bool _Restart;
    private NORDEVEXServiceManager _ServiceManager;
    /// <summary>
    /// Set while a restart runs. It is read and written only under lock(this), so a second timer
    /// callback returns instead of starting another restart.
    /// </summary>
    private bool restarting;
    /// <summary>
    /// Number of consecutive ten-second checks that found the service start-pending or
    /// stop-pending. It is reset to zero on any other status and after a forced restart.
    /// </summary>
    private int stuckCount;
    private string _DllPath = string.Empty;
    private Timer checkForRestartTimer = new Timer();
    private Timer checkForStuckServiceTimer = new Timer();

    public System.Nullable<ApplicationType> ApplicationType { get; private set; }

    /// <summary>
    /// MinValue makes the 30-second wait count as already elapsed until a caller sets a later time.
    /// </summary>
    public DateTime LastDllUpdate { get; set; } = DateTime.MinValue;

    public bool Restart
    {
      get => this._Restart;
      set => this._Restart = value;
    }

    public string DllPath
    {
      get => this._DllPath;
      set
      {
        if (this._DllPath == value)
          return;
        this._DllPath = value;
      }
    }

    public NORDEVEXServiceManager ServiceManager
    {
      get
      {
        if (this._ServiceManager == null)
        {
          this._ServiceManager = new NORDEVEXServiceManager(NORDEVEXServiceType.RCR, this.ApplicationType);
          // Without an application this watches the single service; multiple-service mode installs
          // the aggregator in its place.
          if (!this.ApplicationType.HasValue && !this._ServiceManager.IsInstalled)
            this._ServiceManager = new NORDEVEXServiceManager(NORDEVEXServiceType.RCR, MelveTor.ApplicationType.None);
        }
        return this._ServiceManager;
      }
    }

    public TELSAVELRestartMonitor(System.Nullable<ApplicationType> appType)
    {
      this.ApplicationType = appType;
      // System.Timers.Timer intervals are in milliseconds, and Elapsed runs on thread-pool
      // threads, which is why RestartService locks.
      this.checkForRestartTimer.Interval = 1000.0;
      this.checkForRestartTimer.Elapsed += new ElapsedEventHandler(this.checkForRestartTimer_Elapsed);
      this.checkForStuckServiceTimer.Interval = 10000.0;
      this.checkForStuckServiceTimer.Elapsed += new ElapsedEventHandler(this.checkForStuckServiceTimer_Elapsed);
      this.StartTimers();
    }

    private void checkForStuckServiceTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      // A pending file-triggered restart takes priority while the service is running, so stuck
      // counting waits until it has run.
      if (this._Restart && this.ServiceManager.IsInstalled && this.ServiceManager.ServiceStatus == System.ServiceProcess.ServiceControllerStatus.Running)
        return;
      // Both timers stop while this check and any forced restart run, so neither callback fires
      // meanwhile. The finally block starts them again on every return path.
      this.StopTimers();
      try
      {
        if (!this.ServiceManager.IsInstalled)
          return;
        if (this.ServiceManager.ServiceStatus != System.ServiceProcess.ServiceControllerStatus.StartPending && this.ServiceManager.ServiceStatus != System.ServiceProcess.ServiceControllerStatus.StopPending)
        {
          this.stuckCount = 0;
        }
        else
        {
          ++this.stuckCount;
          // Counts 1 through 11 return, so the twelfth consecutive pending check, about two
          // minutes at ten-second intervals, forces the restart.
          if (this.stuckCount <= 11)
            return;
          this.RestartService(true);
          this.stuckCount = 0;
        }
      }
      finally
      {
        this.StartTimers();
      }
    }

    private void checkForRestartTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      // If LastDllUpdate was set at time T, every tick before T+30s returns. Moving LastDllUpdate
      // later keeps postponing the restart.
      if (!this._Restart || (DateTime.Now - this.LastDllUpdate).TotalSeconds < 30.0)
        return;
      this.RestartService();
    }

    private void StopTimers()
    {
      this.checkForRestartTimer.Stop();
      this.checkForStuckServiceTimer.Stop();
    }

    private void StartTimers()
    {
      this.checkForRestartTimer.Start();
      this.checkForStuckServiceTimer.Start();
    }

    private void RestartService() => this.RestartService(false);

    private void RestartService(bool restartingStuckService)
    {
      // Ordinary restarts act only on a Running service, while a stuck restart proceeds from a
      // pending state.
      if (!restartingStuckService && this.ServiceManager.ServiceStatus != System.ServiceProcess.ServiceControllerStatus.Running)
        return;
      lock (this)
      {
        // Checked again inside the lock because both timer callbacks can arrive here together.
        // Clearing Restart stops the one-second timer from triggering again for the same update.
        if (!this.Restart && !restartingStuckService || this.restarting)
          return;
        this.restarting = true;
        this.Restart = false;
      }
      string reason = string.Format("an updated file/folder detected: {0}", this.DllPath);
      if (restartingStuckService)
        reason = "service being stuck in a pending state.";
      string message = string.Format("Attempting service restart for '{0}' due to {1}", this.ServiceManager.ServiceName, reason);
      if (restartingStuckService && TELSAVELRestartMonitor.log.IsWarnEnabled)
        TELSAVELRestartMonitor.log.Warn(message);
      else if (!restartingStuckService && TELSAVELRestartMonitor.log.IsInfoEnabled)
        TELSAVELRestartMonitor.log.Info(message);
      ServiceTools.WriteToEventLog(new EventLogItem(message, EventLogEntryType.Information, EventLogSource.Application, new System.Nullable<ApplicationType>()));
      // Failure is reported through the returned ErrorCode and logged as a warning and an
      // event-log error. Restart stays false, so only the stuck check can try again.
      ErrorCode errorCode = this.ServiceManager.SetStatus(StatusChangeType.Restart);
      if (!errorCode.Success)
      {
        message = string.Format("Could not restart Service '{0}' Error: {1}", this.ServiceManager.ServiceName, errorCode.GetCombinedErrorString());
        if (TELSAVELRestartMonitor.log.IsWarnEnabled)
          TELSAVELRestartMonitor.log.Warn(message);
        ServiceTools.WriteToEventLog(new EventLogItem(message, EventLogEntryType.Error, EventLogSource.Application, new System.Nullable<ApplicationType>()));
      }
      // Cleared under the same lock that set it, which lets later callbacks restart again.
      lock (this)
        this.restarting = false;
    }
  }
}
