/*
 * Runs an action on every item of a sequence using thread-pool threads, and blocks until all of
 * them finish. The first exception caught is then rethrown with its original stack trace. A shared
 * countdown and a ManualResetEvent coordinate completion: whichever worker finishes last signals
 * the waiting caller. BaseLock holds a ReaderWriterLockSlim given at construction and leaves
 * Dispose to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;

namespace Telsavel.Objects.Threading
{
    public static class Parallel
    {
        public static void EachParallel<T>(this IEnumerable<T> list, Action<T> action)
        {
            // Materializes the sequence once so that counting and enumerating do not re-run a lazy
            // query.
            list = list.ToArray();

            int count = list.Count();

            if (count == 0)
                return;

            // A single item runs inline on the calling thread, so its exception propagates
            // directly.
            if (count == 1)
            {
                action(list.First());
                return;
            }

            int numberOfThreadsNotYetCompleted = list.Count();
            Exception firstException = null;

            using (ManualResetEvent doneEvent = new ManualResetEvent(false))
            {
                foreach (var item in list)
                {
                    ThreadPool.QueueUserWorkItem( (data) =>
                    {
                        try
                        {
                            action((T)((object[])data)[0]);
                        }
                        catch (Exception ex)
                        {
                            // Only the first exception is recorded; later ones are discarded.
                            Interlocked.CompareExchange(ref firstException, ex, null);
                        }
                        finally
                        {
                            // Decrementing in finally counts throwing actions too, so WaitOne
                            // cannot hang. With 3 items the counter goes 3→2→1→0, and the third
                            // completion sets the event.
                            if (Interlocked.Decrement(ref numberOfThreadsNotYetCompleted) == 0)
                                doneEvent.Set();
                        }
                    }, new object[] { item });
                }

                // Waits for every queued item, including failed ones, before any exception is
                // rethrown.
                doneEvent.WaitOne();

                if (firstException != null)
                    ExceptionDispatchInfo.Capture(firstException).Throw();
            }

        }

    }

    public abstract class BaseLock : IDisposable
    {
        protected ReaderWriterLockSlim _Locks;

        public BaseLock(ReaderWriterLockSlim locks)
        {
            _Locks = locks;
        }

        public abstract void Dispose();
    }
}
