namespace DraneTia.Brisavio2.BrisavioDebtorService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetByNumber", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class List_GetByNumberRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public string Number;
        
        public List_GetByNumberRequest() {
        }
        
        public List_GetByNumberRequest(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, string Number) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.Number = Number;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Title_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Title_GetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Title_GetListRequest() {
        }
        
        public Title_GetListRequest(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Title_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Title_InsertRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Title title;
        
        public Title_InsertRequest() {
        }
        
        public Title_InsertRequest(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Title title) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.title = title;
        }
    }
}
