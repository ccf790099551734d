// Stand-in for SharpBits.Base (no registry serves it), a wrapper of the Windows Background
// Intelligent Transfer Service, which does not exist here: only the members that 003_RalmeVia and
// 004_LanbeLia call. A job keeps its files and credentials; Resume transfers them in the background
// with the framework's WebClient (HTTP or FTP), raising the modified, transferred and error events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace SharpBits.Base
{
    public enum JobType
    {
        Download,
        Upload
    }

    [Flags]
    public enum NotificationFlags
    {
        JobTransferred = 1,
        JobError = 2,
        JobModification = 8
    }

    public enum AuthenticationScheme
    {
        Basic
    }

    public enum AuthenticationTarget
    {
        Server
    }

    public class BitsCredentials
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public AuthenticationScheme AuthenticationScheme { get; set; }
        public AuthenticationTarget AuthenticationTarget { get; set; }
    }

    public class BitsError
    {
        public int ErrorCode { get; set; }
        public string ErrorContext { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return ErrorCode + " " + ErrorContext + " " + Description;
        }
    }

    public class BitsJobProgress
    {
        public ulong BytesTransferred { get; set; }
        public ulong BytesTotal { get; set; }
    }

    public class JobNotificationEventArgs : EventArgs
    {
    }

    public class JobErrorNotificationEventArgs : JobNotificationEventArgs
    {
        public JobErrorNotificationEventArgs(BitsError error)
        {
            Error = error;
        }

        public BitsError Error { get; private set; }
    }

    /// <summary>
    /// A transfer job: the files added to it go up (Upload) or down (Download) on a background thread
    /// once Resume is called. Downloads are written beside the local name and made available by
    /// Complete; a cancelled or failed job removes what it has not completed (there are no retries).
    /// </summary>
    public class BitsJob
    {
        private readonly BitsJobProgress progress = new BitsJobProgress();
        private readonly JobType jobType;
        private readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
        private readonly object sync = new object();
        private NetworkCredential credentials;
        private Thread transfer;
        private WebClient client;
        private volatile bool cancelled;

        public BitsJob(JobType jobType)
        {
            this.jobType = jobType;
        }

        /// <summary>
        /// Stored but never read here, so a failed transfer is never retried. Real BITS waits this
        /// many seconds and then retries a transient error.
        /// </summary>
        public uint MinimumRetryDelay { get; set; }
        public NotificationFlags NotificationFlags { get; set; }
        public BitsJobProgress Progress { get { return progress; } }

        public event EventHandler<JobErrorNotificationEventArgs> OnJobError;
        public event EventHandler<JobNotificationEventArgs> OnJobTransferred;
        public event EventHandler<JobNotificationEventArgs> OnJobModified;

        public void AddCredentials(BitsCredentials credentials)
        {
            this.credentials = new NetworkCredential(credentials.UserName, credentials.Password);
        }

        public void AddFile(string remoteName, string localName)
        {
            files.Add(new KeyValuePair<string, string>(remoteName, localName));
        }

        public void Resume()
        {
            if (transfer != null && transfer.IsAlive)
                return;
            cancelled = false;
            transfer = new Thread(Transfer) { IsBackground = true, Name = "BitsJob" };
            transfer.Start();
        }

        public void Complete()
        {
            if (jobType != JobType.Download)
                return;
            foreach (KeyValuePair<string, string> file in files)
            {
                if (File.Exists(file.Value))
                    File.Delete(file.Value);
                File.Move(TemporaryName(file.Value), file.Value);
            }
        }

        public void Cancel()
        {
            cancelled = true;
            WebClient current;
            lock (sync)
                current = client;
            if (current != null)
                current.CancelAsync();
            else
                RemoveTemporaryFiles();
        }

        private static string TemporaryName(string localName)
        {
            return localName + ".bits";
        }

        private void RemoveTemporaryFiles()
        {
            if (jobType == JobType.Download)
                foreach (KeyValuePair<string, string> file in files)
                    File.Delete(TemporaryName(file.Value));
        }

        private bool Raises(NotificationFlags flag)
        {
            return (NotificationFlags & flag) != 0;
        }

        private void Transfer()
        {
            progress.BytesTransferred = 0;
            progress.BytesTotal = 0;
            try
            {
                if (jobType == JobType.Upload)
                    foreach (KeyValuePair<string, string> file in files)
                        progress.BytesTotal += (ulong)new FileInfo(file.Value).Length;
                using (WebClient webClient = new WebClient())
                {
                    if (credentials != null)
                        webClient.Credentials = credentials;
                    ulong done = 0;
                    // The WebClient reports progress on pool threads; a report that comes after the
                    // transfer has ended is dropped.
                    webClient.UploadProgressChanged += (sender, e) => Modified(sender, done + (ulong)e.BytesSent, progress.BytesTotal);
                    webClient.DownloadProgressChanged += (sender, e) => Modified(sender, done + (ulong)e.BytesReceived, e.TotalBytesToReceive < 0 ? progress.BytesTotal : done + (ulong)e.TotalBytesToReceive);
                    lock (sync)
                        client = webClient;
                    foreach (KeyValuePair<string, string> file in files)
                    {
                        if (cancelled)
                            break;
                        if (jobType == JobType.Upload)
                            webClient.UploadFileTaskAsync(file.Key, file.Value).Wait();
                        else
                            webClient.DownloadFileTaskAsync(file.Key, TemporaryName(file.Value)).Wait();
                        done += (ulong)new FileInfo(jobType == JobType.Upload ? file.Value : TemporaryName(file.Value)).Length;
                    }
                    lock (sync)
                        client = null;
                    progress.BytesTransferred = done;
                }
            }
            catch (Exception ex)
            {
                lock (sync)
                    client = null;
                RemoveTemporaryFiles();
                ex = ex.GetBaseException();
                if (!cancelled && OnJobError != null && Raises(NotificationFlags.JobError))
                    OnJobError(this, new JobErrorNotificationEventArgs(new BitsError { ErrorCode = ex.HResult, ErrorContext = ex is WebException ? "Remote file" : "Local file", Description = ex.Message }));
                return;
            }
            if (cancelled)
                RemoveTemporaryFiles();
            else if (OnJobTransferred != null && Raises(NotificationFlags.JobTransferred))
                OnJobTransferred(this, new JobNotificationEventArgs());
        }

        private void Modified(object sender, ulong transferred, ulong total)
        {
            lock (sync)
            {
                if (sender != client)
                    return;
                progress.BytesTransferred = transferred;
                progress.BytesTotal = total;
            }
            if (OnJobModified != null && Raises(NotificationFlags.JobModification))
                OnJobModified(this, new JobNotificationEventArgs());
        }
    }

    public class BitsManager
    {
        public BitsJob CreateJob(string displayName, JobType jobType)
        {
            // The display name is ignored here. SharpBits passes it to BITS, where it names the
            // job.
            return new BitsJob(jobType);
        }
    }
}
