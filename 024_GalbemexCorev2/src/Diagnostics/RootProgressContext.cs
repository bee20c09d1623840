/*
 * Holds one stack of progress contexts and one list of monitors per thread, kept in a thread data
 * slot and created on first use. Contexts link through Parent, with m_head at the top. Each
 * monitor records the level of the context that was current when it was added. Signal reports a
 * context to a monitor with its level relative to that floor.
 */
using System;
using Galbemex.Core.v2.Collections;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Diagnostics
{
	public class RootProgressContext
	{
		static LocalDataStoreSlot s_dataSlot;
		static RootProgressContext()
		{
			s_dataSlot = System.Threading.Thread.AllocateDataSlot();
		}
		class MonitorEntry
		{
			public int floor;
			public int numLevels;
			public ProgressContextMonitorDelegate monitor;
		}
		internal void AddMonitor(ProgressContextMonitorDelegate del, ProgressContext pc, 
			int numLevels)
		{
			lock (m_monitors)
			{
				MonitorEntry me = new MonitorEntry();
				me.floor = pc.Level;
				me.numLevels = numLevels;
				me.monitor = del;
				m_monitors.Add (me);
			}
		}
		internal void RemoveMonitor(ProgressContextMonitorDelegate del)
		{
			lock (m_monitors)
			{
				for (int nn = 0; nn < m_monitors.Count; )
				{
					MonitorEntry me = m_monitors[nn];
					if (me.monitor == del)
					{
						m_monitors.RemoveAt(nn);
						continue;
					}
					nn++;
				}
			}
		}
		internal ProgressContext PushContext(ProgressContext pc)
		{
			ProgressContext storHead = m_head;
			m_head = pc;
			return storHead;
		}
		internal void PopContext(ProgressContext pc)
		{
			if (pc != m_head)
				ApplicationMonitor.ThrowException("Internal error: PopContext with not head-reference");
			// Monitors added while this context was head have a floor at its level or deeper, so
			// they are dropped with it.
			int floor = pc.Level - 1;
			// remove monitors that uses this or succeding levels
			lock (m_monitors)
			{
				for (int nn = 0; nn < m_monitors.Count; )
				{
					MonitorEntry me = m_monitors[nn];
					if (me.floor > floor)
					{
						m_monitors.RemoveAt(nn);
						continue;
					}
					nn++;
				}
			}
			m_head = m_head.Parent;
		}
		public static RootProgressContext PerThreadInstance
		{
			get 
			{
				RootProgressContext rpc= (RootProgressContext) System.Threading.Thread.GetData(s_dataSlot);
				if (rpc == null)
				{
					rpc = new RootProgressContext();
					System.Threading.Thread.SetData(s_dataSlot, rpc);
					ProgressContextManager.Register(rpc);
				}
				return rpc;
			}
		}
	
		ProgressContext m_head = null;
		public ProgressContext Head
		{
			get {return m_head;}
			internal set {m_head = value;}
		}
		List<MonitorEntry> m_monitors = new List<MonitorEntry>();
		internal void Signal(ProgressContext pc)
		{
			// Monitors run while the list is locked.
			lock (m_monitors)
			{
				foreach(MonitorEntry me in m_monitors)
				{
					// A numLevels of 0 means no limit. With floor 1 and numLevels 2, levels 1 and
					// 2 are reported as 0 and 1, and level 3 is skipped.
					if (me.numLevels == 0 || me.floor + me.numLevels > pc.Level)
						me.monitor(pc.Level-me.floor, pc);
				}
			}
		}
	}
}
