/*
 * Works as a cross-process lock on a directory: it creates the file named by LockFileName there
 * with FileMode.CreateNew and writes a JSON record of a per-instance id, the machine name and the
 * UTC start time. The constructors pick a random id and make one or several creation attempts.
 * HasLock and Dispose reread the file and treat it as owned only when it carries this instance's
 * id. A record older than FileTimeoutMilliseconds counts as expired, and any contender may delete
 * it and then try creation again.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;

namespace MelveTor.Tools
{
    public class LockFile : IDisposable
    {
        internal const int FILE_IN_USE_HRESULT = unchecked((int)0x80070020);
        /// <summary>
        /// HRESULT of the IOException thrown when CreateNew finds the file already present; any
        /// other IOException during creation is rethrown.
        /// </summary>
        internal const int FILE_EXISTS_HRESULT = unchecked((int)0x80070050);

        private class LockFileContent
        {
            public Guid LockId { get; set; }
            public string MachineName { get; set; }
            public DateTime StartTimeUtc { get; set; } 


            /// <summary>
            /// Json.NET calls this parameterless constructor and then sets the properties from the
            /// file, so the fresh id and time assigned here are replaced by the stored values.
            /// </summary>
            [JsonConstructor]
            private LockFileContent()
                : this(Guid.NewGuid())
            {
            }

            public LockFileContent(Guid lockId)
            {
                LockId = lockId;
                MachineName = Environment.MachineName;
                StartTimeUtc = DateTime.UtcNow;
            }
        }

        private enum LockFileStatus
        {
            AcquiredLock,
            LockedByAnotherProcess,
            Expired,
            NotFound
        }

        private bool _disposedValue;
        private string _lockFilePath;

        private Guid _lockId;

        /// <summary>
        /// Built once on first use; binds the HResult getter, non-public included, to a delegate so
        /// each later lookup is a plain call.
        /// </summary>
        private static Lazy<Func<IOException, int>> _getExceptionHResult = new Lazy<Func<IOException, int>>(() =>
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var property = typeof (IOException).GetProperty("HResult", flags);
            return (Func<IOException, int>)Delegate.CreateDelegate(typeof(Func<IOException, int>), property.GetGetMethod(true));
        });

        /// <summary>
        /// Rereads the file on every access rather than caching what the constructor achieved.
        /// </summary>
        public bool HasLock
        {
            get { return GetLockFileStatus() == LockFileStatus.AcquiredLock; }
        }

        protected virtual string LockFileName
        {
            get { return "lock"; }
        }

        protected virtual int SleepMilliseconds
        {
            get { return 10 * 1000; }
        }

        protected virtual int FileTimeoutMilliseconds
        {
            // 30 minutes; a record older than this is treated as abandoned.
            get { return 30 * 60 * 1000; }
        }

        public LockFile(string directory)
        {
            Initialize(directory);
            TryAcquireLock();
        }

        public LockFile(string directory, TimeSpan timeToWait) : this(directory, (int) timeToWait.TotalMilliseconds)
        {
        }

        public LockFile(string directory, int millisecondsToWait)
        {
            Initialize(directory);
            TryAcquireLock(millisecondsToWait);
        }

        private void TryAcquireLock(int millisecondsToWait)
        {
            // Integer division plus one, e.g. 25000 ms gives 2 + 1 = 3 attempts; a failed attempt
            // is followed by a 10 s sleep even when it is the last, so 0 ms means one attempt and
            // possibly a 10 s wait.
            var tries = (millisecondsToWait / SleepMilliseconds) + 1;

            for (var i = 0; i < tries; i++)
            {
                if (TryAcquireLock() == LockFileStatus.AcquiredLock)
                {
                    return;
                }

                Thread.Sleep(SleepMilliseconds);
            }
        }

        private LockFileStatus TryAcquireLock()
        {
            try
            {
                //FileShare.Delete allows us to delete the file before the StreamWriter is 
                //finished with it, but JSON.NET needs to flush the stream
                //after the fileStream is disposed, so we allow it to timeout
                //more information can be found here: https://stackoverflow.com/a/17349634/2056557
                using (var fileStream = new FileStream(_lockFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read | FileShare.Delete))
                {
                    using (var streamWriter = new StreamWriter(fileStream))
                    {
                        streamWriter.AutoFlush = true;
                        JsonSerializer.Create().Serialize(streamWriter, new LockFileContent(_lockId), typeof (LockFileContent));
                    }
                }

                // Reached only if CreateNew succeeded, and CreateNew fails whenever the file
                // already exists.
                return LockFileStatus.AcquiredLock;
            }
            catch (IOException ex)
            {
                if (_getExceptionHResult.Value(ex) != FILE_EXISTS_HRESULT)
                {
                    throw;
                }
            }

            // The file existed, so read it to see whether it is ours, held by someone else,
            // expired, or already gone.
            var lockFileStatus = GetLockFileStatus();
            if (lockFileStatus == LockFileStatus.Expired)
            {
                try
                {
                    // Deletion errors are ignored, since another contender may be deleting or
                    // recreating the file at the same moment.
                    File.Delete(_lockFilePath);
                }
                catch
                {
                }

                if (!File.Exists(_lockFilePath))
                {
                    // The recursive call retries creation; if another process recreated the file
                    // first, CreateNew fails again and that holder's status is returned.
                    return TryAcquireLock();
                }
            }

            return lockFileStatus;
        }

        private LockFileStatus GetLockFileStatus()
        {
            try
            {
                using (var fileStream = new FileStream(_lockFilePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    // The creator may still be writing, under the shared write access granted
                    // here, so an empty file gets one 100 ms wait; if it is still empty, it is
                    // reported as held by another process.
                    if (fileStream.Length == 0)
                    {
                        Thread.Sleep(100);
                    }

                    if (fileStream.Length > 0)
                    {
                        using (var streamReader = new StreamReader(fileStream))
                        {
                            var lockFile = (LockFileContent)JsonSerializer.Create().Deserialize(streamReader, typeof(LockFileContent));
                            if (_lockId == lockFile.LockId)
                            {
                                return LockFileStatus.AcquiredLock;
                            }

                            // Age is measured from the UTC time stored in the file; a record
                            // carrying this instance's id returns above and is never reported as
                            // expired.
                            if ((DateTime.UtcNow - lockFile.StartTimeUtc).TotalMilliseconds > FileTimeoutMilliseconds)
                            {
                                return LockFileStatus.Expired;
                            }
                        }
                    }                    
                }
            }
            catch (FileNotFoundException)
            {
                // The file vanished between checks; for HasLock this means false.
                return LockFileStatus.NotFound;
            }

            return LockFileStatus.LockedByAnotherProcess;
        }

        private void Initialize(string directory)
        {
            _lockFilePath = Path.Combine(directory, LockFileName);
            // A new id per instance, so two LockFile objects in one process never mistake each
            // other's lock for their own.
            _lockId = Guid.NewGuid();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        // Deletes only a file still carrying this id, so disposing never removes
                        // another holder's lock; errors are swallowed.
                        if (GetLockFileStatus() == LockFileStatus.AcquiredLock)
                        {
                            File.Delete(_lockFilePath);
                        }
                    }
                    catch
                    {
                    }
                }
                // Set whatever the outcome, so a second Dispose does nothing.
                _disposedValue = true;
            }
        }
    }
}
