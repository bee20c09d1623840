namespace DraneTia.Brisavio2.BrisavioCompanyService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="Journals_GetByRunCostCenterCostUnit", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", 
                IsWrapped=true)]
    public class Journals_GetByRunCostCenterCostUnitRequest {
        
        [MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int RunId;
        
        public Journals_GetByRunCostCenterCostUnitRequest() {
        }
        
        public Journals_GetByRunCostCenterCostUnitRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.RunId = RunId;
        }
    }
}
