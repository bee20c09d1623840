namespace DraneTia.Brisavio2.BrisavioCompanyService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostUnit_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostUnit_GetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public CostUnit_GetListRequest() {
        }
        
        public CostUnit_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostCenter_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostCenter_InsertRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public CostCenter kostenplaats;
        
        public CostCenter_InsertRequest() {
        }
        
        public CostCenter_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, CostCenter kostenplaats) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.kostenplaats = kostenplaats;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostUnit_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostUnit_InsertRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public CostUnit costunit;
        
        public CostUnit_InsertRequest() {
        }
        
        public CostUnit_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, CostUnit costunit) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.costunit = costunit;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_GetCurrentWithAddressType", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_GetCurrentWithAddressTypeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public Address_GetCurrentWithAddressTypeRequest() {
        }
        
        public Address_GetCurrentWithAddressTypeRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_GetCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_GetCurrentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public Address_GetCurrentRequest() {
        }
        
        public Address_GetCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_Update", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_UpdateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public Address Address;
        
        public Address_UpdateRequest() {
        }
        
        public Address_UpdateRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, Address Address) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.Address = Address;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_InsertRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public Address Address;
        
        public Address_InsertRequest() {
        }
        
        public Address_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, Address Address) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.Address = Address;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RunRequest_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class RunRequest_InsertRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public RunRequest_InsertRequest() {
        }
        
        public RunRequest_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RunRequest_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class RunRequest_GetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
        public int Year;
        
        public RunRequest_GetListRequest() {
        }
        
        public RunRequest_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.Year = Year;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Schedule_GetCurrent", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Schedule_GetCurrentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public Schedule_GetCurrentRequest() {
        }
        
        public Schedule_GetCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HourModel_GetHourCodes", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class HourModel_GetHourCodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public HourModel_GetHourCodesRequest() {
        }
        
        public HourModel_GetHourCodesRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HourModel2_GetHourCodes", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class HourModel2_GetHourCodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public HourModel2_GetHourCodesRequest() {
        }
        
        public HourModel2_GetHourCodesRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageModel_GetWageCodes", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageModel_GetWageCodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public WageModel_GetWageCodesRequest() {
        }
        
        public WageModel_GetWageCodesRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageModel2_GetWageCodes", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageModel2_GetWageCodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public WageModel2_GetWageCodesRequest() {
        }
        
        public WageModel2_GetWageCodesRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
}
