namespace DraneTia.CustomerPortal.CytaDor
{
    using System;
    using System.Net.Http;
    using System.Runtime.Serialization;
    using System.Text;

    /// <summary>
    /// Exception class to describe errors that occur in the customer portal client.
    /// </summary>
    [Serializable]
    public class CustomerPortalException : Exception
    {
        /// <summary>
        /// The response is not serialized, so after deserialization RestErrorData is null and
        /// ToString falls back to the base text.
        /// </summary>
        [NonSerialized]
        private HttpResponseMessage _restErrorData;

        public CustomerPortalException()
        {
        }

        public CustomerPortalException(string message)
            : base(message)
        {
        }

        public CustomerPortalException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerPortalException"/> class 
        /// with information about the error and the REST information.
        /// </summary>
        /// <param name="message">A message describing the error.</param>
        /// <param name="restErrorData">Additional information about the error.</param>
        public CustomerPortalException(string message, HttpResponseMessage restErrorData)
            : base(message)
        {
            if (restErrorData == null)
            {
                throw new ArgumentNullException("restErrorData");
            }

            RestErrorData = restErrorData;
        }

        protected CustomerPortalException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public HttpResponseMessage RestErrorData
        {
            get
            {
                return _restErrorData;
            }

            set
            {
                _restErrorData = value;
            }
        }

        /// <summary>
        /// Returns a text presentation of the exception.
        /// </summary>
        /// <returns>Text presentation of the exception.</returns>
        public override string ToString()
        {
            // Without a response there is no status code to report.
            if (RestErrorData == null)
            {
                return base.ToString();
            }

            var errorMessage = new StringBuilder();
            // The status code line comes first, e.g. "RestStatusCode: NotFound", followed by the
            // base exception text.
            errorMessage.AppendLine("RestStatusCode: " + RestErrorData.StatusCode.ToString());
            errorMessage.Append(base.ToString());
            return errorMessage.ToString();
        }
    }
}
