namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Xml;

    /// <summary>
    /// See Integrator API documentation for more information.//3.5.5.1 Request//3.5.5.2 Response
    /// </summary>
    public sealed class BusinessDeleteKeysResponse : ResponseBase
    {
        private BusinessDeleteKeysResponse()
            : base()
        {
        }

        internal static BusinessDeleteKeysResponse Create()
        {
            return new BusinessDeleteKeysResponse();
        }

        /// <summary>
        /// Validates the schema of the response.
        /// </summary>
        /// <param name="response">The content.</param>
        protected override void LoadBody(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            // The reply holds nothing else to read; a missing BUSDELETERS element is treated as a
            // malformed reply.
            if (response.SelectSingleNode("/AVXML/BUSDELETERS") == null)
            {
                throw new InvalidOperationException("Response element BUSDELETERS is missing");
            }
        }
    }
}
