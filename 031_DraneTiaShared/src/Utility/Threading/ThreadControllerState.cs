/*
 * Lifecycle stages of a controlled thread, from not started to finished.
 */
namespace DraneTia.Shared.Utility.Threading
{
    public enum ThreadControllerState
    {
        NotStarted,
        Starting,
        Running,
        Aborting,
        Finished
    }
}
