namespace DraneTia.Shared.Scheduling
{
    using System;

    /// <summary>
    /// Similar to <see cref="IScheduleTimer"/> but with method to trigger the timer manually.
    /// </summary>
    public interface IExternalEventScheduleTimer : IScheduleTimer
    {
        /// <summary>
        /// Mark timer as dirty and schedule another execution in the given timespan. If currently
        /// executing a task postpone task execution until the task has been executed.
        /// </summary>
        /// <param name="delay">Delay next execution.</param>
        void Retry(TimeSpan delay);

        /// <summary>
        /// Triggers the scheduler to execute the task as soon as possible.
        /// </summary>
        void RunNow();
    }
}
