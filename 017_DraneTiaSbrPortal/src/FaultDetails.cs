using System.Xml.Serialization;

// The fault details the SBR gateway's services declare: one set per service namespace, each carrying
// the gateway's message.
namespace DraneTia.SbrPortal
{
    /// <summary>
    /// This namespace must match the one the services declare, or their fault details are not read.
    /// </summary>
    [XmlType(Namespace = "http://impl.services.sbr.yob.tms.com")]
    public abstract class SbrFaultDetail
    {
        /// <summary>
        /// The lowercase name is the XML element name, so renaming it changes what is read.
        /// </summary>
        [XmlElement(IsNullable = true, Order = 0)]
        public string message { get; set; }
    }
}

namespace DraneTia.SbrPortal.SbrStatusService
{
    /// <summary>
    /// Each service namespace holds its own copies of the same three types, so each service
    /// contract finds its fault types in its own namespace.
    /// </summary>
    public class ServiceFaultException : SbrFaultDetail { }
    public class ValidationFaultException : SbrFaultDetail { }
    public class ServiceUnavailableFaultException : SbrFaultDetail { }
}

namespace DraneTia.SbrPortal.SbrUploadService
{
    public class ServiceFaultException : SbrFaultDetail { }
    public class ValidationFaultException : SbrFaultDetail { }
    public class ServiceUnavailableFaultException : SbrFaultDetail { }
}

namespace DraneTia.SbrPortal.SbrAnnouncementService
{
    public class ServiceFaultException : SbrFaultDetail { }
    public class ValidationFaultException : SbrFaultDetail { }
    public class ServiceUnavailableFaultException : SbrFaultDetail { }
}
