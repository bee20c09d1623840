namespace DraneTia.Brisavio2.BrisavioCompanyService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="Journals_GetByRunCostCenterCostUnitPerYear", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", 
                IsWrapped=true)]
    public class Journals_GetByRunCostCenterCostUnitPerYearRequest {
        
        [MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int companyId;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int runId;
        
        [MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int year;
        
        public Journals_GetByRunCostCenterCostUnitPerYearRequest() {
        }
        
        public Journals_GetByRunCostCenterCostUnitPerYearRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int companyId, int runId, int year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.companyId = companyId;
            this.runId = runId;
            this.year = year;
        }
    }
}
