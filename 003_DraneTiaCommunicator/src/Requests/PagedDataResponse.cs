namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;

    /// <summary>
    /// Paged reply: carries the end-of-data flag, the key for the next page, and the DATA node that
    /// becomes the data set.
    /// </summary>
    public class PagedDataResponse : DataSetResponse
    {
        private PagedDataResponse()
            : base()
        {
        }

        /// <summary>
        /// Gets the last key, as the compound data get sorted by the first datafile only in Bos.
        /// </summary>
        /// <value>The last key.</value>
        public string LastKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether this data has more pages.
        /// </summary>
        /// <value><c>true</c> if this instance is eof; otherwise, <c>false</c>.</value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Eof")]
        public bool Eof
        {
            get;
            private set;
        }

        /// <summary>
        /// Loads the body.
        /// </summary>
        /// <param name="response">The response.</param>
        protected override void LoadBody(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            XmlNode pagedDataNode = response.SelectSingleNode("/AVXML/PAGEDDATARS");

            // Without a PAGEDDATARS element nothing is set: Eof stays false, LastKey stays null
            // and Data is null.
            if (pagedDataNode != null)
            {
                // EOF must be present and hold an XML boolean ("true", "false", "1", "0");
                // otherwise this throws.
                Eof = XmlConvert.ToBoolean(pagedDataNode.SelectSingleNode("EOF").InnerText);

                // LAST_KEY is read only while more pages remain, so on the last page LastKey stays
                // null.
                if (!Eof)
                {
                    LastKey = pagedDataNode.SelectSingleNode("LAST_KEY").InnerText;
                }

                DataSetXml = pagedDataNode.SelectSingleNode("DATA");
            }
        }
    }
}
