/*
 * Declares the progress-context callback type and the states a progress context can report.
 */
namespace Galbemex.Core.v2.Diagnostics {
	public delegate void ProgressContextMonitorDelegate(int level, ProgressContext context);

	public enum ProgressContextState {
		Created,
		Working,
		CompletedSuccess,
		CompletedFailure
	};
}
