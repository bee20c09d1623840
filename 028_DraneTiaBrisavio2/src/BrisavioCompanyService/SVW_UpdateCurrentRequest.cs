namespace DraneTia.Brisavio2.BrisavioCompanyService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="SVW_UpdateCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", 
                IsWrapped=true)]
    public class SVW_UpdateCurrentRequest {
        
        [MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public SVW SVW;
        
        public SVW_UpdateCurrentRequest() {
        }
        
        public SVW_UpdateCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, SVW SVW) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.SVW = SVW;
        }
    }
}
