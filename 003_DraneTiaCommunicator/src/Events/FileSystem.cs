/*
 * Implements the file-system abstraction by passing calls straight to File, Directory and
 * FileStream, and by creating the project's own FileSystemWatcher for watchers, so code written
 * against IFileSystem can be given a substitute.
 */
namespace DraneTia.Communicator.Events
{
    using System.Diagnostics.CodeAnalysis;

    using System.IO;

    sealed class FileSystem : IFileSystem
    {
        public Stream OpenFileExclusive(string path)
        {
            // Opens an existing file for reading and writing with FileShare.None, so no other
            // handle can open it while this stream stays open; a missing file throws instead of
            // being created.
            return new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }

        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        public string[] GetFilesInDirectory(string path, string mask)
        {
            return Directory.GetFiles(path, mask);
        }

        public IFileSystemWatcher CreateWatcher(string path, string filter)
        {
            return new DraneTia.Communicator.Events.FileSystemWatcher(path, filter);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }
    }
}
