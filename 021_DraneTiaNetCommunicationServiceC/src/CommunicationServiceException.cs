/*
 * Exception thrown by HandleError and rethrown with operation context by CustomerPortalClientCore.
 * The four constructors follow the standard exception pattern, including the protected one used
 * for serialization.
 */
using System;

namespace DraneTia.Net.CommunicationService.Client
{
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
