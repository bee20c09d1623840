using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Diagnostics;

namespace DraneTia.Shared.Utility.Threading
{
    /// <summary>
    /// Provides mechanisms for executing tasks on seperate control threads.
    /// </summary>
    public class ThreadController : IDisposable
    {
        Thread _thread;
        /// <summary>
        /// When true the worker disposes the controller after the task ends, and Dispose skips the
        /// exception check.
        /// </summary>
        bool _disposeOnFinish;
        readonly object _controllerLock = new object();
        /// <summary>
        /// Queued exceptions are rethrown only on the thread with this id, the one that last called
        /// Start.
        /// </summary>
        int _startingThreadId;
        ThreadStart _threadStart;
        WaitCallback _waitCallback;
        /// <summary>
        /// Exceptions not handled by an ExceptionThrown handler wait here until the starting thread
        /// checks for them.
        /// </summary>
        Queue<Exception> _exeptionQueue = new Queue<Exception>();
        /// <summary>
        /// Each thread has its own value; it is set while a task runs on that thread and cleared
        /// afterwards.
        /// </summary>
        [ThreadStatic]
        static ThreadController _current;
        /// <summary>
        /// Created signalled, so a controller that never started counts as finished and waits on it
        /// return at once.
        /// </summary>
        ManualResetEvent _finishedEvent = new ManualResetEvent(true);
        private bool _disposed = false;

        /// <summary>
        /// Gets the current executing thread controller.
        /// </summary>
        public static ThreadController Current
        {
            get
            {
                return _current;
            }
            private set
            {
                _current = value;
            }
        }

        /// <summary>
        /// Gets the state of the thread controller.
        /// </summary>
        public ThreadControllerState State { get; private set; }

        /// <summary>
        /// Gets or sets the type of the thread.
        /// </summary>
        /// <remarks>
        /// This setting should be changed before the <see cref="Start"/> method is called.
        /// </remarks>
        public ThreadType ThreadType { get; set; }

