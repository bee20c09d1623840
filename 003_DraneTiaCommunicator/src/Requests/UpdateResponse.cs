namespace DraneTia.Communicator.Requests
{
    using System.Xml;


    internal class UpdateResponse : DataSetResponse
    {
        /// <summary>
        /// Gets the body of a response.
        /// </summary>
        /// <param name="response">The response XML document.</param>
        protected override void LoadBody(XmlNode response)
        {
            // Always throws, so Load fails once the sign-on data and errors are read.
            throw new System.NotSupportedException();
        }
    }
}
