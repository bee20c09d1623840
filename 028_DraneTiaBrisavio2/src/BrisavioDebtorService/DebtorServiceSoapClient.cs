namespace DraneTia.Brisavio2.BrisavioDebtorService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DebtorServiceSoapClient : System.ServiceModel.ClientBase<DebtorServiceSoap>, DebtorServiceSoap {
        
        public DebtorServiceSoapClient() {
        }
        
        public DebtorServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DebtorServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DebtorServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DebtorServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Environment_GetResponse DebtorServiceSoap.Environment_Get(Environment_GetRequest request) {
            return base.Channel.Environment_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Environment Environment_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeader AuthHeader) {
            Environment_GetRequest inValue = new Environment_GetRequest();
            inValue.AuthHeader = AuthHeader;
            Environment_GetResponse retVal = ((DebtorServiceSoap)(this)).Environment_Get(inValue);
            return retVal.Environment_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Environment_GetResponse> DebtorServiceSoap.Environment_GetAsync(Environment_GetRequest request) {
            return base.Channel.Environment_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Environment_GetResponse> Environment_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeader AuthHeader) {
            Environment_GetRequest inValue = new Environment_GetRequest();
            inValue.AuthHeader = AuthHeader;
            return ((DebtorServiceSoap)(this)).Environment_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LabourAgreementSettings_GetListResponse DebtorServiceSoap.LabourAgreementSettings_GetList(LabourAgreementSettings_GetListRequest request) {
            return base.Channel.LabourAgreementSettings_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.LabourAgreementSettings[] LabourAgreementSettings_GetList(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int Period, int Year) {
            LabourAgreementSettings_GetListRequest inValue = new LabourAgreementSettings_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.Period = Period;
            inValue.Year = Year;
            LabourAgreementSettings_GetListResponse retVal = ((DebtorServiceSoap)(this)).LabourAgreementSettings_GetList(inValue);
            return retVal.LabourAgreementSettings_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LabourAgreementSettings_GetListResponse> DebtorServiceSoap.LabourAgreementSettings_GetListAsync(LabourAgreementSettings_GetListRequest request) {
            return base.Channel.LabourAgreementSettings_GetListAsync(request);
        }
        
        public System.Threading.Tasks.Task<LabourAgreementSettings_GetListResponse> LabourAgreementSettings_GetListAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int Period, int Year) {
            LabourAgreementSettings_GetListRequest inValue = new LabourAgreementSettings_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.Period = Period;
            inValue.Year = Year;
            return ((DebtorServiceSoap)(this)).LabourAgreementSettings_GetListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Manager_GetListResponse DebtorServiceSoap.Manager_GetList(Manager_GetListRequest request) {
            return base.Channel.Manager_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Staff[] Manager_GetList(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Manager_GetListRequest inValue = new Manager_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Manager_GetListResponse retVal = ((DebtorServiceSoap)(this)).Manager_GetList(inValue);
            return retVal.Manager_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Manager_GetListResponse> DebtorServiceSoap.Manager_GetListAsync(Manager_GetListRequest request) {
            return base.Channel.Manager_GetListAsync(request);
        }
        
        public System.Threading.Tasks.Task<Manager_GetListResponse> Manager_GetListAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Manager_GetListRequest inValue = new Manager_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Manager_GetListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AbsenceXML_GetResponse DebtorServiceSoap.AbsenceXML_Get(AbsenceXML_GetRequest request) {
            return base.Channel.AbsenceXML_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.AbsenceVerzuim[] AbsenceXML_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, System.DateTime from, System.DateTime to) {
            AbsenceXML_GetRequest inValue = new AbsenceXML_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.from = from;
            inValue.to = to;
            AbsenceXML_GetResponse retVal = ((DebtorServiceSoap)(this)).AbsenceXML_Get(inValue);
            return retVal.AbsenceXML_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AbsenceXML_GetResponse> DebtorServiceSoap.AbsenceXML_GetAsync(AbsenceXML_GetRequest request) {
            return base.Channel.AbsenceXML_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<AbsenceXML_GetResponse> AbsenceXML_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, System.DateTime from, System.DateTime to) {
            AbsenceXML_GetRequest inValue = new AbsenceXML_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.from = from;
            inValue.to = to;
            return ((DebtorServiceSoap)(this)).AbsenceXML_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Address_GetResponse DebtorServiceSoap.Address_Get(Address_GetRequest request) {
            return base.Channel.Address_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Address Address_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Address_GetRequest inValue = new Address_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Address_GetResponse retVal = ((DebtorServiceSoap)(this)).Address_Get(inValue);
            return retVal.Address_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Address_GetResponse> DebtorServiceSoap.Address_GetAsync(Address_GetRequest request) {
            return base.Channel.Address_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Address_GetResponse> Address_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Address_GetRequest inValue = new Address_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Address_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BankAccount_GetResponse DebtorServiceSoap.BankAccount_Get(BankAccount_GetRequest request) {
            return base.Channel.BankAccount_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.BankAccount BankAccount_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            BankAccount_GetRequest inValue = new BankAccount_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            BankAccount_GetResponse retVal = ((DebtorServiceSoap)(this)).BankAccount_Get(inValue);
            return retVal.BankAccount_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BankAccount_GetResponse> DebtorServiceSoap.BankAccount_GetAsync(BankAccount_GetRequest request) {
            return base.Channel.BankAccount_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<BankAccount_GetResponse> BankAccount_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            BankAccount_GetRequest inValue = new BankAccount_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).BankAccount_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Department_GetListResponse DebtorServiceSoap.Department_GetList(Department_GetListRequest request) {
            return base.Channel.Department_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Department[] Department_GetList(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Department_GetListRequest inValue = new Department_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Department_GetListResponse retVal = ((DebtorServiceSoap)(this)).Department_GetList(inValue);
            return retVal.Department_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Department_GetListResponse> DebtorServiceSoap.Department_GetListAsync(Department_GetListRequest request) {
            return base.Channel.Department_GetListAsync(request);
        }
        
        public System.Threading.Tasks.Task<Department_GetListResponse> Department_GetListAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Department_GetListRequest inValue = new Department_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Department_GetListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Department_InsertResponse DebtorServiceSoap.Department_Insert(Department_InsertRequest request) {
            return base.Channel.Department_Insert(request);
        }
        
        public int Department_Insert(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Department department) {
            Department_InsertRequest inValue = new Department_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.department = department;
            Department_InsertResponse retVal = ((DebtorServiceSoap)(this)).Department_Insert(inValue);
            return retVal.Department_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Department_InsertResponse> DebtorServiceSoap.Department_InsertAsync(Department_InsertRequest request) {
            return base.Channel.Department_InsertAsync(request);
        }
        
        public System.Threading.Tasks.Task<Department_InsertResponse> Department_InsertAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Department department) {
            Department_InsertRequest inValue = new Department_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.department = department;
            return ((DebtorServiceSoap)(this)).Department_InsertAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Department_UpdateResponse DebtorServiceSoap.Department_Update(Department_UpdateRequest request) {
            return base.Channel.Department_Update(request);
        }
        
        public void Department_Update(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Department department) {
            Department_UpdateRequest inValue = new Department_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.department = department;
            ((DebtorServiceSoap)(this)).Department_Update(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Department_UpdateResponse> DebtorServiceSoap.Department_UpdateAsync(Department_UpdateRequest request) {
            return base.Channel.Department_UpdateAsync(request);
        }
        
        public System.Threading.Tasks.Task<Department_UpdateResponse> Department_UpdateAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Department department) {
            Department_UpdateRequest inValue = new Department_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.department = department;
            return ((DebtorServiceSoap)(this)).Department_UpdateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Department_DeleteResponse DebtorServiceSoap.Department_Delete(Department_DeleteRequest request) {
            return base.Channel.Department_Delete(request);
        }
        
        public void Department_Delete(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int id) {
            Department_DeleteRequest inValue = new Department_DeleteRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.id = id;
            ((DebtorServiceSoap)(this)).Department_Delete(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Department_DeleteResponse> DebtorServiceSoap.Department_DeleteAsync(Department_DeleteRequest request) {
            return base.Channel.Department_DeleteAsync(request);
        }
        
        public System.Threading.Tasks.Task<Department_DeleteResponse> Department_DeleteAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int id) {
            Department_DeleteRequest inValue = new Department_DeleteRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.id = id;
            return ((DebtorServiceSoap)(this)).Department_DeleteAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Function_GetListResponse DebtorServiceSoap.Function_GetList(Function_GetListRequest request) {
            return base.Channel.Function_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Function[] Function_GetList(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Function_GetListRequest inValue = new Function_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Function_GetListResponse retVal = ((DebtorServiceSoap)(this)).Function_GetList(inValue);
            return retVal.Function_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Function_GetListResponse> DebtorServiceSoap.Function_GetListAsync(Function_GetListRequest request) {
            return base.Channel.Function_GetListAsync(request);
        }
        
        public System.Threading.Tasks.Task<Function_GetListResponse> Function_GetListAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Function_GetListRequest inValue = new Function_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Function_GetListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Function_InsertResponse DebtorServiceSoap.Function_Insert(Function_InsertRequest request) {
            return base.Channel.Function_Insert(request);
        }
        
        public int Function_Insert(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Function function) {
            Function_InsertRequest inValue = new Function_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.function = function;
            Function_InsertResponse retVal = ((DebtorServiceSoap)(this)).Function_Insert(inValue);
            return retVal.Function_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Function_InsertResponse> DebtorServiceSoap.Function_InsertAsync(Function_InsertRequest request) {
            return base.Channel.Function_InsertAsync(request);
        }
        
        public System.Threading.Tasks.Task<Function_InsertResponse> Function_InsertAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Function function) {
            Function_InsertRequest inValue = new Function_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.function = function;
            return ((DebtorServiceSoap)(this)).Function_InsertAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Function_UpdateResponse DebtorServiceSoap.Function_Update(Function_UpdateRequest request) {
            return base.Channel.Function_Update(request);
        }
        
        public void Function_Update(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Function function) {
            Function_UpdateRequest inValue = new Function_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.function = function;
            ((DebtorServiceSoap)(this)).Function_Update(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Function_UpdateResponse> DebtorServiceSoap.Function_UpdateAsync(Function_UpdateRequest request) {
            return base.Channel.Function_UpdateAsync(request);
        }
        
        public System.Threading.Tasks.Task<Function_UpdateResponse> Function_UpdateAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Function function) {
            Function_UpdateRequest inValue = new Function_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.function = function;
            return ((DebtorServiceSoap)(this)).Function_UpdateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Function_DeleteResponse DebtorServiceSoap.Function_Delete(Function_DeleteRequest request) {
            return base.Channel.Function_Delete(request);
        }
        
        public void Function_Delete(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int id) {
            Function_DeleteRequest inValue = new Function_DeleteRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.id = id;
            ((DebtorServiceSoap)(this)).Function_Delete(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Function_DeleteResponse> DebtorServiceSoap.Function_DeleteAsync(Function_DeleteRequest request) {
            return base.Channel.Function_DeleteAsync(request);
        }
        
        public System.Threading.Tasks.Task<Function_DeleteResponse> Function_DeleteAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int id) {
            Function_DeleteRequest inValue = new Function_DeleteRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.id = id;
            return ((DebtorServiceSoap)(this)).Function_DeleteAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Tags_GetResponse DebtorServiceSoap.Tags_Get(Tags_GetRequest request) {
            return base.Channel.Tags_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.DebtorTag[] Tags_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Tags_GetRequest inValue = new Tags_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Tags_GetResponse retVal = ((DebtorServiceSoap)(this)).Tags_Get(inValue);
            return retVal.Tags_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Tags_GetResponse> DebtorServiceSoap.Tags_GetAsync(Tags_GetRequest request) {
            return base.Channel.Tags_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Tags_GetResponse> Tags_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Tags_GetRequest inValue = new Tags_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Tags_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContactPerson_GetResponse DebtorServiceSoap.ContactPerson_Get(ContactPerson_GetRequest request) {
            return base.Channel.ContactPerson_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.DebtorContactPerson ContactPerson_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            ContactPerson_GetRequest inValue = new ContactPerson_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            ContactPerson_GetResponse retVal = ((DebtorServiceSoap)(this)).ContactPerson_Get(inValue);
            return retVal.ContactPerson_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContactPerson_GetResponse> DebtorServiceSoap.ContactPerson_GetAsync(ContactPerson_GetRequest request) {
            return base.Channel.ContactPerson_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContactPerson_GetResponse> ContactPerson_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            ContactPerson_GetRequest inValue = new ContactPerson_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).ContactPerson_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AccountantContact_GetListResponse DebtorServiceSoap.AccountantContact_GetList(AccountantContact_GetListRequest request) {
            return base.Channel.AccountantContact_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.DebtorContactPerson[] AccountantContact_GetList(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            AccountantContact_GetListRequest inValue = new AccountantContact_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            AccountantContact_GetListResponse retVal = ((DebtorServiceSoap)(this)).AccountantContact_GetList(inValue);
            return retVal.AccountantContact_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AccountantContact_GetListResponse> DebtorServiceSoap.AccountantContact_GetListAsync(AccountantContact_GetListRequest request) {
            return base.Channel.AccountantContact_GetListAsync(request);
        }
        
        public System.Threading.Tasks.Task<AccountantContact_GetListResponse> AccountantContact_GetListAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            AccountantContact_GetListRequest inValue = new AccountantContact_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).AccountantContact_GetListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceLevel_GetResponse DebtorServiceSoap.ServiceLevel_Get(ServiceLevel_GetRequest request) {
            return base.Channel.ServiceLevel_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.DebtorServicelevel ServiceLevel_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            ServiceLevel_GetRequest inValue = new ServiceLevel_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            ServiceLevel_GetResponse retVal = ((DebtorServiceSoap)(this)).ServiceLevel_Get(inValue);
            return retVal.ServiceLevel_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceLevel_GetResponse> DebtorServiceSoap.ServiceLevel_GetAsync(ServiceLevel_GetRequest request) {
            return base.Channel.ServiceLevel_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceLevel_GetResponse> ServiceLevel_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            ServiceLevel_GetRequest inValue = new ServiceLevel_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).ServiceLevel_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Debtor_GetResponse DebtorServiceSoap.Debtor_Get(Debtor_GetRequest request) {
            return base.Channel.Debtor_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor_Get(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Debtor_GetRequest inValue = new Debtor_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Debtor_GetResponse retVal = ((DebtorServiceSoap)(this)).Debtor_Get(inValue);
            return retVal.Debtor_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Debtor_GetResponse> DebtorServiceSoap.Debtor_GetAsync(Debtor_GetRequest request) {
            return base.Channel.Debtor_GetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Debtor_GetResponse> Debtor_GetAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Debtor_GetRequest inValue = new Debtor_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Debtor_GetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Debtor_InsertResponse DebtorServiceSoap.Debtor_Insert(Debtor_InsertRequest request) {
            return base.Channel.Debtor_Insert(request);
        }
        
        public int Debtor_Insert(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor) {
            Debtor_InsertRequest inValue = new Debtor_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.Debtor = Debtor;
            Debtor_InsertResponse retVal = ((DebtorServiceSoap)(this)).Debtor_Insert(inValue);
            return retVal.Debtor_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Debtor_InsertResponse> DebtorServiceSoap.Debtor_InsertAsync(Debtor_InsertRequest request) {
            return base.Channel.Debtor_InsertAsync(request);
        }
        
        public System.Threading.Tasks.Task<Debtor_InsertResponse> Debtor_InsertAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor) {
            Debtor_InsertRequest inValue = new Debtor_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.Debtor = Debtor;
            return ((DebtorServiceSoap)(this)).Debtor_InsertAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Debtor_UpdateResponse DebtorServiceSoap.Debtor_Update(Debtor_UpdateRequest request) {
            return base.Channel.Debtor_Update(request);
        }
        
        public void Debtor_Update(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor) {
            Debtor_UpdateRequest inValue = new Debtor_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.Debtor = Debtor;
            ((DebtorServiceSoap)(this)).Debtor_Update(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Debtor_UpdateResponse> DebtorServiceSoap.Debtor_UpdateAsync(Debtor_UpdateRequest request) {
            return base.Channel.Debtor_UpdateAsync(request);
        }
        
        public System.Threading.Tasks.Task<Debtor_UpdateResponse> Debtor_UpdateAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor) {
            Debtor_UpdateRequest inValue = new Debtor_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.Debtor = Debtor;
            return ((DebtorServiceSoap)(this)).Debtor_UpdateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Debtor_IsOwnerResponse DebtorServiceSoap.Debtor_IsOwner(Debtor_IsOwnerRequest request) {
            return base.Channel.Debtor_IsOwner(request);
        }
        
        public bool Debtor_IsOwner(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain) {
            Debtor_IsOwnerRequest inValue = new Debtor_IsOwnerRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            Debtor_IsOwnerResponse retVal = ((DebtorServiceSoap)(this)).Debtor_IsOwner(inValue);
            return retVal.Debtor_IsOwnerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Debtor_IsOwnerResponse> DebtorServiceSoap.Debtor_IsOwnerAsync(Debtor_IsOwnerRequest request) {
            return base.Channel.Debtor_IsOwnerAsync(request);
        }
        
        public System.Threading.Tasks.Task<Debtor_IsOwnerResponse> Debtor_IsOwnerAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain) {
            Debtor_IsOwnerRequest inValue = new Debtor_IsOwnerRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            return ((DebtorServiceSoap)(this)).Debtor_IsOwnerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        List_GetAllResponse DebtorServiceSoap.List_GetAll(List_GetAllRequest request) {
            return base.Channel.List_GetAll(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Debtor[] List_GetAll(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain) {
            List_GetAllRequest inValue = new List_GetAllRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            List_GetAllResponse retVal = ((DebtorServiceSoap)(this)).List_GetAll(inValue);
            return retVal.List_GetAllResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<List_GetAllResponse> DebtorServiceSoap.List_GetAllAsync(List_GetAllRequest request) {
            return base.Channel.List_GetAllAsync(request);
        }
        
        public System.Threading.Tasks.Task<List_GetAllResponse> List_GetAllAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain) {
            List_GetAllRequest inValue = new List_GetAllRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            return ((DebtorServiceSoap)(this)).List_GetAllAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        List_GetByNumberResponse DebtorServiceSoap.List_GetByNumber(List_GetByNumberRequest request) {
            return base.Channel.List_GetByNumber(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Debtor[] List_GetByNumber(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, string Number) {
            List_GetByNumberRequest inValue = new List_GetByNumberRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.Number = Number;
            List_GetByNumberResponse retVal = ((DebtorServiceSoap)(this)).List_GetByNumber(inValue);
            return retVal.List_GetByNumberResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<List_GetByNumberResponse> DebtorServiceSoap.List_GetByNumberAsync(List_GetByNumberRequest request) {
            return base.Channel.List_GetByNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<List_GetByNumberResponse> List_GetByNumberAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, string Number) {
            List_GetByNumberRequest inValue = new List_GetByNumberRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.Number = Number;
            return ((DebtorServiceSoap)(this)).List_GetByNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Title_GetListResponse DebtorServiceSoap.Title_GetList(Title_GetListRequest request) {
            return base.Channel.Title_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioDebtorService.Title[] Title_GetList(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Title_GetListRequest inValue = new Title_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            Title_GetListResponse retVal = ((DebtorServiceSoap)(this)).Title_GetList(inValue);
            return retVal.Title_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Title_GetListResponse> DebtorServiceSoap.Title_GetListAsync(Title_GetListRequest request) {
            return base.Channel.Title_GetListAsync(request);
        }
        
        public System.Threading.Tasks.Task<Title_GetListResponse> Title_GetListAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            Title_GetListRequest inValue = new Title_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            return ((DebtorServiceSoap)(this)).Title_GetListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Title_InsertResponse DebtorServiceSoap.Title_Insert(Title_InsertRequest request) {
            return base.Channel.Title_Insert(request);
        }
        
        public void Title_Insert(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Title title) {
            Title_InsertRequest inValue = new Title_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.title = title;
            ((DebtorServiceSoap)(this)).Title_Insert(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Title_InsertResponse> DebtorServiceSoap.Title_InsertAsync(Title_InsertRequest request) {
            return base.Channel.Title_InsertAsync(request);
        }
        
        public System.Threading.Tasks.Task<Title_InsertResponse> Title_InsertAsync(DraneTia.Brisavio2.BrisavioDebtorService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Title title) {
            Title_InsertRequest inValue = new Title_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.title = title;
            return ((DebtorServiceSoap)(this)).Title_InsertAsync(inValue);
        }
    }
}
