/*
 * Refreshes activity logs for the current application database and for the other linked databases
 * in its shared database group. It does this once on Start and then on every tick of an hourly UI
 * timer. Each refresh gathers the connection information on the calling thread and hands the list
 * to a BackgroundWorker, which runs an ActivityLogger update for each database in turn. Stop halts
 * only the timer, and Dispose stops and releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data;
using MelveTor.DataBase;
using MelveTor.DataSets;

namespace LanbeLia.Database
{
  public class ActivityLogManager : IDisposable
  {
    /// <summary>
    /// Sixty minutes; the constructor turns this into 60 * 60 * 1000 = 3,600,000 ms.
    /// </summary>
    const int INTERVAL_MINUTES = 60; // Specifies interval for update activity logs.

    /// <summary>
    /// A Windows Forms timer raises Tick on the thread that runs its message loop, so the gathering
    /// step runs there and only the updates move to a background thread.
    /// </summary>
    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

    public ActivityLogManager()
    {
      timer.Interval = INTERVAL_MINUTES * 60 * 1000; // Converts minutes into milliseconds

      timer.Tick += new System.EventHandler(timer_Tick);
    }

    public void Start()
    {
      // Runs one refresh right away so the first update does not wait a full interval.
      UpdateActivityLogsAsync();
      timer.Start();
    }

    public void Stop()
    {
      timer.Stop();
    }

    /// <summary>
    /// Updates all application database activity logs asymchronously. 
    /// </summary>
    public void UpdateActivityLogsAsync()
    {
      var connInfoList = new List<DatabaseConnectionInformation>();

      // Any exception while gathering empties the list, including a null settings object reached
      // inside the loop, so no worker is started for that round.
      try
      {
        //Add the current db connection info.
        if(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings != null)
        {
          connInfoList.Add(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation);
        }

        //Make sure the shared database groups are loaded.
        if (LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.IsSharedDBGroupLoaded() == false)
        {
          LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo);
        }

        //Add the linked databases in the current shared database group.
        SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] dbDetailsRows = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo);
        foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in dbDetailsRows)
        {
          ApplicationType appType = (ApplicationType)row.application;
          // Skips the current application's own type, which was added above, and any type not
          // linked to this program.
          if (LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.ApplicationType != appType && LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(appType))
          {
            DatabaseConnectionInformation dbInfo = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(appType, row.SharedDatabaseGroupsRow).DbConnectionInfo;
            connInfoList.Add(dbInfo);
          }
        }
      }
      catch { connInfoList.Clear(); }

      // Each call starts its own worker, independent of any worker still running from an earlier
      // tick.
      if (connInfoList.Count > 0)
      {
        //Create the background worker.
        BackgroundWorker worker = new BackgroundWorker();
        worker.DoWork += new DoWorkEventHandler(worker_DoWork);
        worker.RunWorkerAsync(connInfoList);
      }
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      UpdateActivityLogsAsync();
    }

    private void worker_DoWork(object sender, DoWorkEventArgs e)
    {
      List<DatabaseConnectionInformation> dbInfoList = (List<DatabaseConnectionInformation>)e.Argument;

      // Databases are updated one after another on the same worker thread, in list order, with the
      // current database first.
      foreach (DatabaseConnectionInformation dbInfo in dbInfoList)
      {
        ActivityLogger updater = new ActivityLogger(dbInfo);
        updater.Update();
      }
    }

    public void Dispose()
    {
      if (timer != null)
      {
        timer.Stop();
        timer.Dispose();
        timer = null;
      }
    }
  }
}
