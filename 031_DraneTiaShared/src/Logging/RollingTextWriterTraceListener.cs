using System;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.IO;

namespace DraneTia.Shared.Logging
{
    /// <summary>
    /// A Tracelistener that is based on the <see cref="TextWriterTraceListener"/> but
    /// automatically creates new text files on a predefined rolling scheme
    /// each time that the specified maximum sizeof a logfile is reached.
    /// For example, when the maxLogSize is 5000 KB and the initialize value is "..\Log\MijnApplicatie.log"
    /// and the current size of "..\Log\MijnApplicatie.log" is 5000 KB then the 
    /// "..\Log\MijnApplicatie.log" file will be renamed to "..\Log\MijnApplicatie_yyyyMMdd_hhmmss.log" and
    /// a new log file will be created with the name "..\Log\MijnApplicatie.log".
    /// </summary>
    /// <remarks>This trace listener is thread-safe. Messages are buffered in a <see cref="System.Text.StringBuilder"/>
    /// and are flushed to file on each WriteLine call.</remarks>
    public class RollingTextWriterTraceListener : TraceListener
    {
        #region Constants, member variables & properties

        /// <summary>
        /// This timeout prevents the possible infinite loop when filelocks are maintained and will never be released.
        /// This timeout can happen when multiple RollingTextWriterTraceListeners are configured
        /// to write to the same log file while using autoflush="false".
        /// </summary>
        private const int _timeOut = 1; //s

        /// <summary>
        /// Guards the write buffer and every file operation. Write, WriteLine, Flush and the rename
        /// all take it.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Provides jitter for the retry sleep. It is only used inside the lock in Flush, which
        /// matters because Random is not thread-safe.
        /// </summary>
        private readonly Random _random = new Random();
        /// <summary>
        /// Held in bytes: the configured MaxLogSize in KB multiplied by 1024.
        /// </summary>
        private long _maxLogFileSize;
        private StringBuilder _writeBuffer = new StringBuilder();
        private int _saveForDays;
        private string _fileName;
        private string _indentString;

        #endregion

        #region Constructors & finalizer

        /// <summary>
        /// Initializes a new instance of <see cref="RollingTextWriterTraceListener"/>.
        /// </summary>
        public RollingTextWriterTraceListener() : this("DraneTia.log") { }

