/*
 * Reads the DATATYPE children of the DATASTORAGEDATATYPESRS node into a list of names, keeping
 * document order, which the controller then follows when it uploads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
    public sealed class DataStorageDataTypesResponse : ResponseBase, IDataStorageDataTypesResponse
	{
        private DataStorageDataTypesResponse()
        {
        }

        public IEnumerable<string> DataTypes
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

            var dataTypes = new List<string>();
            // The response node must be present; if it is null, SelectNodes on it throws
            // NullReferenceException.
            XmlNode responseNode = response.SelectSingleNode("/AVXML/DATASTORAGEDATATYPESRS");

            foreach (XmlNode dataType in responseNode.SelectNodes("DATATYPE"))
            {
                dataTypes.Add(dataType.InnerText);
            }

            DataTypes = dataTypes;
        }
    }
}
