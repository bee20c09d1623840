using System;
using System.IO;

namespace DraneTia.Communicator.Events
{
    /// <summary>
    /// Interface describing simple file system watcher
    /// </summary>
    internal interface IFileSystemWatcher : IDisposable
    {
        /// <summary>
        /// Called each time a file changes in the specified directoyr (with a matching filter).
        /// </summary>
        event FileSystemEventHandler Changed;
        /// <summary>
        /// Waits for a change to a file/folder given the changeType and a timeout
        /// </summary>
        /// <param name="changeTypes">Type of change to wait for</param>
        /// <param name="timeOut">How long to wait.</param>
        /// <returns>A wait for change result.</returns>
        WaitForChangedResult WaitForChanged(WatcherChangeTypes changeTypes, int timeOut);

        /// <summary>
        /// Gets a value indicating whether [enable raising events].
        /// </summary>
        /// <value><c>true</c> if [enable raising events]; otherwise, <c>false</c>.</value>
        bool EnableRaisingEvents
        {
            // Calls to WaitForChanged and the Changed event depend on this being true once the
            // watcher is set up.
            get;
            set;
        }
    }
}
