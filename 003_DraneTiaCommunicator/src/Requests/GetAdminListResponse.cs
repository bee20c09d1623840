namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Xml;

    /// <summary>
    /// Response from the Request to get external admin user list.
    /// </summary>
    public class GetAdminListResponse : DataSetResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetAdminListResponse"/> class.
        /// </summary>
        protected GetAdminListResponse()
            : base()
        {
        }

        /// <summary>
        /// Loads the specified content.
        /// </summary>
        /// <param name="response">The response.</param>
        protected override void LoadBody(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            // Reads ADMINS from under GETAUDITLISTRS. If that path is absent, DataSetXml is null
            // and Data returns null.
            DataSetXml = response.SelectSingleNode("/AVXML/GETAUDITLISTRS/ADMINS");
        }
    }
}