        /// <summary>
        /// Initializes a new instance of <see cref="RollingTextWriterTraceListener"/>
        /// which writes trace output to the given <paramref name="initializeData"/>
        /// in a thread safe way.
        /// </summary>
        /// <param name="initializeData">
        /// The initialize text can be:
        /// "filename[,MaxLogSize=xxxx][,MaxLogAge=xx]", where
        /// - filename is the name of the log file to create or open for writing. When filename does not contain an absolute path
        ///   the file is created relative to the location of the configuration file.
        /// - MaxLogSize is the optional file size in KB of the log at which point a new log (to be created with the original name)
        ///   is opened. The file size is checked when the Flush method is called.
        /// - MaxLogAge is the optional number of days that old log files are kept.
        /// </param>
        public RollingTextWriterTraceListener(string initializeData)
        {
            var initData = new InitializeData(initializeData);
            _maxLogFileSize = initData.MaxLogSize;
            _saveForDays = initData.MaxLogAge;
            _fileName = FixupFileName(initData.LogPath);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Writes trace information.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public override void Write(string message)
        {
            lock (_lock)
            {
                // WriteLine sets NeedIndent, so the next output begins with the indent.
                if (NeedIndent)
                {
                    WriteIndent();
                }
                WriteInternal(message);
            }
        }

        /// <summary>
        /// Writes trace information.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public override void WriteLine(string message)
        {
            // Continuation lines get their indent before buffering. See FormatMultiline.
            var msg = FormatMultiline(message);
            lock (_lock)
            {
                if (NeedIndent)
                {
                    WriteIndent();
                }
                WriteInternal(msg);
                WriteInternal(Environment.NewLine);
                NeedIndent = true;
            }
            // Flushing after every line means each completed line reaches the file immediately,
            // and the size check runs once per line.
            Flush();
        }

        /// <summary>
        /// Writes the given string to the write buffer.
        /// </summary>
        /// <param name="message">The message to write.</param>
        private void WriteInternal(string message)
        {
            _writeBuffer.Append(message);
        }

        /// <summary>
        /// Flushes the <see cref="StringBuilder"/> buffer to the output file.
        /// If the logfilesize was reached, the old logfile is renamed using the
        /// scheme: "[Filename without extension]_yyyyMMdd_hhmmss.log" and the new logfile is created
        /// where the old logfile was located and using the original filename. This method
        /// also deletes old logfiles which are older than the value specified in MaxLogAge.
        /// </summary>
        public override void Flush()
        {
            // The size check and roll-over run before the write. Once the old file has been
            // renamed, the pending text goes into the new file.
            CheckLogFile();

            lock (_lock)
            {
                if (_writeBuffer.Length == 0)
                {
                    // Nothing to flush.
                    return;
                }
                FileStream stream = null;
                Exception lastEx = null;

                try
                {
                    // Opening is retried until this deadline, _timeOut seconds away. After that a
                    // TimeoutException carrying the last open error is raised, and the catch below
                    // wraps it in an IOException.
                    DateTime timeout = DateTime.Now.AddSeconds(_timeOut);
                    Exception ex = null;
                    do
                    {
                        // prevent infinite loop
                        if (DateTime.Now > timeout)
                        {
                            string message = string.Empty;
                            if (ex != null)
                            {
                                if (ex.Message == null)
                                {
                                    message = ex.GetType().ToString();
                                }
                                else
                                {
                                    message = ex.Message;
                                }
                            }
                            throw new TimeoutException(string.Format(CultureInfo.CurrentCulture, "Logbestand '{0}' kan niet worden geopend om te schrijven.", _fileName) + "\n" + message);
                        }
                        try
                        {
                            // FileShare.Read lets readers follow the log while it is open. Another
                            // writer on the same file gets an IOException and retries.
                            stream = new System.IO.FileStream(_fileName, FileMode.Append, FileAccess.Write, FileShare.Read);
                        }
                        catch(System.IO.IOException ex1)
                        {
                            ex = ex1;
                        }
                        catch(UnauthorizedAccessException ex2)
                        {
                            ex = ex2;
                        }

                        // Windows file locks are not fair and often cause some threads to starve
                        // so yield for wait a little, to prevent resource starvation.
                        if (stream == null)
                        {
                            // Sleeps between 5 and 14 ms, because the upper bound of Next is
                            // exclusive.
                            System.Threading.Thread.Sleep(10 + _random.Next(-5, 5));
                        }
                    } while (stream == null);

                    // UTF-8 without a byte-order mark, so appending never puts a mark in the
                    // middle of the file. The replacement fallbacks write "?" for characters that
                    // cannot be encoded instead of throwing.
                    System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding(false).Clone() as System.Text.UTF8Encoding;
                    utf8.EncoderFallback = System.Text.EncoderFallback.ReplacementFallback;
                    utf8.DecoderFallback = System.Text.DecoderFallback.ReplacementFallback;

                    // The buffer is cleared only after a successful write. If writing fails, the
                    // text stays for the next Flush.
                    using (StreamWriter sw = new StreamWriter(stream, utf8, _writeBuffer.Length + 1))
                    {
                        sw.Write(_writeBuffer.ToString());
                        _writeBuffer = new StringBuilder();
                    }
                }
                catch (Exception ex)
                {
                    // The error is held until the stream has been released in finally, then
                    // rethrown as an IOException that keeps the original as its inner exception.
                    lastEx = ex;
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
                if (lastEx != null)
                {
                    throw new IOException(lastEx.Message, lastEx);
                }
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns a lazy initialized indentstring with a size of the <c>IndentSize</c> property.
        /// </summary>
        /// <value>The indent string.</value>
        private string IndentString
        {
            get
            {
                // The string is rebuilt whenever IndentSize has changed since it was last built.
                if (_indentString == null || _indentString.Length != IndentSize)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < IndentSize; i++)
                    {
                        sb.Append(' ');
                    }
                    _indentString = sb.ToString();
                }
                return _indentString;
            }
        }

        /// <summary>
        /// Determines the full path of <paramref name="path"/> if the path is not an absolute path.
        /// The full path added to <paramref name="path"/> is the directory of the user's local configuration file.
        /// Also ensures the directories of the path are available.
        /// </summary>
        /// <param name="path">A string containing the path to convert.</param>
        /// <returns>The path of the file with the full path.</returns>
        private static string FixupFileName(string path)
        {
            // A relative path resolves against the per-user local configuration directory, not the
            // working directory.
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(GetRootPath(), path);
            }
            EnsureDirectory(Path.GetDirectoryName(path));
            return path;
        }

        /// <summary>
        /// Returns the full path to the directory where the user's local configuration file is located.
        /// </summary>
        /// <returns>Full path to the configuration directory.</returns>
        private static string GetRootPath()
        {
            // Get the directory of the user's local configuration file
            string rootPath = Path.GetDirectoryName(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            EnsureDirectory(rootPath);
            return rootPath;
        }

        /// <summary>
        /// Creates the directories of the given <paramref name="path"/> if they do not exist.
        /// </summary>
        /// <param name="path">The directory path to create.</param>
        private static void EnsureDirectory(string path)
        {
            // Creates missing ancestors first, from the top down. The recursion stops at the root,
            // where GetDirectoryName returns null.
            if (!Directory.Exists(path))
            {
                string parent = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(parent))
                {
                    EnsureDirectory(parent);
                }
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Rolls the logfile over when it exceeds the maximum size.
        /// </summary>
        private void CheckLogFile()
        {
            FileInfo fileInfo = new FileInfo(_fileName);
            // Rolls over only when the file is strictly larger than the limit, and only at Flush.
            // The default limit is 1048576 bytes.
            if (fileInfo.Exists && fileInfo.Length > _maxLogFileSize)
            {
                lock (_lock)
                {
                    RenameActiveLogFile();
                }

                // Old files are pruned only when a roll-over happens.
                RemoveOldLogFiles();
            }
        }

        private void RemoveOldLogFiles()
        {
            FileInfo fileInfo = new FileInfo(_fileName);
            DirectoryInfo directoryInfo = fileInfo.Directory;
            // For "DraneTia.log" the filter is "DraneTia_*.log", which matches the renamed files but
            // not the active one.
            string filter = Path.GetFileNameWithoutExtension(fileInfo.Name) + "_*" + Path.GetExtension(_fileName);
            foreach (FileInfo oldLogFile in directoryInfo.GetFiles(filter))
            {
                // With the default MaxLogAge of 28, files last written more than 28 days ago are
                // deleted. A value of 0 removes every rolled file at the next roll-over.
                if (oldLogFile.LastWriteTimeUtc < DateTime.UtcNow.AddDays(0 - _saveForDays))
                {
                    // The error will not be trapped - deleting old logs is not a task that has to be finished successfully.
                    try
                    {
                        oldLogFile.Delete();
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void RenameActiveLogFile()
        {
            FileInfo fileInfo = new FileInfo(_fileName);
            // Up to three attempts, 10 ms apart. If all of them fail, the active file keeps
            // growing and the next Flush tries again.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    // Create new filename with timestamp
                    DateTime now = DateTime.Now;
                    // Gives "<name>_<yyyyMMdd>_<HHmmss><ms>.<ext>" with a 24-hour clock. The
                    // milliseconds are padded to four digits (5 ms becomes "0005"), so two
                    // roll-overs in the same second still get distinct names.
                    string filename = string.Format(CultureInfo.InvariantCulture, "{0}_{1:0000}{2:00}{3:00}_{4:00}{5:00}{6:00}{7:0000}{8}", Path.GetFileNameWithoutExtension(fileInfo.Name), now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, Path.GetExtension(_fileName));
                    filename = Path.Combine(fileInfo.DirectoryName, filename);
                    fileInfo.MoveTo(filename);
                }
                catch (Exception)
                {
                    // this inner exception is not handled here. Hopefully Flush or another method will catch this from
                    // another thread.
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(10));
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Formats the given message as a multiline.
        /// </summary>
        /// <param name="message">The message to format.</param>
        /// <returns>The message as a multiline using correct indentation in all lines.</returns>
        private string FormatMultiline(string message)
        {
            // Each newline becomes a newline plus IndentLevel+1 indent strings, so continuation
            // lines sit one level deeper. With IndentSize 4 and IndentLevel 0, "a\nb" becomes "a\n
            // b". Trailing whitespace is trimmed so WriteLine's own newline is the only one at the
            // end.
            var builder = new StringBuilder("\n");
            for (int i = 0; i <= IndentLevel; i++)
            {
                builder.Append(IndentString);
            }
            return message.TrimEnd(new char[] { '\r', '\n', ' ', '\t' }).Replace("\n", builder.ToString());
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="RollingTextWriterTraceListener"/> 
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Buffered text is written out on dispose, so Flush's IOException can surface here.
            if (disposing && _writeBuffer != null && _writeBuffer.Length > 0)
            {
                Flush();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Nested types
        private class InitializeData
        {
            public InitializeData(string data)
            {
                MaxLogSize = 1048576; // 1024 KB
                MaxLogAge = 28;
                // The first comma-separated part is the path, so the path itself cannot contain a
                // comma. Split always yields at least one element, so LogPath is always set.
                string[] parameter = data.Split(',');
                if (parameter.Length > 0)
                {
                    LogPath = parameter[0];
                }
                for (int i = 1; i < parameter.Length; i++)
                {
                    string value;
                    string name;
                    SplitValue(parameter[i].Trim(), out name, out value);
                    // Option names are matched case-insensitively. Unknown names are ignored.
                    if (name.Equals("MaxLogSize", StringComparison.OrdinalIgnoreCase))
                    {
                        // MaxLogSize is specified in kb
                        int mls;
                        // An unparsable value keeps the default. "MaxLogSize=5000" gives 5,120,000
                        // bytes.
                        if (int.TryParse(value, out mls))
                        {
                            MaxLogSize = 1024 * mls;
                        }
                    }
                    else
                    {
                        if (name.Equals("MaxLogAge", StringComparison.OrdinalIgnoreCase))
                        {
                            // MaxLogAge is specified in days
                            int mla;
                            if (int.TryParse(value, out mla))
                            {
                                MaxLogAge = mla;
                            }
                        }
                    }
                }
            }

            public string LogPath { get; private set; }

            public int MaxLogSize { get; private set; }

            public int MaxLogAge { get; private set; }

            private static void SplitValue(string item, out string name, out string value)
            {
                int splitIndex = item.IndexOf('=');
                // An item with no "=" or starting with "=" becomes a name with an empty value, so
                // it matches neither option, or fails to parse, and is ignored.
                if (splitIndex > 0)
                {
                    name = item.Substring(0, splitIndex).TrimEnd();
                    value = item.Substring(splitIndex + 1).Trim();
                }
                else
                {
                    name = item;
                    value = string.Empty;
                }
            }
        }
        #endregion
    }
}
