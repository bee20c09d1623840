using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneTia.Shared.Scheduling
{
	/// <summary>
	/// Schedule timer which enables semi-external scheduling: besides regular scheduling, the caller can 
	/// manually force the scheduler to run at the moment he finds appropriate. After such run, scheduling continues 
	/// like no external run was there – means, expected regular time has not been moved. This implementation enables 
	/// the caller to be more bold with invoking retries using IExternalEventScheduleTimer.Retry.
	/// </summary>
	public sealed class ExternalEventScheduleTimer : IExternalEventScheduleTimer
	{
		private IScheduleTimer _scheduleTimer;
		/// <summary>
		/// Kept sorted by Time; index 0 is always the current moment.
		/// </summary>
		private List<ScheduleMoment> _scheduleMoments = new List<ScheduleMoment>();

        private readonly object _scheduleTimerLock = new object();


        #region Constructors

        /// <summary>
        /// Creates an instance of ExternalEventScheduleTimer.
        /// </summary>
        /// <param name="scheduleTimer">The timer.</param>
        public ExternalEventScheduleTimer(IScheduleTimer scheduleTimer)
		{
			if (scheduleTimer == null)
				throw new ArgumentNullException("scheduleTimer");

			_scheduleTimer = scheduleTimer;
        }
        #endregion Constructors
        #region Methods
        
        /// <summary>
		/// Gets the time of the next trigger.
		/// </summary>
		public DateTime NextRuntime
		{
			// Reading this may enlist a regular moment when the list is empty.
			get { return GetCurrent().Time; }
		}

        /// <summary>
        /// The method should be called when the task is started to execute.
        /// </summary>
        public void TaskStarted()
		{
			lock (_scheduleTimerLock)
			{
				var moment = GetCurrent();

				// Only a started moment can be finished or retried.
				moment.Started = true;

				// Inform inner Regular Timer only when the scheduled event is regular one.
				if (moment.EventType == ScheduleEventTypes.Regular)
					_scheduleTimer.TaskStarted();
			}
		}

        /// <summary>
        /// the method should be called when the task finishes.
        /// </summary>
        public void TaskFinished()
		{
			lock (_scheduleTimerLock)
			{
				var moment = GetCurrent();
				if (moment.Started)
				{
					// Inform inner Regular Timer only when the scheduled event is regular one.
					if ((moment.EventType & ScheduleEventTypes.Regular) > 0)
						_scheduleTimer.TaskFinished();

					// Remove moment
					_scheduleMoments.Remove(moment);

					// Add regular next moment in to list if needed.
					EnlistRegularMoment();
				}
			}
		}

		/// <summary>
		/// Using the method, the scheduler will re-trigger the started action after the given delay, 
		/// measured from the current time.
		/// Usefull for re-trying actions in case of inner error when just 'delaying' is considered not a good decision
		/// because the action is quite risky and the whole sheduling's results are more vital.
		/// </summary>
		/// <param name="delay">Timespan after which the action is triggered again.</param>
		public void Retry(TimeSpan delay)
		{
			if (delay <= TimeSpan.Zero)
				throw new ArgumentException("Delay must be greater than 0.");

			lock (_scheduleTimerLock)
			{
			    if (_scheduleMoments.Count == 0)
			        throw new InvalidOperationException("Nothing to retry.");


                var moment = _scheduleMoments[0];
                if (!moment.Started)
                    throw new InvalidOperationException("Nothing to retry.");

				// Keeps its original type bits, so a retried regular run stays regular.
				moment.EventType |= ScheduleEventTypes.Retried;
				moment.Time = DateTime.Now + delay;
				moment.Started = false;

                // The new time can move it behind other pending moments, so the list is sorted
                // again.
                UpdateEventOrder();
			}
		}

		/// <summary>
		/// Using the method, the scheduler will try to trigger the action within a short time period.
		/// Usefull for the case when the scheduling is time spaced and the www service is temporarely unavailble.
		/// </summary>
		public void RunNow()
		{
			// A moment at exactly the same time is merged instead of added twice.
			EnlistScheduleMoment(DateTime.Now, ScheduleEventTypes.External);
		}
        #endregion Methods
        #region Private

        private ScheduleMoment GetCurrent()
		{
			lock (_scheduleTimerLock)
			{
				if (_scheduleMoments.Count == 0)
					EnlistRegularMoment();

				return _scheduleMoments[0];
			}
		}

		// Adds regular moment.
		private void EnlistRegularMoment()
		{
			lock (_scheduleTimerLock)
			{
				if (_scheduleMoments.Count == 0)
					EnlistScheduleMoment(_scheduleTimer.NextRuntime, ScheduleEventTypes.Regular);
			}
		}

		// Adds new moment
		private void EnlistScheduleMoment(DateTime time, ScheduleEventTypes eventType)
		{
			lock (_scheduleTimerLock)
			{
				// Find already created moment at same time.
				var entry = _scheduleMoments.FirstOrDefault(m => m.Time == time);
				if (entry == null)
				{
					// Create new
					entry = new ScheduleMoment();
					entry.Time = time;
					entry.EventType = eventType;

					_scheduleMoments.Add(entry);
				}
				else
				{
					// A regular event at the same time as an external one takes it over, so the
					// inner timer is informed.
					if (eventType == ScheduleEventTypes.Regular) // Only regular overrides
						entry.EventType = eventType;
				}

				UpdateEventOrder();
			}
		}

		// Updates order in list
		private void UpdateEventOrder()
		{
			// List.Sort is not stable, so moments with equal times may swap places.
			_scheduleMoments.Sort((m1, m2) => m1.Time.CompareTo(m2.Time));
		}

		private sealed class ScheduleMoment
		{
			public DateTime Time;
		    public ScheduleEventTypes EventType;
		    public Boolean Started;
		}

		[Flags]
        private enum ScheduleEventTypes
        {
            Regular = 1,
            External = 2,
            Retried = 4
        }
        #endregion Private
	}
}
