namespace DraneTia.Brisavio2.BrisavioCompanyService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostCenter_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostCenter_GetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CompanyId;
        
        public CostCenter_GetListRequest() {
        }
        
        public CostCenter_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostCenter_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostCenter_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public CostCenter[] CostCenter_GetListResult;
        
        public CostCenter_GetListResponse() {
        }
        
        public CostCenter_GetListResponse(CostCenter[] CostCenter_GetListResult) {
            this.CostCenter_GetListResult = CostCenter_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostUnit_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostUnit_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public CostUnit[] CostUnit_GetListResult;
        
        public CostUnit_GetListResponse() {
        }
        
        public CostUnit_GetListResponse(CostUnit[] CostUnit_GetListResult) {
            this.CostUnit_GetListResult = CostUnit_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostCenter_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostCenter_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CostCenter_InsertResult;
        
        public CostCenter_InsertResponse() {
        }
        
        public CostCenter_InsertResponse(int CostCenter_InsertResult) {
            this.CostCenter_InsertResult = CostCenter_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CostUnit_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CostUnit_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int CostUnit_InsertResult;
        
        public CostUnit_InsertResponse() {
        }
        
        public CostUnit_InsertResponse(int CostUnit_InsertResult) {
            this.CostUnit_InsertResult = CostUnit_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_GetCurrentWithAddressTypeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_GetCurrentWithAddressTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Address Address_GetCurrentWithAddressTypeResult;
        
        public Address_GetCurrentWithAddressTypeResponse() {
        }
        
        public Address_GetCurrentWithAddressTypeResponse(Address Address_GetCurrentWithAddressTypeResult) {
            this.Address_GetCurrentWithAddressTypeResult = Address_GetCurrentWithAddressTypeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Address Address_GetCurrentResult;
        
        public Address_GetCurrentResponse() {
        }
        
        public Address_GetCurrentResponse(Address Address_GetCurrentResult) {
            this.Address_GetCurrentResult = Address_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_UpdateResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_UpdateResponse {
        
        public Address_UpdateResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Address_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Address_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int Address_InsertResult;
        
        public Address_InsertResponse() {
        }
        
        public Address_InsertResponse(int Address_InsertResult) {
            this.Address_InsertResult = Address_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RunRequest_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class RunRequest_InsertResponse {
        
        public RunRequest_InsertResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RunRequest_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class RunRequest_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public RunRequest[] RunRequest_GetListResult;
        
        public RunRequest_GetListResponse() {
        }
        
        public RunRequest_GetListResponse(RunRequest[] RunRequest_GetListResult) {
            this.RunRequest_GetListResult = RunRequest_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Schedule_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Schedule_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public BedrijfFulltimeSchedule Schedule_GetCurrentResult;
        
        public Schedule_GetCurrentResponse() {
        }
        
        public Schedule_GetCurrentResponse(BedrijfFulltimeSchedule Schedule_GetCurrentResult) {
            this.Schedule_GetCurrentResult = Schedule_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HourModel_GetHourCodesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class HourModel_GetHourCodesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public HourCode[] HourModel_GetHourCodesResult;
        
        public HourModel_GetHourCodesResponse() {
        }
        
        public HourModel_GetHourCodesResponse(HourCode[] HourModel_GetHourCodesResult) {
            this.HourModel_GetHourCodesResult = HourModel_GetHourCodesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HourModel2_GetHourCodesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class HourModel2_GetHourCodesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public HourCode[] HourModel2_GetHourCodesResult;
        
        public HourModel2_GetHourCodesResponse() {
        }
        
        public HourModel2_GetHourCodesResponse(HourCode[] HourModel2_GetHourCodesResult) {
            this.HourModel2_GetHourCodesResult = HourModel2_GetHourCodesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageModel_GetWageCodesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageModel_GetWageCodesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageCode[] WageModel_GetWageCodesResult;
        
        public WageModel_GetWageCodesResponse() {
        }
        
        public WageModel_GetWageCodesResponse(WageCode[] WageModel_GetWageCodesResult) {
            this.WageModel_GetWageCodesResult = WageModel_GetWageCodesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageModel2_GetWageCodesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageModel2_GetWageCodesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageCode[] WageModel2_GetWageCodesResult;
        
        public WageModel2_GetWageCodesResponse() {
        }
        
        public WageModel2_GetWageCodesResponse(WageCode[] WageModel2_GetWageCodesResult) {
            this.WageModel2_GetWageCodesResult = WageModel2_GetWageCodesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WorkCost_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WorkCost_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WorkCost[] WorkCost_GetListResult;
        
        public WorkCost_GetListResponse() {
        }
        
        public WorkCost_GetListResponse(WorkCost[] WorkCost_GetListResult) {
            this.WorkCost_GetListResult = WorkCost_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WorkCost_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WorkCost_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int WorkCost_InsertResult;
        
        public WorkCost_InsertResponse() {
        }
        
        public WorkCost_InsertResponse(int WorkCost_InsertResult) {
            this.WorkCost_InsertResult = WorkCost_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetAll", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class List_GetAllRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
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
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetAllResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class List_GetAllResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Company[] List_GetAllResult;
        
        public List_GetAllResponse() {
        }
        
        public List_GetAllResponse(Company[] List_GetAllResult) {
            this.List_GetAllResult = List_GetAllResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="List_GetByDebtorResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class List_GetByDebtorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Company[] List_GetByDebtorResult;
        
        public List_GetByDebtorResponse() {
        }
        
        public List_GetByDebtorResponse(Company[] List_GetByDebtorResult) {
            this.List_GetByDebtorResult = List_GetByDebtorResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ContactPerson_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class ContactPerson_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public ContactPerson ContactPerson_GetResult;
        
        public ContactPerson_GetResponse() {
        }
        
        public ContactPerson_GetResponse(ContactPerson ContactPerson_GetResult) {
            this.ContactPerson_GetResult = ContactPerson_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LabourAgreements_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class LabourAgreements_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public LabourAgreement[] LabourAgreements_GetResult;
        
        public LabourAgreements_GetResponse() {
        }
        
        public LabourAgreements_GetResponse(LabourAgreement[] LabourAgreements_GetResult) {
            this.LabourAgreements_GetResult = LabourAgreements_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LabourAgreements_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class LabourAgreements_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public LabourAgreement[] LabourAgreements_GetCurrentResult;
        
        public LabourAgreements_GetCurrentResponse() {
        }
        
        public LabourAgreements_GetCurrentResponse(LabourAgreement[] LabourAgreements_GetCurrentResult) {
            this.LabourAgreements_GetCurrentResult = LabourAgreements_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CompanyLeaveTypeGroups_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class CompanyLeaveTypeGroups_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public CompanyLeaveTypeGroup[] CompanyLeaveTypeGroups_GetResult;
        
        public CompanyLeaveTypeGroups_GetResponse() {
        }
        
        public CompanyLeaveTypeGroups_GetResponse(CompanyLeaveTypeGroup[] CompanyLeaveTypeGroups_GetResult) {
            this.CompanyLeaveTypeGroups_GetResult = CompanyLeaveTypeGroups_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PensionExport_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class PensionExport_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public PensionExport[] PensionExport_GetListResult;
        
        public PensionExport_GetListResponse() {
        }
        
        public PensionExport_GetListResponse(PensionExport[] PensionExport_GetListResult) {
            this.PensionExport_GetListResult = PensionExport_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PensionExport_GetXMLResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class PensionExport_GetXMLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string PensionExport_GetXMLResult;
        
        public PensionExport_GetXMLResponse() {
        }
        
        public PensionExport_GetXMLResponse(string PensionExport_GetXMLResult) {
            this.PensionExport_GetXMLResult = PensionExport_GetXMLResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DefaultEmployeeTemplates_GetByCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class DefaultEmployeeTemplates_GetByCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public DefaultEmployeeTemplate[] DefaultEmployeeTemplates_GetByCompanyResult;
        
        public DefaultEmployeeTemplates_GetByCompanyResponse() {
        }
        
        public DefaultEmployeeTemplates_GetByCompanyResponse(DefaultEmployeeTemplate[] DefaultEmployeeTemplates_GetByCompanyResult) {
            this.DefaultEmployeeTemplates_GetByCompanyResult = DefaultEmployeeTemplates_GetByCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Payslip[] SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResult;
        
        public SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse() {
        }
        
        public SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse(Payslip[] SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResult) {
            this.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResult = SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Payslip[] SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Result;
        
        public SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response() {
        }
        
        public SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response(Payslip[] SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Result) {
            this.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Result = SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Payslip SalaryDocuments_GetAllPayslipsPDFByRunCompanyResult;
        
        public SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse() {
        }
        
        public SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse(Payslip SalaryDocuments_GetAllPayslipsPDFByRunCompanyResult) {
            this.SalaryDocuments_GetAllPayslipsPDFByRunCompanyResult = SalaryDocuments_GetAllPayslipsPDFByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Payslip SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Result;
        
        public SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response() {
        }
        
        public SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response(Payslip SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Result) {
            this.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Result = SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Payslip SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResult;
        
        public SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse() {
        }
        
        public SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse(Payslip SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResult) {
            this.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResult = SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetSEPAResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetSEPAResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string SalaryDocuments_GetSEPAResult;
        
        public SalaryDocuments_GetSEPAResponse() {
        }
        
        public SalaryDocuments_GetSEPAResponse(string SalaryDocuments_GetSEPAResult) {
            this.SalaryDocuments_GetSEPAResult = SalaryDocuments_GetSEPAResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetSEPA_TaxResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_GetSEPA_TaxResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string SalaryDocuments_GetSEPA_TaxResult;
        
        public SalaryDocuments_GetSEPA_TaxResponse() {
        }
        
        public SalaryDocuments_GetSEPA_TaxResponse(string SalaryDocuments_GetSEPA_TaxResult) {
            this.SalaryDocuments_GetSEPA_TaxResult = SalaryDocuments_GetSEPA_TaxResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_AnualStatementResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_AnualStatementResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_AnualStatementResult;
        
        public SalaryDocuments_AnnualDocument_AnualStatementResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_AnualStatementResponse(SalaryDocument SalaryDocuments_AnnualDocument_AnualStatementResult) {
            this.SalaryDocuments_AnnualDocument_AnualStatementResult = SalaryDocuments_AnnualDocument_AnualStatementResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResult = SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResult;
        
        public SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse(SalaryDocument SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResult) {
            this.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResult = SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResult;
        
        public SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse(SalaryDocument SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResult) {
            this.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResult = SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_PaymentListCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_PaymentListCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_PaymentListCumulativeResult = SalaryDocuments_AnnualDocument_PaymentListCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResult = SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResult = SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResult = SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResult = SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResult = SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResult;
        
        public SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse(SalaryDocument SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResult) {
            this.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResult = SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PayrollRegisterResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_PayrollRegisterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterResult;
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterResponse(SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterResult) {
            this.SalaryDocuments_AnnualDocument_PayrollRegisterResult = SalaryDocuments_AnnualDocument_PayrollRegisterResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResult;
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse(SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResult) {
            this.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResult = SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_ReservationSaldosResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_ReservationSaldosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_ReservationSaldosResult;
        
        public SalaryDocuments_AnnualDocument_ReservationSaldosResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_ReservationSaldosResponse(SalaryDocument SalaryDocuments_AnnualDocument_ReservationSaldosResult) {
            this.SalaryDocuments_AnnualDocument_ReservationSaldosResult = SalaryDocuments_AnnualDocument_ReservationSaldosResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_LeaveSaldosResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryDocuments_AnnualDocument_LeaveSaldosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryDocument SalaryDocuments_AnnualDocument_LeaveSaldosResult;
        
        public SalaryDocuments_AnnualDocument_LeaveSaldosResponse() {
        }
        
        public SalaryDocuments_AnnualDocument_LeaveSaldosResponse(SalaryDocument SalaryDocuments_AnnualDocument_LeaveSaldosResult) {
            this.SalaryDocuments_AnnualDocument_LeaveSaldosResult = SalaryDocuments_AnnualDocument_LeaveSaldosResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageComponent[] WageComponentFixed_GetResult;
        
        public WageComponentFixed_GetResponse() {
        }
        
        public WageComponentFixed_GetResponse(WageComponent[] WageComponentFixed_GetResult) {
            this.WageComponentFixed_GetResult = WageComponentFixed_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageComponent[] WageComponentFixed_GetCurrentResult;
        
        public WageComponentFixed_GetCurrentResponse() {
        }
        
        public WageComponentFixed_GetCurrentResponse(WageComponent[] WageComponentFixed_GetCurrentResult) {
            this.WageComponentFixed_GetCurrentResult = WageComponentFixed_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int WageComponentFixed_InsertResult;
        
        public WageComponentFixed_InsertResponse() {
        }
        
        public WageComponentFixed_InsertResponse(int WageComponentFixed_InsertResult) {
            this.WageComponentFixed_InsertResult = WageComponentFixed_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_InsertCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_InsertCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int WageComponentFixed_InsertCurrentResult;
        
        public WageComponentFixed_InsertCurrentResponse() {
        }
        
        public WageComponentFixed_InsertCurrentResponse(int WageComponentFixed_InsertCurrentResult) {
            this.WageComponentFixed_InsertCurrentResult = WageComponentFixed_InsertCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_StopResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_StopResponse {
        
        public WageComponentFixed_StopResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentFixed_Insert_BatchResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentFixed_Insert_BatchResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int[] WageComponentFixed_Insert_BatchResult;
        
        public WageComponentFixed_Insert_BatchResponse() {
        }
        
        public WageComponentFixed_Insert_BatchResponse(int[] WageComponentFixed_Insert_BatchResult) {
            this.WageComponentFixed_Insert_BatchResult = WageComponentFixed_Insert_BatchResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_ClearResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_ClearResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int[] WageComponentVar_ClearResult;
        
        public WageComponentVar_ClearResponse() {
        }
        
        public WageComponentVar_ClearResponse(int[] WageComponentVar_ClearResult) {
            this.WageComponentVar_ClearResult = WageComponentVar_ClearResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_ClearCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_ClearCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int[] WageComponentVar_ClearCurrentResult;
        
        public WageComponentVar_ClearCurrentResponse() {
        }
        
        public WageComponentVar_ClearCurrentResponse(int[] WageComponentVar_ClearCurrentResult) {
            this.WageComponentVar_ClearCurrentResult = WageComponentVar_ClearCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageComponent[] WageComponentVar_GetResult;
        
        public WageComponentVar_GetResponse() {
        }
        
        public WageComponentVar_GetResponse(WageComponent[] WageComponentVar_GetResult) {
            this.WageComponentVar_GetResult = WageComponentVar_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageComponent[] WageComponentVar_GetCurrentResult;
        
        public WageComponentVar_GetCurrentResponse() {
        }
        
        public WageComponentVar_GetCurrentResponse(WageComponent[] WageComponentVar_GetCurrentResult) {
            this.WageComponentVar_GetCurrentResult = WageComponentVar_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_InsertCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_InsertCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int WageComponentVar_InsertCurrentResult;
        
        public WageComponentVar_InsertCurrentResponse() {
        }
        
        public WageComponentVar_InsertCurrentResponse(int WageComponentVar_InsertCurrentResult) {
            this.WageComponentVar_InsertCurrentResult = WageComponentVar_InsertCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int WageComponentVar_InsertResult;
        
        public WageComponentVar_InsertResponse() {
        }
        
        public WageComponentVar_InsertResponse(int WageComponentVar_InsertResult) {
            this.WageComponentVar_InsertResult = WageComponentVar_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageComponentVar_Insert_BatchResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageComponentVar_Insert_BatchResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int[] WageComponentVar_Insert_BatchResult;
        
        public WageComponentVar_Insert_BatchResponse() {
        }
        
        public WageComponentVar_Insert_BatchResponse(int[] WageComponentVar_Insert_BatchResult) {
            this.WageComponentVar_Insert_BatchResult = WageComponentVar_Insert_BatchResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageTax_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageTax_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public WageTax[] WageTax_GetListResult;
        
        public WageTax_GetListResponse() {
        }
        
        public WageTax_GetListResponse(WageTax[] WageTax_GetListResult) {
            this.WageTax_GetListResult = WageTax_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageTax_GetXMLResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageTax_GetXMLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string WageTax_GetXMLResult;
        
        public WageTax_GetXMLResponse() {
        }
        
        public WageTax_GetXMLResponse(string WageTax_GetXMLResult) {
            this.WageTax_GetXMLResult = WageTax_GetXMLResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WageTax_SetSentExternalResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class WageTax_SetSentExternalResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public bool WageTax_SetSentExternalResult;
        
        public WageTax_SetSentExternalResponse() {
        }
        
        public WageTax_SetSentExternalResponse(bool WageTax_SetSentExternalResult) {
            this.WageTax_SetSentExternalResult = WageTax_SetSentExternalResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Company_GetCurrentPeriodResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Company_GetCurrentPeriodResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Company_GetCurrentPeriodResult;
        
        public Company_GetCurrentPeriodResponse() {
        }
        
        public Company_GetCurrentPeriodResponse(string Company_GetCurrentPeriodResult) {
            this.Company_GetCurrentPeriodResult = Company_GetCurrentPeriodResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Company_GetCurrentByEmployeeIdResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Company_GetCurrentByEmployeeIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public Company Company_GetCurrentByEmployeeIdResult;
        
        public Company_GetCurrentByEmployeeIdResponse() {
        }
        
        public Company_GetCurrentByEmployeeIdResponse(Company Company_GetCurrentByEmployeeIdResult) {
            this.Company_GetCurrentByEmployeeIdResult = Company_GetCurrentByEmployeeIdResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Company_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Company_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int Company_InsertResult;
        
        public Company_InsertResponse() {
        }
        
        public Company_InsertResponse(int Company_InsertResult) {
            this.Company_InsertResult = Company_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BankAccount_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class BankAccount_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public BankAccount BankAccount_GetCurrentResult;
        
        public BankAccount_GetCurrentResponse() {
        }
        
        public BankAccount_GetCurrentResponse(BankAccount BankAccount_GetCurrentResult) {
            this.BankAccount_GetCurrentResult = BankAccount_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BankAccount_UpdateResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class BankAccount_UpdateResponse {
        
        public BankAccount_UpdateResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BankAccount_InsertResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class BankAccount_InsertResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public int BankAccount_InsertResult;
        
        public BankAccount_InsertResponse() {
        }
        
        public BankAccount_InsertResponse(int BankAccount_InsertResult) {
            this.BankAccount_InsertResult = BankAccount_InsertResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileExplorer_UploadFileResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class FileExplorer_UploadFileResponse {
        
        public FileExplorer_UploadFileResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Reports_GetPayslipByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Reports_GetPayslipByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Reports_GetPayslipByRunCompanyResult;
        
        public Reports_GetPayslipByRunCompanyResponse() {
        }
        
        public Reports_GetPayslipByRunCompanyResponse(string Reports_GetPayslipByRunCompanyResult) {
            this.Reports_GetPayslipByRunCompanyResult = Reports_GetPayslipByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Reports_GetPayslipByRunCompany_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Reports_GetPayslipByRunCompany_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Reports_GetPayslipByRunCompany_v2Result;
        
        public Reports_GetPayslipByRunCompany_v2Response() {
        }
        
        public Reports_GetPayslipByRunCompany_v2Response(string Reports_GetPayslipByRunCompany_v2Result) {
            this.Reports_GetPayslipByRunCompany_v2Result = Reports_GetPayslipByRunCompany_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Reports_GetWageCodesByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Reports_GetWageCodesByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Reports_GetWageCodesByRunCompanyResult;
        
        public Reports_GetWageCodesByRunCompanyResponse() {
        }
        
        public Reports_GetWageCodesByRunCompanyResponse(string Reports_GetWageCodesByRunCompanyResult) {
            this.Reports_GetWageCodesByRunCompanyResult = Reports_GetWageCodesByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Reports_GetWageCodesByRunCompany_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Reports_GetWageCodesByRunCompany_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Reports_GetWageCodesByRunCompany_v2Result;
        
        public Reports_GetWageCodesByRunCompany_v2Response() {
        }
        
        public Reports_GetWageCodesByRunCompany_v2Response(string Reports_GetWageCodesByRunCompany_v2Result) {
            this.Reports_GetWageCodesByRunCompany_v2Result = Reports_GetWageCodesByRunCompany_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Reports_GetWageCodesByYearResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Reports_GetWageCodesByYearResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Reports_GetWageCodesByYearResult;
        
        public Reports_GetWageCodesByYearResponse() {
        }
        
        public Reports_GetWageCodesByYearResponse(string Reports_GetWageCodesByYearResult) {
            this.Reports_GetWageCodesByYearResult = Reports_GetWageCodesByYearResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Reports_GetJournalsReportByCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Reports_GetJournalsReportByCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Reports_GetJournalsReportByCompanyResult;
        
        public Reports_GetJournalsReportByCompanyResponse() {
        }
        
        public Reports_GetJournalsReportByCompanyResponse(string Reports_GetJournalsReportByCompanyResult) {
            this.Reports_GetJournalsReportByCompanyResult = Reports_GetJournalsReportByCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunCompanyResult;
        
        public Journals_GetByRunCompanyResponse() {
        }
        
        public Journals_GetByRunCompanyResponse(string Journals_GetByRunCompanyResult) {
            this.Journals_GetByRunCompanyResult = Journals_GetByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunCompany_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunCompany_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunCompany_v2Result;
        
        public Journals_GetByRunCompany_v2Response() {
        }
        
        public Journals_GetByRunCompany_v2Response(string Journals_GetByRunCompany_v2Result) {
            this.Journals_GetByRunCompany_v2Result = Journals_GetByRunCompany_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunEmployeeResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunEmployeeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunEmployeeResult;
        
        public Journals_GetByRunEmployeeResponse() {
        }
        
        public Journals_GetByRunEmployeeResponse(string Journals_GetByRunEmployeeResult) {
            this.Journals_GetByRunEmployeeResult = Journals_GetByRunEmployeeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunEmployee_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunEmployee_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunEmployee_v2Result;
        
        public Journals_GetByRunEmployee_v2Response() {
        }
        
        public Journals_GetByRunEmployee_v2Response(string Journals_GetByRunEmployee_v2Result) {
            this.Journals_GetByRunEmployee_v2Result = Journals_GetByRunEmployee_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunCostCenterResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunCostCenterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunCostCenterResult;
        
        public Journals_GetByRunCostCenterResponse() {
        }
        
        public Journals_GetByRunCostCenterResponse(string Journals_GetByRunCostCenterResult) {
            this.Journals_GetByRunCostCenterResult = Journals_GetByRunCostCenterResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunCostCenter_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunCostCenter_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunCostCenter_v2Result;
        
        public Journals_GetByRunCostCenter_v2Response() {
        }
        
        public Journals_GetByRunCostCenter_v2Response(string Journals_GetByRunCostCenter_v2Result) {
            this.Journals_GetByRunCostCenter_v2Result = Journals_GetByRunCostCenter_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunCostCenterCostUnitResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunCostCenterCostUnitResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunCostCenterCostUnitResult;
        
        public Journals_GetByRunCostCenterCostUnitResponse() {
        }
        
        public Journals_GetByRunCostCenterCostUnitResponse(string Journals_GetByRunCostCenterCostUnitResult) {
            this.Journals_GetByRunCostCenterCostUnitResult = Journals_GetByRunCostCenterCostUnitResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunDepartmentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunDepartmentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunDepartmentResult;
        
        public Journals_GetByRunDepartmentResponse() {
        }
        
        public Journals_GetByRunDepartmentResponse(string Journals_GetByRunDepartmentResult) {
            this.Journals_GetByRunDepartmentResult = Journals_GetByRunDepartmentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunDepartment_v2Response", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunDepartment_v2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunDepartment_v2Result;
        
        public Journals_GetByRunDepartment_v2Response() {
        }
        
        public Journals_GetByRunDepartment_v2Response(string Journals_GetByRunDepartment_v2Result) {
            this.Journals_GetByRunDepartment_v2Result = Journals_GetByRunDepartment_v2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Journals_GetByRunCostCenterCostUnitPerYearResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Journals_GetByRunCostCenterCostUnitPerYearResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public string Journals_GetByRunCostCenterCostUnitPerYearResult;
        
        public Journals_GetByRunCostCenterCostUnitPerYearResponse() {
        }
        
        public Journals_GetByRunCostCenterCostUnitPerYearResponse(string Journals_GetByRunCostCenterCostUnitPerYearResult) {
            this.Journals_GetByRunCostCenterCostUnitPerYearResult = Journals_GetByRunCostCenterCostUnitPerYearResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Run_GetListResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Run_GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public RunInfo[] Run_GetListResult;
        
        public Run_GetListResponse() {
        }
        
        public Run_GetListResponse(RunInfo[] Run_GetListResult) {
            this.Run_GetListResult = Run_GetListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Run_GetEmployeesByRunCompanyResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class Run_GetEmployeesByRunCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public EmployeeIdNumber[] Run_GetEmployeesByRunCompanyResult;
        
        public Run_GetEmployeesByRunCompanyResponse() {
        }
        
        public Run_GetEmployeesByRunCompanyResponse(EmployeeIdNumber[] Run_GetEmployeesByRunCompanyResult) {
            this.Run_GetEmployeesByRunCompanyResult = Run_GetEmployeesByRunCompanyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SVW_GetCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SVW_GetCurrentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SVW SVW_GetCurrentResult;
        
        public SVW_GetCurrentResponse() {
        }
        
        public SVW_GetCurrentResponse(SVW SVW_GetCurrentResult) {
            this.SVW_GetCurrentResult = SVW_GetCurrentResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SVW_UpdateCurrentResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SVW_UpdateCurrentResponse {
        
        public SVW_UpdateCurrentResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryTable_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryTable_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryTable SalaryTable_GetResult;
        
        public SalaryTable_GetResponse() {
        }
        
        public SalaryTable_GetResponse(SalaryTable SalaryTable_GetResult) {
            this.SalaryTable_GetResult = SalaryTable_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryTable2_GetResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryTable2_GetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryTableV2 SalaryTable2_GetResult;
        
        public SalaryTable2_GetResponse() {
        }
        
        public SalaryTable2_GetResponse(SalaryTableV2 SalaryTable2_GetResult) {
            this.SalaryTable2_GetResult = SalaryTable2_GetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryTable_GetScalesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryTable_GetScalesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryTableScale[] SalaryTable_GetScalesResult;
        
        public SalaryTable_GetScalesResponse() {
        }
        
        public SalaryTable_GetScalesResponse(SalaryTableScale[] SalaryTable_GetScalesResult) {
            this.SalaryTable_GetScalesResult = SalaryTable_GetScalesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryTable2_GetScalesResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryTable2_GetScalesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryTableScaleV2[] SalaryTable2_GetScalesResult;
        
        public SalaryTable2_GetScalesResponse() {
        }
        
        public SalaryTable2_GetScalesResponse(SalaryTableScaleV2[] SalaryTable2_GetScalesResult) {
            this.SalaryTable2_GetScalesResult = SalaryTable2_GetScalesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryTable_GetStepsResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryTable_GetStepsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryTableStep[] SalaryTable_GetStepsResult;
        
        public SalaryTable_GetStepsResponse() {
        }
        
        public SalaryTable_GetStepsResponse(SalaryTableStep[] SalaryTable_GetStepsResult) {
            this.SalaryTable_GetStepsResult = SalaryTable_GetStepsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalaryTable2_GetStepsResponse", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
    public partial class SalaryTable2_GetStepsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
        public SalaryTableStepV2[] SalaryTable2_GetStepsResult;
        
        public SalaryTable2_GetStepsResponse() {
        }
        
        public SalaryTable2_GetStepsResponse(SalaryTableStepV2[] SalaryTable2_GetStepsResult) {
            this.SalaryTable2_GetStepsResult = SalaryTable2_GetStepsResult;
        }
    }
}
