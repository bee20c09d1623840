/*
 * Base for parsed responses. The string Load parses the XML with external resolution turned off
 * and passes the document to the document Load, which reads the sign-on header, then the error and
 * warning lists, and finally hands the root to the subclass's LoadBody. Header values and both
 * collections live in private fields that callers can only read. The collections are created once
 * per instance and only appended to, never cleared. Request is set by assembly code after
 * construction.
 */
namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Communicator.Utility;

    public abstract class ResponseBase : IResponse
    {
        private string _applicationID;
        private string _version;
        private DateTime _processTime;
        private object _request;
        private readonly ErrorInformationCollection _errors = new ErrorInformationCollection();
        private readonly ErrorInformationCollection _warnings = new ErrorInformationCollection();

        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        protected abstract void LoadBody(XmlNode response);

        protected internal ResponseBase()
        {
        }

        public string ApplicationID
        {
            get { return _applicationID; }
        }

        public string Version
        {
            get { return _version; }
        }

        public DateTime ProcessTime
        {
            get { return _processTime; }
        }

        public ErrorInformationCollection Errors
        {
            get { return _errors; }
        }

        public ErrorInformationCollection Warnings
        {
            get { return _warnings; }
        }

        public object Request
        {
            get { return _request; }
            internal set { _request = value; }
        }

        internal void Load(string response, CommunicatorBase communicator)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external DTDs or entities while
            // it loads the response text.
            doc.XmlResolver = null;
            doc.LoadXml(response);
            this.Load(doc, communicator);
        }

        /// <summary>
        /// Virtual so a subclass can change or extend the loading steps; the communicator argument
        /// is not used here.
        /// </summary>
        internal virtual void Load(XmlDocument responseDocument, CommunicatorBase communicator)
        {
            XmlNode responseRoot = responseDocument.DocumentElement;
            // Header and errors are read before LoadBody, so a subclass's body parser can already
            // see Errors and Warnings.
            LoadSignonMsgsrs(responseRoot);
            LoadErrors(responseRoot);
            LoadBody(responseRoot);
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Signon")]
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        protected void LoadSignonMsgsrs(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            // The XPath is absolute, so it searches from the document root whatever node is
            // passed. When AVXML/SIGNONMSGRS is absent, the header fields keep their defaults:
            // null strings and DateTime.MinValue.
            XmlNode signonResponse = response.SelectSingleNode("/AVXML/SIGNONMSGRS");

            if (signonResponse != null)
            {
                _processTime = signonResponse.QueryXPath("DTSERVER", DateTime.MinValue);
                _applicationID = signonResponse.QueryXPath("APPID", string.Empty);
                _version = signonResponse.QueryXPath("APPVER", string.Empty);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        protected void LoadErrors(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            // ERROR and WARNING elements go into separate collections in document order; with no
            // ERRORS element, both collections stay empty.
            XmlNodeList errors = response.SelectNodes("/AVXML/ERRORS/ERROR");

            foreach (XmlNode error in errors)
            {
                _errors.Add(new ErrorInformation(error));
            }

            XmlNodeList warnings = response.SelectNodes("/AVXML/ERRORS/WARNING");

            foreach (XmlNode warning in warnings)
            {
                _warnings.Add(new ErrorInformation(warning));
            }
        }
    }
}
