using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using Galbemex.Core.v2.Diagnostics.Log;
using Galbemex.Licensing.Client.LicensingService;

namespace Galbemex.Licensing.Client {

    public class ClientLibrary : IClientLibrary, System.IDisposable {

        private readonly string LOGIN_USER_NAME = "client-user@licensing.example";
        private readonly string LOGIN_PASSWORD = "<LOGIN_PASSWORD>";

        public const string USERNAME = "501";
        private const bool SET_DEFAULT_PROXY = true;

        private LicensingWSClient m_licensingService;
        private OperationContextScope m_scope;
        private Logger m_logger = Galbemex.Core.v2.Services.GetLogger("Galbemex.Licensing.Client.ClientLibrary");
        private LicenseLoad m_licLoader;
        private LicenseSave m_licSaver;
        private LicenseDelete m_licRemover;
        private string m_licenseFilepath;

        /// <summary>
        /// Gets the licensing web service address.
        /// Can only be set using the overloaded constructor or if no value is set, it defaults to the hard coded value in settings.
        /// </summary>
        /// <value>The licensing web service address.</value>
        public string LicensingWebServiceAddress { get; private set; }

        /// <summary>
        /// Gets or sets the license file path.
        /// If not set, it defaults to the current working directory.
        /// </summary>
        /// <value>The license file path.</value>
        public string LicenseFilePath {
            get {
                return m_licenseFilepath;
            }
            set {
                m_licenseFilepath = value;
                m_logger.Debug(string.Format("Using file path: '{0}'", value));
            }
        }

        /// <summary>
        /// Gets or sets the license load delegate method.
        /// </summary>
        /// <value>The license load delegate method.</value>
        public LicenseLoad LicenseLoader {
            get {
                return m_licLoader;
            }
            set {
                m_licLoader = value;
                m_logger.Debug(string.Format("Using delegates."));
            }
        }

        /// <summary>
        /// Gets or sets the license save delegate method.
        /// </summary>
        /// <value>The license save delegate method.</value>
        public LicenseSave LicenseSaver {
            get {
                return m_licSaver;
            }
            set {
                m_licSaver = value;
            }
        }

        /// <summary>
        /// Gets or sets the license delete delegate method.
        /// </summary>
        /// <value>The license delete delegate method.</value>
        public LicenseDelete LicenseRemover {
            get {
                return m_licRemover;
            }
            set {
                m_licRemover = value;
            }
        }

        /// <summary>
        /// Gets the service timeout value.
        /// Set using the overloaded constructor or defaults to the hard coded value in settings.
        /// </summary>
        /// <value>The service timeout in seconds.</value>
        public int ServiceTimeoutInSeconds { get; private set; }

        /// <summary>
        /// Gets or sets whether scheduled online checks should be disabled.
        /// </summary>
        /// <value>True if scheduled online checks are disabled, otherwise False</value>
        /// <remarks>
        /// If an applications explicitly performs an online check (e.g. over the settings user interface) 
        /// an online check will happen regardless of this setting. Only the scheduled online checks will
        /// be skipped when this property is set to True.
        /// Applications that are deemed offline on the server, will still not perform a scheduled online check.
        /// </remarks>
        public bool DisableScheduledOnlineChecks { get; set; }

