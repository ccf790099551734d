namespace System.Threading
{
    /// <summary>
    /// Takes a ReaderWriterLockSlim for the length of a using block.
    /// </summary>
    public static class ReaderWriterLockSlimExtensions
    {
        public static IDisposable Read(this ReaderWriterLockSlim rwLock)
        {
            // The lock is entered before the release object is made, so a failed Enter leaves
            // nothing to exit.
            rwLock.EnterReadLock();
            // Disposing exits the read lock; dispose exactly once, because a second exit of a lock
            // no longer held throws.
            return new LockRelease(rwLock.ExitReadLock);
        }

        public static IDisposable Write(this ReaderWriterLockSlim rwLock)
        {
            rwLock.EnterWriteLock();
            // The write lock is held until the returned object is disposed, normally at the end of
            // a using block.
            return new LockRelease(rwLock.ExitWriteLock);
        }

        private sealed class LockRelease : IDisposable
        {
            private readonly Action exit;

            public LockRelease(Action exit)
            {
                this.exit = exit;
            }

            public void Dispose()
            {
                exit();
            }
        }
    }
}
