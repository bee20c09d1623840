using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Communicator.Properties;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Provides communication with DraneTia through Shell script and file routines.
    /// </summary>
    public sealed class FileCommunicator : CommunicatorBase, IDisposable
    {
        /// <summary>
        /// Relative path from the script folder to the folder containing responses
        /// </summary>
        private const string responsePath = "Response";

        private string _scriptPath;
        private object _lock = new object();
        private int _timeOutMilliseconds = 30000;
        private bool _deleteResponse = true;
        private AutoResetEvent _responseCreated = new AutoResetEvent(false);

        /// <summary>
        /// Constructs an instance
        /// </summary>
        public FileCommunicator()
        {
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="configuration">Configuration settings</param>
        /// <exception cref="ArgumentNullException">Configuration is null</exception>
        public FileCommunicator(FileCommunicatorConfiguration configuration)
            : base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            ScriptPath = configuration.ScriptPath;
            _timeOutMilliseconds = configuration.Timeout;
            DeleteResponse = configuration.DeleteResponse;
        }

        /// <summary>
        /// Relative path in from the response path to the attachments.  Allows the Acct View server to
        /// create attachments.
        /// </summary>
        public override string ResponseAttachmentsPath
        {
            get
            {
                // This yields "Response\<AttachmentFolderName>", relative to ScriptPath. It is
                // sent as RETURNATTACHMENTPATH so the server writes returned attachments there.
                return Path.Combine(responsePath, Settings.Default.AttachmentFolderName);
            }
        }

        /// <summary>
        /// Verifies the path and values etc
        /// </summary>
        /// <returns>Whether the internal values are valid</returns>
        public override bool IsValid()
        {
            bool ret = base.IsValid();
            if (ret)
            {
                // A missing script folder makes the communicator invalid. Execute does not call
                // this check itself.
                ret = Directory.Exists(ScriptPath);
            }

            return ret;
        }

        /// <summary>
        /// Submit and execute the specified request
        /// </summary>
        /// <param name="request">Request to submit</param>
        /// <returns>Response to the request in xml format</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]        
        public override string Execute(Requests.IRequest request)
        {
            return Execute(GetRequest(request));
        }

        /// <summary>
        /// Submit and execute the specified request on a background task
        /// </summary>
        /// <param name="request">Request to submit</param>
        /// <returns>Response to the request in xml format</returns>
        public override async Task<string> ExecuteAsync(Requests.IRequest request)
        {
            return await Task.Run(() => Execute(request));
        }

        /// <summary>
        /// Submit and execute the specified request
        /// </summary>
        /// <param name="request">Request to submit</param>
        /// <returns>Response to the request in xml format</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public string Execute(string request)
        {
            bool responded = false;
            // One request at a time per instance. The shared _responseCreated event would
            // otherwise be reset and set by overlapping calls.
            lock (_lock)
            {
                string fileBase = Guid.NewGuid().ToString();
                // The request file sits directly in the script folder as "<guid>.xml"; the
                // response is expected in the Response subfolder under the same GUID with an "xrs"
                // extension, so concurrent requests never share a file name.
                string requestFile = Path.ChangeExtension(Path.GetFullPath(Path.Combine(ScriptPath, fileBase)), "xml");
                string responseFile;
                string responsePath2 = Path.GetFullPath(Path.Combine(ScriptPath, responsePath));
                responseFile = Path.ChangeExtension(Path.Combine(responsePath2, fileBase), "xrs");

                FileSystemWatcher w;
                try
                {
                    // The watcher filters on "<guid>.xrs.Done", not on the response file itself.
                    // It only serves to wake the wait loop early; the loop still decides by
                    // checking that the ".Done" marker file exists.
                    w = new FileSystemWatcher(responsePath2, fileBase + ".xrs.Done");
                }
                catch (Exception ex)
                {
                    // The constructor throws if the Response folder does not exist, so a missing
                    // folder is reported as a response error before any request file is written.
                    throw new BOSResponseException(
                        string.Format(
                            CultureInfo.CurrentCulture, Resources.UnableToProcessResponseFile, responseFile) + "\n" +
                        ex.Message,
                        ex);
                }

                DateTime stopTime;
                using (w)
                {
                    // Only file-name changes are watched, so a create or rename raises Created.
                    // Content writes do not raise it.
                    w.NotifyFilter = NotifyFilters.FileName;
                    w.IncludeSubdirectories = false;

                    w.Created += ResponseCreated;
                    // The watcher starts raising events before the request is written. Otherwise a
                    // server that answers at once could create the marker before anything is
                    // listening.
                    w.EnableRaisingEvents = true;

                    // reset the flag
                    _responseCreated.Reset();

                    // PutRequest writes to a .tmp file and renames it, so the server never sees a
                    // half-written request.
                    PutRequest(request, requestFile);

                    // Handlers run synchronously on this thread while the lock is held, and their
                    // time is not counted against the timeout because the stop time is taken
                    // afterwards.
                    OnRequestFileCreated(
                        new RequestFileCreatedEventArgs(responseFile));

                    var started = DateTime.Now;
                    // With the default of 30 seconds the loop polls at most about 30 times, since
                    // each wait gives up after 1000 ms even when no event arrives.
                    stopTime = started.AddMilliseconds(_timeOutMilliseconds);

                    while (!responded && DateTime.Now < stopTime)
                    {
                        // The result of the wait is ignored. The file check below is the real
                        // test, so a missed or early signal only costs up to one second.
                        _responseCreated.WaitOne(1000, false);
                        responded = File.Exists(responseFile + ".Done");
                    }
                }

                if (responded)
                {
                    try
                    {
                        // Passing stopTime means the read retries only until the original
                        // deadline. If the wait already ran close to it, a locked file gets little
                        // or no retry time.
                        string response = LoadResponse(responseFile, stopTime);
                        if (DeleteResponse)
                        {
                            // This deletes only the response file. The request file and the
                            // ".Done" marker are left for the server to handle.
                            File.Delete(responseFile);
                        }

                        return response;
                    }
                    catch (Exception ex)
                    {
                        throw new BOSFileException(
                            string.Format(
                                CultureInfo.CurrentCulture, Resources.ErrorReadingResponseFile, responseFile) + "\n" +
                            ex.Message,
                            ex);
                    }
                }

                // If we get here, we timed out waiting
                // remove the request file if it hasn't been read yet
                // we know it can happen anytime after the file is created
                // so let's just clean it up on timeout
                bool processingAfterTimeout = false;
                // Deleting the request succeeds only while the server has not picked it up. In
                // that case processingAfterTimeout is true and is passed to the exception. A lock
                // held by the server lands in the IOException branch and leaves it false.
                try
                {
                    if (File.Exists(requestFile))
                    {
                        File.Delete(requestFile);
                        processingAfterTimeout = true;
                    }
                }
                catch (IOException)
                {
                    // no need to do anything... the file is locked
                }

                throw new BOSTimeOutException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.NoResponseReceivedWithinTimeout,
                        TimeOut) + "\n" +
                    (processingAfterTimeout ? Resources.ReponseNotProcessedAfterTimeout : Resources.ResponseProcessingAfterTimeout),
                    processingAfterTimeout);
            }
        }

        /// <summary>
        /// Stores an attachment to a medium accessible by the software on the BOS server
        /// </summary>
        /// <param name="attachment">Attachment content</param>
        /// <returns>Path to be specified in the tag element when this attachment is included in an import</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override string SaveAttachment(Stream attachment)
        {
            string fileName = string.Format(
                CultureInfo.InvariantCulture,
                "{0}.att",
                Guid.NewGuid());
            // The returned path is relative to ScriptPath, for example
            // "<AttachmentFolderName>\<guid>.att". That relative form is what goes into the
            // request XML.
            string pathWithAttachmentFolder = Path.Combine(Settings.Default.AttachmentFolderName, fileName);

            string fullPath = Path.Combine(ScriptPath, pathWithAttachmentFolder);

            WriteAttachment(attachment, fullPath);

            return pathWithAttachmentFolder;
        }

        private static string LoadResponse(string responseFile, DateTime maxTime)
        {
            string ret;
            while (true)
            {
                try
                {
                    // The response is read as code page 1252, the same encoding used to write
                    // requests.
                    ret = File.ReadAllText(responseFile, _fileEncoding);
                    break;
                }
                catch (IOException)
                {
                    if (DateTime.Now < maxTime)
                    {
                        Thread.Sleep(100);
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Number of seconds to wait for the response file. When this is exceeded then an exception is thrown indicating
        /// the timeout
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeOut")]
        public int TimeOut
        {
            get
            {
                return _timeOutMilliseconds / 1000;
            }

            set
            {
                _timeOutMilliseconds = value * 1000;
            }
        }

        /// <summary>
        /// Path to the BOS script directory
        /// </summary>
        public string ScriptPath
        {
            get
            {
                return _scriptPath;
            }

            set
            {
                _scriptPath = value;
            }
        }

        /// <summary>
        /// Allows the return message xml file to be deleted after processing.  Default is true and means that the return value is deleted
        /// after it is processed.  If set to false then each request will have a response file in the Response folder.
        /// </summary>
        public bool DeleteResponse
        {
            get
            {
                return _deleteResponse;
            }

            set
            {
                _deleteResponse = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void PutRequest(string request, string fileName)
        {
            // create request file
            string tempFileName = Path.ChangeExtension(fileName, "tmp");

            try
            {
                using (FileStream fs = new FileStream(tempFileName, FileMode.Create, FileAccess.ReadWrite))
                using (StreamWriter sw = new StreamWriter(fs, _fileEncoding))
                {
                    sw.Write(request);
                }

                // File.Move throws if the target already exists. The GUID name keeps that from
                // happening in normal use.
                File.Move(tempFileName, fileName);
            }
            catch (Exception ex)
            {
                // Cleaning up the temp file is best effort. A failure here is swallowed so that
                // the original write error is the one reported.
                try
                {
                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }
                }
#pragma warning disable 168
                catch
                {
                    // best effort here, but we want the next exception
                }
#pragma warning restore 168

                throw new BOSFileException(
                    string.Format(
                        CultureInfo.CurrentCulture, Resources.ErrorWritingRequestFile, fileName) + "\n" +
                    ex.Message,
                    ex);
            }
        }
        
        /// <summary>
        /// Occurs when a request file has been created, but before a response file has been created.
        /// </summary>
        /// <seealso cref="TimeOut" />
        public event EventHandler<RequestFileCreatedEventArgs> RequestFileCreated;

        private void OnRequestFileCreated(RequestFileCreatedEventArgs e)
        {
            var handler = RequestFileCreated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when a response file has been created
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">FileSystem Events</param>
        private void ResponseCreated(object sender, FileSystemEventArgs e)
        {
            _responseCreated.Set();
        }

        /// <summary>
        /// Releases the resources taken up by the instance
        /// </summary>
        public void Dispose()
        {
            // After Dispose the event is null, so a later Execute would fail when it resets the
            // event.
            if (_responseCreated != null)
            {
                _responseCreated.Close();
                _responseCreated = null;
            }
        }

        /// <summary>
        /// Gets the full attachment path using the Response Path specified.
        /// </summary>
        /// <param name="attachmentPath">Relative Attachment path within the response folder.</param>
        /// <returns>Returns the full attachment path.</returns>
        public override string GetFullAttachmentPath(string attachmentPath)
        {
            // attachmentPath is joined to ScriptPath, not to the Response folder. Callers pass
            // paths such as ResponseAttachmentsPath plus a file name, which already start with
            // "Response".
            return Path.Combine(ScriptPath, attachmentPath);
        }

        /// <summary>
        /// Whether single sign in is supported in this communications
        /// </summary>
        public override bool AllowSingleSignIn
        {
            get
            {
                return false;
            }
        }

        /// <summary> Encoding for the file communicator. </summary>
        private static readonly System.Text.Encoding _fileEncoding = System.Text.Encoding.GetEncoding(1252);
    }
}
