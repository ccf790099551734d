// Plain stand-in for SharpBits.Base (no registry serves it), a wrapper of the Windows Background
// Intelligent Transfer Service, which does not exist here: only the members that 003_RalmeVia and
// 004_LanbeLia call. A job transfers nothing; Resume reports through OnJobError that BITS is missing.
using System;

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

    public class BitsJob
    {
        private readonly BitsJobProgress progress = new BitsJobProgress();

        public uint MinimumRetryDelay { get; set; }
        public NotificationFlags NotificationFlags { get; set; }
        public BitsJobProgress Progress { get { return progress; } }

        public event EventHandler<JobErrorNotificationEventArgs> OnJobError;
        public event EventHandler<JobNotificationEventArgs> OnJobTransferred;
        public event EventHandler<JobNotificationEventArgs> OnJobModified;

        public void AddCredentials(BitsCredentials credentials)
        {
        }

        public void AddFile(string remoteName, string localName)
        {
        }

        public void Resume()
        {
            if (OnJobError != null)
                OnJobError(this, new JobErrorNotificationEventArgs(new BitsError { ErrorContext = "BITS", Description = "The Background Intelligent Transfer Service is not available on this machine" }));
        }

        public void Complete()
        {
        }

        public void Cancel()
        {
        }
    }

    public class BitsManager
    {
        public BitsJob CreateJob(string displayName, JobType jobType)
        {
            return new BitsJob();
        }
    }
}
