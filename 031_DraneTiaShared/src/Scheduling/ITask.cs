/*
 * Unit of scheduled work, run with state it can poll for stop requests.
 */
namespace DraneTia.Shared.Scheduling
{
    public interface ITask
    {
        void Execute(IExecutionState state);
    }
}
