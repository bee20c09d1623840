namespace DraneTia.Communicator.Requests
{
    using System.Xml;

    /// <summary>
    /// Response for the Request to set [External User] admin settings in the database.
    /// </summary>
    public class SetAdminSettingResponse : ResponseBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetAdminSettingResponse"/> class.
        /// </summary>
        protected SetAdminSettingResponse() : base()
        {
        }

        /// <summary>
        /// Loads the specified content. There is nothing to process.
        /// </summary>
        /// <param name="response">The content.</param>
        protected override void LoadBody(XmlNode response)
        {
        }
    }
}
