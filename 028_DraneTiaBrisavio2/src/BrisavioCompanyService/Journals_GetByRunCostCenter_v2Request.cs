namespace DraneTia.Brisavio2.BrisavioCompanyService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="Journals_GetByRunCostCenter_v2", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", 
                IsWrapped=true)]
    public class Journals_GetByRunCostCenter_v2Request {
        
        [MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int RunId;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int intYear;
        
        public Journals_GetByRunCostCenter_v2Request() {
        }
        
        public Journals_GetByRunCostCenter_v2Request(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.RunId = RunId;
            this.intYear = intYear;
        }
    }
}
