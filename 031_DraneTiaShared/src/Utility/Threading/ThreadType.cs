/*
 * Kinds of thread: a queued thread or a custom thread.
 */
namespace DraneTia.Shared.Utility.Threading
{
    public enum ThreadType
    {
        QueuedThread,
        CustomThread
    }
}
