/*
 * Copies a batch of files into one target directory, optionally guarded by a lock file in that
 * directory, and retries each failed copy a set number of times. The public Copy overloads wrap a
 * single file in an array and choose how long the LockFile constructor waits. CopyFiles then
 * either skips locking or creates one LockFile, checks its HasLock before every copy attempt, and
 * disposes it when the batch ends. Files are copied in input order, and the first file that runs
 * out of retries ends the batch, leaving files already copied in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using MelveTor.Licensing;

namespace MelveTor.Tools
{
    public class FileCopier
    {
        /// <summary>
        /// Only used to build the exception detail text when a copy finally fails.
        /// </summary>
        private readonly ProgramLicense _license;
        private bool _UseLockFile;
        /// <summary>
        /// Number of extra attempts per file after the first: 0 means one attempt, 2 means up to
        /// three.
        /// </summary>
        private int _RetryCount;

        public bool UseLockFile
        {
            get { return _UseLockFile; }
            set { _UseLockFile = value; }
        }

        public int RetryCount
        {
            get { return _RetryCount; }
            set { _RetryCount = value; }
        }

        private bool _Overwrite = true;
        public bool Overwrite
        {
            get { return _Overwrite; }
            set { _Overwrite = value; }
        }

        private TimeSpan _RetryDelay = TimeSpan.FromSeconds(1);
        public TimeSpan RetryDelay
        {
            get { return _RetryDelay; }
            set { _RetryDelay = value; }
        }

        public FileCopier(ProgramLicense license)
        {
            _license = license;
        }

        public ErrorCode Copy(string file, string targetDirectory)
        {
            return Copy(new[] {file}, targetDirectory);
        }

        public ErrorCode Copy(string file, string targetDirectory, int millisecondsToWait)
        {
            return Copy(new[] {file}, targetDirectory, millisecondsToWait);
        }

        public ErrorCode Copy(string file, string targetDirectory, TimeSpan timeToWait)
        {
            return Copy(new[] {file}, targetDirectory, timeToWait);
        }

        public ErrorCode Copy(IEnumerable<string> files, string targetDirectory)
        {
            // Without a wait time the LockFile makes a single acquisition attempt.
            return CopyFiles(files, targetDirectory, () => new LockFile(targetDirectory));
        }

        public ErrorCode Copy(IEnumerable<string> files, string targetDirectory, int millisecondsToWait)
        {
            return CopyFiles(files, targetDirectory, () => new LockFile(targetDirectory, millisecondsToWait));
        }

        public ErrorCode Copy(IEnumerable<string> files, string targetDirectory, TimeSpan timeToWait)
        {
            return CopyFiles(files, targetDirectory, () => new LockFile(targetDirectory, timeToWait));
        }

        private ErrorCode CopyFiles(IEnumerable<string> files, string targetDirectory, Func<LockFile> lockFileFactory)
        {
            // When locking is off the factory is never invoked, so no lock file is created or
            // read.
            if (!UseLockFile)
            {
                return CopyFiles(files, targetDirectory, () => true);
            }
            // Disposing after the batch removes the lock file, but only while it still carries
            // this LockFile's id.
            using (var lockFile = lockFileFactory())
            {
                return CopyFiles(files, targetDirectory, () => lockFile.HasLock);
            }
        }

        private ErrorCode CopyFiles(IEnumerable<string> files, string targetDirectory, Func<bool> hasLock)
        {
            // Reversing before pushing makes Pop return files in their original order, e.g. [a, b,
            // c] pops a first.
            var stack =
                new Stack<FileToCopy>(files.Select(file => new FileToCopy(file, RetryCount)).Reverse());
            while (stack.Count > 0)
            {
                // Checked before every attempt, retries included; HasLock rereads the lock file
                // each time, so a lock that was never acquired or has since passed to another
                // holder stops the batch before the next copy.
                if (!hasLock())
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup,
                                      string.Format("Failed to acquire lock on lock file in directory {0}",
                                                    targetDirectory));
                    return new ErrorCode(false, string.Format("Failed to acquire lock on lock file in directory {0}", targetDirectory), string.Empty);
                }
                var fileToCopy = stack.Pop();
                var fileName = Path.GetFileName(fileToCopy.File);
                var destination = Path.Combine(targetDirectory, fileName);
                try
                {
                    var fileInfo = new FileInfo(destination);
                    // A read-only destination has its flag cleared first so File.Copy can
                    // overwrite it; if clearing fails, the copy is still tried and its error takes
                    // the retry path.
                    if(fileInfo.Exists)
                        if(fileInfo.IsReadOnly)
                        {
                            try
                            {
                                fileInfo.IsReadOnly = false;
                            }
                            catch (Exception)
                            {
                                Trace.WriteLineIf(MelveTorConstants.TraceStartup,
                                                  string.Format("**FAILED: Failed setting file to readonly {0}",
                                                                destination));
                            }
                        }
                    // With Overwrite false, an existing destination makes File.Copy throw, which
                    // counts as a failed attempt.
                    System.IO.File.Copy(fileToCopy.File, destination, Overwrite);
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup,
                                      string.Format("SUCCESS: Updated file {0}", destination));
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup,
                                      string.Format("**FAILED: Failed copying file {0} to {1}", fileToCopy.File,
                                                    destination));
                    // Each call uses up one retry; with RetryCount 1 a file gets two attempts
                    // before the batch returns this error.
                    if (!fileToCopy.Retry())
                    {
                        return new ErrorCode(false, string.Format("Error attempting to copy the source file '{0}' to the destination '{1}'.", fileToCopy.File, destination), ex.GetExceptionDetailsString(_license));    
                    }
                    Thread.Sleep(RetryDelay);
                    // Pushing the same item back on top makes it the next one tried, after the
                    // delay and before any later file.
                    stack.Push(fileToCopy);
                }
            }
            return new ErrorCode();
        }

        private class FileToCopy
        {
            private int _retryCount;
            public string File { get; private set; }

            public FileToCopy(string file, int retryCount)
            {
                File = file;
                _retryCount = retryCount;
            }

            /// <summary>
            /// Post-decrement returns true while the remaining count was above zero, e.g. a count
            /// of 2 gives true, true, then false.
            /// </summary>
            public bool Retry()
            {
                return _retryCount-- > 0;
            }
        }
    }
}
