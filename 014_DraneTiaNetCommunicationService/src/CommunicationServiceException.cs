using System;

namespace DraneTia.Net.CommunicationService
{
    /// <summary>
    /// A failure of the service's own work that is reported back (the service's counterpart of the
    /// client's exception of the same name).
    /// </summary>
    [Serializable]
    public class CommunicationServiceException : Exception
    {
        public CommunicationServiceException() : base() { }
        public CommunicationServiceException(string message) : base(message) { }
        public CommunicationServiceException(string message, Exception inner) : base(message, inner) { }
        protected CommunicationServiceException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