        /// <summary>
        /// Gets the state data.
        /// </summary>
        public object StateData { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the task of the thread controller is finished.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="WaitForFinished()"/> method to wait for the task to finish.
        /// </remarks>
        [DebuggerNonUserCode]
        public bool Finished
        {
            get
            {
                bool result;
                lock (_controllerLock)
                {
                    // After Dispose the event is null and the task counts as finished.
                    if (_finishedEvent != null)
                    {
                        // A zero timeout polls the event without blocking.
                        result = _finishedEvent.WaitOne(0, false);
                    }
                    else
                    {
                        result = true;
                    }
                }
                
                if (result)
                {
                    // Reading Finished on the starting thread can throw a ThreadingException for a
                    // queued task exception.
                    CheckExceptionState();
                }

                return result;
            }
            private set
            {
                lock (_controllerLock)
                {
                    // After Dispose, setting Finished has no effect.
                    if (_finishedEvent == null)
                    {
                        return;
                    }

                    if (value)
                    {
                        _finishedEvent.Set();
                    }
                    else
                    {
                        _finishedEvent.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the synchronized events.
        /// </summary>
        public SynchronizedEvents SynchronizedEvents { get; private set; }

        /// <summary>
        /// Initializes an new instance of the <see cref="ThreadController"/> class.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        public ThreadController(ThreadStart threadStart)
        {
            Initialize(threadStart, null, null);
        }

        /// <summary>
        /// Initializes an new instance of the <see cref="ThreadController"/> class.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        /// <param name="stateData">The state data.</param>
        public ThreadController(WaitCallback threadStart, object stateData)
        {
            Initialize(threadStart, stateData, null);
        }

        /// <summary>
        /// Runs a function on a seperate synchronized thread.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        /// <returns>Returns an instance of the controller.</returns>
        public static ThreadController QueueUserWorkItem(ThreadStart threadStart)
        {
            return QueueUserWorkItem(threadStart, null);
        }

        /// <summary>
        /// Runs a function on a seperate synchronized thread.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        /// <param name="settings">Additional settings for the controller.</param>
        /// <returns>Returns an instance of the controller.</returns>
        public static ThreadController QueueUserWorkItem(ThreadStart threadStart, ThreadSettings settings)
        {
            ThreadController result = null;

            try
            {
                result = new ThreadController(threadStart);
                result.QueueUserWorkItem(settings);

                // Clearing result hands the controller to the caller; the finally disposes it only
                // if construction or Start threw.
                ThreadController tmp = result;
                result = null;
                return tmp;
            }
            finally
            {
                if (result != null)
                {
                    result.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs a function on a seperate synchronized thread.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        /// <param name="stateData">The state data.</param>
        /// <returns>Returns an instance of the controller.</returns>
        public static ThreadController QueueUserWorkItem(WaitCallback threadStart, object stateData)
        {
            return QueueUserWorkItem(threadStart, stateData, null);
        }

        /// <summary>
        /// Runs a function on a seperate synchronized thread.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        /// <param name="stateData">The state data.</param>
        /// <param name="settings">Additional settings for the controller.</param>
        /// <returns>Returns an instance of the controller.</returns>
        public static ThreadController QueueUserWorkItem(WaitCallback threadStart, object stateData, ThreadSettings settings)
        {
            ThreadController result = null;

            try
            {
                result = new ThreadController(threadStart, stateData);
                result.QueueUserWorkItem(settings);

                ThreadController tmp = result;
                result = null;
                return tmp;
            }
            finally
            {
                if (result != null)
                {
                    result.Dispose();
                }
            }
        }

        void QueueUserWorkItem(ThreadSettings settings)
        {
            _disposeOnFinish = true;

            if (settings != null)
            {
                this.ThreadType = settings.ThreadType;
                // Handlers are attached before Start so a task that finishes at once still raises
                // them.
                this.ThreadFinished += settings.OnThreadFinished;
                this.ExceptionThrown += settings.OnExceptionThrown;
            }

            Start();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="threadStart">The thread start method.</param>
        /// <param name="stateData">The state data.</param>
        /// <param name="syncControl">The sync control.</param>
        void Initialize(object threadStart, object stateData, object syncControl)
        {
            // WaitCallback is tested first; any other delegate is cast to ThreadStart, so a
            // different delegate type throws InvalidCastException.
            var cb = threadStart as WaitCallback;
            if (cb != null)
            {
                _waitCallback = cb;
            }
            else
            {
                _threadStart = (ThreadStart)threadStart;
            }

            StateData = stateData;
        }

        /// <summary>
        /// Starts the execution of the task.
        /// </summary>
        public void Start()
        {
            lock (_controllerLock)
            {
                // A finished controller may be started again; a starting, running or aborting one
                // may not.
                if (State != ThreadControllerState.NotStarted && State != ThreadControllerState.Finished)
                {
                    throw new InvalidOperationException("The task is already started.");
                }
                else
                {
                    State = ThreadControllerState.Starting;
                    // Recorded before the thread is launched, so only this thread receives
                    // exceptions from this run.
                    _startingThreadId = Thread.CurrentThread.ManagedThreadId;
                    // Resetting the event makes waiters block until the new run completes.
                    Finished = false;
                }
            }

            try
            {
                // An exception left over from an earlier run is thrown here, before the new task
                // is launched; the catch below then marks the controller finished.
                CheckExceptionState();

                if (ThreadType == ThreadType.QueuedThread)
                {
                    // ThreadStart(object) fits both WaitCallback and ParameterizedThreadStart, so
                    // one method serves both thread kinds.
                    ThreadPool.QueueUserWorkItem(ThreadStart, StateData);
                }
                else
                {
                    var thread = new Thread(ThreadStart);
                    thread.Start(StateData);
                }
            }
            catch
            {
                lock (_controllerLock)
                {
                    // Restoring Finished lets waiters return and lets Start be called again after
                    // a failed launch.
                    State = ThreadControllerState.Finished;
                    Finished = true;
                }

                throw;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the task is finished.
        /// </summary>
        [DebuggerNonUserCode]
        public bool WaitForFinished(TimeSpan timeout)
        {
            // The cast truncates, e.g. 1.9 ms waits 1 ms; a TimeSpan of -1 ms gives -1, an
            // infinite wait.
            return WaitForFinished((int)timeout.TotalMilliseconds);
        }

        /// <summary>
        /// Blocks the calling thread until the task is finished.
        /// </summary>
        [DebuggerNonUserCode]
        public bool WaitForFinished(int millisecondsTimeout)
        {
            var finishedEvent = _finishedEvent;
            // After Dispose the event is null and the task counts as finished.
            bool result = finishedEvent == null || finishedEvent.WaitOne(millisecondsTimeout, false);
            // Runs even after a timeout, so a queued exception is thrown whether or not the wait
            // succeeded.
            CheckExceptionState();
            return result;
        }

        /// <summary>
        /// Blocks the calling thread until the task is finished.
        /// </summary>
        [DebuggerNonUserCode]
        public void WaitForFinished()
        {
            WaitForFinished(-1); 
        }

        /// <summary>
        /// Blocks the calling thread until all tasks are finished.
        /// </summary>
        [DebuggerNonUserCode]
        public static bool WaitForAllFinished(TimeSpan timeout, params ThreadController[] controllers)
        {
            return WaitForAllFinished((int)timeout.TotalMilliseconds, controllers);
        }

        /// <summary>
        /// Blocks the calling thread until all tasks are finished.
        /// </summary>
        [DebuggerNonUserCode]
        public static bool WaitForAllFinished(int millisecondsTimeout, params ThreadController[] controllers)
        {
            if (controllers == null)
            {
                throw new ArgumentNullException("controllers");
            }

            var events = new List<WaitHandle>(controllers.Length);

            for (int i = 0; i < controllers.Length; i++)
            {
                // Disposed controllers have no event and count as finished.
                var finishedEvent = controllers[i]._finishedEvent;
                if (finishedEvent != null)
                {
                    events.Add(finishedEvent);
                }
            }

            bool result = false;
            // WaitHandle.WaitAll with more than one handle is not supported on an STA thread,
            // hence the polling loop below.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.MTA)
            {
                // WaitAll also accepts at most 64 handles.
                result = events.Count == 0 || WaitHandle.WaitAll(events.ToArray(), millisecondsTimeout);
            }
            else //For STA threads
            {
                DateTime time = DateTime.Now.AddMilliseconds(millisecondsTimeout);
                // -1 disables the deadline. Each round waits up to 10 ms per unfinished handle,
                // e.g. three running tasks make a round take about 30 ms.
                while (result == false && (DateTime.Now < time || millisecondsTimeout == -1))
                {
                    result = true;
                    for (int i = 0; i < events.Count; i++)
                    {
                        if (!events[i].WaitOne(10))
                        {
                            result = false;
                        }
                    }
                }
            }

            // The first controller with a queued exception throws; later controllers are not
            // checked in that call.
            foreach (var controller in controllers)
            {
                controller.CheckExceptionState();
            }

            return result;
        }
        /// <summary>
        /// Blocks the calling thread until all tasks are finished.
        /// </summary>
        [DebuggerNonUserCode]
        public static void WaitForAllFinished(params ThreadController[] controllers)
        {
            WaitForAllFinished(-1, controllers);
        }

        /// <summary>
        /// Aborts the task on the current thread.
        /// </summary>
        [DebuggerNonUserCode]
        public void Abort()
        {
            Thread thread = null;
            try
            {
                lock (_controllerLock)
                {
                    // This early return still passes through the finally below, so an unstarted
                    // controller also ends up Finished.
                    if (State == ThreadControllerState.NotStarted || State == ThreadControllerState.Finished)
                    {
                        return;
                    }

                    State = ThreadControllerState.Aborting;
                    thread = _thread;
                }
                if (thread != null)
                {
                    thread.Abort();
                }
            }
            finally
            {
                lock (_controllerLock)
                {
                    State = ThreadControllerState.Finished;
                }
                // Signalled in the finally so waiters are released even if aborting throws.
                Finished = true;
            }

            CheckExceptionState();
        }

        /// <summary>
        /// Occurs when the task of the thread is finished.
        /// </summary>
        /// <remarks>
        /// Use the provided synchronized events to execute event handlers on the caller thread.
        /// </remarks>
        public event EventHandler ThreadFinished;
        /// <summary>
        /// Raised on the worker thread, before Finished is signalled.
        /// </summary>
        void OnThreadFinished(EventArgs e)
        {
            var evt = ThreadFinished;
            if (evt != null)
            {
                evt(this, e);
            }
        }

        /// <summary>
        /// Occurs when an unhandled exception occurs on the controller thread.
        /// </summary>
        /// <remarks>
        /// Use the event arguments to determine whether the exception is handled.
        /// If not, the exception is automatically rethrown on the calling thread, else it is silently ignored.
        /// Use the provided synchronized events to execute event handlers on the caller thread.
        /// </remarks>
        public event EventHandler<ExceptionThrownEventArgs> ExceptionThrown;

        void OnExceptionThrown(ExceptionThrownEventArgs e)
        {
            var evt = ExceptionThrown;
            if (evt != null)
            {
                evt(this, e);
            }
        }

        [DebuggerNonUserCode]
        void ThreadStart(object state)
        {
            Exception unhandeledException = null;
            try
            {
                try
                {
                    lock (_controllerLock)
                    {
                        // If the state is no longer Starting, e.g. the run was aborted before this
                        // thread began, the task is skipped; the finally still runs.
                        if (State != ThreadControllerState.Starting)
                        {
                            return;
                        }
                        State = ThreadControllerState.Running;
                        _thread = Thread.CurrentThread;
                    }
                    // Cleared by the finish actions below.
                    Current = this;

                    if (_threadStart != null)
                    {
                        _threadStart();
                    }
                    else
                    {
                        _waitCallback(StateData);
                    }
                }
                catch (ThreadAbortException)
                {
                    // Rethrown so an abort is not recorded as a task exception.
                    throw;
                }
                catch (Exception ex)
                {
                    unhandeledException = ex;
                }

                if (unhandeledException != null)
                {
                    // Called outside the inner try, so an exception from an ExceptionThrown
                    // handler is not caught there; the finally still completes the run.
                    HandleThreadException(unhandeledException);
                }
            }
            finally
            {
                lock (_controllerLock)
                {
                    State = ThreadControllerState.Finished;
                    _thread = null;
                }

                // Order matters: ThreadFinished handlers run before waiters are released, and
                // Dispose comes after Finished is set, because Dispose throws while the task
                // counts as unfinished and closes the event the earlier steps use.
                EnsureExecute(
                    delegate
                    {
                        OnThreadFinished(EventArgs.Empty);
                    },
                    delegate
                    {
                        Finished = true;
                    },
                    delegate
                    {
                        SynchronizedFinished();
                    },
                    delegate
                    {
                        Current = null;
                    },
                    delegate
                    {
                        if (_disposeOnFinish)
                        {
                            Dispose();
                        }
                    }
                    );
            }
        }

        /// <summary>
        /// Every action runs even if an earlier one throws; the first exception is rethrown
        /// wrapped, and later ones are dropped.
        /// </summary>
        private static void EnsureExecute(params Action[] actions)
        {
            Exception ex = null;
            foreach (var action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    if (ex == null)
                    {
                        ex = e;
                    }
                }
            }
            if (ex != null)
            {
                // Thrown on the worker thread, where nothing catches it.
                throw new TargetInvocationException(ex);
            }
        }

        void SynchronizedFinished()
        {
            if (this.SynchronizedEvents != null)
            {
                this.SynchronizedEvents.OnFinished(EventArgs.Empty);
            }
        }

        //Occurs on the execution thread.
        [DebuggerNonUserCode]
        void HandleThreadException(Exception ex)
        {
            var e = new ExceptionThrownEventArgs(ex);
            if (!e.Handled)
            {
                OnExceptionThrown(e);
            }
            if (!e.Handled)
            {
                lock (_controllerLock)
                {
                    // Queued under the lock because the starting thread dequeues concurrently.
                    _exeptionQueue.Enqueue(ex);
                }
            }
        }

        delegate void HandleExceptionDelegate();
        //Occurs on calling thread.
        [DebuggerNonUserCode]
        void HandleException()
        {
            Exception ex = null;

            lock (_controllerLock)
            {
                // Only one exception is taken per check; further queued ones surface on later
                // checks.
                if (_exeptionQueue.Count > 0)
                {
                    ex = _exeptionQueue.Dequeue();
                }
            }

            if (ex != null)
            {
                throw new ThreadingException("An error occured on the executing thread.", ex);
            }
        }

        [DebuggerNonUserCode]
        void CheckExceptionState()
        {
            // On any other thread the exception stays queued.
            if (Thread.CurrentThread.ManagedThreadId == _startingThreadId)
            {
                HandleException();
            }
        }

        /// <summary>
        /// Releases all resource used by this thread controller.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                try
                {
                    if (disposing)
                    {
                        // Reading Finished on the starting thread may itself throw a queued
                        // exception.
                        if (!Finished)
                        {
                            throw new ThreadingException("The task is still executing.");
                        }

                        // A self-disposing controller is disposed on the worker thread, where this
                        // check would never match.
                        if (!_disposeOnFinish)
                        {
                            CheckExceptionState();
                        }

                        lock (_controllerLock)
                        {
                            // Closed under the lock so the Finished getter never waits on a closed
                            // handle.
                            if (_finishedEvent != null)
                            {
                                _finishedEvent.Close();
                                _finishedEvent = null;
                            }
                        }
                    }
                }
                finally
                {
                    _disposed = true;
                }
            }
        }
    }
}
