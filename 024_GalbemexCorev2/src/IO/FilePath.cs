using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Galbemex.Core.v2.IO
{
    /// <summary>
    /// Path helpers for the application's own folders. Relative paths are taken from the
    /// application root (the base directory of the application domain), not the working directory.
    /// </summary>
    public static class FilePath
    {
        /// <summary>
        /// The application's base directory, with a trailing separator.
        /// </summary>
        public static string ApplicationPath
        {
            get { return WithSeparator(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory)); }
        }

        public static string ApplicationRootDirectory
        {
            get { return ApplicationPath; }
        }

        static AssemblyName ApplicationAssemblyName
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName(); }
        }

        public static string ApplicationName
        {
            get { return ApplicationAssemblyName.Name; }
        }

        public static string Version
        {
            get { return ApplicationAssemblyName.Version.ToString(); }
        }

        public static string CommonApplicationDataFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        }

        /// <summary>
        /// Environment variables (%NAME%) are expanded first; a relative result is joined to the
        /// application root.
        /// </summary>
        public static string ConvertToFullPath(string path)
        {
            return GetAbsolutePath(ApplicationRootDirectory, path);
        }

        public static string GetAbsolutePath(string rootDirectory, string path)
        {
            path = ExpandPath(path);
            if (!Path.IsPathRooted(path))
                path = Path.Combine(rootDirectory, path);
            return Path.GetFullPath(path);
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        public static string ExpandPath(string path)
        {
            return Environment.ExpandEnvironmentVariables(path);
        }

        /// <summary>
        /// The full form of the path; a relative path is taken from the application root.
        /// </summary>
        public static string NormalizePath(string path)
        {
            return ConvertToFullPath(path);
        }

        /// <summary>
        /// As NormalizePath, ending in a directory separator.
        /// </summary>
        public static string NormalizeDirectory(string path)
        {
            return WithSeparator(ConvertToFullPath(path));
        }

        static string WithSeparator(string path)
        {
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            return path;
        }

        /// <summary>
        /// Creates the directory of a path ending in a separator, or the parent directory of a file
        /// path.
        /// </summary>
        public static void EnsureDirectory(string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// The encoding named by the file's byte order mark, or defaultEncoding when it has none.
        /// </summary>
        public static Encoding DetectEncoding(string path, Encoding defaultEncoding)
        {
            byte[] bom = new byte[4];
            int read;
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                read = fs.Read(bom, 0, 4);
            }
            foreach (var encoding in new Encoding[] { new UTF32Encoding(false, true), Encoding.UTF8, Encoding.Unicode, Encoding.BigEndianUnicode })
            {
                byte[] preamble = encoding.GetPreamble();
                if (read >= preamble.Length && preamble.Length > 0 && StartsWith(bom, preamble))
                    return encoding;
            }
            return defaultEncoding;
        }

        static bool StartsWith(byte[] data, byte[] prefix)
        {
            for (int i = 0; i < prefix.Length; i++)
                if (data[i] != prefix[i]) return false;
            return true;
        }
    }
}