        /// <summary>
        /// Gets or sets the API key.
        /// </summary>
        /// <value>The API key.</value>
        public string ApiKey { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientLibrary"/> class. ONLY USED FOR TESTING
        /// </summary>
        public ClientLibrary() : this(".", null, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientLibrary"/> class.
        /// </summary>
        /// <param name="licenseFilePath">The license file path.</param>
        /// <param name="serviceUrl">The licensing web service address.</param>
        /// <param name="timeout">The service timeout value.</param>
        public ClientLibrary(string licenseFilePath, string serviceUrl = null, int? timeout = null) {
            LicenseFilePath = licenseFilePath;
            initializeServiceConnection(serviceUrl, timeout);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientLibrary"/> class.
        /// </summary>
        /// <param name="loadDelegate">The delegate method to load licenses.</param>
        /// <param name="saveDelegate">The delegate method to save licenses.</param>
        /// <param name="deleteDelegate">The delegate method to remove licenses.</param>
        /// <param name="serviceUrl">The licensing web service address.</param>
        /// <param name="timeout">The service timeout value.</param>
        public ClientLibrary(LicenseLoad loadDelegate,
                             LicenseSave saveDelegate,
                             LicenseDelete deleteDelegate,
                             string serviceUrl = null,
                             int? timeout = null) {
            LicenseLoader = loadDelegate;
            LicenseSaver = saveDelegate;
            LicenseRemover = deleteDelegate;
            initializeServiceConnection(serviceUrl, timeout);
        }

        /// <summary>
        /// The body runs only while no client exists, so the address, binding and credentials are
        /// fixed by the first call. The settings values apply when serviceUrl is null or empty and
        /// when no timeout is given. A timeout of 0 or less keeps the binding's default
        /// ReceiveTimeout.
        /// </summary>
        private void initializeServiceConnection(string serviceUrl, int? timeout = null) {
            //Create the API key without needing to do an internet call
            ApiKey = Properties.Settings.Default.Galbemex_Licensing_Client_LicensingService_ApiKey;

            if (m_licensingService == null) {
                LicensingWebServiceAddress = string.IsNullOrEmpty(serviceUrl) ?
                    Properties.Settings.Default.Galbemex_Licensing_Client_LicensingService_LicensingWSService : serviceUrl;

                // A malformed address throws UriFormatException out of the constructor.
                Uri uri = new Uri(LicensingWebServiceAddress);
                // An https address selects the HTTPS binding and anything else uses plain HTTP, so
                // an invalid address throws from the Uri constructor here.
                HttpBindingBase binding = uri.Scheme == Uri.UriSchemeHttps ? new BasicHttpsBinding() as HttpBindingBase : new BasicHttpBinding() as HttpBindingBase;
                // Buffers and messages are capped at 1 MiB (1048576 bytes). A larger reply fails
                // inside the service call and is handled by that call's catch.
                binding.MaxBufferSize = 1048576;
                binding.MaxReceivedMessageSize = 1048576;

                ServiceTimeoutInSeconds = timeout ?? Properties.Settings.Default.Galbemex_Licensing_Client_LicensingService_ServiceTimeoutInSeconds;
                if (ServiceTimeoutInSeconds > 0) {
                    binding.ReceiveTimeout = TimeSpan.FromSeconds(ServiceTimeoutInSeconds);
                }

                EndpointAddress endpoint = new EndpointAddress(LicensingWebServiceAddress);
                m_licensingService = new LicensingWSClient(binding, endpoint);

                m_licensingService.ClientCredentials.UserName.UserName = LOGIN_USER_NAME;
                m_licensingService.ClientCredentials.UserName.Password = LOGIN_PASSWORD;

                // The scope attaches to the current thread's OperationContext, and the Basic
                // Authorization header is added to outgoing messages there. It stays open until
                // Dispose.
                m_scope = new OperationContextScope(m_licensingService.InnerChannel);
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                // The header value is "Basic " followed by base64 of the ASCII "user:password".
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                              Encoding.ASCII.GetBytes(m_licensingService.ClientCredentials.UserName.UserName
                                              + ":" + m_licensingService.ClientCredentials.UserName.Password));
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
            }
        }

        /// <summary>
        /// Maps an instance name to "&lt;LicenseFilePath&gt;/&lt;name&gt;.lic", replacing every
        /// character that is invalid in a file name with '_'. For example "srv:01/a" becomes
        /// "srv_01_a.lic". Two names that differ only in invalid characters therefore share one
        /// file.
        /// </summary>
        private string GetLicenseFileName(string applicationInstance) {
            string licFileName = applicationInstance;
            foreach (char c in Path.GetInvalidFileNameChars()) {
                licFileName = licFileName.Replace(c, '_');
            }
            licFileName = licFileName + ".lic";
            return Path.Combine(m_licenseFilepath, licFileName);
        }

        /// <summary>
        /// Opens the license file for read. If lock is held on the file, waits for a configurable time to allow
        /// it to become avail.
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <returns></returns>
        private Stream OpenLicenseFileForRead(string applicationInstance) {
            Stream stream = null; // opened file stream
            DateTime startTime = DateTime.Now;
            double sleepTimeMilliseconds = 5000;
            Exception caughtException = null;

            while (DateTime.Now < startTime.AddMilliseconds(sleepTimeMilliseconds)) {
                try {
                    stream = File.Open(GetLicenseFileName(applicationInstance), FileMode.Open, FileAccess.Read, FileShare.Read);
                } catch (IOException lockEx) {
                    caughtException = lockEx;
                    Thread.Sleep(100);
                    continue;
                } catch (UnauthorizedAccessException unauthEx) {
                    caughtException = unauthEx;
                    Thread.Sleep(100);
                    continue;
                }
                break;
            }
            if (stream == null) {
                m_logger.Error(@"ClientLibrary - Unable to open file to read: " + GetLicenseFileName(applicationInstance), caughtException);
            }

            return stream;
        }

        /// <summary>
        /// Opens the license file for write, if another stream has a lock on the file, it retries for a configurable amount of time.
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <returns></returns>
        private FileStream OpenLicenseFileForWrite(string applicationInstance) {
            FileStream stream = null; // opened file stream
            DateTime startTime = DateTime.Now;
            double sleepTimeMilliseconds = 5000;
            Exception caughtException = null;

            while (DateTime.Now < startTime.AddMilliseconds(sleepTimeMilliseconds)) {
                try {
                    stream = new FileStream(GetLicenseFileName(applicationInstance), FileMode.Create, FileAccess.Write, FileShare.None);
                } catch (IOException lockEx) {
                    Thread.Sleep(100);
                    caughtException = lockEx;
                    continue;
                } catch (UnauthorizedAccessException unauthEx) {
                    Thread.Sleep(100);
                    caughtException = unauthEx;
                    continue;
                }
                break;
            }
            if (stream == null) {
                m_logger.Error(@"ClientLibrary - Unable to open file to write: " + GetLicenseFileName(applicationInstance), caughtException);
            }

            return stream;
        }

        /// <summary>
        /// Opens the license file into a stream.
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <returns>The stream representing the license file</returns>
        private Stream OpenLicenseFileIntoStream(string applicationInstance) {
            // With delegates, a null byte array from the loader is logged and becomes a null
            // stream. An empty array still yields an empty stream, which then fails
            // deserialization.
            Stream stream = null;
            if (ApplicationPersistsLicenseContent()) {
                byte[] content = LicenseLoader(applicationInstance);
                if (content != null) {
                    //load the content into a memory stream
                    stream = new MemoryStream(content);
                } else {
                    m_logger.Error(string.Format("Loader delegate could not retrieve license data for instance '{0}'", applicationInstance));
                    return null;
                }
            } else {
                stream = OpenLicenseFileForRead(applicationInstance);
            }

            return stream;
        }



        /// <summary>
        /// Reads and deserializes the license for an instance, from the loader delegate or from
        /// disk. If the XML does not fit LicenseSummary, it reopens the source and pulls out only
        /// customerId and applicationInstanceUri, so it can still go online for a fresh copy.
        /// Returns null when nothing can be read or recovered.
        /// </summary>
        private LicenseSummary LoadLicenseFile(string applicationInstance) {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenseSummary));
            LicenseSummary license = null;

            Stream stream = OpenLicenseFileIntoStream(applicationInstance);

            if (stream == null) {
                return null;
            }

            try {
                license = (LicenseSummary)xmlSerializer.Deserialize(stream);
            } catch (InvalidOperationException invOpEx) {
                //The license is malformed so the license will not be deserialized from disk,
                //give it 1 more chance, maybe we can still go online to fetch license by cusomterId and applicationInstance
                //if cutomerId and applicationInstance are not present in the malformed license can't go online
                m_logger.Error(@"ClientLibrary - Unable to deserialize license stream for application instance " + applicationInstance, invOpEx);
                stream.Close();
                // The first stream has been closed, so the source is opened again for the XPath
                // fallback. With delegates this calls LicenseLoader a second time.
                stream = OpenLicenseFileIntoStream(applicationInstance);
                try {
                    // DTDs are prohibited and no resolver is set, so the malformed file cannot
                    // pull in external entities.
                    XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    XPathDocument xDoc = new XPathDocument(XmlReader.Create(stream, readerSettings));
                    XPathNavigator nav = xDoc.CreateNavigator();
                    XPathExpression xpe;
                    XPathNodeIterator xni;
                    //get the customerId
                    long customerId = 0;
                    //Added this so that you don't need a full license file if you are doing an initial activation 
                    xpe = nav.Compile("//customerId");
                    xni = nav.Select(xpe);
                    if (xni.MoveNext()) {
                        customerId = xni.Current.ValueAsLong;
                    }
                    //get the applicationInstance from the file to go online again
                    xpe = nav.Compile("//applicationInstanceUri");
                    xni = nav.Select(xpe);
                    String appInstance = null;
                    if (xni.MoveNext()) {
                        appInstance = xni.Current.Value;
                    }
                    if (customerId != 0 && appInstance != null) {
                        //Do an online check, load new file and persist it.
                        licenseFileReply lfr = UpdateClientCache(customerId, appInstance);
                        if (lfr != null && lfr.license != null) {
                            license = PersistLicenseFile(lfr.license, lfr.signature, appInstance);
                        }
                    }
                } catch (XmlException) {
                    //unable to read a malformed license and unable to go online... unlucky
                }
            }

            stream.Close();

            return license;
        }

