/*
 * Holds one error or warning entry from a response, read from the NUMBER, MESSAGE, ALIAS,
 * PRIMARYKEY and FIELD children of an XML node; ResponseBase builds one for each ERROR or WARNING
 * element.
 */
using System.Xml;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Requests
{
    public class ErrorInformation
    {
        public int ErrorNumber { get; set; }

        public string Message { get; set; }

        public string TableAlias { get; set; }

        public string PrimaryKeyValue { get; set; }

        public string Field { get; set; }

        /// <summary>
        /// Only code in this assembly can build an entry from XML, and the private parameterless
        /// constructor stops outside code from creating one without a node.
        /// </summary>
        internal ErrorInformation(XmlNode errorXml)
        {
            this.ErrorNumber = errorXml.QueryXPath("NUMBER", default(int));
            this.Message = errorXml.QueryXPath("MESSAGE", string.Empty);
            this.TableAlias = errorXml.QueryXPath("ALIAS", string.Empty);
            this.PrimaryKeyValue = errorXml.QueryXPath("PRIMARYKEY", string.Empty);
            this.Field = errorXml.QueryXPath("FIELD", string.Empty);
        }

        private ErrorInformation()
        {
        }
    }
}
