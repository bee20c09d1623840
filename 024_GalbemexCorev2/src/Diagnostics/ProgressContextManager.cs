/*
 * Keeps a process-wide list of weak references to every per-thread RootProgressContext that
 * registers. Instances can then list the ones still alive without keeping any of them from being
 * collected.
 */
using System;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Diagnostics
{
	public class ProgressContextManager : ProgressContext
	{
		static List<WeakReference> s_weakReferences;
		static ProgressContextManager()
		{
			s_weakReferences = new List<WeakReference>();
		}
        public static List<RootProgressContext> Instances
		{
			get
			{
				List<RootProgressContext> instances = new List<RootProgressContext>();
				lock (s_weakReferences)
				foreach (WeakReference refer in s_weakReferences)
				{
					RootProgressContext rpc = (RootProgressContext)refer.Target;
					if (rpc != null)
						instances.Add(rpc);
				}
				return instances;
			}
		}
		static void CleanUpReferences()
		{
			for (int inx = 0; inx < s_weakReferences.Count; inx++)
			{
				WeakReference refer = s_weakReferences[inx];
				RootProgressContext rpc = (RootProgressContext)refer.Target;
				if (rpc != null)
					continue;
				// Stepping the index back stops the element that shifted into this slot from being
				// skipped. For example, with [dead, live], index 0 is removed and the live entry
				// is checked next.
				s_weakReferences.RemoveAt(inx--);
			}
		}

		/// <summary>
		/// Runs from PerThreadInstance on any thread, so the shared list is locked.
		/// </summary>
		internal static void Register(RootProgressContext rpc)
		{
			lock (s_weakReferences)
			{
				CleanUpReferences();
				s_weakReferences.Add(new WeakReference(rpc));
			}

		}
		public ProgressContextManager() : base()
		{}
	}
}
