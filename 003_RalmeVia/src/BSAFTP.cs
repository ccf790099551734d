/*
 * Runs as a Windows service for one numbered unit: it reads an Access (Jet OLE DB) database whose
 * folder comes from the registry, schedules a job per application from its Schedule table, and on
 * each trigger builds a zip for that application and uploads it over FTP. Plain applications get
 * their listed local files copied and zipped; applications flagged UseDotNet get a SQL database
 * backup (plus license files) zipped instead, and attachment applications get changed files from a
 * common folder. After each upload a .FIN file holding the zip's MD5 hash follows it, and
 * optionally a host information text file. Progress is reported through StatusServerObjects, keyed
 * by the app ID held in currentApp. The zip and backup steps finish on library callbacks, so
 * ZipFiles and DotNetZipProcess block on the two AutoResetEvent fields until those callbacks
 * signal. The random temp zip name links ZipFiles to SendZip through AppFileNameFromTempFile,
 * which maps it to the remote file name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Melih.FTPClient;
using System.ServiceProcess;
using System.Configuration.Install;
using SharpBits.Base;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using statusServer;

namespace RalmeVia
{
	public class BSAFTP : System.ServiceProcess.ServiceBase
	{
		/// <summary>
		/// Signalled by backupProvider_PercentComplete once the database backup reports 100% (or by
		/// the backup error path); DotNetZipProcess waits on it for up to 60 minutes.
		/// </summary>
		private AutoResetEvent waitHandle = new AutoResetEvent(false);
		/// <summary>
		/// Signalled by zipper_FinishedZipping or by any zip error path; ZipFiles waits on it, so
		/// every path that starts or abandons a zip must set it or ZipFiles blocks for the full 60
		/// minutes.
		/// </summary>
		private AutoResetEvent zipWaitHandle = new AutoResetEvent(false);
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Built in LoadInitialData from the registry ClientPath; stays null if the registry read
		/// fails, and every later query then fails into its catch block.
		/// </summary>
		private string connectionString;
		private string url;
		/// <summary>
		/// "default"/"default" act as a marker meaning no login row was read; LoadInitialData
		/// replaces that pair with the service login.
		/// </summary>
		private string userName = "default";
		private string password = "default";
		/// <summary>
		/// Maps App.FileName to AppID for this unit, filled once in LoadInitialData.
		/// </summary>
		private Hashtable fileNameHash = new Hashtable();
		/// <summary>
		/// Unit number used as the UnitID filter in every query; OnStart replaces the initial 1
		/// with the unit found in the arguments or service name.
		/// </summary>
		private int serviceID = 1;
		/// <summary>
		/// Folder holding FTPDB.mdb; LoadInitialData makes it end with a backslash.
		/// </summary>
		private string clientPath;
		/// <summary>
		/// Captured when attachment files are scanned and written back to App.LastModified after a
		/// successful send, so the next run only zips files written or created after it.
		/// </summary>
		private DateTime lastModifiedDateForAttachments = DateTime.MinValue;

		/// <summary>
		/// When true, the next default-client upload also sends the FTPServerInfo file; SetupTimer
		/// sets it and SendZip clears it after sending.
		/// </summary>
		private bool sendFTPInfo;

		private ErrorHandler error;

		/// <summary>
		/// Schedule jobs built in SetupTimer; each one calls TimerElapsed with the AppID as its
		/// argument.
		/// </summary>
		private Schedule.ScheduleTimer timer = new Schedule.ScheduleTimer();
		private System.Timers.Timer runTestTimer = new System.Timers.Timer();
		/// <summary>
		/// 2000 ms delay before a Send All request runs; its handler stops it, so it fires once per
		/// start.
		/// </summary>
		private System.Timers.Timer runSendAllTimer = new System.Timers.Timer(2000);
		/// <summary>
		/// 2000 ms delay before a single-app send request runs; also stopped in its handler so it
		/// fires once.
		/// </summary>
		private System.Timers.Timer runSendSingleAppTimer = new System.Timers.Timer(2000);

		/// <summary>
		/// App ID that progress callbacks report against, since zip, backup and FTP events carry no
		/// app; set before each zip, backup or upload starts.
		/// </summary>
		private int currentApp = -1;
		/// <summary>
		/// Key is the random temp zip file name, value is the name the file gets on the server;
		/// SendZip removes the entry once the temp file is finished with.
		/// </summary>
		private Hashtable AppFileNameFromTempFile = new Hashtable();
		/// <summary>
		/// Active AppIDs for this unit, listed by name in the FTPServerInfo file.
		/// </summary>
		private List<int> appsBeingSent = new List<int>();

		/// <summary>
		/// Arguments given to Main; OnStart checks them for the unit before the service start
		/// arguments.
		/// </summary>
		private string[] argsFromMain;

        //Test timer for testFTPConnection
        private System.Timers.Timer testFTPConnection = new System.Timers.Timer(30000);

        /// <summary>
        /// Converts the stored AppID to the library's numbering with Tools.ConvertToDotNetAppNum
        /// and casts the result to ApplicationType.
        /// </summary>
        public static ApplicationType GetApplicationTypeFromAppId(int appId)
        {
            return (ApplicationType)Tools.ConvertToDotNetAppNum(appId);
        }

		//FTP
		private MelveTor.Tools.IxroZa ftp;
		/// <summary>
		/// Separate client for the .FIN upload, created on first use in SendZip and set back to
		/// null after each send.
		/// </summary>
		private MelveTor.Tools.IxroZa finFtp;
		/// <summary>
		/// Separate client for the FTPServerInfo upload, created on first use and nulled after each
		/// send like finFtp.
		/// </summary>
		private MelveTor.Tools.IxroZa infoFtp;

		/// <summary>
		/// When true at the end of OnStart, the 30-second connection test loop is started.
		/// </summary>
		private bool runFTPTest;

		//Used to stop queued jobs on old machines
		int sameNumberOfUploadedBytesCount = 0;

		/// <summary>
		/// -99 means no single-app request; CheckSendAll sets it from the SendSingleApp setting,
		/// and any value 0 or above starts the single-app timer.
		/// </summary>
		private int sendSingleAppID = -99;

		//used for Bits FTP uploading
		private BitsJob job;
		/// <summary>
		/// Client built for each connection test in TestFTP, independent of the upload clients.
		/// </summary>
		private MelveTor.Tools.IxroZa testFtp;

		public BSAFTP( string[] args )
		{
			// Kept so OnStart can read the unit from the command line, which takes precedence over
			// the service start arguments.
			this.argsFromMain = args;
			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();

			// Must exist before LoadInitialData, whose catch blocks all report through it.
			error = new ErrorHandler();

			// Runs while serviceID still holds its initializer 1, so the schedule and app lists
			// loaded here use that unit until OnStart resolves the real one.
			this.LoadInitialData();
		}

		/// <summary>
		/// Method to retrieve login data and schedule jobs
		/// </summary>
		private void LoadInitialData()
		{

			// Reads the client folder from the FTP Client subkey under HKLM\Software; a missing
			// key makes OpenSubKey return null and the next call throws, which is logged and
			// leaves connectionString null.
			Microsoft.Win32.RegistryKey localMachine, softwareKey, companyKey, ftpClientKey;
			try
			{
				localMachine = Microsoft.Win32.Registry.LocalMachine;
				softwareKey = localMachine.OpenSubKey( "Software", true );
				companyKey = softwareKey.OpenSubKey( "JALTARO Software", true );
				ftpClientKey = companyKey.OpenSubKey( "FTP Client", true );
				clientPath = ftpClientKey.GetValue( "ClientPath" ).ToString();
				// The database name is appended straight to this path, so "D:\Client" must become
				// "D:\Client\" to yield "D:\Client\FTPDB.mdb".
				if( !this.clientPath.EndsWith( @"\" ) )
				{
					this.clientPath += @"\";
				}
				this.connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + this.clientPath + "FTPDB.mdb";
				// Builds the schedule for the current serviceID; OnStart calls SetupTimer again
				// after the unit is known, which clears these jobs first.
				this.SetupTimer();
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}

			System.Data.OleDb.OleDbConnection myConnectionTwo = new System.Data.OleDb.OleDbConnection();
			myConnectionTwo.ConnectionString = this.connectionString;
			try
			{
				myConnectionTwo.Open();
				// Only the first non-default login row is used; if none exists the "default"
				// marker values stay in place.
				string SQLTwo = "SELECT * FROM FTPLogin WHERE Default=No";
				System.Data.OleDb.OleDbCommand cmdTwo = new System.Data.OleDb.OleDbCommand( SQLTwo, myConnectionTwo );
				System.Data.OleDb.OleDbDataReader drTwo = cmdTwo.ExecuteReader();
				if( drTwo.Read() )
				{
					this.userName = drTwo.GetString( drTwo.GetOrdinal( "UserName" ) );
					this.password = drTwo.GetString( drTwo.GetOrdinal( "Password1" ) );
					this.url = drTwo.GetString( drTwo.GetOrdinal( "URL" ) );
				}
				drTwo.Close();
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
			finally
			{
				myConnectionTwo.Close();
				// Runs in the finally block so it also applies when the query fails: if no login
				// was read, or the login is the fixed customer pair, the service login replaces
				// it.
				if( ( this.userName == "default" && this.password == "default" ) || ( this.userName.Equals( "customer", StringComparison.InvariantCultureIgnoreCase ) && this.password.Equals( "<CUSTOMER_PASSWORD>", StringComparison.InvariantCultureIgnoreCase ) ) )
				{
					this.userName = "ftpservice";
					this.password = "<DEFAULT_FTP_PASSWORD>";
				}
			}

			// Schedule errors go to timer_Error, which writes them to the event log rather than
			// stopping the service.
			this.timer.Error += new Schedule.ExceptionEventHandler( this.timer_Error );

			myConnectionTwo = new System.Data.OleDb.OleDbConnection();
			myConnectionTwo.ConnectionString = this.connectionString;
			try
			{
				myConnectionTwo.Open();
				// Rows where either AppID or FileName is null are skipped.
				string SQLTwo = "SELECT AppID, FileName FROM App WHERE UnitID=" + this.serviceID;
				System.Data.OleDb.OleDbCommand cmdTwo = new System.Data.OleDb.OleDbCommand( SQLTwo, myConnectionTwo );
				System.Data.OleDb.OleDbDataReader drTwo = cmdTwo.ExecuteReader();
				while( drTwo.Read() )
				{
					if( !drTwo.IsDBNull( 0 ) && !drTwo.IsDBNull( 1 ) )
					{
						// Hashtable.Add throws on a repeated FileName; the exception jumps to the
						// catch, so later rows of the reader are not loaded.
						this.fileNameHash.Add( drTwo.GetString( 1 ), drTwo.GetInt32( 0 ) );
					}
				}
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
			finally
			{
				myConnectionTwo.Close();
			}

			this.LoadUsedApps();
		}

		/// <summary>
		/// Gets apps being used
		/// </summary>
		private void LoadUsedApps()
		{
			// Cleared first so calling this again does not repeat IDs.
			appsBeingSent.Clear();
			System.Data.OleDb.OleDbConnection myConnectionTwo = new System.Data.OleDb.OleDbConnection();
			myConnectionTwo.ConnectionString = this.connectionString;
			try
			{
				myConnectionTwo.Open();
				// Any nonzero Active value counts as active, which covers the -1 Access stores for
				// a Yes field.
				string SQLTwo = "SELECT AppID FROM App WHERE UnitID=" + this.serviceID + " AND Active <> 0";
				System.Data.OleDb.OleDbCommand cmdTwo = new System.Data.OleDb.OleDbCommand( SQLTwo, myConnectionTwo );
				System.Data.OleDb.OleDbDataReader drTwo = cmdTwo.ExecuteReader();
				while( drTwo.Read() )
				{
					// The unboxing cast needs AppID to come back as Int32; any other column type
					// throws, is logged, and stops the list at that row.
					appsBeingSent.Add( (int)drTwo.GetValue( drTwo.GetOrdinal( "AppID" ) ) );
				}
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
			finally
			{
				myConnectionTwo.Close();
			}
		}

		/// <summary>
		/// Startup method
		/// </summary>
		static void Main( string[] args )
		{
			ServiceBase[] ServicesToRun;
			// The constructor runs here, before the service controller calls OnStart, so
			// LoadInitialData happens at process start.
			ServicesToRun = new ServiceBase[] { new BSAFTP( args ) };
			ServiceBase.Run( ServicesToRun );
		}

		/// <summary>
		/// Required method for Designer support - do not change
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when called from Dispose; the base class
			// handles the rest.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Queries WMI (root\CIMV2, Win32_Service) for services running in the given process and
		/// returns the Name of the last match, or null when none matches.
		/// </summary>
		public string GetServiceNameFromPid( string machineName, int processId )
		{
			string serviceName = null;

			var searcher = new System.Management.ManagementObjectSearcher( @"root\CIMV2", string.Format( "SELECT * FROM Win32_Service where ProcessId={0}", processId ) );
			var services = searcher.Get();
			// When several services share one process, each iteration overwrites the name, so the
			// last one enumerated wins.
			foreach( System.Management.ManagementObject service in services )
			{
				serviceName = Convert.ToString( service["Name"] );
			}
			return serviceName;
		}

		/// <summary>
		/// Finds the unit number in three places in order (Main arguments, start arguments, then
		/// the service's own name), then starts the status server and schedule and queues any
		/// pending test or send request.
		/// </summary>
		protected override void OnStart( string[] args )
		{
			bool idFound = false;
			try
			{
                if (argsFromMain != null && argsFromMain.Length > 0)
                {
                    if (argsFromMain[0] != null && argsFromMain[0].Length > 0)
                    {
                        // "/unit=3" becomes "3" and then 3; a non-numeric value throws in
                        // Convert.ToInt32 before idFound is set, so the next source is tried.
                        string unitText = argsFromMain[0].Replace("/unit=", "");
                        serviceID = Convert.ToInt32(unitText);
                        idFound = true;
                    }
                }
			}
			catch( Exception ex )
			{
				error.HandleException( "Error determining the Service ID from mainargs", ex );
			}


			try
			{
				// Start arguments are used only if the Main arguments gave no unit.
				if( !idFound && args != null && args.Length > 0 )
				{
					if( args[0] != null && args[0].Length > 0 )
					{
						string unitText = args[0].Replace( "/unit=", "" );
						serviceID = Convert.ToInt32( unitText );
						idFound = true;
					}
				}
			}
			catch( Exception ex )
			{
				error.HandleException( "Error determining the Service ID from args", ex );
			}

			if( !idFound )
			{

				try
				{
					string serviceName = GetServiceNameFromPid( System.Diagnostics.Process.GetCurrentProcess().MachineName, System.Diagnostics.Process.GetCurrentProcess().Id );

					// When no service matches the process ID, serviceName is null. This call then
					// throws into the catch and serviceID keeps its current value.
					// The names 002 installs: unit 1 is "JALTARO FTP Client", unit N "JALTARO FTP Client - N".
					if( serviceName.Equals( "JALTARO FTP Client", StringComparison.InvariantCultureIgnoreCase ) )
					{
						serviceID = 1;
					}
					else if( serviceName.StartsWith( "JALTARO FTP Client - ", StringComparison.InvariantCultureIgnoreCase ) )
					{
						// For "... - 12" the text after the last '-' is " 12", trimmed to "12" and
						// parsed as 12; if parsing fails TryParse sets serviceID to 0.
						string unitText = serviceName.Substring( serviceName.LastIndexOf( '-' ) + 1 ).Trim();
						Int32.TryParse( unitText, out serviceID );
					}
				}
				catch( Exception ex )
				{
					error.HandleException( "Error determining the Service ID", ex );
				}
			}

			// The status server is created for the resolved unit before any job or request can
			// report status.
			StatusServerObjects.CreateStatusServer( serviceID );
			// Rebuilds the schedule now that serviceID is final, replacing the jobs
			// LoadInitialData added for the initial unit.
			this.SetupTimer();
			base.OnStart( args );

			// A requested test zips and sends on a worker thread, so OnStart returns at once.
			// Send-all and single-app requests are checked after the test ends and are handed to
			// timers, so those uploads start two seconds later, off the start-up thread.
			System.Threading.ThreadPool.QueueUserWorkItem( delegate
			{
				this.CheckTest();
				this.CheckSendAll();
			} );

            // The test timer keeps its default AutoReset; its handler stops and restarts it, so
            // runs never overlap.
            if( runFTPTest)
            {
                this.testFTPConnection.Elapsed += testFTPConnection_Elapsed;
                testFTPConnection.Start();
            }
		}

        /// <summary>
        /// Stops the timer for the duration of the tests and restarts it at the end, so the next
        /// round starts 30 seconds after this one finishes rather than on a fixed beat.
        /// </summary>
        void testFTPConnection_Elapsed( object sender, System.Timers.ElapsedEventArgs e )
        {
            this.testFTPConnection.Stop();

            if( !runFTPTest )
            {
                return;
            }
            // Runs the three client variants in turn (default, Win32 flag, older FTPClient); each
            // appends one line to its own log file on C:.
            this.TestFTP(false, false);
            this.TestFTP( true, false );
            this.TestFTP( false, true );

            testFTPConnection.Start();
        }

        /// <summary>
        /// Tests one FTP client variant against the folder configured for app 4 and appends a
        /// timestamped result line to a log file; the useWin32 and useOldFTP arguments decide the
        /// variant, and the settings read into the Temp variables do not.
        /// </summary>
        void TestFTP( bool useWin32, bool useOldFTP )
        {
            string ftpErrorMessage = "";

            bool useOldFTPTemp = false;
            bool useWin32Temp = false;
            bool bypassProxy = false;
            Melih.FTPClient.DataConnectionType FTPMode = Melih.FTPClient.DataConnectionType.Active;
            string FTPDirectory = "";
            bool doNotSend = false;
            bool attachments = false;
            bool useSecureFtp = true;
            int app = 4;

            System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
            myConnection.ConnectionString = this.connectionString;
            this.GetFTPSettings( app, ref useOldFTPTemp, ref useWin32Temp, ref bypassProxy, ref FTPMode, ref FTPDirectory, ref doNotSend, ref attachments, ref useSecureFtp, myConnection );

            // " /Town/ " becomes "Town" and then "webdata/Town", the same remote path SendZip
            // builds.
            FTPDirectory = FTPDirectory.Trim();
            FTPDirectory = FTPDirectory.Trim( '/' );
            FTPDirectory = @"webdata/" + FTPDirectory;

            // Created for every variant, since its RemotePath is checked when writing the log line
            // below.
            testFtp = new MelveTor.Tools.IxroZa( url, userName, password, 21, "/", useWin32, useSecureFtp );

            testFtp.RemotePath = FTPDirectory;

            if( useOldFTP )
            {
                FTPClient oldTestFtp = new FTPClient();
                try
                {
                    oldTestFtp.User = userName;
                    oldTestFtp.SetPassword( password );
                    oldTestFtp.Port = 21;
                    oldTestFtp.OnFileUploadDataSent += ftp_OnFileUploadDataSent;

                    oldTestFtp.Host = url;
                    try
                    {
                        oldTestFtp.FTPOpen();
                        oldTestFtp.FTPConnect();
                    }
                    catch( Exception ex )
                    {
                        ftpErrorMessage = "Could Not Connect to FTP Server: " + ex.Message;
                    }

                    if( System.StringExtensions.IsNullOrEmpty( ftpErrorMessage ) )
                    {
                        try
                        {
                            // Starts from the login folder, then moves into each path segment and
                            // creates any that is missing; "webdata/town" gives "webdata" then
                            // "town", and empty segments from doubled slashes are skipped.
                            oldTestFtp.FTPSetDirectoryWithCreate( "" );
                            if( FTPDirectory != null && FTPDirectory.Length > 0 )
                            {
                                ArrayList dirs = new ArrayList( FTPDirectory.Split( '/' ) );
                                foreach( object ftpDir in dirs )
                                {
                                    if( ftpDir.ToString().Length > 0 )
                                    {
                                        oldTestFtp.FTPSetDirectoryWithCreate( ftpDir.ToString() );
                                    }
                                }
                            }
                            // Reached only when every folder change succeeded.
                            ftpErrorMessage = "OK";
                        }
                        catch( Exception ex )
                        {
                            ftpErrorMessage = "Could Not Change Folders: " + ex.Message;
                        }
                    }
                }
                finally
                {
                    if( oldTestFtp != null ) ((IDisposable)oldTestFtp).Dispose();
                }
            }
            else
            {
                try
                {
                    try
                    {
                        // The listing text gathered in the loop is replaced by "OK" on success, so
                        // only failures keep detail.
                        List<string> testFTPDir = testFtp.ListDirectory( testFtp.RemotePath );
                        foreach( string dirStr in testFTPDir )
                        {
                            ftpErrorMessage = ftpErrorMessage + dirStr + " | ";
                        }
                        ftpErrorMessage = "OK";
                    }
                    catch( Exception ex )
                    {
                        // A failed listing is taken to mean the folder may be missing, so creating
                        // it is tried and the result appended.
                        ftpErrorMessage = ftpErrorMessage + "Error calling ListDirectory: " + ex.Message + "\r\n";
                        if( testFtp.CreateDirectory( testFtp.RemotePath ) )
                        {
                            ftpErrorMessage = ftpErrorMessage + "Created Directory " + testFtp.RemotePath;
                        }
                        else
                        {
                            ftpErrorMessage = ftpErrorMessage + "Failed to Create Directory " + testFtp.RemotePath;
                        }
                    }
                }
                catch( Exception ex )
                {
                    ftpErrorMessage = "Exception Creating Directory: " + ex.Message;
                }
            }
            string message = "";
            try
            {
                {
                    // One log file per variant; when both flags are set the Win32 file name is
                    // used.
                    string tempFileStr = "C:\\FTPTest.txt";
                    if( useWin32 )
                    {
                        tempFileStr = "C:\\FTPTestWin32.txt";
                    }
                    else if( useOldFTP )
                    {
                        tempFileStr = "C:\\FTPTestMelih.txt";
                    }

                    if( !File.Exists( tempFileStr ) )
                    {
                        FileStream fsTemp = File.Create( tempFileStr );
                        message += "Created File";
                        if( fsTemp != null )
                        {
                            fsTemp.Close();
                            message += "Closed File";
                            System.Threading.Thread.Sleep( 3000 );
                            message += "Slept";
                        }
                    }

                    if( ftp == null )
                    {
                        message += "ftp is null";
                    }
                    string dirmessage = "";
                    if( System.StringExtensions.IsNullOrEmpty( testFtp.RemotePath ) )
                    {
                        dirmessage = "NULL";
                    }

                    // Each log line holds the time, "NULL" or nothing for the remote path check,
                    // and the result text, separated by tabs.
                    string testMessage = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" ) + "\t" + dirmessage + "\t" + ftpErrorMessage;

                    using( StreamWriter sw = File.AppendText( tempFileStr ) )
                    {
                        message += "called AppendText";
                        if( sw == null )
                        {
                            this.error.HandleException( new Exception( "StreamWriter is null" ) );
                        }
                        else
                        {
                            sw.WriteLine( testMessage );
                            message += "Wrote line";
                            sw.Flush();
                            sw.Close();
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                // message records how far the logging got (created, closed, appended, wrote), so
                // the logged exception shows which step failed.
                this.error.HandleException( message, ex );
            }
        }

        void testMelihFTPConnection_Elapsed( object sender, System.Timers.ElapsedEventArgs e )
        {
            this.testFTPConnection.Stop();

            if( !runFTPTest )
            {
                return;
            }

            string ftpErrorMessage = "";

            bool useOldFTP = false;
            bool useWin32 = false;
            bool bypassProxy = false;
            Melih.FTPClient.DataConnectionType FTPMode = Melih.FTPClient.DataConnectionType.Active;
            string FTPDirectory = "";
            bool doNotSend = false;
            bool attachments = false;
            bool useSecureFtp = true;
            int app = 4;

            System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
            myConnection.ConnectionString = this.connectionString;
            this.GetFTPSettings( app, ref useOldFTP, ref useWin32, ref bypassProxy, ref FTPMode, ref FTPDirectory, ref doNotSend, ref attachments, ref useSecureFtp, myConnection );

            FTPDirectory = FTPDirectory.Trim();
            FTPDirectory = FTPDirectory.Trim( '/' );
            FTPDirectory = @"webdata/" + FTPDirectory;

            testFtp = new MelveTor.Tools.IxroZa( url, userName, password, 21, "/", false, useSecureFtp );

            testFtp.RemotePath = FTPDirectory;

            try
            {
                try
                {
                    List<string> testFTPDir = testFtp.ListDirectory( testFtp.RemotePath );
                    foreach( string dirStr in testFTPDir )
                    {
                        ftpErrorMessage = ftpErrorMessage + dirStr + " | ";
                    }
                    ftpErrorMessage = "OK";
                }
                catch( Exception ex )
                {
                    ftpErrorMessage = ftpErrorMessage + "Error calling ListDirectory: " + ex.Message + "\r\n";
                    if( testFtp.CreateDirectory( testFtp.RemotePath ) )
                    {
                        ftpErrorMessage = ftpErrorMessage + "Created Directory " + testFtp.RemotePath;
                    }
                    else
                    {
                        ftpErrorMessage = ftpErrorMessage + "Failed to Create Directory " + testFtp.RemotePath;
                    }
                }
            }
            catch( Exception ex )
            {
                ftpErrorMessage = "Exception Creating Directory: " + ex.Message;
            }

            string message = "";
            try
            {
                {
                    string tempFileStr = "C:\\FTPTest.txt";

                    if( !File.Exists( tempFileStr ) )
                    {
                        FileStream fsTemp = File.Create( tempFileStr );
                        message += "Created File";
                        if( fsTemp != null )
                        {
                            fsTemp.Close();
                            message += "Closed File";
                            System.Threading.Thread.Sleep( 3000 );
                            message += "Slept";
                        }
                    }

                    if( ftp == null )
                    {
                        message += "ftp is null";
                    }
                    string dirmessage = "";
                    if( System.StringExtensions.IsNullOrEmpty( testFtp.RemotePath ) )
                    {
                        dirmessage = "NULL";
                    }

                    string testMessage = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" ) + "\t" + dirmessage + "\t" + ftpErrorMessage;

                    using( StreamWriter sw = File.AppendText( tempFileStr ) )
                    {
                        message += "called AppendText";
                        if( sw == null )
                        {
                            this.error.HandleException( new Exception( "StreamWriter is null" ) );
                        }
                        else
                        {
                            sw.WriteLine( testMessage );
                            message += "Wrote line";
                            sw.Flush();
                            sw.Close();
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                this.error.HandleException( message, ex );
            }

            testFTPConnection.Start();
        }

		/// <summary>
		/// Methd to stop the service
		/// </summary>
		protected override void OnStop()
		{
			// Only the schedule stops; test and request timers already running keep their own
			// state.
			this.timer.Stop();
			base.OnStop();
		}

		/// <summary>
		/// Method to continue the service
		/// </summary>
		protected override void OnContinue()
		{
			// Rebuilds the jobs from the database, so schedule edits made while paused take effect
			// on resume.
			this.SetupTimer();
			base.OnContinue();
		}

		/// <summary>
		/// method to pause the service
		/// </summary>
		protected override void OnPause()
		{
			// Stops scheduled jobs without clearing them; OnContinue clears and reloads them.
			this.timer.Stop();
			base.OnPause();
		}

		/// <summary>
		/// Resets all timers
		/// </summary>
		private void SetupTimer()
		{
			// Stopping and clearing first keeps repeated calls from adding duplicate jobs.
			this.timer.Stop();
			this.timer.ClearJobs();
            // Each rebuild re-enables the info file, so the first successful send afterwards
            // includes FTPServerInfo.
            this.sendFTPInfo = true;
			System.Data.OleDb.OleDbConnection myConnectionTwo = new System.Data.OleDb.OleDbConnection();
			myConnectionTwo.ConnectionString = this.connectionString;
			try
			{
				myConnectionTwo.Open();
				string SQLTwo = "SELECT * FROM Schedule WHERE UnitID=" + this.serviceID;
				System.Data.OleDb.OleDbCommand cmdTwo = new System.Data.OleDb.OleDbCommand( SQLTwo, myConnectionTwo );
				System.Data.OleDb.OleDbDataReader drTwo = cmdTwo.ExecuteReader();
				while( drTwo.Read() )
				{
					// Column 2 holds the schedule kind; values other than Daily, Weekly and
					// Monthly add no job.
					if( drTwo.GetString( 2 ) == "Daily" )
					{
						DateTime date = drTwo.GetDateTime( drTwo.GetOrdinal( "TimeOfDay" ) );

						int AMColDayofWeek = 1;
						int PMColDayofWeek = 5;
						if( date.Hour >= 12 )
						{
							AMColDayofWeek = 1;
							PMColDayofWeek = 5;
						}
						else
						{
							AMColDayofWeek = 2;
							PMColDayofWeek = 6;
						}

						for( int i = AMColDayofWeek; i <= PMColDayofWeek; i++ )
						{
							// Each day in the range gets its own weekly job; a 09:30 time gives
							// arguments such as "2,09:30:00 AM" for days 2 through 6.
							Schedule.ScheduledTime daily = new Schedule.ScheduledTime( "Weekly", i + "," + date.ToString( "hh:mm:ss tt" ) );
							object[] args = new object[1];
							// The AppID is passed as the job's boxed argument, and TimerElapsed
							// casts it back to int.
							args[0] = drTwo.GetValue( drTwo.GetOrdinal( "AppID" ) );
							this.timer.AddJob( daily, new TimerHandler( this.TimerElapsed ), args );
						}
					}
					else if( drTwo.GetString( 2 ) == "Weekly" )
					{
						// WeekWhichDays is a space-separated list such as "Mon Wed Fri", giving
						// jobs for days 1, 3 and 5.
						string days = drTwo.GetString( drTwo.GetOrdinal( "WeekWhichDays" ) );
						days = days.Trim();
						ArrayList weekdays = new ArrayList();
						weekdays.InsertRange( 0, days.Split( ' ' ) );
						for( int i = 0; weekdays != null && i < weekdays.Count; i++ )
						{
							// A token matching none of the names keeps this default 0, the Sunday
							// value.
							int dayOfWeek = 0;
							if( weekdays[i].ToString() == "Sun" )
							{
								dayOfWeek = 0;
							}
							else if( weekdays[i].ToString() == "Mon" )
							{
								dayOfWeek = 1;
							}
							if( weekdays[i].ToString() == "Tues" )
							{
								dayOfWeek = 2;
							}
							if( weekdays[i].ToString() == "Wed" )
							{
								dayOfWeek = 3;
							}
							if( weekdays[i].ToString() == "Thur" )
							{
								dayOfWeek = 4;
							}
							if( weekdays[i].ToString() == "Fri" )
							{
								dayOfWeek = 5;
							}
							if( weekdays[i].ToString() == "Sat" )
							{
								dayOfWeek = 6;
							}
							Schedule.ScheduledTime weekly = new Schedule.ScheduledTime( "Weekly", dayOfWeek + "," + drTwo.GetDateTime( drTwo.GetOrdinal( "TimeOfDay" ) ).ToString( "hh:mm:ss tt" ) );
							object[] args = new object[1];
							args[0] = drTwo.GetValue( drTwo.GetOrdinal( "AppID" ) );
							this.timer.AddJob( weekly, new TimerHandler( this.TimerElapsed ), args );
						}
					}
					else if( drTwo.GetString( 2 ) == "Monthly" )
					{
						// The stored day is reduced by one before it goes to the schedule, so
						// MonthWhichDay 15 is passed as "14,...".
						int dayOfMonth = Convert.ToInt32( drTwo.GetValue( drTwo.GetOrdinal( "MonthWhichDay" ) ) );
						dayOfMonth = dayOfMonth - 1;
						Schedule.ScheduledTime monthly = new Schedule.ScheduledTime( "Monthly", dayOfMonth + "," + drTwo.GetDateTime( drTwo.GetOrdinal( "TimeOfDay" ) ).ToString( "hh:mm:ss tt" ) );
						object[] args = new object[1];
						args[0] = drTwo.GetValue( drTwo.GetOrdinal( "AppID" ) );
						this.timer.AddJob( monthly, new TimerHandler( this.TimerElapsed ), args );
					}
				}
				drTwo.Close();
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
			finally
			{
				myConnectionTwo.Close();
			}
			// Starts the timer even if the query failed, in which case it runs with no jobs.
			this.timer.Start();
		}

		/// <summary>
		/// Method that runs when the timer elapses
		/// </summary>
		/// <param name="appID"></param>
		private void TimerElapsed( object appID )
		{
			Console.WriteLine( "Timer Firing at: " + DateTime.Now.ToLongTimeString() );

			System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
			myConnection.ConnectionString = this.connectionString;
			bool active = false;
			bool dotnet = false;
			try
			{
				myConnection.Open();
				// A missing row or a null Active leaves active false, and the method returns
				// before zipping.
				string SQL = "SELECT Active, UseDotNet FROM App WHERE AppID=" + appID + " AND UnitID=" + this.serviceID;
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( SQL, myConnection );
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if( dr.Read() )
				{
					if( !dr.IsDBNull( dr.GetOrdinal( "Active" ) ) )
					{
						// Active and UseDotNet are compared as text, so "YES", "Yes" and "true" in
						// any case all count as set.
						if( dr["Active"].ToString().Equals( "YES", StringComparison.InvariantCultureIgnoreCase ) ||
							dr["Active"].ToString().Equals( "true", StringComparison.InvariantCultureIgnoreCase ) )
						{
							active = true;
						}
						else
						{
							active = false;
						}
					}

					if( !dr.IsDBNull( dr.GetOrdinal( "UseDotNet" ) ) )
					{
						if( dr["UseDotNet"].ToString().Equals( "yes", StringComparison.InvariantCultureIgnoreCase ) ||
							dr["UseDotNet"].ToString().Equals( "true", StringComparison.InvariantCultureIgnoreCase ) )
						{
							dotnet = true;
						}
						else
						{
							dotnet = false;
						}
					}
				}
				dr.Close();
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
			finally
			{
				myConnection.Close();
			}

			try
			{
				if( !active )
				{
					return;
				}
			}
			catch
			{
				return;
			}

			string zipFilePath = "";
			string taxHistoryFilePath = "";

			try
			{
				try
				{
					if( dotnet )
					{
						// Database-backed apps take the backup route in ZipFiles; everything else
						// zips local files.
						zipFilePath = ZipFiles( (int)appID, true );
						if( (int)appID == 1 )
						{
							// App 1's history backup is written next to the main backup, so its
							// zip is looked for in the same folder under the fixed name
							// TaxHistory.ZIP.
							taxHistoryFilePath = System.IO.Path.Combine(new FileInfo(zipFilePath).DirectoryName, "TaxHistory.ZIP");
						}
					}
					else
					{
						zipFilePath = ZipFiles( (int)appID, false );
					}

					// ZipFiles returns null when a file-based app has nothing to zip, and a
					// missing file means the zip did not complete; either way nothing is sent.
					if( zipFilePath == null || zipFilePath.Length <= 0 )
					{
						return;
					}
					if( !File.Exists( zipFilePath ) )
					{
						return;
					}
				}
				catch
				{
					// Also catches the 60-minute timeout thrown by ZipFiles.
					UpdateStatus( (int)appID, "Error Zipping Files" );
					return;
				}

				try
				{
					if( dotnet )
					{
						// Uses the shared flag, so within one Send All run the info file goes with
						// the first successful default-client upload only.
						SendZip( (int)appID, zipFilePath, this.sendFTPInfo );
						if( (int)appID == 1 && taxHistoryFilePath.Length > 0 )
						{
							// The history zip is sent with false so the info file is not sent a
							// second time for the same app.
							SendZip( (int)appID, taxHistoryFilePath, false );
						}
					}
					else
					{
						SendZip( (int)appID, zipFilePath, this.sendFTPInfo );
					}
				}
				catch( Exception ex )
				{
					UpdateStatus( (int)appID, "Error Sending Files" );
					error.HandleException( ex );
				}
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
		}

		/// <summary>
		/// Logs schedule exceptions to the Windows event log with their stack trace.
		/// </summary>
		private void timer_Error( object sender, Schedule.ExceptionEventArgs Args )
		{
			Console.WriteLine( "Timer Error: " + Args.Error.Message );
			this.error.WriteEventLogEntry( "Timer Error: " + Args.Error.Message + "\r\n" + Args.Error.StackTrace, System.Diagnostics.EventLogEntryType.Error );
		}

		/// <summary>
		/// Runs a one-off connection test when the RunTest setting is "true", using app ID -1 so
		/// ZipFiles builds a zip containing only TEST.TXT and the status server reports under -1.
		/// </summary>
		public void CheckTest()
		{
			bool runTest = false;
			System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
			myConnection.ConnectionString = this.connectionString;
			try
			{
				myConnection.Open();
				string SQL = "SELECT SettingValue FROM Settings WHERE Setting='RunTest'";
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( SQL, myConnection );
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if( dr.Read() )
				{
					if( !dr.IsDBNull( 0 ) && dr.GetString( 0 ) == "true" )
					{
						runTest = true;
						string zipFilePath = "";
						// appID bogus, used as test
						zipFilePath = ZipFiles( -1, false );
						if( zipFilePath == null || zipFilePath.Length <= 0 )
						{
							return;
						}
						UpdateStatus( -1, "Zipping Files For Test" );
						SendZip( -1, zipFilePath, false );
					}
				}
				dr.Close();
			}
			catch( Exception ex )
			{
				UpdateStatus( -1, "Test Failed to Initialize" );
				error.HandleException( ex );
			}
			finally
			{
				myConnection.Close();
			}

			// Removing the RunTest row after a test makes the request run once; the same
			// connection object is reopened since it was closed in the finally above.
			if( runTest )
			{
				try
				{
					myConnection.Open();
					string SQL = "DELETE FROM Settings WHERE Setting='RunTest'";
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( SQL, myConnection );
					cmd.ExecuteNonQuery();
				}
				catch( Exception ex )
				{
					UpdateStatus( -1, "Test Failed to Close Properly" );
					error.HandleException( ex );
				}
				finally
				{
					myConnection.Close();
				}
			}
		}

		/// <summary>
		/// Consumes a pending Send All or single-app request from the Settings table and hands it
		/// to a 2-second timer so the upload runs off the calling thread.
		/// </summary>
		public void CheckSendAll()
		{
			bool runSendAll = false;
			System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
			myConnection.ConnectionString = this.connectionString;
			try
			{
				myConnection.Open();
				string SQL = "SELECT SettingValue, Setting FROM Settings WHERE Setting='SendAll' OR Setting='SendSingleApp'";
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( SQL, myConnection );
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				// Only the first row returned is examined.
				if( dr.Read() )
				{
					if( !dr.IsDBNull( 0 ) )
					{
						if( dr.GetString( 1 ) == "SendAll" )
						{
							if( dr.GetString( 0 ) == "true" )
							{
								UpdateStatus( -2, "Send All Initialization Complete." );
								runSendAll = true;
							}
						}
						else if( dr.GetString( 1 ) == "SendSingleApp" )
						{
							UpdateStatus( -2, "Send Initialization Complete." );
							if( !dr.IsDBNull( 0 ) )
							{
								// The value is the app ID as text, such as "7"; non-numeric text
								// throws, is logged as "Send All failed to Initialize", and leaves
								// sendSingleAppID unchanged.
								this.sendSingleAppID = Convert.ToInt32( dr.GetString( 0 ) );
							}
						}
					}
				}
				dr.Close();
			}
			catch( Exception ex )
			{
				UpdateStatus( -2, "Send All failed to Initialize" );
				error.HandleException( ex );
			}
			finally
			{
				myConnection.Close();
			}

			if( runSendAll )
			{
				// The handler is attached each time a request is found; the handler stops the
				// timer, so it runs once.
				this.runSendAllTimer.Elapsed += runSendAllTimer_Elapsed;
				this.runSendAllTimer.Start();
			}
			// Any ID 0 or above counts as a request; the initial -99 does not.
			if( this.sendSingleAppID >= 0 )
			{
				this.runSendSingleAppTimer.Elapsed += runSendSingleAppTimer_Elapsed;
				this.runSendSingleAppTimer.Start();
			}

			if( runSendAll || this.sendSingleAppID >= 0 )
			{
				try
				{
					myConnection.Open();
					// Both request rows are deleted together so each request is acted on only
					// once.
					string SQL = "DELETE FROM Settings WHERE Setting='SendAll' OR Setting='SendSingleApp'";
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( SQL, myConnection );
					cmd.ExecuteNonQuery();
				}
				catch( Exception ex )
				{
					UpdateStatus( -1, "Send All Failed to Close Properly" );
					error.HandleException( ex );
				}
				finally
				{
					myConnection.Close();
				}
			}
		}

		void runSendAllTimer_Elapsed( object sender, System.Timers.ElapsedEventArgs e )
		{
			// Sends each app from 1 to Tools.AppCount in turn on this timer thread; inactive or
			// missing apps return early inside TimerElapsed.
			this.runSendAllTimer.Stop();
			this.sendFTPInfo = true;
			for( int app = 1; app <= Tools.AppCount; app++ )
			{
				this.TimerElapsed( app );
			}
		}

		void runSendSingleAppTimer_Elapsed( object sender, System.Timers.ElapsedEventArgs e )
		{
			this.runSendSingleAppTimer.Stop();
			// The flag is forced on for this send and cleared afterwards, so the info file goes
			// with the single app only.
			this.sendFTPInfo = true;
			this.TimerElapsed( this.sendSingleAppID );
			this.sendFTPInfo = false;
		}

		/// <summary>
		/// Zip progress events carry no app, so the status goes to whichever app set currentApp
		/// last.
		/// </summary>
		private void zipper_ProgressTick( ZipEventArgs args )
		{
			this.UpdateStatus( this.currentApp, "Zipping: " + args.OverallPercent + "%" );
		}

		/// <summary>
		/// Builds the upload zip for one app in the unit's temp folder under a random name and
		/// returns its full path, or null when a file-based app has nothing to zip. Work is handed
		/// to PervasiveZipProcess or DotNetZipProcess, which finish on zipper callbacks, so this
		/// method blocks on zipWaitHandle before cleaning up copies, backups and the file list.
		/// </summary>
		private string ZipFiles( int appID, bool dotNet )
		{
			// The random name is the key into AppFileNameFromTempFile, which SendZip uses to find
			// the remote name.
			string tempZipFileName = System.IO.Path.GetRandomFileName();

            bool attachments = false;
            DateTime lastModified = DateTime.MinValue;
            string commonFolder = "";
            string serverName = "";
            string databaseName = "";
            string clientsCommonFolder = "";

			this.UpdateStatus( appID, "Zipping Files" );

			ArrayList filesToUpload = new ArrayList();
			string backupLoc = "";
			string zipFileName = "BRALANORUpld.zip";

			System.Data.OleDb.OleDbConnection cnn = new System.Data.OleDb.OleDbConnection();

			string databaseUserName = "";
			string databasePassword = "";

			cnn.ConnectionString = this.connectionString;
			try
			{
				cnn.Open();
				// Zip location comes from the ZipLocation setting; if it is absent or empty the
				// system temp folder is used.
				string SQL = "SELECT SettingValue FROM Settings WHERE Setting='ZipLocation'";
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand( SQL, cnn );
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if( dr.Read() )
				{
					if( !dr.IsDBNull( 0 ) )
					{
						backupLoc = dr.GetString( 0 );
					}
				}
				dr.Close();

				if( !dotNet )
				{
					// File-based apps list their files in the File table; paths are lowercased as
					// they are read.
					SQL = "SELECT LocalPath FROM File WHERE AppID=" + appID + " AND UnitID=" + this.serviceID;
					cmd = new System.Data.OleDb.OleDbCommand( SQL, cnn );
					dr = cmd.ExecuteReader();
					while( dr.Read() )
					{
						if( !dr.IsDBNull( 0 ) )
						{
							filesToUpload.Add( dr.GetString( 0 ).ToLower() );
						}
					}
					dr.Close();
				}

				if( backupLoc == null || backupLoc.Length <= 0 )
				{
					backupLoc = Path.GetTempPath();
				}

				SQL = "SELECT FileName, Attachments, LastModified, LocalFileDirectory, [ServerName], [DatabaseName], [UserName], [Password], [AuthType], [CommonFolder] FROM App WHERE AppID=" + appID + " AND UnitID=" + this.serviceID;
				cmd = new System.Data.OleDb.OleDbCommand( SQL, cnn );
				dr = cmd.ExecuteReader();
				if( dr.Read() )
				{
					if( dotNet )
					{
						// Database apps are named by their application type, e.g. a type named X
						// gives "X.ZIP"; the NONE type gives AssessingAttachments.ZIP.
						zipFileName = ((ApplicationType)Tools.ConvertToDotNetAppNum( appID )).ToString()+".ZIP"; //dotNet
						if( zipFileName.Equals( "NONE.ZIP", StringComparison.InvariantCultureIgnoreCase ) )
						{
							zipFileName = "AssessingAttachments.ZIP";
						}
					}
					else
                    {
					    zipFileName = dr.GetString( 0 )+".ZIP"; //not dotNet
                        // Only the file-based branch records the mapping here; DotNetZipProcess
                        // records it for database apps.
                        AppFileNameFromTempFile[tempZipFileName] = zipFileName;
                    }
					// GetBoolean throws on a null Attachments; the exception ends the read, and
					// the remaining fields keep their defaults.
					attachments = dr.GetBoolean( 1 );
					if( !dr.IsDBNull( 2 ) )
					{
						lastModified = dr.GetDateTime( 2 );
					}
					else
					{
						lastModified = DateTime.MinValue;
					}
					if( !dr.IsDBNull( 3 ) )
					{
						commonFolder = dr.GetString( 3 );
					}
					else
					{
						commonFolder = null;
					}
					if( dotNet )
					{
						if( !dr.IsDBNull( dr.GetOrdinal( "ServerName" ) ) )
						{
							serverName = dr.GetString( dr.GetOrdinal( "ServerName" ) );
						}
						if( !dr.IsDBNull( dr.GetOrdinal( "DatabaseName" ) ) )
						{
							databaseName = dr.GetString( dr.GetOrdinal( "DatabaseName" ) );
						}
						if( !dr.IsDBNull( dr.GetOrdinal( "UserName" ) ) )
						{
							databaseUserName = dr.GetString( dr.GetOrdinal( "UserName" ) );
						}
						if( !dr.IsDBNull( dr.GetOrdinal( "Password" ) ) )
						{
							databasePassword = dr.GetString( dr.GetOrdinal( "Password" ) );
						}
						int authType = -1;
						if( !dr.IsDBNull( dr.GetOrdinal( "AuthType" ) ) )
						{
							authType = dr.GetInt32(dr.GetOrdinal("AuthType"));
						}

						if( !dr.IsDBNull( dr.GetOrdinal( "CommonFolder" ) ) )
						{
							clientsCommonFolder = dr.GetString( dr.GetOrdinal( "CommonFolder" ) );
						}
					}
				}
				dr.Close();
			}
			catch( Exception ex )
			{
				error.HandleException( ex );
			}
			finally
			{
				cnn.Close();
			}

			// Database apps build their temp path under the client's CommonFolder, which needs a
			// trailing backslash before "BSAFTP\" is appended.
			if( dotNet && !clientsCommonFolder.EndsWith( @"\" ) )
			{
				clientsCommonFolder = clientsCommonFolder + @"\";
			}


			if( !backupLoc.EndsWith( @"\" ) )
			{
				backupLoc = backupLoc + @"\";
			}

			// For CommonFolder "S:\Common" and unit 2, database apps work in
			// "S:\Common\BSAFTP\2\"; file-based apps with zip location "C:\Temp\" work in
			// "C:\Temp\BSAFTP\2\".
			string serverBRALANORTempPath = clientsCommonFolder + @"BSAFTP\";//dotNet

			string backupBRALANORTempPath = backupLoc + @"BSAFTP\";

			if( !dotNet )
			{
				serverBRALANORTempPath = backupBRALANORTempPath; //not dotNet
			}

			serverBRALANORTempPath = serverBRALANORTempPath + this.serviceID.ToString() + @"\";

			string appTempPath = appID.ToString() + @"\";

			if( !dotNet )
			{
				appTempPath = Path.Combine( backupBRALANORTempPath, appTempPath ); //not dot net
			}

			// Attachment apps upload the files of LocalFileDirectory changed since LastModified,
			// together with FILELIST.BRALANOR naming every file present.
			if( attachments )
			{
				try
				{
					Directory.CreateDirectory( serverBRALANORTempPath );
					string fileListPath = Path.Combine( serverBRALANORTempPath, "FILELIST.BRALANOR" );

					if( File.Exists( fileListPath ) )
					{
						File.Delete( fileListPath );
					}

					using( StreamWriter sw = File.CreateText( fileListPath ) )
					{
						// =================================================
						//        Write a list of all file names 
						//        to a new text file 
						// =================================================
						filesToUpload.AddRange( Directory.GetFiles( commonFolder ) );

						int fileCount = filesToUpload.Count;

						// Captured before the scan, so a file changed while this run is in
						// progress is newer than the stored date and is picked up next time.
						this.lastModifiedDateForAttachments = DateTime.Now;

						// ================================================
						//   Re-store each file name to the text file
						// ================================================
						for( int i = 0; i < filesToUpload.Count; )
						{
							sw.WriteLine( Path.GetFileName( filesToUpload[i].ToString() ) );
							// remove old files
							if( File.GetLastWriteTime( filesToUpload[i].ToString() ) < lastModified && File.GetCreationTime( filesToUpload[i].ToString() ) < lastModified )
							{
								filesToUpload.RemoveAt( i );
							}
							else
                            {
								i++;
							}
						}
						// The list file itself is added last so it travels inside the zip.
						filesToUpload.Add( fileListPath );
					}
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Error getting attachment files" );
					error.HandleException( ex );
				}
			}

			// File-based apps with nothing to send stop here without touching zipWaitHandle; the
			// test run (-1) continues because it adds TEST.TXT next.
			if( !dotNet &&  filesToUpload.Count <= 0 && appID != -1 )
			{
				this.UpdateStatus( appID, "No Files to Zip, Upload Aborted" );
				return null;
			}

			if( appID == -1 )
			{
				try
				{
					Directory.CreateDirectory( serverBRALANORTempPath );
					string testFile = Path.Combine( serverBRALANORTempPath, "TEST.TXT" );
					if( !File.Exists( testFile ) )
					{
						FileStream fs = File.Create( testFile );
						fs.Close();
					}
					// Each test appends a creation line to TEST.TXT, which is deleted again after
					// zipping.
					StreamWriter sw = File.AppendText( serverBRALANORTempPath + "TEST.TXT" );
					sw.Write( "FTP Test: created " + DateTime.Now.ToString() );
					sw.Close();
					filesToUpload.Add( serverBRALANORTempPath + "TEST.TXT" );
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Error creating TEST.TXT" );
					error.HandleException( "Error creating TEST.TXT", ex );
				}
			}

			string pervasiveTempPath = "";
			if( dotNet )
			{
                DotNetZipProcess(attachments, appID, tempZipFileName, zipFileName, serverBRALANORTempPath, serverName, databaseName, clientsCommonFolder, filesToUpload, databaseUserName, databasePassword);
			}
			else
			{
				pervasiveTempPath = PervasiveZipProcess( attachments, appID, tempZipFileName, zipFileName, serverBRALANORTempPath, serverName, databaseName, clientsCommonFolder, filesToUpload );
			}

			// Waits up to 3,600,000 ms (60 minutes) for zipper_FinishedZipping, or for an error
			// path in DotNetZipProcess or PervasiveZipProcess that sets the handle itself. On timeout the exception
			// reaches TimerElapsed, which reports "Error Zipping Files".
			if(  !this.zipWaitHandle.WaitOne( 3600000 ) )
			{
				throw new ApplicationException( "Zip Timed out after 60 minutes!" );
			}
			// WaitOne already consumed the signal; Reset also clears a signal raised after the
			// wait returned, so the next run does not pass straight through.
			this.zipWaitHandle.Reset();

			if( dotNet )
			{
				try
				{
					// The database backup is only needed inside the zip, so its .BAK is deleted
					// once zipping ends.
					string bakFileName = Path.ChangeExtension( zipFileName, "BAK" );
                    if (File.Exists(Path.Combine(serverBRALANORTempPath, bakFileName)))
                    {
					File.Delete( Path.Combine( serverBRALANORTempPath, bakFileName ) );
				}
				}
				catch
				{
				}
			}
			else
			{
				// For file-based apps the returned folder holds copies of the uploaded files; they
				// are deleted once zipped.
				if( !System.StringExtensions.IsNullOrEmpty( pervasiveTempPath ) )
				{
					DirectoryInfo tempdir = new DirectoryInfo( pervasiveTempPath );
					if( tempdir.Exists && tempdir.GetFiles().Length > 0 )
					{
						FileInfo[] tempFiles = tempdir.GetFiles();
						foreach( FileInfo fi in tempFiles )
						{
							if( fi.Exists )
							{
								fi.Delete();
							}
						}
					}
				}
			}
            if( attachments )
            {
				string fileListPath = Path.Combine( serverBRALANORTempPath, "FILELIST.BRALANOR" );
                if (File.Exists(fileListPath))
                {
					File.Delete( fileListPath );
				}
			}

			if( appID == -1 )
			{
				string testPath = Path.Combine( serverBRALANORTempPath, "TEST.TXT" );
				if( File.Exists( testPath ) )
				{
					File.Delete( testPath );
				}
			}

			// The zip sits in the unit's temp folder; DotNetZipProcess writes into the backup
			// file's folder, which is the same folder.
			return Path.Combine( serverBRALANORTempPath, tempZipFileName );
		}

        /// <summary>
        /// Copies each listed file into "&lt;temp folder&gt;\&lt;appID&gt;", then zips that copy
        /// folder into the temp zip and returns the copy folder so ZipFiles can empty it
        /// afterwards. Every early exit sets zipWaitHandle itself, while a started zip signals it
        /// through zipper_FinishedZipping.
        /// </summary>
        private string PervasiveZipProcess( bool attachments, int appID, string tempZipFileName, string zipFileName, string serverBRALANORTempPath, string serverName, string databaseName, string commonFolder, ArrayList filesToUpload )
		{
			int numErrors = 0;

			string fileCopyPath = Path.Combine( serverBRALANORTempPath, appID.ToString() );

			if( !Directory.Exists( fileCopyPath ) )
			{
				Directory.CreateDirectory( fileCopyPath );
			}

			try
			{

				foreach( object o in filesToUpload )
				{
					 if( File.Exists( o.ToString()) )
					{
						string newFileName = Path.Combine( fileCopyPath, Path.GetFileName( o.ToString() ) );
						// Existing copies from an earlier run are overwritten.
						File.Copy( o.ToString(), newFileName, true );
					}
					else
					{
						// A missing file is logged and counted but does not stop the other copies.
						Exception fe = new Exception( "Could not find file " + o.ToString() );
						error.HandleException( fe );
						numErrors++;
					}
				}
			}
			catch( Exception ex )
			{
				this.UpdateStatus( appID, "Error copying files to temp folder" );
				error.HandleException( ex );
			}

			// With every file missing, or an empty list (0 >= 0), no zip is made and the handle is
			// set so ZipFiles stops waiting.
			if( numErrors >= filesToUpload.Count )
			{
				this.UpdateStatus( appID, "Could not find files for FTP" );
				this.zipWaitHandle.Set();
				return fileCopyPath;
			}

			try
			{
				// Set before the zipper starts so its progress events report against this app.
				this.currentApp = appID;
				Zipper zipper = new Zipper( Path.Combine( serverBRALANORTempPath, tempZipFileName ) );
				zipper.ProgressTick += new ZipProgessTick( zipper_ProgressTick );
				zipper.FinishedZipping += new FinishedZipping( zipper_FinishedZipping );
				zipper.SignWithApplicationType = false; //false for now
				DirectoryInfo tempDir = new DirectoryInfo( fileCopyPath );
				if( tempDir.Exists && tempDir.GetFiles().Length > 0 )
				{
					zipper.ZipFiles( tempDir );
				}
				else
				{
					// An empty copy folder produces no zip and no FinishedZipping event, so the
					// handle is set here.
					this.zipWaitHandle.Set();
				}
			}
			catch( Exception ex )
			{
				this.zipWaitHandle.Set();
				this.UpdateStatus( appID, "Error Zipping Files" );
				error.HandleException( ex );
				return fileCopyPath;
			}
            return fileCopyPath;
		}

        /// <summary>
        /// Produces the zip for database-backed apps: attachment apps zip their file list directly,
        /// others back up the SQL database to a .BAK, wait for the backup, then zip the .BAK with
        /// any license files. Error paths set zipWaitHandle so ZipFiles is not left waiting.
        /// </summary>
        private void DotNetZipProcess(bool attachments, int appID, string tempZipFileName, string zipFileName, string serverBRALANORTempPath, string serverName, string databaseName, string commonFolder, ArrayList filesToUpload, string databaseUserName, string databasePassword)
		{
			if( !Directory.Exists( serverBRALANORTempPath ) )
			{
				Directory.CreateDirectory( serverBRALANORTempPath );
			}

			//Zip Attachments
			if( attachments )
			{
				this.currentApp = appID;
				string tempZipFilePath = Path.Combine( serverBRALANORTempPath, tempZipFileName );
				// Attachment zips are sent under the type-based name chosen in ZipFiles.
				AppFileNameFromTempFile[tempZipFileName] = zipFileName;
				if( !File.Exists( tempZipFilePath ) )
				{
					FileStream fs = File.Create( tempZipFilePath );
					fs.Close();
				}
				Zipper attachmentsZipper = new Zipper( tempZipFilePath );
				attachmentsZipper.ProgressTick += new ZipProgessTick( zipper_ProgressTick );
				attachmentsZipper.FinishedZipping += new FinishedZipping( zipper_FinishedZipping );
				attachmentsZipper.ZipFiles( filesToUpload );
				return;
			}

			this.currentApp = appID;
			// The stored password is decrypted with Tools.DecryptPassword before building the
			// connection information.
			MelveTor.Data.DatabaseConnectionInformation dbColInfo = new DatabaseConnectionInformation( DatabaseType.Microsoft_SQL, (ApplicationType)Tools.ConvertToDotNetAppNum( appID ), serverName, databaseName, databaseUserName, Tools.DecryptPassword( databasePassword ), "" );

			string fileName = ((ApplicationType)Tools.ConvertToDotNetAppNum( appID )).ToString();
			// An empty type name falls back to "AdminDatabase", giving AdminDatabase.BAK.
			if( string.IsNullOrEmpty( fileName ) )
			{
				fileName = "AdminDatabase";
			}
			// serverBRALANORTempPath already ends with a backslash, so "X" gives "<temp
			// folder>X.BAK".
			string backupFile = serverBRALANORTempPath + fileName + ".BAK";

			try
			{
				this.currentApp = appID;
				this.UpdateStatus( appID, "Starting Database Backup" );
				LorreviaProvider provider = LorreviaProviderFactory.GetProvider( dbColInfo.DBType, dbColInfo.ApplicationType );
				provider.PercentComplete += new PercentCompleteEventHandler( backupProvider_PercentComplete );

				provider.BackupDatabase( dbColInfo.DatabaseName, dbColInfo.ServerName, dbColInfo.DatabaseUser, dbColInfo.DatabasePassword, backupFile, dbColInfo.ApplicationType, false );

				// Released by backupProvider_PercentComplete at 100%; if that never comes within
				// 60 minutes the exception below is caught.
				if( !this.waitHandle.WaitOne( 3600000 ) )
				{
					throw new ApplicationException( "Backup Timed out after 60 minutes!" );
				}
				this.waitHandle.Reset();

			}
			catch( Exception ex )
			{
				// Both handles are set so neither this wait nor the wait in ZipFiles blocks after
				// a failed backup.
				this.waitHandle.Set();
				this.zipWaitHandle.Set();
				this.UpdateStatus( appID, "Error Backing Up Files" );
				this.error.HandleException( "Error Backing Up Files", ex );
				return;
			}

			try
			{
				this.UpdateStatus( appID, "Zipping DB" );

				if( !File.Exists( backupFile ) )
				{
					throw new FileNotFoundException( "Backup File Not Found: " + Path.GetFileName( backupFile ) );
				}

				string tempZipFileStr = Path.ChangeExtension( backupFile, ".ZIP" );
				// The server name becomes the backup name with .ZIP, e.g. X.BAK is uploaded as
				// X.ZIP.
				AppFileNameFromTempFile[tempZipFileName] = Path.GetFileName( tempZipFileStr );
				Zipper zipper = new Zipper( Path.Combine( Path.GetDirectoryName( tempZipFileStr ), tempZipFileName ) );
				zipper.ProgressTick += new ZipProgessTick( zipper_ProgressTick );
				zipper.FinishedZipping += new FinishedZipping( zipper_FinishedZipping );
				zipper.SignWithApplicationType = false;
				ArrayList paths = new ArrayList();
				try
				{
					paths.Add( backupFile );
                    // Searches the common folder and all subfolders for the app's license file,
                    // such as "<abbreviation>_License.DAT"; if the search fails the zip still
                    // holds the backup alone.
                    string[] files = System.IO.Directory.GetFiles(commonFolder, this.GetLicenseFileName(appID), System.IO.SearchOption.AllDirectories);
                    foreach (string file in files)
                    {
                        paths.Add(file);
                    }
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Error adding files to zip" );
					this.error.HandleException( "Error adding files to zip", ex );
				}
				zipper.ZipFiles( paths );
			}
			catch( Exception ex )
			{
				this.zipWaitHandle.Set();
				this.UpdateStatus( appID, "Error Zipping Files" );
				this.error.HandleException( "Error Zipping Files", ex );
				return;
			}

			// App 1 also backs up the DTaxHistory database to TaxHistory.BAK in the same folder;
			// its progress only updates status and does not touch either wait handle.
			if( appID == 1 )
			{
				try
				{
					this.currentApp = appID;
					this.UpdateStatus( appID, "Backing up/Zipping History DB" );
					LorreviaProvider provider = LorreviaProviderFactory.GetProvider( dbColInfo.DBType, dbColInfo.ApplicationType );
					provider.PercentComplete += new PercentCompleteEventHandler( backupAndZipProvider_PercentComplete );

					provider.UseDatabasePrefixInConnectionString = false;
					provider.BackupDatabase( "DTaxHistory", dbColInfo.ServerName, dbColInfo.DatabaseUser, dbColInfo.DatabasePassword, new FileInfo(backupFile).DirectoryName + @"\TaxHistory.BAK", dbColInfo.ApplicationType, true );
					// TaxHistory.ZIP maps to itself; SendZip recognises that name directly anyway.
					this.AppFileNameFromTempFile["TaxHistory.ZIP"] = "TaxHistory.ZIP";
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Error Backing Up/Zipping History Database" );
					this.error.HandleException( "Error Backing Up/Zipping History Database", ex );
				}
			}
		}

		/// <summary>
		/// Builds "&lt;abbreviation&gt;_License.DAT" from the app's type abbreviation.
		/// </summary>
		private string GetLicenseFileName(int appID)
		{
            return ApplicationTypeStrings.GetAbbreviationString(BSAFTP.GetApplicationTypeFromAppId(appID)) + "_License.DAT";
		}

		/// <summary>
		/// Releases the wait in ZipFiles once the zipper reports it is done.
		/// </summary>
		private void zipper_FinishedZipping()
		{
			zipWaitHandle.Set();
		}

		/// <summary>
		/// Reports backup progress and releases DotNetZipProcess's wait when the percentage reaches
		/// 100 or more.
		/// </summary>
		private void backupProvider_PercentComplete( object sender, PercentCompleteEventArgs e )
		{
			this.UpdateStatus( this.currentApp, "Backing Up: " + e.Percent + "%" );
			if( e.Percent >= 100 )
			{
				this.waitHandle.Set();
			}
		}

		private void zipProvider_PercentComplete( object sender, PercentCompleteEventArgs e )
		{
			this.UpdateStatus( this.currentApp, "Zipping: " + e.Percent + "%" );
		}

		/// <summary>
		/// History backup progress is status only; nothing waits on it.
		/// </summary>
		private void backupAndZipProvider_PercentComplete( object sender, PercentCompleteEventArgs e )
		{
			this.UpdateStatus( this.currentApp, "Backing Up/Zipping History: " + e.Percent + "%" );
		}

        /// <summary>
        /// Uploads one zip and its follow-up files for an app, or, when DoNotSend is set, only
        /// copies it to its final name locally. Successful sends end in UpdateLastFTPDate, which
        /// stamps the schedule and marks the app done; upload failures return before that.
        /// </summary>
        private void SendZip(int appID, string zipFilePath, bool sendFTPInfo)
		{
			string FTPDirectory = "";
			bool bypassProxy = false;
			bool useOldFTP = false;
			bool doNotSend = false;
			string localKeyFile = "";
			string localInfoFile = "";
			Melih.FTPClient.DataConnectionType FTPMode = DataConnectionType.Passive;
			bool useWin32 = false;
			bool attachments = false;
			bool useSecureFtp = true;
			bool useBitsUpload = false;
			string zipFileName = "";

			try
			{
				// The history zip is passed under its real name, so no lookup is needed for it.
				if( Path.GetFileName( zipFilePath ).Equals( "TaxHistory.ZIP", StringComparison.InvariantCultureIgnoreCase ) )
				{
					zipFileName = "TaxHistory.ZIP";
				}
				else
				{
					// Hashtable returns null for a missing key and ToString then throws, so an
					// unmapped temp file is sent as "Unknown.zip".
					zipFileName = AppFileNameFromTempFile[Path.GetFileName( zipFilePath )].ToString();
				}
			}
			catch
			{
				zipFileName = "Unknown.zip";
			}

			byte[] hash = null;

			try
			{
				// If hashing fails the hash stays null and the .FIN file is sent empty.
				hash = CalculateMD5( zipFilePath );
			}
			catch( Exception ex )
			{
				this.error.HandleException( ex );
			}

			System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
			myConnection.ConnectionString = this.connectionString;
			// Passive is only the fallback; an FTPMode setting overrides it.
			this.GetFTPSettings( appID, ref useOldFTP, ref useWin32, ref bypassProxy, ref FTPMode, ref FTPDirectory, ref doNotSend, ref attachments, ref useSecureFtp, myConnection );

			if( doNotSend )
			{
				try
				{
					// With DoNotSend the zip stays local: "abc.tmp" is copied to, for example,
					// "X.ZIP" in the same folder, and the method returns without updating
					// LastFTPDT.
					if( !Path.GetFileName( zipFilePath ).Equals( zipFileName, StringComparison.InvariantCultureIgnoreCase ) )
					{
						File.Copy( zipFilePath, Path.Combine( Path.GetDirectoryName( zipFilePath ), zipFileName ), true );
					}
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Could Not Copy temp file (" + Path.GetDirectoryName( zipFilePath ) + ") to " + zipFileName );
					this.error.HandleException( "zipFilePath: " + zipFilePath + " zipFileName: " + zipFileName, ex );
					try
					{
						this.AppFileNameFromTempFile.Remove( Path.GetFileName( zipFilePath ) );
						Tools.TryDeleteFile( zipFilePath );
					}
					catch
					{
					}
					return;
				}
				this.UpdateStatus( appID, "Backup Complete" );
				return;
			}
			else
			{
				this.UpdateStatus( appID, "Connecting to FTP Site" );
				if( url == null || url.Length <= 0 )
				{
					this.UpdateStatus( appID, "FTP Server URL not entered - See Setup" );
					return;
				}

				// "host/ " becomes "host", because the clients join host and path themselves.
				url = url.Trim();
				url = url.TrimEnd( '/' );
				FTPDirectory = FTPDirectory.Trim();
				FTPDirectory = FTPDirectory.Trim( '/' );
				// " /Town/ " becomes "webdata/Town", the folder every upload client targets.
				FTPDirectory = @"webdata/" + FTPDirectory;

				// Upload progress callbacks report against this app.
				this.currentApp = appID;

				//Melih FTP
				if( useOldFTP )
				{
					// The older FTPClient path uses one connection for the zip, a second for the
					// .FIN, and a third in SendFTPInfoMelih for the info file, which is sent here
					// whatever sendFTPInfo says.
					FTPClient zipFtp = new FTPClient();
					zipFtp.User = this.userName;
					zipFtp.SetPassword( this.password );
					zipFtp.Port = 21;
					zipFtp.OnFileUploadDataSent += ftp_OnFileUploadDataSent;

					zipFtp.Host = url;
					try
					{
						zipFtp.FTPOpen();
						zipFtp.FTPConnect();
					}
					catch( Exception ex )
					{
						this.UpdateStatus( appID, "Could Not Connect to FTP Server" );
						this.error.HandleException( ex );
						return;
					}

					try
					{
						this.UpdateStatus( appID, "Changing Folders" );
						// Starts from the login folder and moves into each segment of the path,
						// creating missing folders, as in TestFTP.
						zipFtp.FTPSetDirectoryWithCreate( "" );
						if( FTPDirectory != null && FTPDirectory.Length > 0 )
						{
							ArrayList dirs = new ArrayList( FTPDirectory.Split( '/' ) );
							foreach( object ftpDir in dirs )
							{
								if( ftpDir.ToString().Length > 0 )
								{
									zipFtp.FTPSetDirectoryWithCreate( ftpDir.ToString() );
								}
							}
						}
					}
					catch( Exception ex )
					{
						this.UpdateStatus( appID, "Could Not Change Folders" );
						this.error.HandleException( ex );
						return;
					}

					try
					{
						this.UpdateStatus( appID, "Opening FTP Connection For " + zipFileName );
						zipFtp.FTPPutFile( zipFilePath, zipFileName, FileTransferType.Binary, FTPMode );
						try
						{
							this.UpdateStatus( appID, "Closing FTP Connection" );
							zipFtp.FTPClose();
						}
						catch( Exception ex )
						{
							this.UpdateStatus( appID, "Could Not Close FTP Connection" );
							this.error.HandleException( ex );
						}

						this.UpdateStatus( appID, "Sending Completion Message" );
						// The .FIN shares the zip's base name, e.g. X.ZIP is followed by X.FIN.
						string remoteKeyFile = Path.ChangeExtension( zipFileName, ".FIN" );
						// A random local name keeps key files from different uploads apart in the
						// shared temp folder.
						localKeyFile = Path.Combine( Path.GetDirectoryName( zipFilePath ), Path.GetFileName( Path.GetRandomFileName() ) );

						using( FileStream fsKey = File.Create( localKeyFile ) )
						{
							try
							{
								if( hash != null )
								{
									// The .FIN holds the 16-byte MD5 of the zip.
									fsKey.Write( hash, 0, hash.Length );
								}
							}
							catch( Exception ex )
							{
								this.error.HandleException( ex );
							}
						}

						FTPClient finftp = new FTPClient();
						finftp.User = this.userName;
						finftp.SetPassword( this.password );
						finftp.Port = 21;
						finftp.OnFileUploadDataSent += ftp_OnFileUploadDataSent;

						finftp.Host = url;
						try
						{
							finftp.FTPOpen();
							finftp.FTPConnect();
						}
						catch( Exception ex )
						{
							this.UpdateStatus( appID, "Could Not Connect to FTP Server (Completion Message)" );
							this.error.HandleException( ex );
							return;
						}

						try
						{
							this.UpdateStatus( appID, "Changing Folders" );
							finftp.FTPSetDirectoryWithCreate( "" );
							if( FTPDirectory != null && FTPDirectory.Length > 0 )
							{
								ArrayList dirs = new ArrayList( FTPDirectory.Split( '/' ) );
								foreach( object ftpDir in dirs )
								{
									if( ftpDir.ToString().Length > 0 )
									{
										finftp.FTPSetDirectoryWithCreate( ftpDir.ToString() );
									}
								}
							}
						}
						catch( Exception ex )
						{
							this.UpdateStatus( appID, "Could Not Change Folders (Completion Message)" );
							this.error.HandleException( ex );
							return;
						}
						finftp.FTPPutFile( localKeyFile, remoteKeyFile, FileTransferType.Binary, FTPMode );
						if( File.Exists( localKeyFile ) )
						{
							File.Delete( localKeyFile );
						}

						try
						{
							this.UpdateStatus( appID, "Closing FTP Connection" );
							finftp.FTPClose();
						}
						catch( Exception ex )
						{
							this.UpdateStatus( appID, "Could Not Close FTP Connection (After Completion Message)" );
							this.error.HandleException( ex );
						}

						this.SendFTPInfoMelih( zipFilePath, appID, FTPDirectory, FTPMode );
					}
					catch( Exception ex )
					{
						this.UpdateStatus( appID, "Upload Failed" );
						this.error.HandleException( ex );
						return;
					}
				}
				else if( useBitsUpload )
				{
					BitsManager manager = new BitsManager();
					job = manager.CreateJob( "UploadJob", JobType.Upload );
					job.MinimumRetryDelay = 10000;
					job.NotificationFlags = NotificationFlags.JobTransferred | NotificationFlags.JobError | NotificationFlags.JobModification;
					job.OnJobError += new EventHandler<JobErrorNotificationEventArgs>( job_OnJobError );
					job.OnJobTransferred += new EventHandler<JobNotificationEventArgs>( job_OnJobTransferred );
					job.OnJobModified += new EventHandler<JobNotificationEventArgs>( job_OnJobModified );
					this.UpdateStatus( appID, "Adding Bits Job for " + zipFileName );
					try
					{
						BitsCredentials credentials = new BitsCredentials();
						credentials.UserName = this.userName;
						credentials.Password = this.password;
						credentials.AuthenticationScheme = AuthenticationScheme.Basic;
						credentials.AuthenticationTarget = AuthenticationTarget.Server;
						job.AddCredentials( credentials );

						job.AddFile( "ftp://ftp.vendor.example/webdata/ftptest/test.zip", zipFilePath + @"\" + zipFileName );
						job.Resume();
					}
					catch( Exception ex )
					{
						this.error.HandleException( "Error running Bits Job for " + zipFileName, ex );
					}
				}
				else
				{
					bool sentSuccess = false;

					// Created on first use; the field is set back to null at the end of every
					// default-path send, so each send builds a client with that app's settings.
					if( ftp == null )
					{
						InitializeFTP( useWin32, FTPDirectory, FTPMode, bypassProxy, zipFilePath, useSecureFtp );
					}

					int attemptNum = 0;
					// Up to 5 upload attempts with 10 seconds between them; both a false return
					// and an exception count as a failed attempt.
					do
					{
						if( attemptNum > 0 )
						{
							System.Threading.Thread.Sleep( 10000 );
						}

						try
						{
							this.UpdateStatus( appID, "Opening FTP Connection for " + zipFileName );
							attemptNum++;
							// Subscribed per attempt and removed in finally so progress handlers
							// do not stack up over retries.
							ftp.OnFileUploadDataSent += new IxroZa.FtpTransferDelegate( ftp_OnFileUploadDataSent );
							sentSuccess = ftp.UploadFile( zipFilePath, zipFileName );
							if( sentSuccess )
							{
								this.UpdateStatus( appID, "Zip File Upload Complete" );
							}
							else
							{
								this.UpdateStatus( appID, "Could Not Upload Data File" );
							}
						}
						catch( Exception ex )
						{
							sentSuccess = false;
							// On the fifth exception the temp zip and its mapping are discarded
							// and the method returns; five false returns without an exception
							// instead fall out of the loop with sentSuccess false.
							if( attemptNum == 5 )
							{
								this.UpdateStatus( appID, "Could Not Upload Data File" );
								this.error.HandleException( "Could Not Upload Data File\r\nzipFilePath: " + zipFilePath + " zipFileName: " + zipFileName + " FTPDirectory: " + FTPDirectory, ex );
								try
								{
									this.AppFileNameFromTempFile.Remove( Path.GetFileName( zipFilePath ) );
									Tools.TryDeleteFile( zipFilePath );
								}
								catch
								{
								}
								return;
							}
						}
						finally
						{
							ftp.OnFileUploadDataSent -= new IxroZa.FtpTransferDelegate( ftp_OnFileUploadDataSent );
						}
					}
					while( !sentSuccess && attemptNum < 5 );

					// The temp zip is deleted after the attempts whether or not the upload
					// succeeded.
					try
					{
						if( this.AppFileNameFromTempFile.ContainsKey( Path.GetFileName( zipFilePath ) ) )
						{
							this.AppFileNameFromTempFile.Remove( Path.GetFileName( zipFilePath ) );
						}
						Tools.TryDeleteFile( zipFilePath );
					}
					catch( Exception ex )
					{
						this.error.HandleException( ex );
					}

					if( sentSuccess )
					{
						// The .FIN is sent only after a successful zip upload, and its base name
						// matches the zip's.
						string remoteKeyFile = Path.ChangeExtension( zipFileName, ".FIN" );
						bool completionSuccess = false;

						//create .fin file
						int finAttemptNum = 0;
						// Same retry rule as the zip: up to 5 tries, 10 seconds apart.
						do
						{
							if( finAttemptNum > 0 )
							{
								System.Threading.Thread.Sleep( 10000 );
							}
							try
							{
								finAttemptNum++;
								this.UpdateStatus( appID, "Sending .FIN File" );

								if( finFtp == null )
								{
									InitializeFinFTP( useWin32, FTPDirectory, FTPMode, bypassProxy, zipFilePath, useSecureFtp );
								}

								// A .FIN already on the server counts as sent, so a retry does not
								// upload it twice.
								if( !finFtp.FileExists( remoteKeyFile ) )
								{
									localKeyFile = Path.Combine( Path.GetDirectoryName( zipFilePath ), Path.GetFileName( Path.GetRandomFileName() ) );

									using( FileStream fsKey = File.Create( localKeyFile ) )
									{
										try
										{
											if( hash != null )
											{
												fsKey.Write( hash, 0, hash.Length );
											}
										}
										catch( Exception ex )
										{
											this.error.HandleException( ex );
										}
									}
									finFtp.OnFileUploadDataSent += new IxroZa.FtpTransferDelegate( finFtp_OnFileUploadDataSent );
									completionSuccess = finFtp.UploadFile( localKeyFile, remoteKeyFile );
								}
								else
								{
									// Nothing is uploaded in this case, so localKeyFile is not
									// created.
									completionSuccess = true;
								}
							}
							catch( Exception ex )
							{
								completionSuccess = false;
								if( finAttemptNum == 5 )
								{
									this.UpdateStatus( appID, "Could Not Upload .FIN File" );
									this.error.HandleException( "Could Not Upload .FIN File\r\ndoneFilePath: " + localKeyFile + " remoteDoneFileName: " + remoteKeyFile + " FTPDirectory: " + FTPDirectory, ex );
									try
									{
										this.AppFileNameFromTempFile.Remove( Path.GetFileName( zipFilePath ) );
										Tools.TryDeleteFile( zipFilePath );
									}
									catch
									{
									}
									try
									{
										Tools.TryDeleteFile( localKeyFile );
									}
									catch
									{
									}
									return;
								}
							}
							finally
							{
								finFtp.OnFileUploadDataSent -= new IxroZa.FtpTransferDelegate( finFtp_OnFileUploadDataSent );
							}
						} while( completionSuccess == false && finAttemptNum < 5 );
						if( completionSuccess )
						{
							this.UpdateStatus( appID, ".FIN File Upload Complete" );
						}
						else
						{
							this.UpdateStatus( appID, "Error in FTPClient.UploadFile" );
						}
						try
						{
							Tools.TryDeleteFile( localKeyFile );
						}
						catch( Exception ex )
						{
							this.error.HandleException( ex );
						}

						// Sent only when the flag is set; clearing it afterwards means one Send
						// All cycle sends the info file once.
						if( sendFTPInfo )
						{
							//Send ftp server info file
							bool infoSent = true;
							string remoteInfoFile = "FTPServerInfo.TXT";
							int infoAttemptNum = 0;
							do
							{
								if( infoAttemptNum > 0 )
								{
									System.Threading.Thread.Sleep( 10000 );
								}
								try
								{
									infoAttemptNum++;
									string hostName = string.Empty;
									// A new local info file is written on each attempt; only the
									// name from the last attempt is kept for cleanup at the end.
									localInfoFile = CreateFTPInfoFile( zipFilePath, out hostName );

									// The remote name includes the host, e.g. "FTPServerInfo -
									// HOST1.TXT", so several machines can report into one folder.
									remoteInfoFile = "FTPServerInfo";
									if( !System.StringExtensions.IsNullOrEmpty( hostName ) )
									{
										remoteInfoFile += " - " + hostName;
									}
									remoteInfoFile += ".TXT";

									if( infoFtp == null )
									{
										InitializeInfoFTP( useWin32, FTPDirectory, FTPMode, bypassProxy, zipFilePath, useSecureFtp );
									}

									infoFtp.OnFileUploadDataSent += new IxroZa.FtpTransferDelegate( infoFtp_OnFileUploadDataSent );
									infoSent = infoFtp.UploadFile( localInfoFile, remoteInfoFile );
									if( infoSent )
									{
										this.UpdateStatus( appID, remoteInfoFile + " File Upload Complete" );
									}
									else
									{
										this.UpdateStatus( appID, "Error sending " + remoteInfoFile );
									}
								}
								catch( Exception ex )
								{
									infoSent = false;
									if( infoAttemptNum == 5 )
									{
										this.UpdateStatus( appID, "Error sending " + remoteInfoFile );
										this.error.HandleException( "Error sending " + remoteInfoFile + "\r\nApp: " + appID + " FTPDirectory: " + FTPDirectory + " zipFilePath: " + zipFilePath + " ftpInfoFilePath: " + localInfoFile + " FTPDirectory: " + FTPDirectory + "  Exception: ", ex );
									}
								}
								finally
								{
									infoFtp.OnFileUploadDataSent -= new IxroZa.FtpTransferDelegate( infoFtp_OnFileUploadDataSent );
								}
							} while( infoSent == false && infoAttemptNum < 5 );

							this.sendFTPInfo = false;
						}
					}
					// All three clients are dropped so the next send rebuilds them from its own
					// app's settings.
					ftp = null;
					finFtp = null;
					infoFtp = null;

					if( !sentSuccess )
					{
						return;
					}
				}
			}

            // Reached after the BITS path and after a successful default or old-client upload.
            // The default and old-client failures return earlier.
            this.UpdateLastFTPDate(appID, myConnection, attachments);

			// Final cleanup for the paths that reach UpdateLastFTPDate; TryDeleteFile is also
			// handed empty paths when no key or info file was made.
			try
			{
				if( this.AppFileNameFromTempFile.ContainsKey( Path.GetFileName( zipFilePath ) ) )
				{
					this.AppFileNameFromTempFile.Remove( Path.GetFileName( zipFilePath ) );
				}
				Tools.TryDeleteFile( zipFilePath );
				Tools.TryDeleteFile( localKeyFile );
				Tools.TryDeleteFile( localInfoFile );
			}
			catch( Exception ex )
			{
				this.error.HandleException( ex );
			}
		}

		/// <summary>
		/// Streams the whole file through MD5 and returns the 16-byte hash written into the .FIN
		/// file.
		/// </summary>
		private static byte[] CalculateMD5( String filename )
		{
			using( var md5 = System.Security.Cryptography.MD5.Create() )
			{
				using( var stream = File.OpenRead( filename ) )
				{
					return md5.ComputeHash( stream );
				}
			}
		}

		#region SharpBits
		private void job_OnJobModified( object sender, JobNotificationEventArgs e )
		{
			this.UpdateStatus( currentApp, "Uploading: " + this.job.Progress.BytesTransferred.ToString( "n0" ) + " of " + this.job.Progress.BytesTotal.ToString( "n0" ) + " bytes" );
		}

		private void job_OnJobTransferred( object sender, JobNotificationEventArgs e )
		{
			try
			{
				this.job.Complete();
			}
			catch
			{
			}
		}

		private void job_OnJobError( object sender, JobErrorNotificationEventArgs e )
		{
			error.HandleException( new Exception( e.Error.ErrorCode + " " + e.Error.ErrorContext + " " + e.Error.Description ) );
		}
		#endregion

		/// <summary>
		/// Sets up the new ftp client
		/// </summary>
		/// <param name="useWin32"></param>
		/// <param name="FTPDirectory"></param>
		/// <param name="FTPMode"></param>
		/// <param name="bypassProxy"></param>
		/// <param name="zipFilePath"></param>
        private void InitializeFTP( bool useWin32, string FTPDirectory, DataConnectionType FTPMode, bool bypassProxy, string zipFilePath, bool useSecureFtp )
        {
			// Connects on port 21 with "/" as the root path; Passive mode and proxy bypass are
			// turned on only when the settings ask for them.
			ftp = new MelveTor.Tools.IxroZa( url, userName, password, 21, "/", useWin32, useSecureFtp );
			if( FTPMode == DataConnectionType.Passive )
			{
				ftp.UsePassive = true;
			}
			if( bypassProxy )
			{
				ftp.BypassProxy = true;
			}
			ftp.RemotePath = FTPDirectory;
        }

		/// <summary>
		/// Sets up the new .fin ftp client
		/// </summary>
		/// <param name="useWin32"></param>
		/// <param name="FTPDirectory"></param>
		/// <param name="FTPMode"></param>
		/// <param name="bypassProxy"></param>
		/// <param name="zipFilePath"></param>
        private void InitializeFinFTP( bool useWin32, string FTPDirectory, DataConnectionType FTPMode, bool bypassProxy, string zipFilePath, bool useSecureFtp)
        {
			// Same settings as InitializeFTP, kept in a separate client so the .FIN upload does
			// not reuse the zip's connection.
			finFtp = new MelveTor.Tools.IxroZa( url, userName, password, 21, "/", useWin32, useSecureFtp );
			if( FTPMode == DataConnectionType.Passive )
			{
				finFtp.UsePassive = true;
			}
			if( bypassProxy )
			{
				finFtp.BypassProxy = true;
			}
			finFtp.RemotePath = FTPDirectory;
        }

		/// <summary>
		/// Sets up the new info ftp client
		/// </summary>
		/// <param name="useWin32"></param>
		/// <param name="FTPDirectory"></param>
		/// <param name="FTPMode"></param>
		/// <param name="bypassProxy"></param>
		/// <param name="zipFilePath"></param>
        private void InitializeInfoFTP( bool useWin32, string FTPDirectory, DataConnectionType FTPMode, bool bypassProxy, string zipFilePath, bool useSecureFtp )
        {
			// Same settings again for the FTPServerInfo upload.
			infoFtp = new MelveTor.Tools.IxroZa( url, userName, password, 21, "/", useWin32, useSecureFtp );
			if( FTPMode == DataConnectionType.Passive )
			{
				infoFtp.UsePassive = true;
			}
			if( bypassProxy )
			{
				infoFtp.BypassProxy = true;
			}
			infoFtp.RemotePath = FTPDirectory;
        }


		/// <summary>
		/// Writes a text file next to the zip with the upload time, the running assembly's full
		/// name, the host name, its IP addresses and the active app names, and returns its path;
		/// hostName is returned for building the remote file name.
		/// </summary>
		private string CreateFTPInfoFile( string zipFilePath, out string hostName )
		{
			hostName = string.Empty;
			string ftpInfoFilePath = Path.Combine( Path.GetDirectoryName( zipFilePath ), Path.GetFileName( Path.GetRandomFileName() ) );

			// The file is created empty first and then appended to.
			using( FileStream fs = File.Create( ftpInfoFilePath ) )
			{
				//Do nothing
			}

			using( StreamWriter sw = File.AppendText( ftpInfoFilePath ) )
			{
				sw.WriteLine( "FTP Time:" + DateTime.Now.ToString() );
				sw.WriteLine( "RT Version:" + Assembly.GetExecutingAssembly().ToString() );
				sw.WriteLine( "Host Name:" + Dns.GetHostName() );
				hostName = Dns.GetHostName();
				string IPs = "";
				IPAddress[] theIPs = Dns.GetHostAddresses( Dns.GetHostName() );
				if( theIPs.Length > 0 )
				{
					foreach( IPAddress ip in theIPs )
					{
						// Addresses are joined with no separator, so two addresses appear as one
						// run of text.
						IPs += ip.ToString();
					}
				}
				sw.WriteLine( "Host IP(s):" + IPs );
				sw.WriteLine( "Applications" );
				sw.WriteLine( "-------------" );
				try
				{
					string appName;
					foreach( int app in appsBeingSent )
					{
						appName = ((ApplicationType)Tools.ConvertToDotNetAppNum( app )).ToString();
						// Apps 9, 10 and 13 get fixed display names instead of their type name,
						// and -1 is left out.
						if( app == 9 )
						{
							appName = "Assessing Attachments";
						}
						else if( app == 10 )
						{
							appName = "Assessing Sketches";
						}
						else if( app == 13 )
						{
							appName = "Admin Database";
						}
						else if( app == -1 )
						{
							continue;
						}
						sw.WriteLine( appName );
					}
				}
				catch
				{
				}
			}

			return ftpInfoFilePath;
		}

        /// <summary>
        /// Fills the caller's ref variables from the App row and the Settings table, opening and
        /// closing the passed connection itself. Settings not present leave the caller's initial
        /// values, so those act as the defaults.
        /// </summary>
        private void GetFTPSettings(int appID, ref bool useOldFTP, ref bool useWin32, ref bool bypassProxy, ref DataConnectionType FTPMode, ref string FTPDirectory, ref bool doNotSend, ref bool attachments, ref bool useSecureFtp, System.Data.OleDb.OleDbConnection conn)
		{
			try
			{
				conn.Open();
				string SQL2 = "SELECT CommonFolder, FTPDirectory, Attachments FROM App WHERE AppID=" + appID + " AND UnitID=" + this.serviceID;
				System.Data.OleDb.OleDbCommand cmd2 = new System.Data.OleDb.OleDbCommand( SQL2, conn );
				System.Data.OleDb.OleDbDataReader dr2 = cmd2.ExecuteReader();
				if( dr2.Read() )
				{

					if( !dr2.IsDBNull( dr2.GetOrdinal( "FTPDirectory" ) ) )
					{
						// The FTP folder is lowercased, so the remote path always uses lower case.
						FTPDirectory = dr2.GetString( dr2.GetOrdinal( "FTPDirectory" ) ).ToLower();
					}

					
					if( !dr2.IsDBNull( dr2.GetOrdinal( "Attachments" ) ) )
					{
						attachments = dr2.GetBoolean(dr2.GetOrdinal("Attachments"));
					}
				}
				dr2.Close();

				SQL2 = "SELECT SettingValue, Setting FROM Settings";
				cmd2 = new System.Data.OleDb.OleDbCommand( SQL2, conn );
				dr2 = cmd2.ExecuteReader();
				while( dr2.Read() )
				{
					if( !dr2.IsDBNull( 0 ) && dr2.GetString( 1 ) == "FTPMode" )
					{
						// Any FTPMode value other than "Active" selects Passive.
						if( dr2.GetString( 0 ) == "Active" )
						{
							FTPMode = DataConnectionType.Active;
						}
						else
						{
							FTPMode = DataConnectionType.Passive;
						}
					}
					else if( !dr2.IsDBNull( 0 ) && dr2.GetString( 1 ) == "UseOldFTP" )
					{
						// "Old" picks the older FTPClient, "Win32" the default client with its
						// Win32 flag, and any other value neither.
						if( dr2.GetString( 0 ) == "Old" )
						{
							useOldFTP = true;
						}
						else if( dr2.GetString( 0 ) == "Win32" )
						{
							useOldFTP = false;
							useWin32 = true;
						}
						else
						{
							useOldFTP = false;
							useWin32 = false;
						}
					}
					else if( !dr2.IsDBNull( 0 ) && dr2.GetString( 1 ) == "BypassProxy" )
					{
						// BypassProxy, DoNotSend and UseSecureFtp are only ever switched on here;
						// a value other than "True" leaves the caller's initial value.
						if( dr2.GetString( 0 ) == "True" )
						{
							bypassProxy = true;
						}
					}
					else if( !dr2.IsDBNull( 0 ) && dr2.GetString( 1 ) == "DoNotSend" )
					{
						if( dr2.GetString( 0 ) == "True" )
						{
							doNotSend = true;
						}
					}
					else if( !dr2.IsDBNull( 0 ) && dr2.GetString( 1 ) == "UseSecureFtp" )
					{
						if( dr2.GetString( 0 ) == "True" )
						{
							useSecureFtp = true;
						}
					}
				}
				dr2.Close();
			}
			catch( Exception ex )
			{
				this.error.HandleException( ex );
			}
			finally
			{
				conn.Close();
			}
		}

        /// <summary>
        /// Records a completed send: stamps Schedule.LastFTPDT for the app and, for attachment
        /// apps, moves App.LastModified to the scan time so the next zip only includes newer files.
        /// Then it reports completion and marks the app done.
        /// </summary>
        private void UpdateLastFTPDate(int appID, OleDbConnection conn, bool attachments)
        {
            try
            {
                string SQL2;
                System.Data.OleDb.OleDbCommand cmd2;

                try
                {
                    conn.Open();

                    // The time is written as text such as "MM/dd/yyyy hh:mm:ss tt" with a 12-hour
                    // clock and AM/PM.
                    SQL2 = "UPDATE Schedule SET LastFTPDT='" + DateTime.Now.ToString( "MM/dd/yyyy hh:mm:ss tt" ) + "' WHERE AppID=" + appID +
                                        " AND UnitID=" + this.serviceID;
                    cmd2 = new System.Data.OleDb.OleDbCommand( SQL2, conn );
                    cmd2.ExecuteNonQuery();
                }
                catch( Exception ex )
                {
                    this.error.HandleException( ex );
                }
                finally
                {
                    conn.Close();
                }

                //attachments
                if( attachments )
                {
                    try
                    {
                        // The finally above closed the connection, so it is reopened for the
                        // second update.
                        if( conn.State == ConnectionState.Closed )
                        {
                            conn.Open();
                        }
                        // The stored date is the time captured in ZipFiles before the attachment
                        // scan, not the send time.
                        SQL2 = "UPDATE App SET LastModified='" + this.lastModifiedDateForAttachments + "' WHERE Attachments=Yes AND AppID=" + appID + " AND UnitID=" + this.serviceID;
                        cmd2 = new System.Data.OleDb.OleDbCommand( SQL2, conn );
                        cmd2.ExecuteNonQuery();
                    }
                    catch( Exception ex )
                    {
                        this.error.HandleException( ex );
                    }
                    finally
                    {
                        conn.Close();
                    }
                }

                this.UpdateStatus( appID, "FTP Complete at " + DateTime.Now.ToString( "hh:mm:ss tt" ) );

                // SetDone has no catch of its own; if it throws, the outer catch reports "Could
                // Not Update Status".
                this.SetDone( appID );
            }
            catch( Exception ex )
            {
                this.UpdateStatus( appID, "Could Not Update Status" );
                this.error.HandleException( ex );
            }
        }

        /// <summary>
		/// Use Melih FTP Client to send the ftpserverinfo.txt file
		/// </summary>
		/// <param name="zipFilePath"></param>
		/// <param name="appID"></param>
		/// <param name="FTPDirectory"></param>
		/// <param name="FTPMode"></param>
        private void SendFTPInfoMelih(string zipFilePath, int appID, string FTPDirectory, DataConnectionType FTPMode)
		{
			try
			{
				string hostName = string.Empty;
                string localInfoFile;
				string remoteInfoFile = "FTPServerInfo.TXT";

				// hostName comes back from CreateFTPInfoFile and names the remote file, as in the
				// default path.
				localInfoFile = CreateFTPInfoFile( zipFilePath, out hostName );

				remoteInfoFile = "FTPServerInfo";

				if( !System.StringExtensions.IsNullOrEmpty( hostName ) )
				{
					remoteInfoFile += " - " + hostName;
				}
				remoteInfoFile += ".TXT";

				FTPClient infoFtpClient = new FTPClient();
				infoFtpClient.User = this.userName;
				infoFtpClient.SetPassword( this.password );
				infoFtpClient.Port = 21;
				infoFtpClient.OnFileUploadDataSent += ftp_OnFileUploadDataSent;

				infoFtpClient.Host = url;
				try
				{
					infoFtpClient.FTPOpen();
					infoFtpClient.FTPConnect();
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Could Not Connect to FTP Server (Completion Message)" );
					this.error.HandleException( ex );
					return;
				}

				try
				{
					this.UpdateStatus( appID, "Changing Folders" );
					infoFtpClient.FTPSetDirectoryWithCreate( "" );
					if( FTPDirectory != null && FTPDirectory.Length > 0 )
					{
						ArrayList dirs = new ArrayList( FTPDirectory.Split( '/' ) );
						foreach( object ftpDir in dirs )
						{
							if( ftpDir.ToString().Length > 0 )
							{
								infoFtpClient.FTPSetDirectoryWithCreate( ftpDir.ToString() );
							}
						}
					}
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Could Not Change Folders (Completion Message)" );
					this.error.HandleException( ex );
					return;
				}
				// The put happens after the folder walk has created or entered the app's remote
				// folder.
				infoFtpClient.FTPPutFile( localInfoFile, remoteInfoFile, FileTransferType.Binary, FTPMode );
				try
				{
					if( File.Exists( localInfoFile ) )
					{
						File.Delete( localInfoFile );
					}
				}
				catch
				{
				}

				try
				{
					this.UpdateStatus( appID, "Closing FTP Connection" );
					infoFtpClient.FTPClose();
				}
				catch( Exception ex )
				{
					this.UpdateStatus( appID, "Could Not Close FTP Connection (After Completion Message)" );
					this.error.HandleException( ex );
				}

			}
			catch( Exception ex )
			{
				this.UpdateStatus( appID, "Error sending FTPServerInfo.TXT" );
				this.error.HandleException( ex );
			}
		}

		/// <summary>
		/// Status server failures are logged and swallowed, so a failed status update does not
		/// abort the zip, backup or upload calling it.
		/// </summary>
		private void UpdateStatus( int appID, string status )
		{
			try
			{
				StatusServerObjects.SetStatus( appID, status );
			}
			catch( Exception ex )
			{
				this.error.HandleException( ex );
			}
		}

		private void SetDone( int appID )
		{
			StatusServerObjects.SetDone( appID, true );
		}

		/// <summary>
		/// Reports upload progress for currentApp and cancels a transfer whose progress reports
		/// full size more than 10 times in a row; the 11th consecutive full report sets Cancel.
		/// </summary>
		private void ftp_OnFileUploadDataSent( object sender, MelveTor.Tools.FtpEventArgs e )
		{
			this.UpdateStatus( currentApp, "Uploading: " + e.BytesTransferred.ToString( "n0" ) + " of " + e.TotalFileLength.ToString( "n0" ) + " bytes" );

			if( e.BytesTransferred == e.TotalFileLength )
			{
				// The counter is shared by all three progress handlers and is not reset between
				// files, so repeated full reports from consecutive small files add up.
				sameNumberOfUploadedBytesCount++;
			}
			else
			{
				sameNumberOfUploadedBytesCount = 0;
			}

			if( sameNumberOfUploadedBytesCount > 10 )
			{
				e.Cancel = true;
			}

		}

		/// <summary>
		/// Same progress and cancel rule as ftp_OnFileUploadDataSent, attached to the .FIN client.
		/// </summary>
		private void finFtp_OnFileUploadDataSent( object sender, MelveTor.Tools.FtpEventArgs e )
		{
			this.UpdateStatus( currentApp, "Uploading: " + e.BytesTransferred.ToString( "n0" ) + " of " + e.TotalFileLength.ToString( "n0" ) + " bytes" );

			if( e.BytesTransferred == e.TotalFileLength )
			{
				sameNumberOfUploadedBytesCount++;
			}
			else
			{
				sameNumberOfUploadedBytesCount = 0;
			}

			if( sameNumberOfUploadedBytesCount > 10 )
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same progress and cancel rule, attached to the info file client.
		/// </summary>
		private void infoFtp_OnFileUploadDataSent( object sender, MelveTor.Tools.FtpEventArgs e )
		{
			this.UpdateStatus( currentApp, "Uploading: " + e.BytesTransferred.ToString( "n0" ) + " of " + e.TotalFileLength.ToString( "n0" ) + " bytes" );

			if( e.BytesTransferred == e.TotalFileLength )
			{
				sameNumberOfUploadedBytesCount++;
			}
			else
			{
				sameNumberOfUploadedBytesCount = 0;
			}

			if( sameNumberOfUploadedBytesCount > 10 )
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The older FTPClient's progress event only updates status; it has no cancel rule.
		/// </summary>
		private void ftp_OnFileUploadDataSent( object sender, FileTransferEventArgs e )
		{
			this.UpdateStatus( currentApp, "Uploading: " + e.BytesTransferred.ToString() + " of " + e.TotalFileLength.ToString() + " bytes" );
		}

		/// <summary>
		/// Signature of the schedule job callback, matching TimerElapsed.
		/// </summary>
		private delegate void TimerHandler( object appID );
	}
}
