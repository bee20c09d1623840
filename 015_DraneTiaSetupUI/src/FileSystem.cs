using System;
using System.Diagnostics;
using System.IO;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// Wrapper for the file system.
    /// </summary>
    public sealed class FileSystem : IFileSystem
    {
        /// <summary>
        /// Determines if a file exists.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <returns>True if the file exists.</returns>
        public bool FileExists(string fileName)
        {
            if (null == fileName)
            {
                throw new ArgumentNullException("fileName");
            }

            return File.Exists(fileName);
        }

        /// <summary>
        /// Gets the version information (e.g. from CytaDorAdmin file)
        /// </summary>
        /// <param name="file">The file path.</param>
        /// <returns>The application version object.</returns>
        public ApplicationVersion GetFileVersionInfo(string file)
        {
            if (null == file)
            {
                throw new ArgumentNullException("file");
            }

            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(file);
            return ApplicationVersion.FromFileVersion(versionInfo);
        }
        public void WriteFile(string fileName, string content)
        {
            File.WriteAllText(fileName, content);
        }
        public bool DirectoryExists(string path)
        {

            return Directory.Exists(path);
        }
        /// <summary>
        /// Tries to open the file for exclusive write. A file that is missing or locked also counts
        /// as in use, because both throw an IOException.
        /// </summary>
        public bool FileInUse(string fileName)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Write, FileShare.None);
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (null != fs)
                    fs.Close();
            }
            return false;
        }
    }
}
