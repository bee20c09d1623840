/*
 * Builds an XML document one element at a time through a cursor, then serialises it to a string or
 * a file. NewXml must come first, since it creates the root and makes it both the open node and
 * the current element. OpenNode descends into a new child, WriteTag adds a leaf without
 * descending, and CloseNode climbs back to the parent. GetContent or WriteTo then renders the
 * result with the chosen encoding and indentation.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using System.IO;
using System.Globalization;

namespace DraneTia.CytaDor.SystemUtilities
{
    public sealed class XmlGenerator
    {
        /// <summary>
        /// Parent for the next OpenNode or WriteTag; it becomes null once the root is closed, after
        /// which WriteTag and CloseNode throw.
        /// </summary>
        private XDocument _doc;
        private XElement _openNode;
        /// <summary>
        /// Target of AddAttribute: the last opened node or written leaf, so an attribute added
        /// right after WriteTag lands on that leaf, not on the open node.
        /// </summary>
        private XElement _currentElement;
        /// <summary>
        /// Namespace given to the root, reused by OpenNode and WriteTag for children.
        /// </summary>
        private XNamespace _docNamespace;

        private Encoding _encoding { get; set; }
        public bool Indent { get; set; }
        /// <summary>
        /// When set, string values passed to WriteTag are written as CDATA sections instead of
        /// escaped text.
        /// </summary>
        public bool EncodeStringAsCData { get; set; }

        public XmlGenerator()
        {
            Indent = true;
            EncodeStringAsCData = false;
            this._encoding = new UTF8Encoding(false); // no BOM
        }
        
        public void SetEncoding ( string name )
        {
           this._encoding = System.Text.Encoding.GetEncoding ( name );
        }

        public XNamespace GetNamespace(string namespaceName)
        {
            if (namespaceName == null)
            {
                throw new ArgumentNullException("namespaceName");
            }

            // Keywords match case-insensitively, so "Xml" yields the built-in XML namespace; any
            // other string, empty included, goes to XNamespace.Get.
            if (namespaceName.ToUpperInvariant() == "XMLNS")
            {
                return XNamespace.Xmlns;
            }

            if (namespaceName.ToUpperInvariant() == "XML")
            {
                return XNamespace.Xml;
            }
            
            if (namespaceName.ToUpperInvariant() == "NONE")
            {
                return XNamespace.None;
            }


            return XNamespace.Get(namespaceName);
        }

        public void NewXml(string name)
        {
            NewXmlWithNamespace(XNamespace.None, name);
        }

        public void NewXmlWithNamespace(XNamespace ns, string name)
        {
            if (ns == null)
            {
                throw new ArgumentNullException("ns");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("name is required");
            }

            _docNamespace = ns;
            _openNode = _currentElement = new XElement(_docNamespace + name);
            _doc = new XDocument();
            _doc.Add(_openNode);
        }

        public void AddAttribute(string name, string value)
        {
            AddAttributeWithNamespace(XNamespace.None, name, value);
        }

        public void AddAttributeWithNamespace(XNamespace ns, string name, object value)
        {
            if (ns == null)
            {
                throw new ArgumentNullException("ns");
            }
            
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (_currentElement == null)
            {
                throw new InvalidOperationException("No current element");
            }

            _currentElement.Add(new XAttribute(ns + name, value));
        }

        public void OpenNode(string name)
        {
            OpenNodeWithNamespace(_docNamespace, name);
        }

        public void OpenNodeWithNamespace(XNamespace ns, string name)
        {
            if (ns == null)
            {
                throw new ArgumentNullException("ns");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("name is required");
            }
            _currentElement = new XElement(ns + name);
            _openNode.Add(_currentElement);
            // Descending: the new child becomes the parent for following tags until CloseNode.
            _openNode = _currentElement;
        }

        public void CloseNode()
        {
            if (_openNode == null)
            {
                throw new InvalidOperationException("No open node");
            }

            // Both cursors move up, so attributes added after closing go to the parent element.
            _currentElement = _openNode = _openNode.Parent;
        }

        public void WriteTag(string name, object value)
        {
            WriteTagWithNamespace(_docNamespace, name, value);
        }

        public void WriteTagWithNamespace(XNamespace ns, string name, object value)
        {
            if (ns == null)
            {
                throw new ArgumentNullException("ns");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("name is required");
            }
            
            if (_openNode == null)
            {
                throw new InvalidOperationException("No open node");
            }

            var valueString = value as String;
            if (valueString != null && EncodeStringAsCData)
            {
                value = new XCData(valueString);
            }

            // Non-string values are handed to XElement as they are, which converts them to text.
            _currentElement = new XElement(ns + name, value);
            _openNode.Add(_currentElement);
        }

        public string ConvertToDateString (DateTime date)
        {
            // Invariant culture keeps the year-month-day form independent of the machine's locale.
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string GetContent(bool omitXmlDeclaration)
        {
            byte[] result = null;

            using (var ms = new MemoryStream())
            {
                var settings = new XmlWriterSettings
                {
                    Encoding = _encoding,
                    Indent = Indent,
                    OmitXmlDeclaration = omitXmlDeclaration,
                    CloseOutput = false
                };

                using (var xmlWriter = XmlWriter.Create(ms, settings))
                {
                    _doc.WriteTo(xmlWriter);
                    xmlWriter.Flush();
                    // Bytes are taken after Flush, since the writer buffers output until then.
                    result = ms.ToArray();
                }
            }

            // An encoding that emits a preamble leaves U+FEFF at the start of the decoded text; it
            // is trimmed so the string starts with the declaration or root.
            return _encoding.GetString(result).TrimStart('\uFEFF');
        }

        public ErrorData WriteTo (string fileName)
        {
            try
            {
                // Unlike GetContent, the file always gets an XML declaration, and closing the
                // writer closes the file.
                var settings = new XmlWriterSettings
                {
                    Encoding = _encoding,
                    Indent = Indent,
                    OmitXmlDeclaration = false,
                    CloseOutput = true
                };

                using (var xmlWriter = XmlWriter.Create(fileName, settings))
                {
                    _doc.WriteTo(xmlWriter);
                    xmlWriter.Flush();
                }

                return ErrorData.NoError;
            }
            catch (Exception ex)
            {
                // Failures such as an unwritable path are returned as error data instead of being
                // thrown.
                return ErrorData.Create(ex);
            }
        }
        
       }
}
