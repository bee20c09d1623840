namespace DraneTia.Brisavio2.BrisavioDebtorService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Environment_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Environment_GetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeader AuthHeader;
        
        public Environment_GetRequest() {
        }
        
        public Environment_GetRequest(AuthHeader AuthHeader) {
            this.AuthHeader = AuthHeader;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Environment_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Environment_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Environment Environment_GetResult;
        
        public Environment_GetResponse() {
        }
        
        public Environment_GetResponse(Environment Environment_GetResult) {
            this.Environment_GetResult = Environment_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LabourAgreementSettings_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class LabourAgreementSettings_GetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public int Period;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=2)]
        public int Year;
        
        public LabourAgreementSettings_GetListRequest() {
        }
        
        public LabourAgreementSettings_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int Period, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.Period = Period;
            this.Year = Year;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LabourAgreementSettings_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class LabourAgreementSettings_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public LabourAgreementSettings[] LabourAgreementSettings_GetListResult;
        
        public LabourAgreementSettings_GetListResponse() {
        }
        
        public LabourAgreementSettings_GetListResponse(LabourAgreementSettings[] LabourAgreementSettings_GetListResult) {
            this.LabourAgreementSettings_GetListResult = LabourAgreementSettings_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Manager_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Manager_GetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Manager_GetListRequest() {
        }
        
        public Manager_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Manager_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Manager_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Staff[] Manager_GetListResult;
        
        public Manager_GetListResponse() {
        }
        
        public Manager_GetListResponse(Staff[] Manager_GetListResult) {
            this.Manager_GetListResult = Manager_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AbsenceXML_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class AbsenceXML_GetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public System.DateTime from;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=2)]
        public System.DateTime to;
        
        public AbsenceXML_GetRequest() {
        }
        
        public AbsenceXML_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, System.DateTime from, System.DateTime to) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.from = from;
            this.to = to;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AbsenceXML_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class AbsenceXML_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public AbsenceVerzuim[] AbsenceXML_GetResult;
        
        public AbsenceXML_GetResponse() {
        }
        
        public AbsenceXML_GetResponse(AbsenceVerzuim[] AbsenceXML_GetResult) {
            this.AbsenceXML_GetResult = AbsenceXML_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Address_GetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Address_GetRequest() {
        }
        
        public Address_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Address_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Address Address_GetResult;
        
        public Address_GetResponse() {
        }
        
        public Address_GetResponse(Address Address_GetResult) {
            this.Address_GetResult = Address_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BankAccount_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class BankAccount_GetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public BankAccount_GetRequest() {
        }
        
        public BankAccount_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BankAccount_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class BankAccount_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public BankAccount BankAccount_GetResult;
        
        public BankAccount_GetResponse() {
        }
        
        public BankAccount_GetResponse(BankAccount BankAccount_GetResult) {
            this.BankAccount_GetResult = BankAccount_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Department[] Department_GetListResult;
        
        public Department_GetListResponse() {
        }
        
        public Department_GetListResponse(Department[] Department_GetListResult) {
            this.Department_GetListResult = Department_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int Department_InsertResult;
        
        public Department_InsertResponse() {
        }
        
        public Department_InsertResponse(int Department_InsertResult) {
            this.Department_InsertResult = Department_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_UpdateResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_UpdateResponse {
        
        public Department_UpdateResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_DeleteResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_DeleteResponse {
        
        public Department_DeleteResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Function[] Function_GetListResult;
        
        public Function_GetListResponse() {
        }
        
        public Function_GetListResponse(Function[] Function_GetListResult) {
            this.Function_GetListResult = Function_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int Function_InsertResult;
        
        public Function_InsertResponse() {
        }
        
        public Function_InsertResponse(int Function_InsertResult) {
            this.Function_InsertResult = Function_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_UpdateResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_UpdateResponse {
        
        public Function_UpdateResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_DeleteResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_DeleteResponse {
        
        public Function_DeleteResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Tags_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Tags_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public DebtorTag[] Tags_GetResult;
        
        public Tags_GetResponse() {
        }
        
        public Tags_GetResponse(DebtorTag[] Tags_GetResult) {
            this.Tags_GetResult = Tags_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ContactPerson_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class ContactPerson_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public DebtorContactPerson ContactPerson_GetResult;
        
        public ContactPerson_GetResponse() {
        }
        
        public ContactPerson_GetResponse(DebtorContactPerson ContactPerson_GetResult) {
            this.ContactPerson_GetResult = ContactPerson_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AccountantContact_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class AccountantContact_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public DebtorContactPerson[] AccountantContact_GetListResult;
        
        public AccountantContact_GetListResponse() {
        }
        
        public AccountantContact_GetListResponse(DebtorContactPerson[] AccountantContact_GetListResult) {
            this.AccountantContact_GetListResult = AccountantContact_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ServiceLevel_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class ServiceLevel_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public DebtorServicelevel ServiceLevel_GetResult;
        
        public ServiceLevel_GetResponse() {
        }
        
        public ServiceLevel_GetResponse(DebtorServicelevel ServiceLevel_GetResult) {
            this.ServiceLevel_GetResult = ServiceLevel_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Debtor Debtor_GetResult;
        
        public Debtor_GetResponse() {
        }
        
        public Debtor_GetResponse(Debtor Debtor_GetResult) {
            this.Debtor_GetResult = Debtor_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int Debtor_InsertResult;
        
        public Debtor_InsertResponse() {
        }
        
        public Debtor_InsertResponse(int Debtor_InsertResult) {
            this.Debtor_InsertResult = Debtor_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_UpdateResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_UpdateResponse {
        
        public Debtor_UpdateResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_IsOwner", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_IsOwnerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        public Debtor_IsOwnerRequest() {
        }
        
        public Debtor_IsOwnerRequest(AuthHeaderWithDomain AuthHeaderWithDomain) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_IsOwnerResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_IsOwnerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public bool Debtor_IsOwnerResult;
        
        public Debtor_IsOwnerResponse() {
        }
        
        public Debtor_IsOwnerResponse(bool Debtor_IsOwnerResult) {
            this.Debtor_IsOwnerResult = Debtor_IsOwnerResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetAll", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class List_GetAllRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        public List_GetAllRequest() {
        }
        
        public List_GetAllRequest(AuthHeaderWithDomain AuthHeaderWithDomain) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetAllResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class List_GetAllResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Debtor[] List_GetAllResult;
        
        public List_GetAllResponse() {
        }
        
        public List_GetAllResponse(Debtor[] List_GetAllResult) {
            this.List_GetAllResult = List_GetAllResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetByNumberResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class List_GetByNumberResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Debtor[] List_GetByNumberResult;
        
        public List_GetByNumberResponse() {
        }
        
        public List_GetByNumberResponse(Debtor[] List_GetByNumberResult) {
            this.List_GetByNumberResult = List_GetByNumberResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Title_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Title_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public Title[] Title_GetListResult;
        
        public Title_GetListResponse() {
        }
        
        public Title_GetListResponse(Title[] Title_GetListResult) {
            this.Title_GetListResult = Title_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Title_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Title_InsertResponse {
        
        public Title_InsertResponse() {
        }
    }
}
