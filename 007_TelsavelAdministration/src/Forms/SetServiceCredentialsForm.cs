/*
 * Applies a single logon account to every per-application child service and the master service,
 * working on a background worker behind a ProgressDialog. The worker tries to stop each child
 * service, then stops the children plus the master through Parallel.EachParallel. It then runs
 * sc.exe config for each service on its own BackgroundWorker and polls until they are done.
 * Finally it starts the services in the reverse order. The per-service workers and the restart
 * callbacks share _anyServicesFailed and _lastErrorMessage with the outer worker, which turns them
 * into the ErrorCode that BackgroundWorker_RunWorkerCompleted shows.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using MelveTor;
using Telsavel.Objects;
using Telsavel.Objects.Threading;
using Telsavel.Objects.Tools;

namespace Telsavel.Administration.Forms
{
    /// <summary>
    /// provides the UI to set the credentials (username and password) for all the services
    /// </summary>
    public partial class SetServiceCredentialsForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        public SetServiceCredentialsForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Written by the per-service completion handler and by the restart callbacks, and reset at
        /// the start of each run; when several services fail, the message stored last is the one
        /// reported.
        /// </summary>
        private bool _anyServicesFailed;
        private string _lastErrorMessage;

        /// <summary>
        /// Filled by BackgroundWorker_DoWork before any per-service worker starts, and read by
        /// every BackgroundWorkerProcess_DoWork call.
        /// </summary>
        private string _userName;
        private SecureString _password;
        /// <summary>
        /// The per-service workers and the outer worker use this to report progress and to request
        /// cancellation, so it must be assigned before its worker runs.
        /// </summary>
        private ProgressDialog pd;

        private void buttonSetLogonCredentials_Click(object sender, EventArgs e)
        {
            SetLoginCredentials();
        }

        /// <summary>
        /// A new ProgressDialog is created and the handlers are attached on every press, and it is
        /// disposed once ShowDialog returns.
        /// </summary>
        private void SetLoginCredentials()
        {
            using (pd = new ProgressDialog("Stopping Services...", "Setting Credentials"))
            {
                pd.Style = ProgressBarStyle.Marquee;
                pd.MinimumDisplayTime = 1000;
                pd.BackgroundWorker.WorkerSupportsCancellation = true;
                pd.DisplayCancelButton = true;
                pd.BackgroundWorker.DoWork += this.BackgroundWorker_DoWork;
                pd.BackgroundWorker.RunWorkerCompleted += this.BackgroundWorker_RunWorkerCompleted;
                pd.BackgroundWorker.ProgressChanged += this.BackgroundWorker_ProgressChanged;
                pd.ShowDialog();

            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (pd != null)
            {
                pd.Message = e.UserState as string;
            }

            // The outer worker reports 100 only after every sc.exe worker has finished, so the bar
            // switches to marquee while services restart.
            if (e.ProgressPercentage == 100)
            {
                pd.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// The form closes only on success; on an exception or a failed ErrorCode it shows the
        /// message and stays open, so the user can correct the credentials and retry.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Result is ErrorCode && !(e.Result as ErrorCode).Success)
            {
                MessageBox.Show((e.Result as ErrorCode).Message);
            }
            else
            {
                MessageBox.Show("Services Updated Successfully");
                this.Close();
            }
        }

        /// <summary>
        /// Because each step depends on the one before, the order of stop, reconfigure, then
        /// restart must stay as written.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _anyServicesFailed = false;
            _lastErrorMessage = null;
            // DoWork runs off the UI thread, so control text is read through Invoke on the form's
            // thread.
            _userName = (string)Invoke(new Func<string>(() => textBoxUserName.Text));
            _password = new SecureString();
            foreach (var c in (string)Invoke(new Func<string>(() => textBoxPassword.Text)))
            {
                _password.AppendChar(c);
            }

            var serviceNames = new System.Collections.Generic.List<ServiceNameAndApp>();
            
            // stop the childservice for all apps first
            foreach (ApplicationType appType in typeof(ApplicationType).GetEnumValues().Cast<ApplicationType>().Reverse())
            {
                // Only application types that return a non-empty child service name are queued,
                // but a stop is still attempted for every type.
                string childServiceName = ServiceTools.GetServiceName(NORDEVEXServiceType.Child, appType);
                if (!childServiceName.IsNullOrEmpty())
                {
                    serviceNames.Add(new ServiceNameAndApp(childServiceName, appType, NORDEVEXServiceType.Child));
                }

                var childServiceManager = new NORDEVEXServiceManager(NORDEVEXServiceType.Child, appType);
                try
                {
                    // Stop failures are ignored so that a missing or already stopped service does
                    // not abort the run; each stop waits up to 5 seconds.
                    childServiceManager.SetStatus(StatusChangeType.Stop, new TimeSpan(0, 0, 5));
                }
                catch (Exception)
                {
                }
            }

            // do the masterservice last since it depends on all the childservices
            serviceNames.Add(new ServiceNameAndApp(ServiceTools.GetServiceName(NORDEVEXServiceType.Master), default(ApplicationType), NORDEVEXServiceType.Master));

            // stop all the services in parallel
            Parallel.EachParallel(serviceNames, serviceName =>
            {
                // This second pass also includes the master service, which the loop above never
                // stopped.
                var serviceManager = new NORDEVEXServiceManager(serviceName.serviceType, serviceName.application);
                try
                {
                    serviceManager.SetStatus(StatusChangeType.Stop, new TimeSpan(0, 0, 5));
                }
                catch (Exception)
                {
                }
            });

            // set the UserID and Password in the background
            serviceNames.Reverse();
            // ServiceNameAndApp defines no equality, so each entry is keyed by its own instance.
            var processes = new System.Collections.Generic.Dictionary<ServiceNameAndApp, BackgroundWorker>();
            int i = 0;
            foreach (var serviceName in serviceNames)
            {
                var backgroundWorkerProcess = new BackgroundWorker();
                backgroundWorkerProcess.DoWork += this.BackgroundWorkerProcess_DoWork;
                backgroundWorkerProcess.RunWorkerCompleted += BackgroundWorkerProcess_RunWorkerCompleted;
                backgroundWorkerProcess.RunWorkerAsync(serviceName);
                processes.Add(serviceName, backgroundWorkerProcess);
                i++;
            }

            // wait for all the processes
            while (processes.Any(kv => kv.Value.IsBusy))
            {
                // Entries whose application is ApplicationType.None are shown by service type
                // name; the others are shown by the application's abbreviation.
                var stillBusy = String.Join(", ", processes.Where(bw => bw.Value.IsBusy).Select(bw => bw.Key.application == ApplicationType.None ? bw.Key.serviceType.ToString() : bw.Key.application.GetAbbreviationString()).ToArray());
                // The count is cast to double before dividing; for example, 2 finished of 5 gives
                // 2 / 5.0 * 100 = 40.
                pd.BackgroundWorker.ReportProgress((int)(processes.Count(bw => !bw.Value.IsBusy) / (double)processes.Count * 100), stillBusy);
                // Returning here skips the restart, so the services stopped above stay stopped; a
                // failure reported by a per-service worker takes precedence over the plain cancel
                // message.
                if (e.Cancel || pd.BackgroundWorker.CancellationPending)
                {
                    if (_anyServicesFailed)
                    {
                        e.Result = new ErrorCode(false, _lastErrorMessage);
                    }
                    else
                    {
                        e.Result = new ErrorCode(false, "Process Cancelled");
                    }

                    return;
                }
            }

            pd.BackgroundWorker.ReportProgress(100, "Login Information Updated. Starting Services...");

            // restart the services in reverse order, trying to reduce some WaitForStatus timeouts
            serviceNames.Reverse();
            Parallel.EachParallel(serviceNames, serviceName =>
            {
                var serviceManager = new NORDEVEXServiceManager(serviceName.serviceType, serviceName.application);
                try
                {
                    // Start failures do not throw here; they are recorded in the shared fields and
                    // reported after all starts have been attempted.
                    ErrorCode startResult = serviceManager.SetStatus(StatusChangeType.Start, new TimeSpan(0, 0, 5));
                    if (!startResult.Success)
                    {
                        _anyServicesFailed = true;
                        _lastErrorMessage = startResult.Message;
                    }
                }
                catch (Exception ex)
                {
                    _anyServicesFailed = true;
                    _lastErrorMessage = ex.Message;
                }
            });

            if (_anyServicesFailed)
            {
                e.Result = new ErrorCode(false, _lastErrorMessage);
            }
            else
            {
                e.Result = new ErrorCode();
            }
        }

        private void BackgroundWorkerProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker that succeeds leaves Result null, so only an explicit failure or a throw gets here.
            // The outer worker is cancelled, but its wait loop still reports this message rather
            // than "Process Cancelled".
            ErrorCode result = e.Error != null ? new ErrorCode(false, e.Error.Message) : e.Result as ErrorCode;
            if (result != null && !result.Success)
            {
                // if any process gets an error, cancel all the processes, but report the original error as the whole result;
                _anyServicesFailed = true;
                _lastErrorMessage = result.Message;
                // Cancelling the outer worker ends its wait loop at the next poll, while the other
                // sc.exe workers run on until they finish.
                pd.BackgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Leaves e.Result null on success; any exception thrown here reaches the completion
        /// handler as e.Error.
        /// </summary>
        private void BackgroundWorkerProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            // run SC.exe
            var serviceName = e.Argument as ServiceNameAndApp;
            ProcessStartInfo scProcessStartInfo = new ProcessStartInfo("sc.exe");
            // sc.exe expects a space after "obj=" and "password=", and each value is quoted so
            // that spaces or quotes in the name or password stay in one argument.
            scProcessStartInfo.Arguments = $"config {QuoteArgument(serviceName.serviceName)} obj= {QuoteArgument(_userName)} password= {QuoteArgument(_password.ConvertToUnsecureString())}";
            scProcessStartInfo.RedirectStandardOutput = true;
            scProcessStartInfo.UseShellExecute = false;
            scProcessStartInfo.CreateNoWindow = true;
            using (Process scProcess = new Process())
            {
                scProcess.StartInfo = scProcessStartInfo;
                if (scProcess.Start())
                {
                    scProcess.WaitForExit();
                }

                // Standard output is read after the process has exited, even if Start returned
                // false.
                string scOutput = scProcess.StandardOutput.ReadToEnd();

                // the output must report success or error 1060
                if (!scOutput.Contains("success", StringComparison.InvariantCultureIgnoreCase) && !scOutput.Contains("1060", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The full sc.exe output becomes the error message that is shown to the user.
                    e.Result = new ErrorCode(false, scOutput);
                }
            }
        }

        /// <summary>
        /// wraps a value in quotes so that it is passed as a single command line argument
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value ?? string.Empty)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (ch == '"')
                {
                    // Backslashes before a quote are doubled and one more is added to escape the
                    // quote; for example, a\"b becomes a\\\"b inside the quotes.
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }

                backslashes = 0;
                quoted.Append(ch);
            }

            // Trailing backslashes are doubled so the closing quote is not escaped; for example,
            // C:\dir\ becomes "C:\dir\\".
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        private void buttonSetLogonCredentials_KeyUp(object sender, KeyEventArgs e)
        {
            // Return on the button starts the same run as a click.
            if (e.KeyCode == Keys.Return)
            {
                SetLoginCredentials();
            }
        }

        private void textBoxPassword_KeyUp(object sender, KeyEventArgs e)
        {

            // Return in the password box starts the run without moving focus to the button.
            if (e.KeyCode == Keys.Return)
            {
                SetLoginCredentials();
            }
        }
    }

    // Quick wrapper class for the service names & application that we need when starting 
    public class ServiceNameAndApp
    {
        /// <summary>
        /// One entry per service: the master service is queued with default(ApplicationType), and
        /// child services are queued with their own application type.
        /// </summary>
        public ServiceNameAndApp(string serviceName, ApplicationType application, NORDEVEXServiceType serviceType)
        {
            this.serviceName = serviceName;
            this.application = application;
            this.serviceType = serviceType;
        }

        public string serviceName = string.Empty;

        public ApplicationType application;

        public NORDEVEXServiceType serviceType;

        public bool failedToStart = false;
    }
}
