namespace DraneTia.Shared.Scheduling
{
    using System;

    /// <summary>
    /// Provides the time when the timer shall execute. This interface also provides events to inform the caller
    /// (typically a Scheduler) about task events. This would normally be implemented in a separate interface but was added
    /// here to prevent cast exceptions.
    /// </summary>
    public interface IScheduleTimer
    {
        /// <summary>
        /// The DateTime when the timer shall execute next.
        /// </summary>
        DateTime NextRuntime { get; }

        /// <summary>
        /// Should be called when the task was successfully started by the scheduler.
        /// </summary>
        void TaskStarted();

        /// <summary>
        /// Should be called after the task has been executed by the scheduler.
        /// Timers may use this to go into retry mode or calculate the NextRuntime.
        /// </summary>
        void TaskFinished();
    }
}
