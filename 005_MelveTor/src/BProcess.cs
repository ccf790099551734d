/*
 * Runs long work that subclasses put in Run, and reports progress, status text and completion
 * through events raised on the synchronization context captured when the object is built.
 * ReportProgress wraps a percentage and optional data and hands it to OnProgressChanged.
 * OnProgressChanged drops exact repeats and lets a report with an unchanged percentage through at
 * most once per 100 ms before it sends the report to ProgressChanged handlers.
 * UpdateProgressMessage and OnProcessCompleted send through the same context without any
 * filtering. Cancellation is cooperative: Cancel only sets flags under a lock, and Run has to poll
 * CancellationPending.
 */
using System;
using System.Threading;
using System.Diagnostics;
using MelveTor;
using MelveTor.Interfaces;


namespace MelveTor
{
    public delegate void ProcessProgressUpdateMessage(string message);
    public delegate void ProcessProgressEventHandler(object sender, ProcessProgressEventArgs e);
    public delegate void ProcessCompletedEventHandler(object sender, ProcessCompletedEventArgs e);

    public abstract class BProcess
    {
        /// <summary>
        /// These hold the state OnProgressChanged filters with: the stopwatch time in ms and the
        /// percentage of the last report that got through. Both start at 0.
        /// </summary>
        private long lastTime;
        private int lastPercent;
        /// <summary>
        /// This holds the last string Data that got through. Because it starts empty, a first
        /// report of 0% with an empty string is dropped.
        /// </summary>
        private string lastProgressMessage = string.Empty;
        /// <summary>
        /// Every event in this class is raised through this context. When the context is a bare
        /// SynchronizationContext, Send runs the callback inline on the calling thread.
        /// </summary>
        SynchronizationContext context;
        Stopwatch stopWatch = new Stopwatch();

        public abstract void Run();

        public event ProcessProgressUpdateMessage UpdateMessage;
        public event ProcessProgressEventHandler ProgressChanged;
        public event ProcessCompletedEventHandler ProcessCompleted;

        /// <summary>
        /// The context is captured on the thread that builds the object. A process built on a UI
        /// thread therefore raises its events there even when Run executes on a worker, and Send
        /// blocks that worker until the handlers return.
        /// </summary>
        public BProcess()
        {
            if (SynchronizationContext.Current != null)
            {
                context = SynchronizationContext.Current;
            }
            else
            {
                context = new SynchronizationContext();
            }

            stopWatch.Start();
        }

        #region Properties

        private object cancelLock = new object();
        private bool _CancellationPending;

