/*
 * Shows a marquee while it tests a database connection on a background worker, then reports the
 * result through Success and closes itself. The worker reads either the admin or the regular
 * connection details from ApplicationGlobal.DatabaseSettings and opens and closes a connection
 * with a short timeout. If that throws, CheckForSqlExpress appends the default SQL instance name
 * to the stored server name and retries. If the retry fails, it cuts the name back at its first
 * backslash. Because these global settings are changed in place, a finished test can leave the
 * server name rewritten. The completion handler keeps the form up for about one second at minimum.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Database
{
	public class DatabaseConnectionTestForm : BRALANORForm
	{
		/// <summary>
		/// Written only in the completion handler, so it stays false until the worker finishes.
		/// </summary>
		bool _Success = false;
		public bool Success
		{
			get { return _Success; }
		}

		private bool isAdminDatabase;

		Stopwatch stopWatch;

		private IContainer components;
		private LanbeLia.Controls.Common.MarqueeProgress marqueeProgress1;

		public DatabaseConnectionTestForm(bool isAdminDatabase)
		{
			InitializeComponent();

			stopWatch = new Stopwatch();
			// Started here, so the minimum display time counts from construction, not from when
			// the form appears.
			stopWatch.Start();

			this.isAdminDatabase = isAdminDatabase;

			if (isAdminDatabase)
				marqueeProgress1.ProgressText = "Testing User Database Connection... please wait...";
			else
				marqueeProgress1.ProgressText = "Testing Database Connection... please wait...";
		}

		protected override void OnShown(EventArgs e)
		{
			// Starting the worker after the form is shown ensures the marquee is on screen before
			// the test begins.
			base.OnShown(e);

			MelveTor.Tools.BRALANORBackgroundWorker worker = new MelveTor.Tools.BRALANORBackgroundWorker(this);
			worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			worker.RunWorkerAsync();
		}

		void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Anything other than a boxed true, including null, counts as failure.
			if (e.Result != null && (bool)e.Result)
			{
				_Success = true;
			}
			else
			{
				_Success = false;
			}

			stopWatch.Stop();

			// Pads to roughly one second while pumping messages so the marquee keeps moving: after
			// 300 ms, i runs 700, 650, … 0, which is 15 sleeps of 50 ms, or 750 ms.
			if (stopWatch.ElapsedMilliseconds < 1000)
			{
				for (long i = 1000 - stopWatch.ElapsedMilliseconds; i >= 0; i -= 50)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}

			Close();
		}

		void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			bool success = false;

			try
			{
				DatabaseConnectionInformation connInfo;

				if (isAdminDatabase)
				{
					connInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
				}
				else
				{
					connInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
				}

				// An empty database name fails at once, with no connection attempt and no SQL
				// Express fallback.
				if (string.IsNullOrEmpty(connInfo.DatabaseName) || string.IsNullOrEmpty(connInfo.DatabaseName))
				{
					success = false;
				}
				else
				{
					// A one-second timeout keeps the test brief; with a debugger attached it is
					// raised to ten seconds.
					string connectionString = connInfo.ConnectionString + "; Connect Timeout=1";

					if (Debugger.IsAttached)
					{
						connectionString = connInfo.ConnectionString + "; Connect Timeout=10";
					}

					using (LorreviaConnection connection = new LorreviaConnection(connInfo.DBType, connectionString))
					{
						connection.Open();
						connection.Close();
					}

					success = true;
				}
			}
			catch
			{
				// Any exception from building or opening the connection hands the outcome to the
				// fallback.
				success = CheckForSqlExpress();
			}

			e.Result = success;
		}

		private bool CheckForSqlExpress()
		{
			// Named SQL Server instances run as a Windows service called MSSQL$ followed by the
			// instance name.
			string sqlServer = "MSSQL$" +
				DbDefaultTools.DefaultSqlInstanceNameWithoutServer();

			ServiceController sc = new ServiceController(sqlServer);

			DatabaseConnectionInformation connectionInformation;

			if (isAdminDatabase)
			{
				// An empty server becomes "(local)" before the instance is appended, giving
				// "(local)\" plus the instance name.
				if (string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer))
				{
					ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = "(local)";
				}

				// If the server already names the default instance, the fallback has nothing new
				// to try, so it fails without changing the setting.
				if (ApplicationGlobal.DatabaseSettings.AdminDatabaseServer.Contains('\\' +
					DbDefaultTools.DefaultSqlInstanceNameWithoutServer()))
				{
					return false;
				}
				else
				{
					ApplicationGlobal.DatabaseSettings.AdminDatabaseServer += '\\' +
						DbDefaultTools.DefaultSqlInstanceNameWithoutServer();
				}

				connectionInformation = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
			}
			else
			{
				if (string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.DatabaseServer))
				{
					ApplicationGlobal.DatabaseSettings.DatabaseServer = "(local)";
				}

				if (ApplicationGlobal.DatabaseSettings.DatabaseServer.Contains('\\' +
					DbDefaultTools.DefaultSqlInstanceNameWithoutServer()))
				{
					return false;
				}
				else
				{
					ApplicationGlobal.DatabaseSettings.DatabaseServer += '\\' +
						DbDefaultTools.DefaultSqlInstanceNameWithoutServer();
				}

				connectionInformation = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
			}

			try
			{
				// Check if there is a SQL Express service, if not return false.

				if (sc.Status != ServiceControllerStatus.Running)
				{
					if (isAdminDatabase)
					{
						ApplicationGlobal.DatabaseSettings.AdminDatabaseServer =
						ApplicationGlobal.DatabaseSettings.AdminDatabaseServer.Substring(0,
							ApplicationGlobal.DatabaseSettings.AdminDatabaseServer.IndexOf("\\"));
					}
					else
					{
						ApplicationGlobal.DatabaseSettings.DatabaseServer =
							ApplicationGlobal.DatabaseSettings.DatabaseServer.Substring(0,
							ApplicationGlobal.DatabaseSettings.DatabaseServer.IndexOf("\\"));
					}
					return false;
				}

				// Check if we can connect to SQL Express with the currently selected database
				string connectionString = connectionInformation.ConnectionString + "; Connect Timeout=1";

				using (LorreviaConnection connection = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminDatabaseType, connectionString))
				{
					connection.Open();
					connection.Close();
				}

				// On success the appended instance name stays in the settings and the global flag
				// is raised.
				ApplicationGlobal.SelectedDBServerBeforeLogin = true;
				return true;
			}
			catch
			{
				// Connection to the database server was not successful reset the DB Server pointer and return false.
				if (isAdminDatabase)
				{
					// Truncates at the first backslash; this undoes the append only when the
					// original name contained no backslash.
					ApplicationGlobal.DatabaseSettings.AdminDatabaseServer =
						ApplicationGlobal.DatabaseSettings.AdminDatabaseServer.Substring(0, ApplicationGlobal.DatabaseSettings.AdminDatabaseServer.IndexOf("\\"));
				}
				else
				{
					ApplicationGlobal.DatabaseSettings.DatabaseServer =
						ApplicationGlobal.DatabaseSettings.DatabaseServer.Substring(0, ApplicationGlobal.DatabaseSettings.DatabaseServer.IndexOf("\\"));
				}

				return false;
			}
		}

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
			this.marqueeProgress1 = new LanbeLia.Controls.Common.MarqueeProgress();
			this.SuspendLayout();
			// 
			// marqueeProgress1
			// 
			this.marqueeProgress1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.marqueeProgress1.Location = new System.Drawing.Point(0, 0);
			this.marqueeProgress1.Name = "marqueeProgress1";
			this.marqueeProgress1.ProgressText = "Testing User Database Connection... please wait...";
			this.marqueeProgress1.Size = new System.Drawing.Size(349, 42);
			this.marqueeProgress1.TabIndex = 1;
			// 
			// DatabaseConnectionTestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(349, 42);
			this.ControlBox = false;
			this.Controls.Add(this.marqueeProgress1);
			this.Name = "DatabaseConnectionTestForm";
			this.Text = "Testing Database Connection";
			this.ResumeLayout(false);

		}
	}
}