        private LicenseSummary PersistLicenseFile(license license, byte[] signature, string applicationInstance) {
            LicenseSummary licFile = new LicenseSummary();
            licFile.LicenseFile = license;
            licFile.Signature = signature;
            licFile.LastOnlineCheckDate = DateTime.Now;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenseSummary));
            return PersistLicenseFile(licFile, xmlSerializer, applicationInstance);
        }

        /// <summary>
        /// Serializes first into memory. Delegate storage receives the bytes; file storage clears
        /// the read-only flag, writes with an exclusive lock and then sets the flag again. Returns
        /// null when the save delegate throws or the file cannot be opened, and callers treat null
        /// as "not cached".
        /// </summary>
        private LicenseSummary PersistLicenseFile(LicenseSummary licFile, XmlSerializer serializer, string applicationInstance) {
            // serialize to memory
            MemoryStream memStream = new MemoryStream();
            serializer.Serialize(memStream, licFile);
            memStream.Flush();
            // ToArray still works after Close on a MemoryStream, so the buffer can be handed to
            // the save delegate later.
            memStream.Close();

            if (ApplicationPersistsLicenseContent()) {
                //pass the content to the delegate save
                try {
                    // Any exception from the host's save delegate is swallowed and reported only
                    // as a null return.
                    LicenseSaver(applicationInstance, memStream.ToArray());
                } catch {
                    return null;
                }
            } else {
                // store it on disk
                UnprotectLicenseFile(applicationInstance);

                FileStream stream = null;
                stream = OpenLicenseFileForWrite(applicationInstance);
                if (stream == null) {
                    return null;
                }

                //serialize to disk
                using (TextWriter writer = new StreamWriter(stream)) {
                    serializer.Serialize(writer, licFile);
                    writer.Close();
                }
                stream.Close();

                // store it on disk
                ProtectLicenseFile(applicationInstance);
            }

            return licFile;
        }

        /// <summary>
        /// Delegate storage is used only when both a loader and a saver are set. With only one of
        /// them set, the library falls back to files under LicenseFilePath. The remover may be null
        /// even when delegates are used.
        /// </summary>
        private bool ApplicationPersistsLicenseContent() {
            return !(LicenseLoader == null || LicenseSaver == null);
        }

        private static LicenseResponse ConvertLicFileToLicResponse(LicenseSummary licFile) {
            if (licFile == null || licFile.LicenseFile == null) {
                return new LicenseResponse(false, "Unable to load license data");
            }
            LicenseResponse licResponse = new LicenseResponse(true);
            licResponse.License = licFile.LicenseFile;
            licResponse.LastOnlineCheckDate = licFile.LastOnlineCheckDate;
            if (licFile.LicenseFile.licenseDetails != null) {
                licResponse.AddLicenseDetail(licFile.LicenseFile.licenseDetails);
            }
            return licResponse;
        }

        /// <summary>
        /// Failures to change the attributes are ignored. The following open for write reports the
        /// problem instead.
        /// </summary>
        private void UnprotectLicenseFile(string applicationInstance) {
            // File is set to 0 so that it can be overwritten (From DMS)
            string licFileName = GetLicenseFileName(applicationInstance);
            try {
                if (File.Exists(licFileName)) {
                    File.SetAttributes(licFileName, FileAttributes.Normal);
                }
            } catch (IOException) {
            } catch (UnauthorizedAccessException) {
            }
        }

        private void ProtectLicenseFile(string applicationInstance) {
            // Once written, we no longer need write access, so we mark the file as read-only.
            // This meens that {for example} DMS, locates the license file and does not attempt overwriting it.
            string licFileName = GetLicenseFileName(applicationInstance);
            try {
                if (File.Exists(licFileName)) {
                    File.SetAttributes(licFileName, FileAttributes.ReadOnly);
                }
            } catch (IOException) {
            } catch (UnauthorizedAccessException) {
            }
        }

        /// <summary>
        /// A detail counts only if today's date lies within its start and expiration dates, both
        /// inclusive and compared by date alone, and if the file's instance uri matches the
        /// requested one ignoring case. For example, a detail expiring today is still valid until
        /// midnight local time.
        /// </summary>
        private static bool LicenseDetailIsValid(string licenseFileApplicationInstance, licenseDetail licFileDetail, string applicationInstance) {
            DateTime detailToDate = licFileDetail.expirationDate;
            DateTime detailFromDate = licFileDetail.licenseStartDate;
            DateTime now = DateTime.Now;
            if ((detailToDate.Date.CompareTo(now.Date) >= 0) && (detailFromDate.Date.CompareTo(now.Date) <= 0) && licenseFileApplicationInstance.Equals(applicationInstance, StringComparison.OrdinalIgnoreCase)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the canonical XML of the license body and checks it against the stored
        /// signature. When the check fails and allowLicenseCacheUpdate is true, it tries once to
        /// fetch a fresh signed copy from the server. The recursive call passes false, so this
        /// happens at most once.
        /// </summary>
        private bool ValidateSignature(LicenseSummary licFile, string applicationInstance, bool allowLicenseCacheUpdate) {
            // A null or empty signature is rejected at once, without any server round trip.
            if (licFile.Signature == null || licFile.Signature.Length == 0) {
                return false; // No signature makes for a very short license
            }
            XmlSerializer licFileSerializer = new XmlSerializer(licFile.LicenseFile.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding the
            // xsi and xsd namespace attributes, which are not part of the signed content.
            ns.Add(string.Empty, string.Empty);
            StringWriter temporaryStringContainer = new StringWriter(CultureInfo.InvariantCulture);
            XmlTextWriter temporaryXmlWriter = new XmlTextWriter(temporaryStringContainer);
            // The declaration is written by hand with UTF-8 and standalone="yes" so that it
            // matches the signed text, even though the writer itself feeds a UTF-16 StringWriter.
            // Formatting.None keeps indentation and newlines out of the signed bytes.
            temporaryXmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");
            temporaryXmlWriter.Formatting = Formatting.None;
            licFileSerializer.Serialize(temporaryXmlWriter, licFile.LicenseFile, ns);
            temporaryXmlWriter.Flush();
            temporaryXmlWriter.Close();
            string xmlSTR = temporaryStringContainer.ToString();
            // The replacements turn the serializer's output into the exact byte form the signature
            // was computed over. Self-closing tags lose the space before "/>" and quote entities
            // become literal quotes, so one changed byte makes the check fail.
            xmlSTR = xmlSTR.Replace(" />", "/>");
            xmlSTR = xmlSTR.Replace("&quot;", "\"");
            var result = SecurityManager.VerifySignature(licFile.Signature, Encoding.UTF8.GetBytes(xmlSTR));
            if (result) {
                return true;
            }
            m_logger.Warning("Signature check failed for application instance " + applicationInstance, licFile.Signature);

            // The cache update runs only when the caller allows it.
            // UpdateClientCacheAndValidateSignature calls back in with false, which keeps the
            // recursion to a single level.
            return allowLicenseCacheUpdate && UpdateClientCacheAndValidateSignature(licFile, applicationInstance);
        }

        /// <summary>
        /// Asks the server for the current license for this customer and instance. On success the
        /// caller's LicenseSummary is mutated in place, so the caller then sees the new license and
        /// signature.
        /// </summary>
        private bool UpdateClientCacheAndValidateSignature(LicenseSummary licFile, string applicationInstance) {
            licenseFileReply lfr = UpdateClientCache(licFile.LicenseFile.customerId, licFile.LicenseFile.applicationInstanceUri);
            if (lfr != null) {
                //Even though the application was released, the license might still be valid if signature
                //verification goes well, so no need to break the execution.
                if (LicenseReleasedOnServer(lfr.Any, applicationInstance)) {
                    return false;
                }
                //No need to re-verify the license if the version of the license is already loaded
                if (lfr.containsChanges && !StructuralComparisons.StructuralEqualityComparer.Equals(lfr.signature, licFile.Signature)) {
                    licFile.LicenseFile = lfr.license;
                    licFile.Signature = lfr.signature;
                    // allowLicenseCacheUpdate is false here so that a bad server copy cannot
                    // trigger another fetch.
                    if (ValidateSignature(licFile, applicationInstance, false)) {
                        // The verified copy counts only once it has been written to storage. A
                        // failed write returns false, even though the signature was valid.
                        if (PersistLicenseFile(licFile.LicenseFile, licFile.Signature, applicationInstance) != null) {
                            return true;
                        }
                    } else {
                        // A server copy that fails verification is written to a fixed file in the
                        // temp folder instead of replacing the local license.
                        SaveInvalidLicenseContent(licFile);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the whole summary as XML to "INV_LIC.TMP" in the user's temp path, replacing any
        /// earlier file of that name.
        /// </summary>
        private static void SaveInvalidLicenseContent(LicenseSummary licFile) {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenseSummary));

            //serialize destructured license file content to memory
            MemoryStream memStream = new MemoryStream();
            xmlSerializer.Serialize(memStream, licFile);
            memStream.Flush();
            memStream.Close();

            // store destructured content in a temp file
            FileStream stream = null;
            stream = new FileStream(Path.GetTempPath() + "INV_LIC.TMP", FileMode.Create, FileAccess.Write, FileShare.None);

            //serialize to disk
            using (TextWriter writer = new StreamWriter(stream)) {
                xmlSerializer.Serialize(writer, licFile);
                writer.Close();
            }

            stream.Close();
        }

        private licenseFileReply UpdateClientCache(long customerId, string applicationInstance) {
            licenseFileReply licFileReply = null;
            try {
                licFileReply = m_licensingService.updateLicenseCache(customerId, applicationInstance, ApiKey);
            } catch (Exception ex) {
                m_logger.Error("UpdateClientCache - Unable to update license cache (server error): ", ex);
                return null;
            }

            return licFileReply;
        }

        /// <summary>
        /// Order matters here: structure checks come first, then the signature (which may refresh
        /// licenseFile in place), then the module lookup. A missing module does not stop the loop.
        /// Every missing module is added to the response, and Result becomes false.
        /// </summary>
        private LicenseResponse HasRightsToUse(string application, string applicationInstance, string[] modules, LicenseSummary licenseFile) {
            if (licenseFile == null) {
                return new LicenseResponse(false, "Unable to load license data");
            }

            if (licenseFile.LicenseFile == null) {
                m_logger.Error(string.Format("License data for application instance {0} misses 'LicenseFile' element.", applicationInstance));
                return new LicenseResponse(false, "License data is invalid.");
            }
            if (licenseFile.LicenseFile.licenseDetails == null) {
                m_logger.Error(string.Format("License data for application instance {0} misses 'LicenseFile.licenseDetails' element.", applicationInstance));
                return new LicenseResponse(false, "License data is invalid.");
            }

            // Verify that the signature checks out
            if (!ValidateSignature(licenseFile, applicationInstance, true)) {
                return new LicenseResponse(false, "License signature is invalid");
            }

            LicenseResponse licResponse = new LicenseResponse(true);
            licResponse.License = licenseFile.LicenseFile;

            Hashtable htbUsingAppMods = null;
            Hashtable htbLicensedModules = GetLicensedModules(applicationInstance, licenseFile, ref htbUsingAppMods);

            if (htbLicensedModules == null) {
                return new LicenseResponse(false, "License data is invalid.");
            }

            // Is the user licensed to access all of the modules?
            string htbKey;
            foreach (string module in modules) {
                // Keys have the form "APPNAME|MODULE", upper-cased with the invariant culture, so
                // the lookup ignores case.
                htbKey = application.ToUpper(CultureInfo.InvariantCulture) + "|" + module.ToUpper(CultureInfo.InvariantCulture);
                List<licenseDetail> licDetailList = null;
                if (htbLicensedModules.ContainsKey(htbKey)) {
                    licDetailList = (List<licenseDetail>)(htbLicensedModules[htbKey]);
                } else if (htbUsingAppMods.ContainsKey(htbKey)) {
                    licDetailList = (List<licenseDetail>)(htbLicensedModules[htbUsingAppMods[htbKey]]);
                }
                if (licDetailList == null) {
                    licResponse.Result = false;
                    licResponse.AddNotLicensedModule(module);
                    licResponse.AddFailureReason("No access to module: " + module);
                } else {
                    foreach (licenseDetail detail in licDetailList) {
                        licResponse.AddLicenseDetail(detail);
                    }
                }
            }

            return licResponse;
        }

        /// <summary>
        /// Builds two tables from the currently valid details. The first maps "APP|MODULEID" to the
        /// list of all details for that id. The second, returned through htbUsingAppMods, maps
        /// "APP|MODULENAME" to the matching id key. Returns null if a required element is missing,
        /// and the caller treats null as invalid license data.
        /// </summary>
        private Hashtable GetLicensedModules(string applicationInstance, LicenseSummary licenseFile, ref Hashtable htbUsingAppMods) {
            Hashtable htbTemp = new Hashtable();
            htbUsingAppMods = new Hashtable();
            if (licenseFile.LicenseFile.applicationInstanceUri == null) {
                m_logger.Error(string.Format("License file for applicationInstance {0} misses 'applicationInstanceUri' element.", applicationInstance));
                return null;
            }
            if (licenseFile.LicenseFile.applicationType == null) {
                m_logger.Error(string.Format("License file for applicationInstance {0} misses 'applicationType' element.", applicationInstance));
                return null;
            }
            string appName = licenseFile.LicenseFile.applicationType.name;
            if (appName == null) {
                m_logger.Error(string.Format("License file for applicationInstance {0} misses 'applicationType.name' element.", applicationInstance));
                return null;
            }
            string htbKey, htbKey2;
            // Add details to table
            List<licenseDetail> licDetailList;
            foreach (licenseDetail detail in licenseFile.LicenseFile.licenseDetails) {
                // Expired, not-yet-started or foreign-instance details are skipped here, so rights
                // come only from details valid today.
                if (LicenseDetailIsValid(licenseFile.LicenseFile.applicationInstanceUri, detail, applicationInstance)) {
                    if (detail.applicationTypesModuleId == null) {
                        m_logger.Error(string.Format("License file for applicationInstance {0} has an invalid detail {1}. It misses 'applicationTypesModuleId' element.", applicationInstance, detail.ToString()));
                        return null;
                    }
                    htbKey = appName.ToUpper(CultureInfo.InvariantCulture) + "|" + detail.applicationTypesModuleId.ToUpper(CultureInfo.InvariantCulture);
                    // Only the first detail for a module id records a module-name alias. Later
                    // details for the same id are just appended to its list.
                    if (!htbTemp.ContainsKey(htbKey)) {
                        licDetailList = new List<licenseDetail> { detail };
                        htbTemp.Add(htbKey, licDetailList);
                        //populate helper hashtable using module name
                        string appModName = null;
                        try {
                            appModName = getApplicationModuleNameFromLicenseDetail(detail);
                        } catch (XPathException xpe) {
                            m_logger.Error("ClientLibrary - Cannot find detail's module name.", xpe);
                        }
                        if (appModName != null) {
                            htbKey2 = appName.ToUpper(CultureInfo.InvariantCulture) + "|" + appModName.ToUpper(CultureInfo.InvariantCulture);
                            htbUsingAppMods.Add(htbKey2, htbKey);
                        }
                    } else {
                        licDetailList = (List<licenseDetail>)htbTemp[htbKey];
                        licDetailList.Add(detail);
                    }
                }
            }

            return htbTemp;
        }
        /// <summary>
        /// Serializes the detail and reads the first applicationModuleName element with XPath.
        /// InnerXml returns the raw markup, so escaped characters stay escaped. Returns null when
        /// the element is absent.
        /// </summary>
        private static string getApplicationModuleNameFromLicenseDetail(licenseDetail licenseDetail) {

            //serialize license detail to memory
            XmlSerializer ser = new XmlSerializer(licenseDetail.GetType());
            Stream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8);
            ser.Serialize(xtw, licenseDetail);
            xtw.Flush();
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            //XPath it!
            XPathDocument xDoc = new XPathDocument(new StreamReader(ms, Encoding.UTF8));
            XPathNavigator nav = xDoc.CreateNavigator();
            XPathExpression xpe = nav.Compile("//applicationModuleName");
            XPathNodeIterator xni = nav.Select(xpe);

            if (xni.MoveNext()) {
                return xni.Current.InnerXml;
            }

            return null;
        }

        /// <summary>
        /// Validates online and persists whatever the server confirms, then checks the rights
        /// against that fresh copy. Any exception, including one thrown by the service call, falls
        /// back to checking the cached license and marks the result OfflineServerUnavailable.
        /// </summary>
        private LicenseResponse DoOnlineCheck(string applicationName, string applicationInstance, string[] modules, LicenseSummary oldLicenseFile, bool forceOnlineCheck) {
            LicenseSummary newLicFile = null;
            validateLicenseRequest request = new validateLicenseRequest();
            request.customerId = oldLicenseFile.LicenseFile.customerId;
            request.applicationInstance = applicationInstance;
            request.applicationTypeName = applicationName;
            request.applicationModuleIds = modules;
            request.apiKey = ApiKey;

            validateLicenseReply reply = null;
            try {
                try {
                    reply = m_licensingService.validateLicense(request);
                } catch (Exception serverEx) {
                    m_logger.Error("CheckLicense - Unable to check license (server error): ", serverEx);
                    // Rethrown so that the outer catch performs the offline fallback.
                    throw;
                }
                if (reply == null) {
                    return new LicenseResponse(false, "License could not be retrieved from server.") { ResultType = ResultTypes.Online };
                }
                if (LicenseReleasedOnServer(reply.Any, applicationInstance)) {
                    return new LicenseResponse(false, "License was released on the server") { ResultType = ResultTypes.Online };
                }
                if (reply.license != null) {
                    newLicFile = PersistLicenseFile(reply.license, reply.signature, applicationInstance);
                } else {
                    if (!reply.valid) {
                        return new LicenseResponse(false, reply.failureReason) { ResultType = ResultTypes.Online };
                    }
                    newLicFile = PersistLicenseFile(oldLicenseFile.LicenseFile, oldLicenseFile.Signature, applicationInstance);
                }

                // newLicFile can be null if persisting failed. HasRightsToUse turns that into
                // "Unable to load license data".
                LicenseResponse _returnvalue = HasRightsToUse(applicationName, applicationInstance, modules, newLicFile);
                _returnvalue.ResultType = ResultTypes.Online;//online check OK
                return _returnvalue;
            } catch (Exception ex) {
                //Server unavailable, fall back to the cached license
                m_logger.Error("ClientLibrary - Unable to validate on server.", ex);
                LicenseResponse offlineResponse = HasRightsToUse(applicationName, applicationInstance, modules, oldLicenseFile);
                offlineResponse.ResultType = ResultTypes.OfflineServerUnavailable;
                return offlineResponse;
            }
        }

        /// <summary>
        /// Licenses marked offline never go online, not even when forced. Otherwise a forced check
        /// always wins, the disable flag suppresses only scheduled checks, and a missing or
        /// non-numeric interval counts as 0 days. For example, with an interval of 7 and a last
        /// check on day 1 at 10:00, a check is due after day 8 at 10:00.
        /// </summary>
        private bool TimeForOnlineCheck(bool forceOnlineCheck, LicenseSummary licFile) {
            if (licFile == null) {
                return false;
            }

            if (IsLicenseOffline(licFile.LicenseFile)) {
                return false;
            }

            if (forceOnlineCheck) {
                //Online check forced by the client, no more checks needed.
                return true;
            }

            if (DisableScheduledOnlineChecks) {
                //The client has decided to ignore scheduled online checks.
                return false;
            }

            int onlineCheckInterval = 0;
            if (!int.TryParse(GetValueFromLicenseData(licFile.LicenseFile, "onlineCheckInterval"), out onlineCheckInterval)) {
                onlineCheckInterval = 0;
            }

            DateTime now = DateTime.Now;
            // The comparison is strict, so with an interval of 0 any moment after the last check
            // makes a check due.
            if (now.CompareTo(licFile.LastOnlineCheckDate.AddDays(onlineCheckInterval)) > 0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the license, requires its instance uri to equal the requested instance (ignoring
        /// case), and then either validates online or checks locally.
        /// </summary>
        private LicenseResponse DoLicenseCheck(string application, string applicationInstance, string[] modules, bool forceOnlineCheck) {

            LicenseSummary licFile = LoadLicenseFile(applicationInstance);

            if (licFile == null || licFile.LicenseFile == null) {
                return new LicenseResponse(false, "Unable to load license data");
            }

            if (!licFile.LicenseFile.applicationInstanceUri.Equals(applicationInstance, StringComparison.InvariantCultureIgnoreCase)) {
                return new LicenseResponse(false, string.Format("Application instances mismatch! Instance requested: {0}. Instance found in file: {1}", applicationInstance, licFile.LicenseFile.applicationInstanceUri));
            }

            // A requested name that is a prefix of the licensed application name is widened to the
            // full name, so that module keys built from it match those in GetLicensedModules.
            if (licFile.LicenseFile.applicationType.name.StartsWith(application, StringComparison.InvariantCultureIgnoreCase)) {
                application = licFile.LicenseFile.applicationType.name;
            }

            if (TimeForOnlineCheck(forceOnlineCheck, licFile)) {

                return DoOnlineCheck(application, applicationInstance, modules, licFile, forceOnlineCheck);

            }
            return HasRightsToUse(application, applicationInstance, modules, licFile);
        }

        /// <summary>
        /// Looks for a "licenseReleased" element holding a value that parses as true, ignoring
        /// case. When one is found, the local license is deleted as a side effect before returning
        /// true. Unparsable text counts as not released.
        /// </summary>
        private bool LicenseReleasedOnServer(System.Xml.XmlElement[] extElements, string applicationInstance) {
            //The exception list is always an array with 1 or 0 items depending on if licenseReleased is true or false, so no need to iterate.
            if (extElements != null) {
                foreach (System.Xml.XmlElement extElement in extElements) {
                    if (extElement.Name.Equals("licenseReleased", StringComparison.OrdinalIgnoreCase)) {
                        bool isReleased;
                        if (!bool.TryParse(extElement.InnerText, out isReleased)) {
                            isReleased = false;
                        }
                        if (isReleased) {
                            //Releasing the license on the server does not delete it from the client yet.
                            RemoveLicenseFile(applicationInstance);
                            return true;

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With delegates, exceptions from the remover are logged and swallowed. On disk the
        /// read-only flag is cleared first, because File.Delete fails on read-only files. Deleting
        /// a file that does not exist does not throw.
        /// </summary>
        private void RemoveLicenseFile(string applicationInstance) {
            if (ApplicationPersistsLicenseContent()) {
                try {
                    LicenseRemover(applicationInstance);
                } catch {
                    m_logger.Error(string.Format("Delegate method failed to remove the license data for '{0}'", applicationInstance));
                }
            } else {
                //The license is either released on the cache server, expired or has been tampered with, so remove it off the file system.
                try {
                    UnprotectLicenseFile(applicationInstance);
                    File.Delete(GetLicenseFileName(applicationInstance));
                } catch (UnauthorizedAccessException unauthEx) {
                    m_logger.Error(@"ClientLibrary - Unable to remove invalid license file.", unauthEx);
                }
            }
        }

        /// <summary>
        /// Activates the license at the server
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="applicationReleaseVersion">Version of the application.</param>
        /// <param name="customerId">The customer id.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="agreementId">The agreement id.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse ActivateLicense(string applicationName, string applicationInstance, string applicationReleaseVersion, long customerId, string activationKey, long agreementId) {
            m_logger.Debug(string.Format("Activate License called, with application name '{0}', application instance '{1}', application release version '{2}', customer id '{3}', agreement id '{4}'",
                applicationName, applicationInstance, applicationReleaseVersion, customerId, agreementId));
            if (string.IsNullOrEmpty(applicationName)) {
                return new LicenseResponse(false, "Application name is missing");
            }
            if (string.IsNullOrEmpty(activationKey)) {
                return new LicenseResponse(false, "Activation key is missing");
            }
            if (customerId == 0) {
                return new LicenseResponse(false, "Customer id is missing");
            }

            // Checks before contacting the server that the license file can be created and
            // written. Any previous license is deleted first, then a probe file is created and
            // deleted again, so a failed activation leaves no license behind.
            if (!ApplicationPersistsLicenseContent()) {
                // Remove previous license (if any)
                if (LicenseExists(applicationInstance)) {
                    RemoveLicenseFile(applicationInstance);
                }

                //try to load a license into the file content to ensure we can write to it
                FileStream stream = OpenLicenseFileForWrite(applicationInstance);
                if (stream == null) {
                    return new LicenseResponse(false, "Unable to cache license file");
                }
                stream.Close();
                RemoveLicenseFile(applicationInstance);
            }

            // Activate with server
            activateLicenseRequest request = new activateLicenseRequest();
            request.applicationTypeName = applicationName;
            request.activationKey = activationKey;
            request.agreementId = agreementId;
            request.applicationInstance = applicationInstance;
            request.applicationReleaseVersion = applicationReleaseVersion;
            request.VBCustomerId = customerId;
            request.operatingSystem = Environment.OSVersion.VersionString;
            request.lclVersion = GetClientLibraryVersion();
            request.lclUser = USERNAME;

            validateLicenseReply reply;
            try {
                reply = m_licensingService.activateLicenseApplication(request, ApiKey);
            } catch (Exception ex) {
                m_logger.Error("ActivateLicense - Unable to activate license (server error): ", ex);
                return new LicenseResponse(false, "Server error") { ResultType = ResultTypes.Online };
            }
            if (reply != null) {
                if (reply.valid) {
                    //Should never happen, but let's check it nevertheless
                    if (IsLicenseOffline(reply.license)) {
                        return new LicenseResponse(false, "An offline license can't be activated. Use 'Import' instead.") { ResultType = ResultTypes.Online };
                    }
                    // Store license locally
                    if (PersistLicenseFile(reply.license, reply.signature, applicationInstance) == null) {
                        ReleaseLicense(applicationInstance);
                        return new LicenseResponse(false, "Unable to cache license file") { ResultType = ResultTypes.Online };
                    }
                }
                // Both valid and invalid replies pass through the server's failure reason.
                string failureReason = reply.failureReason;
                return new LicenseResponse(reply.valid, failureReason) { ResultType = ResultTypes.Online };
            }
            return new LicenseResponse(false, "License could not be retrieved from server") { ResultType = ResultTypes.Online };
        }

        /// <summary>
        /// Wrapper method for ActivateLicense that accepts string as parameters instead of objects
        /// </summary>
        /// <param name="applicationName"></param>
        /// <param name="applicationInstance"></param>
        /// <param name="applicationReleaseVersion"></param>
        /// <param name="customerId"></param>
        /// <param name="activationKey"></param>
        /// <param name="agreementId"></param>
        /// <returns>LicenseResponse</returns>
        public LicenseResponse ActivateLicense(string applicationName, string applicationInstance, string applicationReleaseVersion, string customerId, string activationKey, string agreementId) {
            // Non-numeric ids are rejected here. An id of "0" passes this check, and customer 0 is
            // then rejected by the typed overload.
            long cId;
            if (!long.TryParse(customerId, out cId)) {
                return new LicenseResponse(false, "Wrong customer ID value");
            }

            long aId;
            if (!long.TryParse(agreementId, out aId)) {
                return new LicenseResponse(false, "Wrong agreement ID value");
            }

            return ActivateLicense(applicationName, applicationInstance, applicationReleaseVersion, cId, activationKey, aId);
        }

        /// <summary>
        /// Verifies that the licence has right to use a specific module.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="applicationModule">ApplicationModule.</param>
        public LicenseResponse CheckLicense(string applicationName, string applicationInstance, string applicationModule) {
            string[] modules = { applicationModule };
            return CheckLicense(applicationName, applicationInstance, modules);
        }

        /// <summary>
        /// Verifies that the licence has right to use a specific module.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="applicationModule">ApplicationModule.</param>
        /// 
        /// <param name="forceOnlineCheck">
        /// If true, application forces an online check. E.g. click on settings -> click OK button
        /// if false, client library will decide if an online check is needed. No forced online check.
        /// </param>
        public LicenseResponse CheckLicense(string applicationName, string applicationInstance, string applicationModule, bool forceOnlineCheck) {
            string[] modules = { applicationModule };
            return CheckLicense(applicationName, applicationInstance, modules, forceOnlineCheck);
        }

        /// <summary>
        /// Checks the license.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="applicationModules">The application modules.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse CheckLicense(string applicationName, string applicationInstance, string[] applicationModules) {
            return CheckLicense(applicationName, applicationInstance, applicationModules, false);
        }

        /// <summary>
        /// Checks the license.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="applicationModules">The application modules.</param>
        /// 
        /// <param name="forceOnlineCheck">
        /// If true, application forces an online check. E.g. click on settings -> click OK button
        /// if false, client library will decide if an online check is needed. No forced online check.
        /// </param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse CheckLicense(string applicationName, string applicationInstance, string[] applicationModules, bool forceOnlineCheck) {
            m_logger.Debug(string.Format("Check license called for application name '{0}', application instance '{1}', application module '{2}', forced online check '{3}'",
                applicationName, applicationInstance, applicationModules, forceOnlineCheck));
            // Without an existing license no check is done, online or offline.
            if (LicenseExists(applicationInstance)) {
                return DoLicenseCheck(applicationName, applicationInstance, applicationModules, forceOnlineCheck);
            }
            return new LicenseResponse(false, "Could not find license. Activate software first.");
        }

        /// <summary>
        /// Gets the owned licenses for a specific application instance.
        /// </summary>
        /// <param name="applicationInstance">The application instance. See GetApplicationInstance()</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse GetCustomerLicenses(string applicationInstance) {
            return GetCustomerLicenses(applicationInstance, false);
        }

        /// <summary>
        /// Gets the owned licenses for a specific application instance.
        /// </summary>
        /// <param name="applicationInstance">The application instance. See GetApplicationInstance()</param>
        /// 
        /// <param name="forceOnlineCheck">
        /// If true, application forces an online check. E.g. click on settings -> click OK button
        /// if false, client library will decide if an online check is needed. No forced online check.
        /// </param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse GetCustomerLicenses(string applicationInstance, bool forceOnlineCheck) {
            m_logger.Debug(string.Format("Get customer licenses called for application instance '{0}', forced online check '{1}'",
                applicationInstance, forceOnlineCheck));
            // First validate the local licenseFile with a digital signature
            if (LicenseExists(applicationInstance)) {
                LicenseSummary licFile = LoadLicenseFile(applicationInstance);

                if (licFile == null || licFile.LicenseFile == null) {
                    return new LicenseResponse(false, "Unable to load license data");
                }

                if (!licFile.LicenseFile.applicationInstanceUri.Equals(applicationInstance, StringComparison.InvariantCultureIgnoreCase)) {
                    return new LicenseResponse(false, string.Format("Application instances mismatch! Instance requested: {0}. Instance found in file: {1}", applicationInstance, licFile.LicenseFile.applicationInstanceUri));
                }

                // The result stays Offline unless an online refresh is due. A server reply with no
                // license, or no reply at all, is reported as OfflineServerUnavailable, and the
                // cached copy is kept.
                ResultTypes result = ResultTypes.Offline;
                if (TimeForOnlineCheck(forceOnlineCheck, licFile)) {
                    // Online check
                    licenseFileReply lfr = UpdateClientCache(licFile.LicenseFile.customerId, licFile.LicenseFile.applicationInstanceUri);

                    if (lfr != null) {
                        //The license is released on the server, return null
                        if (LicenseReleasedOnServer(lfr.Any, applicationInstance)) {
                            return new LicenseResponse(false, "License was released on the server.") { ResultType = ResultTypes.Online };
                        }
                        if (lfr.license != null) {
                            // If persisting fails, licFile becomes null, and the signature check
                            // below would then dereference it.
                            licFile = PersistLicenseFile(lfr.license, lfr.signature, applicationInstance);
                            result = ResultTypes.Online;
                        } else {
                            result = ResultTypes.OfflineServerUnavailable;
                        }
                    } else {
                        result = ResultTypes.OfflineServerUnavailable;
                    }
                }

                // The signature is checked even after a fresh download, and a failure may trigger
                // one more cache update.
                if (ValidateSignature(licFile, applicationInstance, true)) {
                    LicenseResponse retLicResponse = ConvertLicFileToLicResponse(licFile);
                    retLicResponse.ResultType = result;
                    return retLicResponse;
                } else {
                    return new LicenseResponse(false, "License file's signature is invalid") { ResultType = result };
                }
            }
            return new LicenseResponse(false, "Could not find license. Activate software first.");
        }

        /// <summary>
        /// Gets the licenses for a given customer - This is BDC support only! This is an external call.
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="customerId">The customer id.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse GetCustomerLicenses(string applicationInstance, string customerId) {
            m_logger.Debug(string.Format("Get customer licenses called for application instance '{0}', customer id '{1}'",
                applicationInstance, customerId));
            long cId;
            if (!long.TryParse(customerId, out cId)) {
                return new LicenseResponse(false, "Wrong customer ID value");
            }

            // Online check
            licenseFileReply lfr = UpdateClientCache(cId, applicationInstance);

            if (lfr != null) {
                //The license is released on the server, return null
                if (LicenseReleasedOnServer(lfr.Any, applicationInstance)) {
                    return new LicenseResponse(false, "License released on server") { ResultType = ResultTypes.Online };
                }
                if (lfr.license != null) {
                    //Should never happen, but let's check it nevertheless
                    if (IsLicenseOffline(lfr.license)) {
                        return new LicenseResponse(false, "An offline license can't be updated.") { ResultType = ResultTypes.Offline };
                    }
                    LicenseSummary licFile = PersistLicenseFile(lfr.license, lfr.signature, applicationInstance);
                    if (ValidateSignature(licFile, applicationInstance, true)) {
                        LicenseResponse retLicResponse = ConvertLicFileToLicResponse(licFile);
                        retLicResponse.ResultType = ResultTypes.Online;
                        return retLicResponse;
                    } else {
                        return new LicenseResponse(false, "License file's signature is invalid") { ResultType = ResultTypes.Online };
                    }
                }
                return new LicenseResponse(false, "License not found on server") { ResultType = ResultTypes.Online };
            }
            return new LicenseResponse(false, "License could not be retrieved from server");
        }

        /// <summary>
        /// Releases the license at the server.
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse ReleaseLicense(string applicationInstance) {
            m_logger.Debug(string.Format("Release license called for application instance '{0}'",
                applicationInstance));
            if (LicenseExists(applicationInstance)) {
                LicenseSummary licFile = LoadLicenseFile(applicationInstance);
                if (licFile == null || licFile.LicenseFile == null) {
                    return new LicenseResponse(false, "Unable to load license data");
                }
                if (IsLicenseOffline(licFile.LicenseFile)) {
                    return new LicenseResponse(false, "An offline license can't be released.") { ResultType = ResultTypes.Offline };
                }

                licenseFileReply lfr = null;
                try {
                    lfr = m_licensingService.releaseCustomerLicense(licFile.LicenseFile.customerId, applicationInstance, ApiKey);
                } catch (Exception ex) {
                    m_logger.Error("ReleaseLicense - Unable to release license (server error): ", ex);
                    return new LicenseResponse(false, "Server error") { ResultType = ResultTypes.Online };
                }
                if (lfr == null) {
                    return new LicenseResponse(false, "License could not be retrieved from server");
                }
                // A reply that confirms the release has already removed the file inside
                // LicenseReleasedOnServer. Otherwise the file is removed here, so either way no
                // local license remains, and the result is reported as success.
                if (!LicenseReleasedOnServer(lfr.Any, applicationInstance)) {
                    // Either the license was released from the server or it wasn't, if it wasn't then we still have to remove the personal license 
                    //file for safety to avoid an unreleased license on the user computer.
                    RemoveLicenseFile(applicationInstance);
                }
                return new LicenseResponse(true) { ResultType = ResultTypes.Online };
            }
            // Reached only when no local license exists. No server call is made.
            return new LicenseResponse(false, "Unable to connect licensing server");
        }

        /// <summary>
        /// Check if a license file exists for the instance name.
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <returns>True if a License file exists for this application instance.</returns>
        public bool LicenseExists(string applicationInstance) {
            m_logger.Debug(string.Format("License exists called for application instance '{0}'", applicationInstance));

            // With delegates, an empty byte array counts as no license.
            if (ApplicationPersistsLicenseContent()) {
                byte[] content = LicenseLoader(applicationInstance);
                return content != null && content.Length != 0;
            }

            return File.Exists(GetLicenseFileName(applicationInstance));
        }

        [Obsolete("Use ImportLicenseFile method instead", true)]
        public LicenseResponse UploadLicenseFile(string targetApplicationInstance, string targetApplicationName) {
            return ImportLicenseFile(targetApplicationInstance, targetApplicationName);
        }

        [Obsolete("Use ImportLicenseFile method instead", true)]
        public LicenseResponse UploadLicenseFile(string fileToUpload, string targetApplicationInstance, string targetApplicationName) {
            return ImportLicenseFile(fileToUpload, targetApplicationInstance, targetApplicationName);
        }

        /// <summary>
        /// Send the web service a request to import the license.
        /// </summary>
        /// <param name="targetApplicationInstance">The application instance.</param>
        /// <param name="targetApplicationName">Name of the application.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse ImportLicense(byte[] licenseContent, string targetApplicationInstance, string targetApplicationName) {
            if (licenseContent == null) {
                return new LicenseResponse(false, "License content can't be null");
            }
            Stream stream = new MemoryStream(licenseContent);
            return ImportLicense(stream, targetApplicationInstance, targetApplicationName);
        }

        /// <summary>
        /// Send the web service a request to import the license.
        /// </summary>
        /// <param name="targetApplicationInstance">The application instance.</param>
        /// <param name="targetApplicationName">Name of the application.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse ImportLicense(Stream licenseContent, string targetApplicationInstance, string targetApplicationName) {
            m_logger.Debug(string.Format("Import license called with stream for application instance '{0}', application name '{1}'",
                targetApplicationInstance, targetApplicationName));

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenseSummary));

            // Malformed XML raises InvalidOperationException to the caller instead of returning a
            // failed response.
            LicenseSummary licFile = (LicenseSummary)xmlSerializer.Deserialize(licenseContent);
            licenseContent.Close();
            if (licFile == null || licFile.LicenseFile == null) {
                return new LicenseResponse(false, "The stream could not be deserialized");
            }
            string licApplicationInstance = licFile.LicenseFile.applicationInstanceUri;
            string licApplicationName = licFile.LicenseFile.applicationType.name;
            // An empty target instance skips the instance check, and the instance stored in the
            // file is used as the storage key.
            if (!string.IsNullOrEmpty(targetApplicationInstance) && !targetApplicationInstance.Equals(licApplicationInstance, StringComparison.InvariantCultureIgnoreCase)) {
                return new LicenseResponse(false, "The file contains data for another application instance");
            }
            //Checks the full name as well as partial match, for WPF as seen from Microsoft .NET
            //where the Applicatin.ExecutablePath is PearlRD.Engine (Excludes GUI development environment)
            //And the license file application type is PearlRD.Engine.Development (Development enviroment included)
            //Setting the target application name to PearlRD.Engine will still allow the partial match to work.
            if (!string.IsNullOrEmpty(targetApplicationName) && !targetApplicationName.Equals(licApplicationName) && 
                !licApplicationName.StartsWith(targetApplicationName, StringComparison.InvariantCultureIgnoreCase)) {
                return new LicenseResponse(false, "The file contains data for another application");
            }

            //We can't trust the input, we must validate the signature.
            if (!ValidateSignature(licFile, licApplicationInstance, true)) {
                return new LicenseResponse(false, "License file's signature is invalid");
            }

            // The summary is persisted unchanged, so its LastOnlineCheckDate from the imported
            // file is kept.
            return ConvertLicFileToLicResponse(PersistLicenseFile(licFile, xmlSerializer, licApplicationInstance));
        }
        /// <summary>
        /// Opens a dialogbox which lets the user select a license file on their filesystem for upload.
        /// </summary>
        /// <param name="targetApplicationInstance">The application instance.</param>
        /// <param name="targetApplicationName">Name of the application.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse ImportLicenseFile(string targetApplicationInstance, string targetApplicationName) {
            // Select a file
            OpenFileDialog openfileDialog = new OpenFileDialog();
            openfileDialog.Title = "Browse for license file";
            openfileDialog.Filter = "Galbemex license files (*.lic,*.tmp)|*.lic;*.tmp";
            /*If Micosoft or someone else complains about this snippet, it's because some .NET framework installations
             * don't have support for defining the start folder. By throwing an exception on those systems we manipulate
             * those users so they have a default directory "My documents" and not "My computer"
             */
            try {
                // Any exception from setting RestoreDirectory is ignored.
                openfileDialog.RestoreDirectory = true;
            } catch {
                //Don't do anything! Sit back and relax!
            }

            // Upload the file
            if (openfileDialog.ShowDialog() == DialogResult.OK) {
                return ImportLicenseFile(openfileDialog.FileName, targetApplicationInstance, targetApplicationName);
            }
            // A cancelled dialog yields a failed response with no reason.
            return new LicenseResponse(false);
        }

        /// <summary>
        /// Upload the file to the server using a direct upload.
        /// </summary>
        /// <param name="fileToUpload">The file to upload.</param>
        /// <param name="targetApplicationInstance">The application instance.</param>
        /// <param name="targetApplicationName">Name of the application.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse ImportLicenseFile(string fileToUpload, string targetApplicationInstance, string targetApplicationName) {
            m_logger.Debug(string.Format("Import license called for file name '{0}', application instance '{1}', application name '{2}'",
                fileToUpload, targetApplicationInstance, targetApplicationName));

            // A path that does not exist gives the same "Unable to load license data" as a file
            // that cannot be read.
            if (File.Exists(fileToUpload)) {
                Stream stream = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenseSummary));
                Exception caughtException = null;

                try {
                    // This opens the file only once, without the retry loop used for cached
                    // license files.
                    stream = File.Open(fileToUpload, FileMode.Open, FileAccess.Read, FileShare.Read);
                } catch (IOException lockEx) {
                    caughtException = lockEx;
                } catch (UnauthorizedAccessException unauthEx) {
                    caughtException = unauthEx;
                }
                if (stream == null) {
                    m_logger.Error(@"ClientLibrary - Unable to open file to read: " + fileToUpload, caughtException);
                    return new LicenseResponse(false, "Unable to load license data");
                }

                LicenseSummary licFile = (LicenseSummary)xmlSerializer.Deserialize(stream);
                stream.Close();
                if (licFile == null || licFile.LicenseFile == null) {
                    return new LicenseResponse(false, "Unable to load license data");
                }
                string licApplicationInstance = licFile.LicenseFile.applicationInstanceUri;
                string licApplicationName = licFile.LicenseFile.applicationType.name;
                if (!string.IsNullOrEmpty(targetApplicationInstance) && !targetApplicationInstance.Equals(licApplicationInstance, StringComparison.InvariantCultureIgnoreCase)) {
                    return new LicenseResponse(false, "The file contains data for another application instance!");
                }
                if (!string.IsNullOrEmpty(targetApplicationName) && !targetApplicationName.Equals(licApplicationName) && 
                    !licApplicationName.StartsWith(targetApplicationName, StringComparison.InvariantCultureIgnoreCase)) {
                    return new LicenseResponse(false, "The file contains data for another application type!");
                }
                //We can't trust the input, we must validate the signature.
                if (ValidateSignature(licFile, licApplicationInstance, true)) {
                    return ConvertLicFileToLicResponse(PersistLicenseFile(licFile, xmlSerializer, licApplicationInstance));
                }
                return new LicenseResponse(false, "License file's signature is invalid");
            }
            return new LicenseResponse(false, "Unable to load license data");
        }

        /// <summary>
        /// Finds the license agreement.
        /// </summary>
        /// <returns>agreementResponse object</returns>
        public AgreementResponse FindLicenseAgreement() {
            m_logger.Debug("Find license agreement called");
            agreement agreement = null;
            try {
                agreement = m_licensingService.findAgreement(ApiKey);
            } catch (Exception ex) {
                m_logger.Error("FindLicenseAgreement - Unable to find agreement (server error): ", ex);
                return new AgreementResponse(false, "Server error");
            }

            if (agreement == null) {
                return new AgreementResponse(false, "Unable to retrieve agreement from server");
            }

            return new AgreementResponse(true, "", agreement);
        }

        /// <summary>
        /// Updates the licenses at the licensing service - CALL THIS ONCE A DAY
        /// </summary>
        public LicenseResponse ImportOrUpdateUsageCompanies(List<UsageCompanyData> usageCompanyDataList) {

            // A null list throws instead of returning a failed response like the other methods do.
            if (usageCompanyDataList == null) {
                throw new System.ArgumentException("UsageCompanyData list can't be null");
            }

            //Convert company usage data using context into a shareable service object array
            importOrUpdateUsageCompany[] uses = usageCompanyDataList.ConvertAll(ucd => ucd.ServiceObject).ToArray();

            try {
                operationReply reply = m_licensingService.importOrUpdateUsageCompanies(uses, ApiKey);
                return new LicenseResponse(reply.succeeded) {ResultType = ResultTypes.Online, FailureReason = reply.reason};
            } catch (Exception ex) {
                m_logger.Error("ImportOrUpdateUsageCompanies - Unable to import company usage data (server error): ", ex);
                return new LicenseResponse(false, "Server error") { ResultType = ResultTypes.OfflineServerUnavailable };
            }
        }

        /// <summary>
        /// Updates the license - CALL THIS ONCE A DAY
        /// </summary>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="applicationReleaseVersion">Version of the application.</param>
        /// <returns>licenseResponse object</returns>
        public LicenseResponse UpdateLicense(string applicationInstance, string applicationReleaseVersion) {
            m_logger.Debug(string.Format("Update license called for application instance '{0}'", applicationInstance));

            if (LicenseExists(applicationInstance)) {
                LicenseSummary licFile = LoadLicenseFile(applicationInstance);

                if (licFile == null || licFile.LicenseFile == null) {
                    return new LicenseResponse(false, "Unable to load license data");
                }

                if (IsLicenseOffline(licFile.LicenseFile)) {
                    return new LicenseResponse(false, "An offline license can't be updated.") { ResultType = ResultTypes.Offline };
                }

                //Create a request to look up and update the license on the server?
                updateLicenseRequest request = new updateLicenseRequest();
                request.apiKey = ApiKey;
                request.applicationInstance = applicationInstance;
                request.applicationReleaseVersion = applicationReleaseVersion;
                request.operatingSystem = Environment.OSVersion.VersionString;
                request.customerId = licFile.LicenseFile.customerId;

                validateLicenseReply reply;
                try {
                    reply = m_licensingService.updateLicense(request);
                } catch (Exception ex) {
                    m_logger.Error("UpdateLicense - Unable to update license (server error): ", ex);
                    return new LicenseResponse(false, "Server error") { ResultType = ResultTypes.Online };
                }
                if (reply == null) {
                    return new LicenseResponse(false, "License could not be retrieved from server");
                }
                if (LicenseReleasedOnServer(reply.Any, applicationInstance)) {
                    return new LicenseResponse(false, "License was released on the server.") { ResultType = ResultTypes.Online };
                }

                return new LicenseResponse(reply.valid, reply.failureReason) { ResultType = ResultTypes.Online };
            }
            return new LicenseResponse(false, "Could not find license.");
        }

        public LicenseResponse RelocateLicense(string oldApplicationInstance, string newApplicationInstance, string activationKey) {
            m_logger.Debug(string.Format("Relocate license called for application instance '{0}'->'{1}'", oldApplicationInstance, newApplicationInstance));
            if (string.IsNullOrEmpty(oldApplicationInstance)) {
                return new LicenseResponse(false, "Argument Error - Old Application Instance must be set") { ResultType = ResultTypes.Online };
            }
            if (string.IsNullOrEmpty(newApplicationInstance)) {
                return new LicenseResponse(false, "Argument Error - New Application Instance must be set") { ResultType = ResultTypes.Online };
            }
            if (string.IsNullOrEmpty(activationKey)) {
                return new LicenseResponse(false, "Argument Error - Activation Key must be set") { ResultType = ResultTypes.Online };
            }
            // This comparison is case-sensitive, unlike the instance comparisons elsewhere in the
            // class.
            if (oldApplicationInstance == newApplicationInstance) {
                return new LicenseResponse(false, "Argument Error - New Application Instance must be different from old Application Instance") { ResultType = ResultTypes.Online };
            }
            try {
                Collection<string> appInstances = new Collection<string>(m_licensingService.retrieveApplicationInstance(activationKey, ApiKey));
                // Relocating to an instance name already registered under this activation key is
                // refused before any change is made on the server.
                if (appInstances.Contains(newApplicationInstance)) {
                    return new LicenseResponse(false, "Argument Error - You cannot relocate to an instance name that is already in use on the license.") { ResultType = ResultTypes.Online };
                }
                m_licensingService.relocateApplicationInstance(activationKey, oldApplicationInstance, newApplicationInstance, ApiKey);

                //the license is relocated on the cache server. We should wipe out the license file on the client (licLoader delegates save us "delete/null returns" depending on
                //the implementation) so we are forced to take a new license or go offline. It's healthier this way.
                if (LicenseExists(oldApplicationInstance)) {
                    RemoveLicenseFile(oldApplicationInstance);
                }
            } catch (Exception ex) {
                m_logger.Error("RelocateLicense - Unable to relocate license (server error): ", ex);
                return new LicenseResponse(false, "Server error: " + ex.Message) { ResultType = ResultTypes.Online };
            }

            return new LicenseResponse(true) { ResultType = ResultTypes.Online };
        }

        public Collection<string> RetrieveApplicationInstances(string activationKey) {
            Collection<string> appInstances = new Collection<string>();

            try {
                appInstances = new Collection<string>(m_licensingService.retrieveApplicationInstance(activationKey, ApiKey));
            } catch (Exception ex) {
                m_logger.Error("RetrieveApplicationInstances - Unable to retrieve activation keys (server error): ", ex);
                // On a server error an empty collection is returned, the same as when no instances
                // exist.
                return appInstances;
            }

            return appInstances;
        }

        /// <summary>
        /// Releases the resources that are part of this instance upon dispose. 
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources that are part of this instance upon dispose. 
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks>
        /// It's not deterministic when the GC frees the object so to exlplicitly release resources override the protected Dispose method instead and call this.Dispose();
        /// It's not mandatory to release the resources on GC - DMS has a GC call in the Form.Show that forces the License Client to dispose.
        /// </remarks>
        protected virtual void Dispose(bool disposing) {
            // The client is closed and waited on synchronously before the scope created in
            // initializeServiceConnection is disposed.
            if (disposing && m_licensingService != null) {
                m_licensingService.CloseAsync().Wait();
                m_scope.Dispose();
            }
        }
        /// <summary>
        /// Gets the version of the licensing client assembly.
        /// </summary>
        /// <returns>The file version.</returns>
        public static string GetClientLibraryVersion() {
            // Only major.minor.build are reported, for example "2.3.1".
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        /// <summary>
        /// A license is offline only when its first "offline" element holds "true", ignoring case.
        /// A missing element or a null license counts as online.
        /// </summary>
        private bool IsLicenseOffline(license license) {
            return "true".Equals(GetValueFromLicenseData(license, "offline"), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the text of the first element with this name anywhere in the serialized license.
        /// Returns null for a null license and an empty string when the element is missing or the
        /// lookup fails, so callers cannot tell "missing" from "empty".
        /// </summary>
        private static string GetValueFromLicenseData(license license, string elementName) {
            if (license == null) {
                return null;
            }

            try {
                XPathNavigator nav = GetLicenseXPathNav(license);
                XPathExpression xpe = nav.Compile(@"//" + elementName);
                XPathNodeIterator xni = nav.Select(xpe);
                if (xni.MoveNext()) {
                    return xni.Current.Value;
                }
            } catch (XPathException) {
                return string.Empty;
            }
            catch (NullReferenceException)
            {
                return string.Empty;
            }
            return string.Empty;
        }

        private static XPathNavigator GetLicenseXPathNav(object licenseObject) {
            //serialize license file to memory
            XmlSerializer ser = new XmlSerializer(licenseObject.GetType());
            Stream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8);
            ser.Serialize(xtw, licenseObject);
            xtw.Flush();
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            //XPath it!
            XPathDocument xDoc = new XPathDocument(new StreamReader(ms, Encoding.UTF8));
            return xDoc.CreateNavigator();
        }
    }
}