        /// <summary>
        /// A lock on cancelLock guards this flag so that Run, while polling, sees a Cancel made
        /// from another thread. Setting this property on its own leaves UserCancelledProcess
        /// unchanged.
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                lock (cancelLock)
                {
                    return _CancellationPending;
                }
            }
            set
            {
                lock (cancelLock)
                {
                    _CancellationPending = value;
                }
            }
        }

        private bool _UserCancelledProcess;

        public bool UserCancelledProcess
        {
            get { return _UserCancelledProcess; }
            set { if (_UserCancelledProcess != value) { _UserCancelledProcess = value; } }
        }

        private string _Name = string.Empty;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        #endregion

        /// <summary>
        /// This constructor chains to the parameterless one, so the context capture and the
        /// stopwatch start still happen.
        /// </summary>
        public BProcess(string name) : this()
        {
            _Name = name;
        }

        /// <summary>
        /// Cancel only raises both flags, under the same lock the CancellationPending property
        /// uses. Actually stopping is left to Run, which must poll the flag.
        /// </summary>
        public virtual void Cancel()
        {
            lock (cancelLock)
            {
                 _CancellationPending = true;
                _UserCancelledProcess = true;
            }
        }

        public virtual void ReportProgress(int progressPercentage)
        {
            OnProgressChanged(new ProcessProgressEventArgs(progressPercentage));
        }

        public virtual void ReportProgress(int progressPercentage, object data)
        {
            OnProgressChanged(new ProcessProgressEventArgs(progressPercentage, data));
        }

        public virtual void OnBeforeProcessCompleted() { }

        /// <summary>
        /// Every message is sent, with no filtering. The handler is read again inside the callback,
        /// so an unsubscribe after the outer null check does not lead to a null call. Exceptions
        /// from Send or from handlers are swallowed.
        /// </summary>
        public void UpdateProgressMessage(string message)
        {
            if (UpdateMessage != null)
            {
                try
                {
                    context.Send(state => 
                    {
                        ProcessProgressUpdateMessage handler = UpdateMessage;
                        if (handler != null)
                        {
                            handler(message);
                        }
                    }, null);
                }
                catch { }
            }
        }

        public void OnProgressChanged(ProcessProgressEventArgs e)
        {
            // A report with the same percentage and the same string Data as the last report that
            // got through is dropped, however much time has passed.
            if ((lastPercent == e.ProgressPercentage) && e.Data is string && (e.Data as string) == lastProgressMessage)
            {
                return;
            }

            // Any other report gets through if its percentage changed or if more than 100 ms have
            // passed since the last one got through. For example, 40% at 50 ms goes through. Then
            // 40% with new text at 120 ms is only 70 ms later and is dropped, while the same
            // report at 160 ms is 110 ms later and goes through.
            if (lastPercent != e.ProgressPercentage || stopWatch.ElapsedMilliseconds - lastTime > 100)
            {
                if (ProgressChanged != null)
                {
                    try
                    {
                        context.Send(state => 
                        {
                            ProcessProgressEventHandler handler = ProgressChanged;
                            if (handler != null)
                            {
                                handler(this, e);
                            }
                        }, null);
                    }
                    catch { } 
                }

                // Store the last time and progress percentage.
                lastTime = stopWatch.ElapsedMilliseconds;
                // These fields are updated only for reports that got through, so a dropped report
                // never restarts the 100 ms window. Data that is not a string leaves
                // lastProgressMessage unchanged.
                lastPercent = e.ProgressPercentage;

                if (e.Data is string)
                {
                    lastProgressMessage = (string)e.Data;
                }
            }
        }

        /// <summary>
        /// Completion is sent to handlers with no filtering, and any exception thrown through Send
        /// is swallowed.
        /// </summary>
        public void OnProcessCompleted(ProcessCompletedEventArgs e)
        {
            if (ProcessCompleted != null)
            {
                try
                {
                    context.Send((state) => 
                    {
                        ProcessCompleted.ThreadSafeInvoke(this, e);
                    }, null);
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// This class adds the IProcessOptions settings a process carries. Results and StatusList start
    /// as new instances, and the other properties stay null or false until they are set.
    /// </summary>
    public abstract class BProcessWithOptions : BProcess, IProcessOptions
    {
        private bool _SaveToDatabase;
        public bool SaveToDatabase
        {
            get { return _SaveToDatabase; }
            set { _SaveToDatabase = value; }
        }

        private Population _Population;
        public Population Population
        {
            get { return _Population; }
            set { _Population = value; }
        }

        private MelveTor.Data.DatabaseConnectionInformation _ConnectionInfo;
        public MelveTor.Data.DatabaseConnectionInformation ConnectionInfo
        {
            get { return _ConnectionInfo; }
            set { _ConnectionInfo = value; }
        }


        private MelveTor.Data.TableInformation _TableInfo;
        public MelveTor.Data.TableInformation TableInfo
        {
            get { return _TableInfo; }
            set { _TableInfo = value; }
        }

        private MelveTor.Security.User.User _User;
        public MelveTor.Security.User.User User
        {
            get { return _User; }
            set { _User = value; }
        }

        private ErrorCode _Results = new ErrorCode();
        public ErrorCode Results
        {
            get { return _Results; }
            set { _Results = value; }
        }

        private StatusList _StatusList = new StatusList();
        public StatusList StatusList
        {
            get { return _StatusList; }
            set { _StatusList = value; }
        }
    }
}
