/*
 * Appends formatted log entries to a file through the shared WriterManager. When enabled, it first
 * hands WriterManager the file, the archive directory and a size threshold before each write. File
 * and archive locations are resolved when their properties are set: relative values are combined
 * with the root log folder. That folder is RootLogPath if one is set, otherwise a default chosen
 * by UseApplicationDataFolder. RootLogPath and UseApplicationDataFolder therefore have to be set
 * before ArchivePath and File to affect them. One lock guards all path state and is shared with
 * Log and Archive.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Galbemex.Core.v2.Diagnostics.Log.Format;
using Galbemex.Core.v2.IO;
using DirectoryInfo = System.IO.DirectoryInfo;
using FilePath = Galbemex.Core.v2.IO.FilePath;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using File = System.IO.File;


namespace Galbemex.Core.v2.Diagnostics.Log.Destinations
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.galbemex.com")]
    public class RawLogDestination : DestinationSkeleton, IDisposable
    {
        private FileInfo m_file;
        private DirectoryInfo m_archivePath;
        private DirectoryInfo m_rootLogPath;
        /// <summary>
        /// The RootLogPath, ArchivePath and File setters do nothing while this is false. It becomes
        /// true at the end of construction, so assignments made after construction, including by
        /// XmlSerializer, are applied.
        /// </summary>
        private bool m_initialized = false;
        private const string DEFAULT_PATTERN = "[{date}] [{app.name}] {severity} {indent}{newline}"
            + "[{callmethod}:{callfile}:{callline}] ThreadId: {thread.id} ThreadName: {thread.name} {categories}{newline}"
		    + "{message}{newline}"
		    + "{detail}{newline}"
		    + "{exception}{unindent}{newline}";

        /// <summary>
        /// Threshold passed to WriterManager.ArchiveFile; 300 * 1024 = 307200.
        /// </summary>
        private long m_archiveSize = 300 * 1024;
        private bool m_autoArchive = true;
        private bool m_useApplicationDataFolder = true;
        private readonly object m_lock = new object();

        [XmlElement]
        public bool AutoArchive
        {
            get { return m_autoArchive; }
            set
            {
                m_autoArchive = value;
            }
        }

        [XmlElement]
        public long ArchiveSize
        {
            get { return m_archiveSize; }
            set { m_archiveSize = value; }
        }

        [XmlElement]
        public bool UseApplicationDataFolder
        {
            get { return m_useApplicationDataFolder; }
            set 
            { 
                m_useApplicationDataFolder = value;
            }
        }

        [XmlElement]
        public string RootLogPath
        {
            get
            {
                lock (m_lock)
                {
                    return m_rootLogPath == null ? null : m_rootLogPath.FullName;
                }
            }
            set
            {
                lock (m_lock)
                {
                    if (m_initialized)
                    {
                        string path = value;
                        try
                        {
                            // An empty value selects the default root. The chosen path is expanded
                            // by FilePath.ExpandPath, and the directory is created if it is
                            // missing.
                            if (String.IsNullOrEmpty(value))
                            {
                                path = GetDefaultRootPath();
                            }
                            path = FilePath.ExpandPath(path);
                            m_rootLogPath = new DirectoryInfo(path);
                            if (!m_rootLogPath.Exists)
                            {
                                m_rootLogPath = Directory.CreateDirectory(path);
                            }
                        }
                        catch (Exception exc)
                        {
                            string message = "Create file archive path failed: " + m_archivePath;
                            System.Diagnostics.Debug.WriteLine(message, exc.Message + "\r\n" + exc.StackTrace);
                            // On any failure the root falls back to the default path, which is not
                            // created here.
                            m_rootLogPath = new DirectoryInfo(GetDefaultRootPath());
                        }
                    }
                }
            }
        }

        [XmlElement]
        public string ArchivePath
        {
            get 
            {
                lock (m_lock)
                {
                    // Returns only the directory's own name, for example 'Archive' for
                    // <root>\Archive; assigning that value back combines it with the current root
                    // again.
                    return m_archivePath == null ? null : m_archivePath.Name; 
                }
            }
            set
            {
                lock (m_lock)
                {
                    if (m_initialized)
                    {
                        try
                        {
                            string rootPath = GetRootLogPath();
                            if (String.IsNullOrEmpty(value))
                            {
                                // An empty value archives straight into the root folder.
                                m_archivePath = new DirectoryInfo(rootPath);
                            }
                            else
                            {
                                // Slashes are normalised and leading separators trimmed so that
                                // Path.Combine treats the value as relative; '/Archive' becomes
                                // <root>\Archive on Windows.
                                m_archivePath = new DirectoryInfo(Path.Combine(rootPath, value.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar)));
                            }
                            // CreateDirectory leaves an existing folder alone. Errors are only
                            // written to debug output, and m_archivePath keeps whatever was
                            // assigned before the failure.
                            Directory.CreateDirectory(m_archivePath.FullName);
                        }
                        catch (Exception exc)
                        {
                            string message = "Create file archive path failed: " + m_archivePath;
                            System.Diagnostics.Debug.WriteLine(message, exc.Message + "\r\n" + exc.StackTrace);
                        }
                    }
                }
            }
        }

        [XmlElement]
        public string File
        {
            get 
            {
                lock (m_lock)
                {
                    return m_file == null ? null : m_file.FullName; 
                }
            }
            set
            {
                lock (m_lock)
                {
                    if (m_initialized)
                    {
                        try
                        {
                            // Rooted paths are lowercased and relative ones are not; on
                            // case-sensitive file systems this changes which file is used. Where
                            // '/' is not the separator, a leading '/' is relative to the root.
                            if (Path.IsPathRooted(value) && (Path.DirectorySeparatorChar == '/' || !value.StartsWith("/", StringComparison.Ordinal)))
                            {
                                m_file = new FileInfo(value.ToLower());
                            }
                            else
                            {
                                string rootPath = GetRootLogPath();
                                // CreateDefault's '/Log/Debug.log' on Windows takes this branch
                                // and becomes <root>\Log\Debug.log. Only the path is recorded; the
                                // file is not created here.
                                string path = Path.Combine(rootPath, value.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
                                m_file = new FileInfo(path);
                            }
                        }
                        catch (Exception exc)
                        {
                            string message = "Create file path failed: " + m_file;
                            System.Diagnostics.Debug.WriteLine(message, exc.Message + "\r\n" + exc.StackTrace);
                        }
                    }
                }
            }
        }

        public RawLogDestination()
            : this("RawLogDestination")
        {
        }

        public RawLogDestination(string name) : base(name)
        {
            lock (m_lock)
            {
                m_initialized = true;
            }
        }

        protected override void Log(LogEntry entry)
        {
            // The archive check runs before the new entry is written, and only when AutoArchive is
            // on.
            if (m_autoArchive)
            {
                Archive();
            }

            lock (m_lock)
            {
                // With no File set, the entry is neither formatted nor written; it is silently
                // dropped.
                if (m_file != null)
                {
                    string entryString = LogFormatter.FormatMessage(LogPattern, entry, LogFormat);
                    WriterManager.GetInstance().Write(m_file.FullName, entryString);
                }
            }
        }

        public void Archive()
        {
            lock (m_lock)
            {
                // AutoArchive is checked again so that direct callers of Archive also respect it;
                // without both a file and an archive folder, nothing happens.
                if (AutoArchive  && m_file != null && m_archivePath != null)
                {
                    WriterManager.GetInstance().ArchiveFile(m_file.FullName, m_archivePath.FullName, m_archiveSize);
                }
            }
        }

        private string GetRootLogPath()
        {
            return m_rootLogPath == null ? GetDefaultRootPath() : m_rootLogPath.FullName;
        }

        private string GetDefaultRootPath()
        {
            // With UseApplicationDataFolder true, this is the common application data folder plus
            // 'Logging'; otherwise it is the application root directory, as FilePath reports it.
            return m_useApplicationDataFolder ? FilePath.Combine(FilePath.CommonApplicationDataFolder, "Logging") : FilePath.ApplicationRootDirectory;
        }

        /// <summary>
        /// Builds a queued file destination, because Synchronization is false, that writes
        /// Log/Debug.log and archives into Archive under the default root. ArchivePath and File are
        /// assigned after UseApplicationDataFolder's default is in place, because both resolve
        /// against the root when they are set.
        /// </summary>
        public static RawLogDestination CreateDefault()
        {
            RawLogDestination destination = new RawLogDestination();
            destination.Synchronization = false;
            destination.AutoArchive = true;
            destination.ArchiveSize = 300 * 1024;
            destination.ArchivePath = "/Archive";
            destination.File = "/Log/Debug.log";
            destination.Enabled = true;
            destination.LogFormat = Formatting.Text;
            destination.LogPattern = DEFAULT_PATTERN;
            return destination;
        }
    }
}
