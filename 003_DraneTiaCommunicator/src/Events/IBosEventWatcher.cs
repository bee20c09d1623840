using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Events
{
    /// <summary>
    /// Watches for events and sends those events to any handlers registered
    /// </summary>
    public interface IBosEventWatcher
    {
        /// <summary>
        /// The registered event handlers will process this event
        /// </summary>
        event System.EventHandler<BosEventEventArgs> EventReceived;
    }
}
