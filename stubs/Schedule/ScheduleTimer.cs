// Stand-in for the outside scheduler library "Schedule" (no registry serves it): only the members
// that 003_RalmeVia calls, written as a small working scheduler.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Schedule
{
    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
    }

    /// <summary>
    /// A repeating time: "Weekly" with offset "day,time" (day 0 = Sunday) or "Monthly" with offset
    /// "day,time" (day 0 = the 1st), the time in the current culture, e.g. "5,05:30:00 PM".
    /// </summary>
    public class ScheduledTime
    {
        private readonly string timeBase;
        private readonly int day;
        private readonly TimeSpan timeOfDay;

        public ScheduledTime(string timeBase, string offset)
        {
            if (timeBase != "Weekly" && timeBase != "Monthly")
                throw new ArgumentException("Unknown time base " + timeBase, "timeBase");
            string[] parts = offset.Split(new[] { ',' }, 2);
            this.timeBase = timeBase;
            day = int.Parse(parts[0].Trim());
            timeOfDay = DateTime.Parse(parts[1].Trim()).TimeOfDay;
        }

        /// <summary>
        /// The first run time after the given time.
        /// </summary>
        public DateTime NextRunTime(DateTime after)
        {
            if (timeBase == "Weekly")
            {
                DateTime next = after.Date.AddDays((day - (int)after.DayOfWeek + 7) % 7) + timeOfDay;
                return next > after ? next : next.AddDays(7);
            }
            DateTime monthStart = new DateTime(after.Year, after.Month, 1);
            DateTime inMonth = monthStart.AddDays(day) + timeOfDay;
            return inMonth > after ? inMonth : monthStart.AddMonths(1).AddDays(day) + timeOfDay;
        }
    }

    /// <summary>
    /// Runs each added job's delegate, with its arguments, on the thread pool whenever its
    /// ScheduledTime comes round, while started. Exceptions from a job are raised through Error.
    /// </summary>
    public class ScheduleTimer
    {
        private class Job
        {
            public ScheduledTime Time;
            public Delegate Handler;
            public object[] Args;
            public DateTime Next;
        }

        private readonly List<Job> jobs = new List<Job>();
        private Timer timer;

        public event ExceptionEventHandler Error;

        public void AddJob(ScheduledTime time, Delegate handler, params object[] args)
        {
            lock (jobs)
            {
                jobs.Add(new Job { Time = time, Handler = handler, Args = args, Next = time.NextRunTime(DateTime.Now) });
            }
        }

        public void ClearJobs()
        {
            lock (jobs)
            {
                jobs.Clear();
            }
        }

        public void Start()
        {
            lock (jobs)
            {
                foreach (Job job in jobs)
                    job.Next = job.Time.NextRunTime(DateTime.Now);
                if (timer == null)
                    timer = new Timer(Tick, null, 1000, 1000);
            }
        }

        public void Stop()
        {
            lock (jobs)
            {
                if (timer != null)
                    timer.Dispose();
                timer = null;
            }
        }

        private void Tick(object state)
        {
            DateTime now = DateTime.Now;
            lock (jobs)
            {
                foreach (Job job in jobs)
                {
                    if (job.Next > now)
                        continue;
                    job.Next = job.Time.NextRunTime(now);
                    Job due = job;
                    ThreadPool.QueueUserWorkItem(_ => Run(due));
                }
            }
        }

        private void Run(Job job)
        {
            try
            {
                job.Handler.DynamicInvoke(job.Args);
            }
            catch (Exception ex)
            {
                if (Error != null)
                    Error(this, new ExceptionEventArgs(ex.InnerException ?? ex));
            }
        }
    }
}
