using System;
using System.Threading;
using Xunit;

namespace RalmeVia.Tests
{
    public class ScheduleTests
    {
        /// <summary>
        /// A weekly job in the form the service's SetupTimer adds ("day,hh:mm:ss tt", the App ID
        /// as the argument) fires when its time comes.
        /// </summary>
        [Fact]
        public void WeeklyJobFiresWithItsAppID()
        {
            DateTime due = DateTime.Now.AddSeconds(2);
            object firedWith = null;
            ManualResetEvent fired = new ManualResetEvent(false);
            Schedule.ScheduleTimer timer = new Schedule.ScheduleTimer();
            Schedule.ScheduledTime weekly = new Schedule.ScheduledTime("Weekly", (int)due.DayOfWeek + "," + due.ToString("hh:mm:ss tt"));
            timer.AddJob(weekly, new Action<object>(appID => { firedWith = appID; fired.Set(); }), new object[] { 4 });
            timer.Start();

            bool ran = fired.WaitOne(TimeSpan.FromSeconds(10));
            timer.Stop();

            Assert.True(ran);
            Assert.Equal(4, firedWith);
        }
    }
}
