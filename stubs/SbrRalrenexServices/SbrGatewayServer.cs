// Stand-in for the SBR gateway (its document upload, status and announcement services). An upload is
// checked (api key, company number, base64 XBRL that is well-formed XML) and stored under a new
// reference tag: the company number followed by 10 characters. The status of a stored upload is
// MSGSUC (delivered) and its announcement tells the delivery, both built from that upload.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SbrRalrenexServices
{
    public sealed class SbrGatewayServer : HttpsSoapListener
    {
        private static readonly XNamespace Impl = "http://impl.services.sbr.yob.tms.com";
        private static readonly XNamespace Documents = "http://documents.services.sbr.yob.com/xsd";
        private static readonly XNamespace ValueObjects = "http://valueobjects.sbr.yob.com/xsd";
        private static readonly XNamespace Announcements = "http://announcements.services.sbr.yob.com/xsd";
        private readonly ConcurrentDictionary<string, Upload> _uploads = new ConcurrentDictionary<string, Upload>();
        private readonly Random _random = new Random();

        private sealed class Upload
        {
            public string CompanyNumber, MessageType, PiTag, Description, ReferenceTag;
            public DateTime Received;
        }

        public SbrGatewayServer(int port) : base(port)
        {
        }

        protected override XElement Answer(XElement request)
        {
            if (string.IsNullOrEmpty(Value(request, "apiKey"))) throw new SoapFault("Client", "ValidationFaultException: apiKey is required");
            switch (request.Name.LocalName)
            {
                case "uploadDocumentService": return UploadDocument(request);
                case "getLatestStatus": return LatestStatus(Find(request));
                case "getAnnouncementsProcess": return AnnouncementsProcess(Find(request));
                default: throw new SoapFault("Client", "ServiceFaultException: unknown operation " + request.Name.LocalName);
            }
        }

        private XElement UploadDocument(XElement request)
        {
            string companyNumber = Value(request, "companyNumber");
            if (string.IsNullOrEmpty(companyNumber)) throw new SoapFault("Client", "ValidationFaultException: companyNumber is required");
            try
            {
                XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Value(request, "xbrlContent") ?? "")));
            }
            catch (Exception exception) when (exception is FormatException || exception is XmlException)
            {
                throw new SoapFault("Client", "ValidationFaultException: xbrlContent is not a base64 XBRL document: " + exception.Message);
            }
            var upload = new Upload
            {
                CompanyNumber = companyNumber,
                MessageType = Value(request, "messageType"),
                PiTag = Value(request, "piTag"),
                Description = Value(request, "description"),
                ReferenceTag = companyNumber + NewTag(),
                Received = DateTime.UtcNow
            };
            _uploads[upload.ReferenceTag] = upload;
            return new XElement(Impl + "uploadDocumentServiceResponse", new XElement(Impl + "return",
                new XElement(Documents + "companyNumber", upload.CompanyNumber),
                new XElement(Documents + "dateTimeReceived", upload.Received.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XElement(Documents + "messageType", upload.MessageType),
                new XElement(Documents + "piTag", upload.PiTag),
                new XElement(Documents + "referenceTag", upload.ReferenceTag)));
        }

        private static XElement LatestStatus(Upload upload)
        {
            return new XElement(Impl + "getLatestStatusResponse", new XElement(Impl + "return",
                new XElement(ValueObjects + "createdDateTime", upload.Received.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XElement(ValueObjects + "description", "Delivered: " + upload.Description),
                new XElement(ValueObjects + "isInternal", "N"),
                new XElement(ValueObjects + "referenceTag", upload.ReferenceTag),
                new XElement(ValueObjects + "statusCode", "MSGSUC")));
        }

        private static XElement AnnouncementsProcess(Upload upload)
        {
            return new XElement(Impl + "getAnnouncementsProcessResponse", new XElement(Impl + "return",
                new XElement(Announcements + "companyNumber", upload.CompanyNumber),
                new XElement(Announcements + "deliveryTag", "D" + upload.ReferenceTag),
                new XElement(Announcements + "messageContent", "Document " + upload.ReferenceTag + " (" + upload.MessageType + ") was delivered."),
                new XElement(Announcements + "messageType", upload.MessageType),
                new XElement(Announcements + "piTag", upload.PiTag),
                new XElement(Announcements + "referenceTag", upload.ReferenceTag),
                new XElement(Announcements + "timeStampReceived", XmlConvert.ToString(upload.Received, XmlDateTimeSerializationMode.Utc))));
        }

        private Upload Find(XElement request)
        {
            string referenceTag = Value(request, "referenceTag");
            if (referenceTag == null || !_uploads.TryGetValue(referenceTag, out var upload))
                throw new SoapFault("Client", "ValidationFaultException: unknown referenceTag " + referenceTag);
            return upload;
        }

        private string NewTag()
        {
            const string characters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            var tag = new StringBuilder();
            lock (_random)
                for (int i = 0; i < 10; i++) tag.Append(characters[_random.Next(characters.Length)]);
            return tag.ToString();
        }
    }
}
