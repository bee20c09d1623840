using System;

namespace DraneTia.Shared.Scheduling
{
	/// <summary>
	/// Can be used for immediate scheduling or time spaced scheduling.
	/// </summary>
	public sealed class RegularInterval : IScheduleTimer
	{
	    #region Data

		private TimeSpan _interval;
	    #endregion Data
        #region Constructors

        /// <summary>
        /// Creates an instance of RegularInterval for immediate scheduling; the first run is due at once.
        /// </summary>
        /// <param name="interval">The amount of time that should have passed between consequent schedulings.</param>
        public RegularInterval(TimeSpan interval)
		{
			// Zero or a negative interval would make CalculateNextRuntime loop forever.
			if (interval <= TimeSpan.Zero)
				throw new ArgumentException("The interval must be greater than 0.");

			_interval = interval;

            // Due immediately: the first run happens as soon as the timer is read.
            NextRuntime = DateTime.Now;
        }

		/// <summary>
        /// Creates an instance of RegularInterval for scheduling based on Interval.
		/// </summary>
		/// <param name="baseTime">Time of day on which the iterations should run.</param>
		/// <param name="interval">The amount of time that should have passed between consequent schedulings.</param>
		public RegularInterval(TimeSpan baseTime, TimeSpan interval)
		{
			if (interval <= TimeSpan.Zero)
				throw new ArgumentException("The interval must be greater that 0.");

			// The base is today's date plus the given time of day; for example at 14:10 with base
			// 08:00 and interval 3h the first run is 17:00.
			var baseDateTime = DateTime.Now.Date + baseTime;


			_interval = interval;
            NextRuntime = CalculateNextRuntime(baseDateTime);
		}
        #endregion Constructors
        #region Properties

        /// <summary>
        /// Gets the time of the next trigger.
        /// </summary>
	    public DateTime NextRuntime { get; private set; }
	    #endregion Properties
        #region Methods

        /// <summary>
        /// Notification that the task started.
        /// </summary>
		public void TaskStarted()
		{
        }

	    /// <summary>
	    /// Notification that the task finished.
	    /// </summary>
	    public void TaskFinished()
		{
			// Advances from the previous planned time, not from now, so runs stay aligned to the
			// grid; missed slots are skipped, not caught up.
			NextRuntime = CalculateNextRuntime(this.NextRuntime);
        }


		/// <summary>
		/// Calculates the first time, not earlier than the current time, at which the task should execute,
		/// by adding the interval to the base time.
		/// </summary>
        /// <param name="baseTime">The time from which the interval is counted.</param>
        /// <returns>The time of the next run.</returns>
		private DateTime CalculateNextRuntime(DateTime baseTime)
		{
		    var now = DateTime.Now;

			var nextRuntime = baseTime;
			// Steps whole intervals until reaching now; for example base 08:00, interval 3h, now
			// 14:10 gives 11:00, 14:00, then 17:00.
			while (nextRuntime < now)
				nextRuntime += _interval;

			return nextRuntime;
		}
        #endregion Methods
	}
}
