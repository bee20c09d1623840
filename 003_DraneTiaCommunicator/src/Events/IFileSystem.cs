using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace DraneTia.Communicator.Events
{
    /// <summary>
    /// Wraps filesystem related method calls for testability.
    /// </summary>
    internal interface IFileSystem
    {
        /// <summary>
        /// Returns a FileStream opened with exclusive access to the file path
        /// </summary>
        /// <param name="path">Path to the file.</param>
        /// <returns>File stream to read or write from.</returns>
        /// <exception cref="FileNotFoundException"></exception>
        Stream OpenFileExclusive(string path);

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="path">The file path.</param>
        void DeleteFile(string path);

        /// <summary>
        /// Returns an array of files in the given path using the supplied mask.
        /// </summary>
        /// <param name="path">Path to search for files</param>
        /// <param name="mask">File mask using DOS style wildcards to select files.</param>
        /// <returns>Array of file paths (not just name).</returns>
        string[] GetFilesInDirectory(string path, string mask);
        /// <summary>
        /// Creates a file system watcher that watches for file changes in the given directory
        /// </summary>
        /// <param name="path">Path to watch for changes.</param>
        /// <param name="filter">filter for which files to watch.</param>
        /// <returns>File system watcher implementation.</returns>
        IFileSystemWatcher CreateWatcher(string path, string filter);

        /// <summary>
        /// Determines whether the given directory exists.
        /// </summary>
        /// <param name="path">Directory path to check.</param>
        /// <returns>true if exists false otherwise.</returns>
        bool DirectoryExists(string path);
    }
}
