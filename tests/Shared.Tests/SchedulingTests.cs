using System;
using System.Threading;
using DraneTia.Shared.Scheduling;
using DraneTia.Shared.Utility.Threading;
using Xunit;

namespace DraneTia.Shared.Tests
{
    public class SchedulingTests
    {
        /// <summary>
        /// Runs is changed with Interlocked because Execute runs on the scheduler's thread while
        /// the test reads the count. Execute counts the run before it throws Failure.
        /// </summary>
        private sealed class CountingTask : ITask
        {
            public int Runs;
            public Exception Failure;
            public void Execute(IExecutionState state)
            {
                Interlocked.Increment(ref Runs);
                if (Failure != null) throw Failure;
            }
        }

        [Fact]
        public void SchedulerRunsTheTaskAtEachInterval()
        {
            var task = new CountingTask();
            int completed = 0;
            using (var scheduler = new Scheduler(new RegularInterval(TimeSpan.FromMilliseconds(100)), task))
            {
                // Subscribed before Start so that no completion is missed.
                scheduler.TaskCompleted += (s, e) => Interlocked.Increment(ref completed);
                scheduler.Start();
                // Allows up to 10 s for two completions, which is well over two 100 ms intervals.
                Assert.True(SpinWait.SpinUntil(() => completed >= 2, 10000));
                scheduler.Stop();
            }
            Assert.True(task.Runs >= 2);
        }

        [Fact]
        public void SchedulerReportsATaskFailureThroughError()
        {
            var task = new CountingTask { Failure = new InvalidOperationException("boom") };
            Exception reported = null;
            // The interval is an hour, yet the failure must arrive within 10 s, so the first run
            // comes at Start rather than after a full interval.
            using (var scheduler = new Scheduler(new RegularInterval(TimeSpan.FromHours(1)), task))
            {
                scheduler.Error += (s, e) => reported = e.Exception;
                scheduler.Start();
                Assert.True(SpinWait.SpinUntil(() => reported != null, 10000));
                scheduler.Stop();
            }
            Assert.Equal("boom", reported.Message);
        }

        [Fact]
        public void RegularIntervalStaysOnItsGridAndRejectsNonPositiveIntervals()
        {
            var now = DateTime.Now;
            // The grid starts 90 minutes ago with a one-hour step, giving points at -90, -30 and
            // +30 minutes. The next run is therefore about 30 minutes ahead, and 29–31 leaves room
            // for the test's own delay.
            var timer = new RegularInterval(now.TimeOfDay - TimeSpan.FromMinutes(90), TimeSpan.FromHours(1));
            Assert.InRange(timer.NextRuntime, now.AddMinutes(29), now.AddMinutes(31));

            // A zero or negative interval is refused, including one given together with a start
            // time.
            Assert.Throws<ArgumentException>(() => new RegularInterval(TimeSpan.Zero));
            Assert.Throws<ArgumentException>(() => new RegularInterval(TimeSpan.FromMinutes(-1)));
            Assert.Throws<ArgumentException>(() => new RegularInterval(TimeSpan.Zero, TimeSpan.FromSeconds(-5)));
        }

        [Fact]
        public void ExternalEventTimerRunsNowRetriesAndThenFallsBackToTheRegularTime()
        {
            var regular = new RegularInterval(TimeSpan.FromHours(1));
            regular.TaskFinished();
            var timer = new ExternalEventScheduleTimer(regular);
            Assert.Equal(regular.NextRuntime, timer.NextRuntime);

            timer.RunNow();
            Assert.True(timer.NextRuntime <= DateTime.Now);
            // RunNow moves the next run to now. Retry is refused until a task has started.
            Assert.Throws<InvalidOperationException>(() => timer.Retry(TimeSpan.FromMinutes(5)));

            // Once a task has started, Retry accepts only a non-negative delay and puts the next
            // run that far ahead.
            timer.TaskStarted();
            Assert.Throws<ArgumentException>(() => timer.Retry(TimeSpan.FromMinutes(-5)));
            timer.Retry(TimeSpan.FromMinutes(5));
            Assert.InRange(timer.NextRuntime, DateTime.Now.AddMinutes(4), DateTime.Now.AddMinutes(6));

            // A full start and finish drops the retry, so the time comes from the regular timer
            // again.
            timer.TaskStarted();
            timer.TaskFinished();
            Assert.Equal(regular.NextRuntime, timer.NextRuntime);
        }

        [Fact]
        public void ThreadControllerRunsWorkAndRelaysItsException()
        {
            int ran = 0;
            using (var controller = new ThreadController(() => ran++) { ThreadType = ThreadType.CustomThread })
            {
                controller.Start();
                Assert.True(controller.WaitForFinished(TimeSpan.FromSeconds(10)));
                Assert.Equal(1, ran);
            }

            // The state object reaches the delegate. An exception on the worker thread surfaces
            // from WaitForFinished as a ThreadingException whose inner exception is the original.
            using (var failing = new ThreadController(state => throw new ArgumentException((string)state), "bad input"))
            {
                failing.Start();
                var error = Assert.Throws<ThreadingException>(() => failing.WaitForFinished(TimeSpan.FromSeconds(10)));
                Assert.Equal("bad input", error.InnerException.Message);
            }
        }

        [Fact]
        public void QueuedWorkHandsAHandledExceptionToItsSettingsOnly()
        {
            Exception seen = null;
            var finished = new ManualResetEventSlim();
            var settings = new ThreadSettings();
            // The handler marks the exception Handled. ThreadFinished is still raised, and the
            // test waits on it before reading seen.
            settings.ExceptionThrown += (s, e) => { seen = e.Exception; e.Handled = true; };
            settings.ThreadFinished += (s, e) => finished.Set();

            ThreadController.QueueUserWorkItem(() => throw new TimeoutException("slow"), settings);

            Assert.True(finished.Wait(TimeSpan.FromSeconds(10)));
            Assert.IsType<TimeoutException>(seen);
        }
    }
}
