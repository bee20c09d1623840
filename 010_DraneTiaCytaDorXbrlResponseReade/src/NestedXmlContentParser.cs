using System.Text;
using System.Xml;

namespace DraneTia.CytaDor.XbrlResponseReader
{
    /// <summary>
    /// Turns a description that is itself an XML document into readable lines; anything else passes
    /// through unchanged.
    /// </summary>
    internal static class NestedXmlContentParser
    {
        private const string _nestedMessagesPath = "messages/message";
        private const string _nestedMessageDateTag = "date";
        private const string _nestedMessageTypeTag = "type";

        public static string ParseContent(string content)
        {
            // Only text that starts with an XML declaration is parsed, so plain descriptions never
            // go through LoadXml.
            if (string.IsNullOrEmpty(content) || !LooksLikeXml(content))
            {
                return content;
            }
            XmlDocument xDoc = new XmlDocument();
            string parsedContent = null;
            // Any failure, not just malformed XML, falls back to the original text so a
            // description is never lost.
            try
            {
                xDoc.LoadXml(content);
                parsedContent = ExtractNestedMessages(xDoc);
            }
            catch
            {
                //we return original content, if there was problems resolving xml, when no subnodes
                //are defined then messageContent would be sent along unknown xml content on description
                return content;
            }

            return parsedContent;
        }

        private static string ExtractNestedMessages(XmlDocument xDoc)
        {
            // Relative path from the document node, so only message elements under a root named
            // messages are found; another root gives an empty string.
            XmlNodeList messageNodeList = xDoc.SelectNodes(_nestedMessagesPath);

            StringBuilder builder = new StringBuilder();

            foreach (XmlNode messageNode in messageNodeList)
            {
                // Attributes go first on their own line, then the message text, e.g. "date: X
                // type: Y" followed by the body.
                ExtractMessageAttributes(builder, messageNode);
                builder.AppendLine(messageNode.InnerText);
            }
            return builder.ToString();
        }

        /// <summary>
        /// xml attributes, date and type will be parsed if found, otherwise skip them<br/>
        /// if any is found new line will be appended, so it seperates attributes and message content
        /// </summary>
        private static void ExtractMessageAttributes(StringBuilder builder, XmlNode messageNode)
        {
            // The line break is written only when at least one attribute was found, so messages
            // without attributes start directly with their text.
            bool addNewLine= false;

            XmlNode dateNode = messageNode.Attributes.GetNamedItem(_nestedMessageDateTag);
            if (dateNode != null)
            {
                builder.Append("date: ");
                builder.Append(dateNode.InnerText);
                builder.Append(" ");
                addNewLine = true;
            }

            XmlNode typeNode = messageNode.Attributes.GetNamedItem(_nestedMessageTypeTag);
            if (typeNode != null)
            {
                builder.Append("type: ");
                builder.Append(typeNode.InnerText);
                addNewLine = true;
            }

            if (addNewLine)
            {
                builder.AppendLine();
            }
        }

        private static bool LooksLikeXml(string input)
        {
            string xml = input.Trim();

            // Ordinal and case-sensitive, so a lowercase or BOM-prefixed declaration is not
            // treated as XML.
            if (!xml.StartsWith("<?xml", System.StringComparison.Ordinal))
            {
                return false;
            }

            if (!xml.EndsWith(">", System.StringComparison.Ordinal))
            {
                return false;
            }
            return true;
        }

    }
}
