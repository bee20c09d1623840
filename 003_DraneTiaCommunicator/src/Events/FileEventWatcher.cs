namespace DraneTia.Communicator.Events
{
    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Timers;
    using DraneTia.Communicator.Communicators;

    /// <summary>
    /// Watches a folder for event files that match a mask. Each file's stream goes to
    /// EventReceived, and then the file is emptied and deleted. A timer rebuilds the watcher and
    /// rescans the folder, in case change notifications were lost.
    /// </summary>
    public sealed class FileEventWatcher : IBosEventWatcher, IDisposable
    {
        private string _eventPath;
        private string _eventFileMask;
        private const string _eventFileMaskExtension = "evt";

        private IFileSystem _fileSystem;
        private ILogger _logger;

        private IFileSystemWatcher _fileWatcher;

        private Timer _watcherResetTimer;
        /// <summary>
        /// Read from settings in minutes, default 60. This is the wait after a successful reset.
        /// </summary>
        private readonly TimeSpan _watcherResetTimeout = TimeSpan.FromMinutes(Properties.Settings.Default.EventWatcherResetTime);
        /// <summary>
        /// After a failed reset the next attempt comes after one second.
        /// </summary>
        private readonly TimeSpan _watcherErrorResetTimout = TimeSpan.FromSeconds(1);
        /// <summary>
        /// When a file is locked, the scan waits up to this long (100 ms) for a change before it
        /// looks again.
        /// </summary>
        private readonly TimeSpan _retryWaitTime = TimeSpan.FromMilliseconds(100);

        private readonly object _eventLock = new object();
        private EventHandler<BosEventEventArgs> _eventReceived;
        private bool _watcherStarted;

        /// <summary>
        /// Initializes a new instance of the FileEventWatcher class.
        /// </summary>
        /// <param name="path">The path containing event files.</param>
        /// <param name="eventFileMask">The possibly wildcard-containing mask specifying which files to monitor.</param>
        public FileEventWatcher(string path, string eventFileMask)
        {
            Initialize(path, eventFileMask, new FileSystem(), new Logger());
        }

        /// <summary>
        /// Initializes a new instance of the FileEventWatcher class.
        /// </summary>
        /// <param name="configuration">The configuration holding the event path and the event file mask.</param>
        public FileEventWatcher(FileCommunicatorConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            if (string.IsNullOrEmpty(configuration.EventPath) ||
                string.IsNullOrEmpty(configuration.EventFileMask))
            {
                throw new ConfigurationErrorsException(Properties.Resources.ExceptionInvalidEventConfiguration);
            }

            Initialize(configuration.EventPath, configuration.EventFileMask, new FileSystem(), new Logger());
        }

        /// <summary>
        /// Lets tests supply a fake file system and logger.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by private accessor in tests")]
        private FileEventWatcher(string path, string eventFileMask, IFileSystem fileSystem, ILogger logger)
        {
            Initialize(path, eventFileMask, fileSystem, logger);
        }

        private void Initialize(string path, string eventFileMask, IFileSystem fileSystem, ILogger logger)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            if (string.IsNullOrEmpty(eventFileMask))
            {
                throw new ArgumentException("eventFileMask must be specified.");
            }

            // fileSystem and logger must not be null. A null fileSystem throws
            // NullReferenceException at the DirectoryExists call below.
            _fileSystem = fileSystem;
            _logger = logger;

            if (!_fileSystem.DirectoryExists(path))
            {
                throw new DirectoryNotFoundException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.ExceptionDirectoryNotFound, path));
            }

            _eventPath = path;
            // Make sure that we will edit .evt files
            _eventFileMask = Path.ChangeExtension(eventFileMask, _eventFileMaskExtension);

            // Every mask is forced to the .evt extension. For example, "orders.*" becomes
            // "orders.evt". A mask that would match every .evt file is rejected, because several
            // applications may share the folder. "*" and "*.xml" both become "*.evt" and fail
            // here.
            if (_eventFileMask == "*." + _eventFileMaskExtension)
            {
                throw new ArgumentException("The file mask must identify specific file names to allow interoperability of multiple applications watching the same event path.");
            }

            // The timer must exist before ResetFileWatcher, which disables it and then re-enables
            // it.
            _watcherResetTimer = new Timer();
            _watcherResetTimer.Elapsed += watcherResetTimer_Elapsed;

            // The first reset runs when the first handler subscribes to EventReceived, so files
            // already in the folder are delivered to it. Failures there are logged, not
            // thrown, and retried after one second.
        }

        /// <summary>
        /// Specifies what function to call with the event file contents when an event is received.
        /// </summary>
        public event EventHandler<BosEventEventArgs> EventReceived
        {
            add
            {
                bool start;
                lock (_eventLock)
                {
                    _eventReceived += value;
                    start = !_watcherStarted;
                    _watcherStarted = true;
                }

                if (start && _watcherResetTimer != null)
                {
                    ResetFileWatcher();
                }
            }
            remove
            {
                lock (_eventLock)
                {
                    _eventReceived -= value;
                }
            }
        }

        private void OnEventReceived(BosEventEventArgs e)
        {
            // Copying to a local keeps a handler that unsubscribes between the null check and the
            // call from causing a NullReferenceException.
            EventHandler<BosEventEventArgs> eventReceived = _eventReceived;

            if (eventReceived != null)
            {
                eventReceived(this, e);
            }
        }

        public event EventHandler<ErrorEventArgs> Error;

        private void OnError(ErrorEventArgs e)
        {
            EventHandler<ErrorEventArgs> error = Error;

            if (error != null)
            {
                error(this, e);
            }
        }

        /// <summary>
        /// Initializes the file watcher.
        /// </summary>
        private void InitFileWatcher()
        {
            // Closing first means that only one watcher is ever subscribed to Changed.
            CloseFileWatcher();

            _fileWatcher = _fileSystem.CreateWatcher(_eventPath, _eventFileMask);
            _fileWatcher.Changed += fileWatcher_Changed;
            _fileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Closes the file watcher.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void CloseFileWatcher()
        {
            if (_fileWatcher != null)
            {
                try
                {
                    // Events are disabled before unsubscribing. If a step throws, the error is
                    // only logged and the field keeps the old watcher.
                    _fileWatcher.EnableRaisingEvents = false;
                    _fileWatcher.Changed -= fileWatcher_Changed;
                    _fileWatcher.Dispose();
                    _fileWatcher = null;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex);
                }
            }
        }

        private void watcherResetTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread and may overlap a Changed callback. The
            // exclusive open keeps two scans from taking the same file.
            ResetFileWatcher();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ResetFileWatcher()
        {
            // Disable the timer until we reset the file watcher, so that no multiple resets happen at the same time.
            _watcherResetTimer.Enabled = false;

            // The finally re-enables the timer in every case, with whichever interval was set
            // last, so periodic resets go on.
            try
            {
                CloseFileWatcher();

                try
                {
                    InitFileWatcher();
                    // The scan runs after the new watcher is active, so files that arrive during
                    // it also raise Changed. It loops until the folder is empty, so a reset blocks
                    // while files keep arriving or stay locked.
                    ProcessAllFiles();

                    // Reset the timer (only set its interval; the actual enabling occurs in the finally block.
                    _watcherResetTimer.Interval = _watcherResetTimeout.TotalMilliseconds;
                }
                catch (Exception ex)
                {
                    // Try again sooner because there was a failure.
                    _watcherResetTimer.Interval = _watcherErrorResetTimout.TotalMilliseconds;

                    _logger.LogError(ex);
                }
            }
            finally
            {
                _watcherResetTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Waits up to 100 ms. With a watcher it waits for a change; without one it simply sleeps.
        /// </summary>
        private void WaitForFileChanges()
        {
            if (_fileWatcher == null)
            {
                System.Threading.Thread.Sleep(_retryWaitTime);
            }
            else
            {
                _fileWatcher.WaitForChanged(WatcherChangeTypes.Changed, (int)_retryWaitTime.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Any change causes a rescan of the whole folder, not just the file named in e.
        /// </summary>
        private void fileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            ProcessAllFiles();
        }

        /// <summary>
        /// Polls through each file in the event directory, in case some changed event got skipped somewhere.
        /// </summary>
        private void ProcessAllFiles()
        {
            // The loop ends only on a scan that finds no matching files. A file that stays locked
            // keeps it polling about every 100 ms.
            string[] files;

            // Keep processing until there are no event files in the directory.
            do
            {
                // Flag that is set to false when we find a file that can't be read.
                bool allFilesRead = true;

                files = _fileSystem.GetFilesInDirectory(_eventPath, _eventFileMask);

                foreach (string file in files)
                {
                    MessageFile messageFile;
                    EventFileStatus fileStatus = TryGetFile(Path.Combine(_eventPath, file), out messageFile);

                    // The finally empties and deletes the file even if an Error handler throws
                    // from inside ProcessFile.
                    if (fileStatus == EventFileStatus.Read)
                    {
                        try
                        {
                            ProcessFile(messageFile);
                        }
                        finally
                        {
                            FileProcessed(messageFile);
                        }
                    }

                    if (fileStatus == EventFileStatus.CouldNotRead)
                    {
                        // We cannot process this now because it cannot be read.
                        // If we found a file that cannot be read, we will have to check back later
                        // because files may have been read and deleted during this iteration of the loop.
                        allFilesRead = false;
                    }
                }

                // If some file could not be read, wait for a file event or the retry wait time to check the directory again.
                if (!allFilesRead)
                {
                    WaitForFileChanges();
                }
            }
            while (files.Length != 0);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ProcessFile(MessageFile file)
        {
            try
            {
                // Handlers get the locked stream as opened by TryGetFile.
                BosEventEventArgs args = new BosEventEventArgs(file.FileStream);
                OnEventReceived(args);
            }
            catch (Exception ex)
            {
                // Handler exceptions go to Error instead of stopping the scan. With no Error
                // handler attached, they are dropped.
                OnError(new ErrorEventArgs(ex));
            }
        }

        private EventFileStatus TryGetFile(string path, out MessageFile file)
        {
            file = null;

            try
            {
                // The open fails with IOException while another handle is open, and that counts as
                // CouldNotRead. A file deleted since the listing throws FileNotFoundException,
                // which is also an IOException. UnauthorizedAccessException is not caught.
                Stream stream = _fileSystem.OpenFileExclusive(path);

                // An empty file counts as already handled. FileProcessed leaves files empty, so a
                // file whose delete failed earlier is removed here.
                if (stream.Length == 0)
                {
                    // Skip if this file has already been processed and left empty
                    // This is probably not a likely scenario, but it is something we should try to recover from
                    stream.Dispose();
                    stream = null;

                    TryDelete(path);

                    return EventFileStatus.AllreadyProcessed;
                }
                else
                {
                    // Lock the file until we finish processing it
                    file = new MessageFile
                               {
                                   FileStream = stream,
                                   Path = path
                               };
                    return EventFileStatus.Read;
                }
            }
            catch (IOException)
            {
                return EventFileStatus.CouldNotRead;
            }
        }

        private void FileProcessed(MessageFile file)
        {
            // Truncating before the delete means that a file whose delete fails is seen as empty
            // on the next scan and is not delivered twice.
            file.FileStream.SetLength(0);
            file.FileStream.Dispose();

            TryDelete(file.Path);
        }

        /// <summary>
        /// Delete failures are ignored; the file is already empty and a later scan removes it.
        /// </summary>
        private void TryDelete(string path)
        {
            try
            {
                _fileSystem.DeleteFile(path);
            }
            catch (IOException)
            {
                // I don't see a case where we should force a reset just for not being able to delete the file.
                // It's probably temporary, so insist a little by leaving the event handler running.
                // It seems that if something else already has the file open and we delete it here,
                // we even get the file event, so there isn't much risk of the file updating and never being re-evaluated.
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (_watcherResetTimer != null)
            {
                // The timer stops first so that no reset reopens the watcher after it is closed.
                // An Elapsed callback already running can still finish.
                _watcherResetTimer.Stop();
                _watcherResetTimer.Elapsed -= watcherResetTimer_Elapsed;
                _watcherResetTimer.Dispose();
            }

            _watcherResetTimer = null;
            CloseFileWatcher();
        }

        #endregion

        /// <summary>
        /// Outcome of trying to open one event file.
        /// </summary>
        private enum EventFileStatus
        {
            Read,
            CouldNotRead,
            AllreadyProcessed
        }

        /// <summary>
        /// Holds the open, locked stream and its path from TryGetFile until FileProcessed.
        /// </summary>
        private sealed class MessageFile
        {
            public Stream FileStream;
            public string Path;
        }
    }
}
