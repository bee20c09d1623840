/*
 * Tracks nested progress for the calling thread. Each new context pushes itself onto the thread's
 * RootProgressContext, takes the previous head as its parent and sits one level deeper. The static
 * Signal methods update text, steps or state on whichever context is current for the thread, then
 * notify the monitors registered there; with no context they do nothing. Dispose marks an
 * unfinished context failed and pops it, so contexts must be disposed in reverse order of
 * creation.
 */
using System;


namespace Galbemex.Core.v2.Diagnostics
{
	public class ProgressContext : MarshalByRefObject, IDisposable
	{
		private ProgressContext m_parent;
		private ProgressContextState m_state;
		private int m_nLevel;
		private int m_totalSteps;
		private int m_currentSteps;
		private string m_text;
		public static ProgressContext Current
		{
			get { return (RootProgressContext.PerThreadInstance.Head); }
		}
		public string Text
		{
			get{return (this.m_text);}
			set{this.m_text = value;}
		}
		public int TotalSteps
		{
			get{return this.m_totalSteps;}
			set{this.m_totalSteps = value;}
		}
		public int CurrentSteps
		{
			get 
			{
				return this.m_currentSteps;
			}
			set 
			{
				this.m_currentSteps = value;
			}
		}
		
		private static string Format(string text, object [] args)
		{
			// With no arguments the text is returned as is, so braces in it are not read as format
			// items; for example Signal("step {a}") passes through unchanged.
			if (text == null)
				return null;
			else if (args.Length == 0)
					return text;
				else
					return string.Format(text, args);
		}

		public static void Signal()
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			RootProgressContext.PerThreadInstance.Signal(pc);
		}
		public static void Signal (string text, params object [] args)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			pc.m_text = Format(text, args);
			RootProgressContext.PerThreadInstance.Signal(pc);
		}
		public static void SignalProgress (int numSteps, string text, params object [] args)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			pc.m_currentSteps = numSteps;
			pc.m_text = Format(text, args);
			RootProgressContext.PerThreadInstance.Signal(pc);
		}

		public static void SignalProgressDelta(int numSteps, string text, params object [] args)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			pc.m_currentSteps += numSteps;
			pc.m_text = Format(text, args);
			RootProgressContext.PerThreadInstance.Signal(pc);
		}
		
		public static void SignalProgressPercentage (int percentage, string text, 
			params object[] args)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			// Uses integer arithmetic: with 40 total steps, 25 percent gives 40 * 25 / 100 = 10
			// current steps.
			pc.m_currentSteps = pc.m_totalSteps * percentage / 100;
			pc.m_text = Format(text, args);
			RootProgressContext.PerThreadInstance.Signal(pc);
		}

		public static void SignalCompletedSuccess(string text, params object [] args)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			pc.m_text = Format(text, args);
			pc.m_state = ProgressContextState.CompletedSuccess;
			// Completion sets the current steps to the total, so a monitor sees a full count on
			// success and on failure alike.
			pc.m_currentSteps = pc.m_totalSteps;
			RootProgressContext.PerThreadInstance.Signal(pc);
		}

		public static void SignalCompletedSuccess()
		{
			// Passing null as the text, with no arguments, leaves the context text null.
			SignalCompletedSuccess(null);
		}

		public static void SignalCompletedFailure(string text, params object [] args)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			pc.m_text = Format(text, args);
			pc.m_state = ProgressContextState.CompletedFailure;
			pc.m_currentSteps = pc.m_totalSteps;
			RootProgressContext.PerThreadInstance.Signal(pc);
		}
		public static void SignalCompletedFailure()
		{
			SignalCompletedFailure(null);
		}
		public static void AddMonitor(ProgressContextMonitorDelegate del, int numLevels)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			RootProgressContext.PerThreadInstance.AddMonitor(del, pc, numLevels);
		}
		public static void RemoveMonitor(ProgressContextMonitorDelegate del)
		{
			ProgressContext pc = Current;
			if (pc == null)
				return;
			RootProgressContext.PerThreadInstance.RemoveMonitor(del);
		}
		public ProgressContext() : this(RootProgressContext.PerThreadInstance) 
		{}
		public ProgressContext (RootProgressContext rpc)
		{
			m_totalSteps = 0;
			m_currentSteps = 0;
			m_state = ProgressContextState.Created;
			// PushContext makes this context the thread's head and returns the former head. That
			// former head is null for the first context on a thread, which gives level 0.
			m_parent = rpc.PushContext (this);
			if (m_parent == null)
				m_nLevel = 0;
			else
				m_nLevel = m_parent.Level+1;
		}
		public ProgressContext Parent { get { return m_parent; }}
		public int Level { get {return m_nLevel;}}
		public ProgressContextState CurrentState 
		{
			get { return (m_state); }
			set { m_state = value; }
		}
		public void Dispose()
		{
			// The failure is signaled on Current, which is this context only while it is the head.
			if (this.CurrentState != ProgressContextState.CompletedSuccess &&
				this.CurrentState != ProgressContextState.CompletedFailure)
			{
				SignalCompletedFailure();
			}

			RootProgressContext.PerThreadInstance.PopContext(this);
		}
	}
}
