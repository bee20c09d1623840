/*
 * Lets a running task check whether it has been asked to stop.
 */
namespace DraneTia.Shared.Scheduling
{
    public interface IExecutionState
    {
        bool MustStop { get; }
    }
}
