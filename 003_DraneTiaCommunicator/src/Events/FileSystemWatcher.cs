/*
 * Wraps the framework file system watcher behind IFileSystemWatcher so that callers can depend on
 * the interface. The explicit interface members only forward the Changed event, WaitForChanged and
 * EnableRaisingEvents to the base class.
 */
using System.IO;

namespace DraneTia.Communicator.Events
{
    /// <summary>
    /// Encapsulation of the FileSystemwatcher to improve testability.
    /// </summary>
    internal sealed class FileSystemWatcher : System.IO.FileSystemWatcher, IFileSystemWatcher
    {
        public FileSystemWatcher(string path, string filter) : base(path, filter)
        {
            IncludeSubdirectories = false;
            // Only size changes of files in the watched directory raise events; renames and
            // timestamp-only updates are filtered out.
            NotifyFilter = NotifyFilters.Size;
        }

        event FileSystemEventHandler IFileSystemWatcher.Changed
        {
            add => Changed += value;
            remove => Changed -= value;
        }

        WaitForChangedResult IFileSystemWatcher.WaitForChanged(WatcherChangeTypes changeTypes, int timeOut)
        {
            return WaitForChanged(changeTypes, timeOut);
        }

        bool IFileSystemWatcher.EnableRaisingEvents
        {
            get => EnableRaisingEvents;
            set => EnableRaisingEvents = value;
        }
    }
}
