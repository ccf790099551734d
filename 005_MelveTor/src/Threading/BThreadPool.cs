using System;
using System.ComponentModel;
using System.Threading;

namespace MelveTor.Threading
{
    /// <summary>
    /// The argument handed to a queued work item and the results it hands back.
    /// </summary>
    public class ThreadPoolWorkerEventArgs : EventArgs
    {
        public ThreadPoolWorkerEventArgs(object argument)
        {
            Argument = argument;
        }

        public object Argument { get; private set; }

        public object Results { get; set; }

        /// <summary>
        /// The exception the work threw, if any; the completion handler still runs.
        /// </summary>
        public Exception Error { get; internal set; }
    }

    /// <summary>
    /// Runs work items on pool threads and their completion handlers back on the owner's thread
    /// (the owner control, or else the synchronization context of the thread that queued them).
    /// </summary>
    public class BThreadPool
    {
        private readonly ISynchronizeInvoke _Owner;
        private int _NumThreadsQueued;

        public BThreadPool()
        {
        }

        public BThreadPool(ISynchronizeInvoke owner)
        {
            _Owner = owner;
        }

        /// <summary>
        /// Work items queued and not yet completed.
        /// </summary>
        public int NumThreadsQueued
        {
            get { return _NumThreadsQueued; }
        }

        public void QueueWorkItem(ThreadPoolDoWorkEventHandler doWork, ThreadPoolRunWorkerCompletedEventHandler completed, object argument)
        {
            var args = new ThreadPoolWorkerEventArgs(argument);
            SynchronizationContext context = SynchronizationContext.Current;
            Interlocked.Increment(ref _NumThreadsQueued);
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    doWork(args);
                }
                catch (Exception ex)
                {
                    args.Error = ex;
                }
                Action complete = () =>
                {
                    Interlocked.Decrement(ref _NumThreadsQueued);
                    if (completed != null)
                    {
                        completed(args);
                    }
                };
                if (_Owner != null && _Owner.InvokeRequired)
                {
                    _Owner.BeginInvoke(complete, null);
                }
                else if (_Owner == null && context != null)
                {
                    context.Post(unused => complete(), null);
                }
                else
                {
                    complete();
                }
            });
        }
    }
}
