namespace DraneTia.Brisavio2.BrisavioCompanyService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int RunId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Year;
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest() {
        }
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.RunId = RunId;
            this.Year = Year;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_ReservationSaldos", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_ReservationSaldosRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int RunId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Year;
        
        public SalaryDocuments_AnnualDocument_ReservationSaldosRequest() {
        }
        
        public SalaryDocuments_AnnualDocument_ReservationSaldosRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.RunId = RunId;
            this.Year = Year;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_LeaveSaldos", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_LeaveSaldosRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int RunId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Year;
        
        public SalaryDocuments_AnnualDocument_LeaveSaldosRequest() {
        }
        
        public SalaryDocuments_AnnualDocument_LeaveSaldosRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.RunId = RunId;
            this.Year = Year;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_GetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int Period;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Year;
        
        public WageComponentFixed_GetRequest() {
        }
        
        public WageComponentFixed_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.Period = Period;
            this.Year = Year;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_GetCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_GetCurrentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public WageComponentFixed_GetCurrentRequest() {
        }
        
        public WageComponentFixed_GetCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_InsertRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public WageComponent WageComponent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Period;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=3)]
        public int Year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=4)]
        public bool UnprotectedMode;
        
        public WageComponentFixed_InsertRequest() {
        }
        
        public WageComponentFixed_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, WageComponent WageComponent, int Period, int Year, bool UnprotectedMode) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.WageComponent = WageComponent;
            this.Period = Period;
            this.Year = Year;
            this.UnprotectedMode = UnprotectedMode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_InsertCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_InsertCurrentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public WageComponent WageComponent;
        
        public WageComponentFixed_InsertCurrentRequest() {
        }
        
        public WageComponentFixed_InsertCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, WageComponent WageComponent) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.WageComponent = WageComponent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_Stop", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_StopRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int WageComponentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Period;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=3)]
        public int Year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=4)]
        public bool UnprotectedMode;
        
        public WageComponentFixed_StopRequest() {
        }
        
        public WageComponentFixed_StopRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int WageComponentId, int Period, int Year, bool UnprotectedMode) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.WageComponentId = WageComponentId;
            this.Period = Period;
            this.Year = Year;
            this.UnprotectedMode = UnprotectedMode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_Insert_Batch", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_Insert_BatchRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public CompanyWageComponent[] WageComponents;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int Period;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=3)]
        public bool UnprotectedMode;
        
        public WageComponentFixed_Insert_BatchRequest() {
        }
        
        public WageComponentFixed_Insert_BatchRequest(AuthHeaderWithDomain AuthHeaderWithDomain, CompanyWageComponent[] WageComponents, int Period, int Year, bool UnprotectedMode) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.WageComponents = WageComponents;
            this.Period = Period;
            this.Year = Year;
            this.UnprotectedMode = UnprotectedMode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_Clear", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_ClearRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int Period;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
        public int Year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=3)]
        public bool UnprotectedMode;
        
        public WageComponentVar_ClearRequest() {
        }
        
        public WageComponentVar_ClearRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year, bool UnprotectedMode) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.Period = Period;
            this.Year = Year;
            this.UnprotectedMode = UnprotectedMode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_ClearCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_ClearCurrentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public WageComponentVar_ClearCurrentRequest() {
        }
        
        public WageComponentVar_ClearCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
}
