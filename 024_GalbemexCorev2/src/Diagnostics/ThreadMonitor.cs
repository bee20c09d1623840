using System;
using System.Threading;

namespace Galbemex.Core.v2.Diagnostics
{
	/// <summary>
	/// Runs a delegate on a separate foreground thread and blocks the caller until that thread
	/// finishes.
	/// </summary>
	public class ThreadMonitor
	{
		// Implements signature needed to provide callback nessecary to perform thread.
		public delegate void Sub();
		private int    m_isAlivePeriod;
		private Sub    m_isAlive;
		private Sub    m_onTimeOut;
		private Sub    m_executingFunction;
		private DateTime m_started;
		private Thread   m_executer ;
		private int m_timeOutReminder = 0;

		// Implements IsAlive as virtual method. Can be overriden
		// In order to provide some operation while monitoring
		protected virtual void IsAlive()
		{}
		// Implements TimeOut as virtual method. Can be overriden
		// In order to provide some operatin when time out occured
		protected virtual void TimeOut()
		{}

		public ThreadMonitor()
		{
			m_isAlive   = new Sub(IsAlive);
			m_onTimeOut = new Sub(TimeOut);
			m_isAlivePeriod = 1000;
			m_started = DateTime.MinValue;
		}

		/// <summary>
		/// Blocks until sub returns. The thread is a foreground thread, so it also keeps the
		/// process alive while it runs.
		/// </summary>
		public void Execute(Sub sub)
		{
			if(m_timeOutReminder != 0)
			{
				ApplicationMonitor.ThrowException("Previous thread monitoring is not completed");
			}

			m_executingFunction = sub;
			m_executer = new Thread(new ThreadStart( m_executingFunction));
			m_executer.Name = "ThreadMonitor";
			m_executer.IsBackground = false;
			m_started = DateTime.Now;
			m_executer.Start();
			Monitor();
		}

		private void Monitor()
		{		
			// Join returns false each time the 1000 ms period passes with the thread still
			// running, so the loop only ends once the thread has finished.
			while(!m_executer.Join(m_isAlivePeriod))
			{
				m_isAlive();
			}
		}

		public void Abort()
		{}
	}
}
