using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using DraneTia.Communicator.Properties;
using DraneTia.Communicator.Requests;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Provides a base class to derive all communications protocol handlers for DraneTia
    /// </summary>
    public abstract class CommunicatorBase
    {
        private string _loginUserName;
        private string _loginPassword;
        private string _impersonateUserId;
        private string _applicationId;

        private static XmlWriterSettings _xmlWriterSettings;

        /// <summary>
        /// Submit and specified request
        /// </summary>
        /// <param name="request">Request to execute</param>
        /// <returns>An xml response from BOS</returns>
        public abstract string Execute(Requests.IRequest request);

        /// <summary>
        /// Submit the specified request asynchronously
        /// </summary>
        /// <param name="request">Request to execute</param>
        /// <returns>An xml response from BOS</returns>
        public abstract Task<string> ExecuteAsync(IRequest request);

        /// <summary>
        /// Stores an attachment to a medium accessible by the software on the BOS server
        /// </summary>
        /// <param name="attachment">Attachment content</param>
        /// <returns>Path to be specified in the tag element when this attachment is included in an import</returns>
        public abstract string SaveAttachment(Stream attachment);

        /// <summary>
        /// Path where response attachments are stored so they can be retrieved.  This is
        /// specified as a relative path from the target supplied on the execution
        /// </summary>
        public abstract string ResponseAttachmentsPath { get; }

        /// <summary>
        /// Turn on or off the use of single sign in.
        /// </summary>
        public abstract bool AllowSingleSignIn { get; }

        /// <summary>
        /// Gets the fully qualified path to the attachment supplied.
        /// </summary>
        /// <param name="attachmentPath">Attachment path. (returned by the response to SaveAttachment)</param>
        /// <returns>The fully qualified path based on the server location</returns>
        public abstract string GetFullAttachmentPath(string attachmentPath);

        /// <summary>
        /// Constructs an instance
        /// </summary>
        protected CommunicatorBase()
        {
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="configuration">Configuration settings</param>
        /// <exception cref="ArgumentNullException">Configuration is null</exception>
        protected CommunicatorBase(CommunicatorConfigurationBase configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            LoginUserName = configuration.LoginUserName;
            LoginPassword = configuration.LoginPassword;
            ImpersonateUserId = configuration.ImpersonateUserId;
            UseAVDefaultAdministration = configuration.UseAVDefaultAdministration;
            AdministrationCode = configuration.AdministrationCode;
            CompanyCode = configuration.CompanyCode;
            ApplicationId = configuration.ApplicationId;
        }

        /// <summary>
        /// Name to sign into DraneTia (source user name)
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string LoginUserName
        {
            get
            {
                return _loginUserName;
            }

            set
            {
                _loginUserName = value;
            }
        }

        /// <summary>
        /// Password associated with LoginUserName
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string LoginPassword
        {
            get
            {
                return _loginPassword;
            }

            set
            {
                _loginPassword = value;
            }
        }

        /// <summary>
        /// For security concerns, each application may create a new user in DraneTia for the
        /// purpose of importing transactions via the API.  However, the DraneTia security
        /// should be configured to honor the actual user ID that triggered the transaction.  This is
        /// done by using the user settting UserIdFromMessage = Ignore, Mandatory, Use.
        /// Only when the UserFromMessage is set to Mandatory or Use will the Impersonate check be
        /// undertaken, and the user will be used for tracking and permission checking.
        /// </summary>
        public string ImpersonateUserId
        {
            get
            {
                return _impersonateUserId;
            }

            set
            {
                _impersonateUserId = value;
            }
        }

        /// <summary>
        /// If true then the Administration and company codes are NOT passed into DraneTia.  This will
        /// not work for an importer request and WILL work for a translator and several other types of requests.
        /// </summary>
        /// <remarks>
        /// This functionality is NOT currently supported by DraneTia...
        /// </remarks>
        public bool UseAVDefaultAdministration { get; set; }

        /// <summary>
        /// Code specifying the administration to use for the transaction requested. This
        /// tells BOS which part of BOS to sign into.
        /// </summary>
        public string AdministrationCode { get; set; }

        /// <summary>
        /// Code used to specify within which company (within the administration the
        /// transaction executes.
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// Adds the current date/time on this client to the request
        /// </summary>
        /// <param name="writer">Where to put the date</param>
        /// <exception cref="ArgumentNullException">Writer is null</exception>
        protected internal virtual void AddDateTimeClient(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement("DTCLIENT");
            writer.WriteValue(DateTime.Now);
            writer.WriteEndElement();
        }

        /// <summary>
        /// ID for the calling application
        /// </summary>
        public string ApplicationId
        {
            get
            {
                return _applicationId;
            }

            set
            {
                _applicationId = value;
            }
        }

        /// <summary>
        /// Verifies the path and values etc
        /// </summary>
        /// <returns>Whether the internal values are valid</returns>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Gets the request as an XML string. 
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">request</exception>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        protected string GetRequest(IRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            string returnVal;

            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlWriter xmlw = XmlWriter.Create(ms, XmlWriterSettings))
                {
                    xmlw.WriteStartElement("AVXML");

                    xmlw.WriteStartElement("SIGNONMSGSRQ");
                    xmlw.WriteStartElement("SONRQ");
                    AddDateTimeClient(xmlw);
                    AddUserSpecifier(request, xmlw);
                    AddAdministrationSpecifier(request, xmlw);
                    // A per-request application id takes precedence. The communicator's own id is
                    // only a fallback when the request's id is null.
                    xmlw.WriteElementString("APPID", request.ApplicationId ?? ApplicationId);
                    // The EXTRA value is a fixed literal that is always sent.
                    xmlw.WriteElementString("EXTRA", "/schema/unformatted");
                    AddAttachmentInfo(request, xmlw);
                    // This is written after the attachments and comes from the derived class, so
                    // each transport tells the server where to put returned attachments.
                    xmlw.WriteElementString("RETURNATTACHMENTPATH", ResponseAttachmentsPath);
                    xmlw.WriteEndElement(); // SONRQ.
                    xmlw.WriteEndElement(); // SIGNONMSGSRQ.

                    // The request body is a sibling of SIGNONMSGSRQ inside AVXML. The signer
                    // appends the signature into the first child, so SIGNONMSGSRQ must stay first.
                    request.GetRequestBody(xmlw);

                    xmlw.WriteEndElement(); // AVXML.
                }

                // GetBuffer returns the whole internal array, which may be larger than the data,
                // so decoding stops at ms.Length. The text is decoded with the same code page the
                // writer used.
                returnVal = XmlWriterSettings.Encoding.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                // Sanitizing happens before signing. Any change to the text after signing would
                // break the signature.
                returnVal = XmlUtility.SanitizeXmlString(returnVal); 

                if (request.SigningCertificate != null)
                {
                    returnVal = XmlRequestSigner.SignXml(returnVal, request.SigningCertificate);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Adds the attachment information to the document
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="xmlw">The XML writer being used.</param>
        private static void AddAttachmentInfo(IRequest request, XmlWriter xmlw)
        {
            xmlw.WriteStartElement("ATTACHMENTS");
            foreach (var attachment in request.Attachments)
            {
                xmlw.WriteStartElement("ATTACHMENT");
                xmlw.WriteElementString("ID", attachment.Id);
                xmlw.WriteElementString("PATH", attachment.Path);
                xmlw.WriteEndElement();
            }
            xmlw.WriteEndElement();
        }

        /// <summary>
        /// Adds the calling user specifier to the request
        /// </summary>
        /// <param name="request">Request being processed</param>
        /// <param name="writer">Place to put the data</param>
        /// <exception cref="ArgumentNullException">Writer or request is null</exception>
        protected virtual void AddUserSpecifier(IRequest request, XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            writer.WriteElementString("USERID", request.LoginUserName);
            writer.WriteElementString("USERPASS", request.LoginPassword);
            // The impersonated user is sent only when impersonation is on and an id is present. An
            // empty id is skipped rather than sent as an empty element.
            if (request.UseImpersonation && !string.IsNullOrEmpty(request.ImpersonateUserId))
            {
                writer.WriteElementString("IMPERSONATEUSER", request.ImpersonateUserId);
            }
        }

        /// <summary>
        /// Adds administration information to the request
        /// </summary>
        /// <param name="request">Specifies where the company and administration are found</param>
        /// <param name="xmlw">Element where it is to be added</param>
        private void AddAdministrationSpecifier(IRequest request, XmlWriter xmlw)
        {
            // System requests skip ADMIN, COMPANY and BOOKDATE entirely, along with the check that
            // one of them is present.
            if (!request.SystemRequest)
            {
                if (!string.IsNullOrEmpty(request.Administration))
                {
                    xmlw.WriteElementString("ADMIN", request.Administration);
                }

                if (!string.IsNullOrEmpty(request.Company))
                {
                    xmlw.WriteElementString("COMPANY", request.Company);
                    // DateTime.MinValue means "no book date", so the element is left out.
                    // Otherwise the date uses the round-trip "o" format, for example
                    // 2020-01-31T00:00:00.0000000.
                    if (!request.BookDate.Equals(DateTime.MinValue))
                    {
                        xmlw.WriteElementString("BOOKDATE", request.BookDate.ToString("o", CultureInfo.InvariantCulture));
                    }
                }

                // This check runs after ADMIN and COMPANY have already been written. It throws
                // only when both are empty and the default administration is not allowed, which
                // leaves the writer with a partial document.
                if (string.IsNullOrEmpty(request.Administration) && string.IsNullOrEmpty(request.Company) && !UseAVDefaultAdministration)
                {
                    throw new BOSException(Resources.AdminMustbeSpecifiedInRequest);
                }
            }
        }

        /// <summary>
        /// Default xml writer settings
        /// </summary>
        public static XmlWriterSettings XmlWriterSettings
        {
            get
            {
                // Lazy initialization without a lock. Concurrent first calls may each create an
                // instance, and the last one written wins. All copies hold the same values.
                if (_xmlWriterSettings == null)
                {
                    _xmlWriterSettings = new XmlWriterSettings();
                    _xmlWriterSettings.Encoding = System.Text.Encoding.GetEncoding(1252);
                    // Character checking is off, so invalid XML characters pass through the
                    // writer. The string is run through SanitizeXmlString afterwards.
                    _xmlWriterSettings.CheckCharacters = false;
                    _xmlWriterSettings.OmitXmlDeclaration = false;
                }

                return _xmlWriterSettings;
            }
        }

        /// <summary>
        /// Writes the supplied attachment stream to the destination path supplied.  Overrides any existing file.  It does not stream
        /// to a temporary file then ove the file.  The request should not be sent to the server until the stream is copied so it is
        /// not necessary to copy the stream to a temporary file then move it.
        /// </summary>
        /// <param name="attachment">Attachment stream to copy to a file path.</param>
        /// <param name="destinationPath">Destination path whre the stream will be written</param>
        /// <exception cref="BOSFileException">If the write fails a file exception is thrown.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void WriteAttachment(Stream attachment, string destinationPath)
        {
            try
            {
                CreateFolder(Path.GetDirectoryName(destinationPath));

                // FileMode.Create truncates any existing file, so an attachment saved again under
                // the same path is replaced rather than appended to.
                using (Stream dest = File.Open(destinationPath, FileMode.Create, FileAccess.Write))
                {
                    CopyStream(attachment, dest);
                }
            }
            catch (Exception e)
            {
#pragma warning disable 168
                try
                {
                    if (File.Exists(destinationPath))
                    {
                        File.Delete(destinationPath);
                    }
                }
                catch
                {
                    // best effort, nothing to do here.  We need the original thrown.
                }

#pragma warning restore

                throw new BOSFileException(string.Format(CultureInfo.CurrentCulture, Resources.ErrorWritingAttachmentFile, destinationPath) + "\n" + e.Message, e);
            }
        }

        /// <summary>
        /// Ensures that the folder specified exists.  It is as long as the path supplied
        /// </summary>
        /// <param name="folder">Path to verify (the entire path will be generated if necessary
        /// </param>
        private static void CreateFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }

        /// <summary>
        /// Routine to copy memory streams
        /// </summary>
        /// <param name="input">Input stream</param>
        /// <param name="output">Output stream</param>
        private static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[Properties.Settings.Default.CopyStreamBufferSize];
            int stepSize = 0;
            do
            {
                // The loop ends by comparing Position with Length, so the input must be seekable.
                // Reading starts at the current position, not at the start of the stream.
                stepSize = input.Read(buffer, 0, buffer.Length);
                output.Write(buffer, 0, stepSize);
            }
            while (input.Position != input.Length);
        }
    }

    /// <summary>
    /// Passed to the RequestFileCreated method when a request file has been created
    /// </summary>
    public class RequestFileCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Name of the file that contains the response (might not exist).
        /// </summary>
        public string ResponseFileName { get; private set; }

        /// <summary>
        /// Instance constructor
        /// </summary>
        /// <param name="responseFileName">File name where the response will be stored</param>
        public RequestFileCreatedEventArgs(string responseFileName)
        {
            ResponseFileName = responseFileName;
        }
    }
}
