namespace DraneTia.Brisavio2.BrisavioCompanyService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="SVW_GetCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", 
                IsWrapped=true)]
    public class SVW_GetCurrentRequest {
        
        [MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public SVW_GetCurrentRequest() {
        }
        
        public SVW_GetCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
}
