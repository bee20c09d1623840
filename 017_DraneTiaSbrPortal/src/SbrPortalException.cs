/*
 * Exception type raised by the portal library for non-XML or incomplete XBRL, unparseable period
 * dates and over-long reference numbers; the protected constructor supports serialization of this
 * Serializable type.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.SbrPortal
{
    [Serializable]
    public class SbrPortalException : Exception
    {
        public SbrPortalException()
            : base()
        {
        }

        public SbrPortalException(string message)
            : base(message)
        {
        }

        public SbrPortalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SbrPortalException (SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
