/*
 * Parses one page of data-type rows from an XML response. It reads HASMOREDATA and LASTKEY,
 * resolves the CLR type named in DATASTORAGEDATATYPE, and JSON-deserializes each DATAENTRIES/ENTRY
 * into that type to fill Data. When the response node is absent, Data is empty, HasMoreData stays
 * false and LastKey stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DraneTia.Communicator.Requests;
using Newtonsoft.Json;

namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
    public sealed class DataStorageDataTypeDataResponse : ResponseBase, IDataStorageDataTypeDataResponse
	{
        private DataStorageDataTypeDataResponse()
        {
        }

        public IEnumerable<object> Data
        {
            get;
            private set;
        }

        public bool HasMoreData
        {
            get;
            private set;
        }

        public string LastKey
        {
            get;
            private set;
        }

		/// <summary>
		/// Loads the body.
		/// </summary>
		/// <param name="response">The inner body in the XML document with the response data.</param>
		/// <exception cref="ArgumentNullException">response</exception>
		protected override void LoadBody(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            XmlNode responseNode = response.SelectSingleNode("/AVXML/DATASTORAGEDATATYPEDATARS");

            var result = new List<object>();

            if (responseNode != null)
            {
                HasMoreData = XmlConvert.ToBoolean(responseNode.SelectSingleNode("HASMOREDATA").InnerText);
                LastKey = responseNode.SelectSingleNode("LASTKEY").InnerText;

                // With throwOnError true, an unknown type name throws instead of yielding null.
                Type dataType = Type.GetType(responseNode.SelectSingleNode("DATASTORAGEDATATYPE").InnerText, throwOnError: true);

                // Single picks the generic DeserializeObject<T>(string), the only generic overload
                // with one parameter; reflection is needed because the target type is known only
                // at runtime.
                var genericMethod = typeof(JsonConvert).GetMethods()
                    .Single(m => m.Name == "DeserializeObject" && m.IsGenericMethod && m.GetParameters().Count() == 1);

                var deserializeMethod = genericMethod.MakeGenericMethod(dataType);

                foreach (XmlNode xmlResponse in responseNode.SelectNodes("DATAENTRIES/ENTRY"))
                {
                    // The method is static, so the target is null; the text of each ENTRY is one
                    // JSON document, and entries keep their document order.
                    result.Add(deserializeMethod.Invoke(null, new object[] { xmlResponse.InnerText }));
                }
            }

            Data = result;
        }
    }
}
