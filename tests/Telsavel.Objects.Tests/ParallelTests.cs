using System;
using System.Threading;
using System.Threading.Tasks;
using Telsavel.Objects.Threading;
using Xunit;

namespace Telsavel.Objects.Tests
{
    /// <summary>
    /// The parallel loop that the administration tool stops and starts its services with.
    /// </summary>
    public class ParallelTests
    {
        [Fact]
        public void FailingItemReachesTheCallerAfterTheOthersHaveRun()
        {
            var done = 0;
            var run = Task.Run(() => new[] { 1, 2, 3 }.EachParallel(i =>
            {
                if (i == 2)
                    throw new InvalidOperationException("item 2");
                Interlocked.Increment(ref done);
            }));
            // The loop runs on a task so that a hang fails after 20 seconds instead of blocking
            // the test run.
            Assert.True(SpinWait.SpinUntil(() => run.IsCompleted, TimeSpan.FromSeconds(20)));
            // The item's own exception reaches the caller as the inner exception.
            Assert.Equal("item 2", Assert.IsType<InvalidOperationException>(run.Exception.InnerException).Message);
            // Items 1 and 3 both ran before the failure of item 2 surfaced.
            Assert.Equal(2, done);
        }
    }
}
