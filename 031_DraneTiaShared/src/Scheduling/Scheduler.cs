/*
 * Runs an ITask on a ThreadController thread whenever a polling timer finds that the schedule
 * timer's NextRuntime has passed. Start creates the timer and sets _canRun. On each tick, the task
 * thread starts only if _canRun is set, no run is already starting or running, and the task is
 * due. Execute wraps the task in TaskStarted and TaskFinished and raises TaskCompleted or Error.
 * Stop clears _canRun, sets _stopping so the task can check MustStop, waits up to StopTimeout and
 * then aborts the thread.
 */
using System;
using System.Threading;
using System.Timers;
using DraneTia.Shared.Utility.Threading;

namespace DraneTia.Shared.Scheduling
{
    public sealed class Scheduler : IScheduler, IDisposable
    {
        private ITask _task = null;
        private IScheduleTimer _scheduleTimer = null;
        /// <summary>
        /// Set only between Start and Stop; ticks that find it unset return without starting the
        /// task.
        /// </summary>
        private ManualResetEvent _canRun = new ManualResetEvent(false);
        /// <summary>
        /// Set by Stop and reset at the beginning of each Execute; the task reads it without
        /// blocking through ExecutionState.MustStop.
        /// </summary>
        private ManualResetEvent _stopping = new ManualResetEvent(false);
        private ThreadController _threadController = null;
        private System.Timers.Timer _timer = null;

        public Scheduler(IScheduleTimer scheduleTimer, ITask task)
        {
            if (scheduleTimer == null) throw new ArgumentNullException("scheduleTimer");
            if (task == null) throw new ArgumentNullException("task");

            // Polling period in milliseconds. The timer reads it only when Start creates it, so
            // changes must come before Start.
            TimerInterval = 1000;
            _task = task;
            _scheduleTimer = scheduleTimer;
            StopTimeout = new TimeSpan(0, 0, 10);
            // The same controller, running Execute, is started again for each due run.
            _threadController = new ThreadController(new ThreadStart(Execute));
        }

        internal int TimerInterval { get; set; }

        public TimeSpan StopTimeout { get; set; }

        #region IScheduler Members

        /// <summary>
        /// A timer that already exists makes repeated calls do nothing; Stop sets _timer back to
        /// null, so Start works again afterwards.
        /// </summary>
        public void Start()
        {
            // already running?
            if (_timer != null) return;

            // create timer
            _timer = new System.Timers.Timer(TimerInterval);
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Enabled = true;

            // allow the scheduler to run
            _canRun.Set();
        }

        public event EventHandler<ExceptionEventArgs> Error;
        private void OnError(ExceptionEventArgs e)
        {
            EventHandler<ExceptionEventArgs> handler = Error;
            if (handler != null) handler(this, e);
        }

        public event EventHandler TaskCompleted;
        private void OnTaskCompleted(EventArgs e)
        {
            EventHandler handler = TaskCompleted;
            if (handler != null) handler(this, e);
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Disabling the timer during the checks keeps ticks from overlapping; the finally
                // block re-enables it on every return path.
                _timer.Enabled = false;

                // do not start on shutdown
                if (!CanRun()) return;

                // skip when already running
                if (IsRunning()) return;

                // run task when scheduler is ready
                if (!ShouldRunNow()) return;

                // let's run the task
                _threadController.Start();
            }
            finally
            {
                _timer.Enabled = true;
            }
        }

        private void Execute()
        {
            // Clears a stop request left over from an earlier Stop, so MustStop starts false for
            // this run.
            _stopping.Reset();

            try
            {
                // start
                _scheduleTimer.TaskStarted();

                // execute
                _task.Execute(new ExecutionState(this));

                // notify
                OnTaskCompleted(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Exceptions from TaskStarted, the task or a TaskCompleted handler are reported
                // through Error; an exception thrown by an Error handler is not caught here.
                OnError(new ExceptionEventArgs(ex));
            }
            finally
            {
                // finish
                _scheduleTimer.TaskFinished();
            }
        }

        public void Stop()
        {
            _canRun.Reset();
            _stopping.Set();
            // With the default StopTimeout, a run still going after 10 seconds is aborted.
            if (!_threadController.WaitForFinished(StopTimeout))
            {
                _threadController.Abort();
            }

            // destroy timer
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }
            _timer = null;
        }

        #endregion

        #region Helpers

        private bool CanRun()
        {
            return _canRun.WaitOne(0);
        }

        /// <summary>
        /// Is the scheduler currently already running?
        /// </summary>
        /// <returns></returns>
        private bool IsRunning()
        {
            // Starting counts as running, so a tick that arrives while the thread is still
            // starting cannot start it twice.
            return (_threadController.State == ThreadControllerState.Running ||
                _threadController.State == ThreadControllerState.Starting);
        }

        /// <summary>
        /// Should the scheduleTimer run now?
        /// </summary>
        /// <returns></returns>
        private bool ShouldRunNow()
        {
            return (DateTime.Now >= _scheduleTimer.NextRuntime);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Each field is set to null after it is released, so a second Dispose skips it.
        /// </summary>
        public void Dispose()
        {
            // destroy timer
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }
            _timer = null;

            // close manual reset events
            if (_stopping != null) _stopping.Close();
            _stopping = null;
            if (_canRun != null) _canRun.Close();
            _canRun = null;

            // dispose controller
            if (_threadController != null) _threadController.Dispose();
            _threadController = null;
        }

        #endregion

        private class ExecutionState : IExecutionState
        {
            private Scheduler _scheduler = null;

            public ExecutionState(Scheduler scheduler)
            {
                _scheduler = scheduler;
            }

            public bool MustStop
            {
                // WaitOne(0) tests the event without waiting and returns true once Stop has been
                // called.
                get { return _scheduler._stopping.WaitOne(0); }
            }
        }
    }
}
