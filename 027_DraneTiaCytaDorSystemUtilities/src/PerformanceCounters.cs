/*
 * Creates a writable performance counter; the false argument turns off read-only mode.
 */
using System.Diagnostics;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class PerformanceCounters
	{
		public PerformanceCounter CreateCounter(string category, string name, string instanceName)
		{
			return new PerformanceCounter(category, name, instanceName, false);
		}
	}
}
