/*
 * Response whose body is the SQLQUERYRS element under the AVXML root, assigned to the inherited
 * DataSetXml; a missing element assigns null.
 */
namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Xml;

    public class SqlQueryResponse : DataSetResponse
    {
        private SqlQueryResponse()
        {
        }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            DataSetXml = response.SelectSingleNode("/AVXML/SQLQUERYRS");
        }
    }
}
