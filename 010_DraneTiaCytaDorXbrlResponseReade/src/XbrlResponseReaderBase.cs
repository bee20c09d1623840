/*
 * Parses an XML response message into an acknowledgement flag, a version and one combined error
 * description text. LoadMessageContent resets the public properties and loads the string into the
 * shared XmlDocument. ExtractSubObjects then finds the root element, reads its version attribute
 * and requires an Identification child with a ResponseType. Unless that type is "acknowledgement",
 * it gathers each specification child named by the subclass's SpecificationTag into Descriptions.
 * XML load errors, XPath errors and missing elements set ResponseReaderErrorMessage and return
 * false instead of throwing. Subclasses supply SpecificationTag and may widen
 * DetectAcknowledgement, which runs last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace DraneTia.CytaDor.XbrlResponseReader
{
    /// <summary>
    /// Read-only results a caller inspects after a load has run.
    /// </summary>
    interface IXbrlResponseReader
    {
        bool IsAcknowledged { get; }
        string Descriptions { get; }
        string Version { get; }
        string ResponseReaderErrorMessage { get; }

    }

    internal abstract class XbrlResponseReaderBase : IXbrlResponseReader
    {
        private const string _rootTag = "Responsemessage";
        private const string _versionTag = "version";
        private const string _identificationTag = "Identification";
        private const string _responseTypeTag = "ResponseType";
        private const string _responseTypeAcknowledgedValue = "acknowledgement";


        private const string _descriptionTag = "Description";
        private const string _classTag = "Class";
        private const string _codeTag = "Code";
        private const string _locationTag = "Location";

        /// <summary>
        /// One document instance is reused across loads, and each LoadXml replaces its previous
        /// content.
        /// </summary>
        protected XmlDocument _xmlDoc = new XmlDocument();

        protected XmlNode _identification;
        /// <summary>
        /// ResetPublicProperties does not clear this; it is reassigned only when the specification
        /// step runs.
        /// </summary>
        protected XmlNodeList _specifications;

        public string Version { get; protected set; }
        protected string ResponseType { get; set; }
        public bool IsAcknowledged { get; protected set; }
        public string Descriptions { get; protected set; }

        /// <summary>
        /// Evaluated as an XPath relative to the root element, so a plain name selects only its
        /// direct children.
        /// </summary>
        protected abstract string SpecificationTag { get; }

        public string ResponseReaderErrorMessage { get; protected set; }

        internal bool LoadMessageContent(string messageContent)
        {
            // Reset comes first so that a failed load never reports values left over from an
            // earlier load.
            ResetPublicProperties();
            if (String.IsNullOrEmpty(messageContent))
            {
                ResponseReaderErrorMessage = "Message content was null or emtpy.";
                return false;
            }

            try
            {
                _xmlDoc.LoadXml(messageContent);
            }
            catch (XmlException e)
            {
                ResponseReaderErrorMessage = ExceptionToMessage(e);
                return false;
            }
            return ExtractSubObjects();
        }

        private void ResetPublicProperties()
        {
            IsAcknowledged = false;
            ResponseReaderErrorMessage = string.Empty;
            Descriptions = null; //descriptions can be empty string
            Version = String.Empty;
        }

        /// <summary>
        /// Extracts Response Message xml subnodes, Identification
        /// and if there are Errors then ErrorSpecification or Specification
        /// where ICP uses latter tag but BTW uses the first one.
        /// </summary>
        protected bool ExtractSubObjects()
        {
            // XPath 1.0 has no lower-case function, so translate maps A-Z to a-z. This matches the
            // first element at any depth whose local name equals "responsemessage" in any ASCII
            // case, ignoring any prefix; for example, <ns:ResponseMessage> matches.
            XmlNode responseMessageNode = _xmlDoc.SelectSingleNode("//*[translate(local-name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '" + _rootTag.ToLower() + "']");
            if (responseMessageNode == null)
            {
                ResponseReaderErrorMessage = "Root element not found in xml response. Expected element tag: " + _rootTag;
                return false;
            }

            ExtractAndSetVersion(responseMessageNode);

            // A prefix-less name in XPath matches only direct children that are in no namespace.
            _identification = responseMessageNode.SelectSingleNode(_identificationTag);
            if (_identification == null)
            {
                ResponseReaderErrorMessage = "Identification element not found in xml response. Expected element tag: " + _identificationTag;
                return false;
            }

            if (!ExtractIdentificationObjectProperties())
            {
                return false;
            }

            // Acknowledgements skip specification parsing, so their Descriptions stay null; any
            // other type builds Descriptions.
            if (ResponseType != _responseTypeAcknowledgedValue && !ExtractSpecificationObject(responseMessageNode))
            {
                return false;
            }
            // This runs after Descriptions is built, so an override that accepts another type as
            // an acknowledgement still keeps its descriptions.
            IsAcknowledged = DetectAcknowledgement();
            
            return true;
        }
        protected virtual bool DetectAcknowledgement()
        {
            // The comparison is exact and case-sensitive.
            if (ResponseType == _responseTypeAcknowledgedValue)
            {
                return true;
            }
            return false;

        }
        private bool ExtractIdentificationObjectProperties()
        {
            // This is null only when the element is missing; an empty element yields "", which
            // passes.
            ResponseType = GetContentWhenNodeExists(_identification, _responseTypeTag);
            if (ResponseType == null)
            {
                ResponseReaderErrorMessage = "Cannot detect response type. Expected xml element tag: " + _responseTypeTag;
                return false;
            }
            return true;
        }

        private bool ExtractSpecificationObject(XmlNode rootNode)
        {
            try
            {
                _specifications = rootNode.SelectNodes(SpecificationTag);

                if (_specifications == null)
                {
                    return true;
                }

                StringBuilder builder = new StringBuilder();

                foreach (XmlNode currentSpecification in _specifications)
                {
                    GetErrorDescription(currentSpecification, builder);
                }

                // With no matching nodes the builder is empty, so Descriptions becomes "" rather
                // than null.
                Descriptions = builder.ToString();
            }
            catch (XPathException e)
            {
                ResponseReaderErrorMessage = ExceptionToMessage(e);
                return false;
            }
            return true;
        }

        private static void GetErrorDescription(XmlNode specification, StringBuilder builder)
        {
            // A missing Description gives null, which ParseContent returns unchanged and
            // AppendLine writes as just a line break.
            string description = GetContentWhenNodeExists(specification, _descriptionTag);
            string heading = GetHeading(specification);
            if (!String.IsNullOrEmpty(heading))
            {
                builder.AppendLine(heading);
            }
            string parsedDescription = NestedXmlContentParser.ParseContent(description);
            builder.AppendLine(parsedDescription);

        }

        /// <summary>
        /// For example, Class "x" and Code "12" with no Location give "Class: x, Code: 12", while
        /// all three empty give "" and no heading line.
        /// </summary>
        private static string GetHeading(XmlNode specification)
        {
            List<string> headingList = new List<string>();

            string headingClass = GetContentWhenNodeExists(specification, _classTag);
            if (!string.IsNullOrEmpty(headingClass))
            {
                headingList.Add("Class: " + headingClass);
            }

            string headingCode = GetContentWhenNodeExists(specification, _codeTag);
            if (!string.IsNullOrEmpty(headingCode))
            {
                headingList.Add("Code: " + headingCode);
            }

            string headingLocation = GetContentWhenNodeExists(specification, _locationTag);
            if (!string.IsNullOrEmpty(headingLocation))
            {
                headingList.Add("Location: " + headingLocation);
            }
            return String.Join(", ", headingList.ToArray());
        }

        /// <summary>
        /// Version attribute for responsemessage is mandatory,<br/>
        /// silently skips extracting process when attribute is not found.
        /// </summary>
        /// <param name="rootNode">responsemessage node</param>
        private void ExtractAndSetVersion(XmlNode rootNode)
        {
            XmlNode versionNode = rootNode.Attributes.GetNamedItem(_versionTag);
            if (versionNode != null)
            {
                // When the attribute is absent, Version keeps the String.Empty set by the reset.
                Version = versionNode.InnerText;
            }
        }


        private static string GetContentWhenNodeExists(XmlNode node, string xPath)
        {
            XmlNode contentNode = node.SelectSingleNode(xPath);
            if (contentNode == null)
            {
                return null;
            }
            // InnerText joins the text of all descendants of the first match.
            return contentNode.InnerText;
        }

        protected static string ExceptionToMessage(Exception e)
        {
            // Type name, message and stack trace go on separate lines.
            return (e.GetType().FullName + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
        }
    }
}
