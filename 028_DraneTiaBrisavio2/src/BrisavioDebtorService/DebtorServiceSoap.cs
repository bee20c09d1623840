namespace DraneTia.Brisavio2.BrisavioDebtorService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
    public enum BankAccountType {
        
        None,
        
        Bankrekening1,
        
        Spaarloon,
        
        Bankrekening2,
        
        Bankrekening3,
        
        Bankrekening4,
        
        Bankrekening5,
        
        Standaard,
        
        Levensloop,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", ConfigurationName="BrisavioDebtorService.DebtorServiceSoap")]
    public interface DebtorServiceSoap {
        
        // CODEGEN: Generating message contract since element name Environment_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Environment_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Environment_GetResponse Environment_Get(Environment_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Environment_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<Environment_GetResponse> Environment_GetAsync(Environment_GetRequest request);
        
        // CODEGEN: Generating message contract since element name LabourAgreementSettings_GetListResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/LabourAgreementSettings_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LabourAgreementSettings_GetListResponse LabourAgreementSettings_GetList(LabourAgreementSettings_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/LabourAgreementSettings_GetList", ReplyAction="*")]
        System.Threading.Tasks.Task<LabourAgreementSettings_GetListResponse> LabourAgreementSettings_GetListAsync(LabourAgreementSettings_GetListRequest request);
        
        // CODEGEN: Generating message contract since element name Manager_GetListResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Manager_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Manager_GetListResponse Manager_GetList(Manager_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Manager_GetList", ReplyAction="*")]
        System.Threading.Tasks.Task<Manager_GetListResponse> Manager_GetListAsync(Manager_GetListRequest request);
        
        // CODEGEN: Generating message contract since element name AbsenceXML_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/AbsenceXML_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AbsenceXML_GetResponse AbsenceXML_Get(AbsenceXML_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/AbsenceXML_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<AbsenceXML_GetResponse> AbsenceXML_GetAsync(AbsenceXML_GetRequest request);
        
        // CODEGEN: Generating message contract since element name Address_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Address_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Address_GetResponse Address_Get(Address_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Address_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<Address_GetResponse> Address_GetAsync(Address_GetRequest request);
        
        // CODEGEN: Generating message contract since element name BankAccount_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/BankAccount_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BankAccount_GetResponse BankAccount_Get(BankAccount_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/BankAccount_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<BankAccount_GetResponse> BankAccount_GetAsync(BankAccount_GetRequest request);
        
        // CODEGEN: Generating message contract since element name Department_GetListResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Department_GetListResponse Department_GetList(Department_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_GetList", ReplyAction="*")]
        System.Threading.Tasks.Task<Department_GetListResponse> Department_GetListAsync(Department_GetListRequest request);
        
        // CODEGEN: Generating message contract since element name Department_InsertResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Department_InsertResponse Department_Insert(Department_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_Insert", ReplyAction="*")]
        System.Threading.Tasks.Task<Department_InsertResponse> Department_InsertAsync(Department_InsertRequest request);
        
        // CODEGEN: Generating message contract since element name Department_UpdateResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Department_UpdateResponse Department_Update(Department_UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_Update", ReplyAction="*")]
        System.Threading.Tasks.Task<Department_UpdateResponse> Department_UpdateAsync(Department_UpdateRequest request);
        
        // CODEGEN: Generating message contract since element name Department_DeleteResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Department_DeleteResponse Department_Delete(Department_DeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Department_Delete", ReplyAction="*")]
        System.Threading.Tasks.Task<Department_DeleteResponse> Department_DeleteAsync(Department_DeleteRequest request);
        
        // CODEGEN: Generating message contract since element name Function_GetListResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Function_GetListResponse Function_GetList(Function_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_GetList", ReplyAction="*")]
        System.Threading.Tasks.Task<Function_GetListResponse> Function_GetListAsync(Function_GetListRequest request);
        
        // CODEGEN: Generating message contract since element name Function_InsertResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Function_InsertResponse Function_Insert(Function_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_Insert", ReplyAction="*")]
        System.Threading.Tasks.Task<Function_InsertResponse> Function_InsertAsync(Function_InsertRequest request);
        
        // CODEGEN: Generating message contract since element name Function_UpdateResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Function_UpdateResponse Function_Update(Function_UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_Update", ReplyAction="*")]
        System.Threading.Tasks.Task<Function_UpdateResponse> Function_UpdateAsync(Function_UpdateRequest request);
        
        // CODEGEN: Generating message contract since element name Function_DeleteResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Function_DeleteResponse Function_Delete(Function_DeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Function_Delete", ReplyAction="*")]
        System.Threading.Tasks.Task<Function_DeleteResponse> Function_DeleteAsync(Function_DeleteRequest request);
        
        // CODEGEN: Generating message contract since element name Tags_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Tags_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Tags_GetResponse Tags_Get(Tags_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Tags_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<Tags_GetResponse> Tags_GetAsync(Tags_GetRequest request);
        
        // CODEGEN: Generating message contract since element name ContactPerson_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/ContactPerson_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ContactPerson_GetResponse ContactPerson_Get(ContactPerson_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/ContactPerson_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<ContactPerson_GetResponse> ContactPerson_GetAsync(ContactPerson_GetRequest request);
        
        // CODEGEN: Generating message contract since element name AccountantContact_GetListResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/AccountantContact_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AccountantContact_GetListResponse AccountantContact_GetList(AccountantContact_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/AccountantContact_GetList", ReplyAction="*")]
        System.Threading.Tasks.Task<AccountantContact_GetListResponse> AccountantContact_GetListAsync(AccountantContact_GetListRequest request);
        
        // CODEGEN: Generating message contract since element name ServiceLevel_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/ServiceLevel_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceLevel_GetResponse ServiceLevel_Get(ServiceLevel_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/ServiceLevel_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceLevel_GetResponse> ServiceLevel_GetAsync(ServiceLevel_GetRequest request);
        
        // CODEGEN: Generating message contract since element name Debtor_GetResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Debtor_GetResponse Debtor_Get(Debtor_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_Get", ReplyAction="*")]
        System.Threading.Tasks.Task<Debtor_GetResponse> Debtor_GetAsync(Debtor_GetRequest request);
        
        // CODEGEN: Generating message contract since element name Debtor_InsertResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Debtor_InsertResponse Debtor_Insert(Debtor_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_Insert", ReplyAction="*")]
        System.Threading.Tasks.Task<Debtor_InsertResponse> Debtor_InsertAsync(Debtor_InsertRequest request);
        
        // CODEGEN: Generating message contract since element name Debtor_UpdateResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Debtor_UpdateResponse Debtor_Update(Debtor_UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_Update", ReplyAction="*")]
        System.Threading.Tasks.Task<Debtor_UpdateResponse> Debtor_UpdateAsync(Debtor_UpdateRequest request);
        
        // CODEGEN: Generating message contract since element name Debtor_IsOwnerResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_IsOwner", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Debtor_IsOwnerResponse Debtor_IsOwner(Debtor_IsOwnerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Debtor_IsOwner", ReplyAction="*")]
        System.Threading.Tasks.Task<Debtor_IsOwnerResponse> Debtor_IsOwnerAsync(Debtor_IsOwnerRequest request);
        
        // CODEGEN: Generating message contract since element name List_GetAllResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/List_GetAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        List_GetAllResponse List_GetAll(List_GetAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/List_GetAll", ReplyAction="*")]
        System.Threading.Tasks.Task<List_GetAllResponse> List_GetAllAsync(List_GetAllRequest request);
        
        // CODEGEN: Generating message contract since element name List_GetByNumberResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/List_GetByNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        List_GetByNumberResponse List_GetByNumber(List_GetByNumberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/List_GetByNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<List_GetByNumberResponse> List_GetByNumberAsync(List_GetByNumberRequest request);
        
        // CODEGEN: Generating message contract since element name Title_GetListResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Title_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Title_GetListResponse Title_GetList(Title_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Title_GetList", ReplyAction="*")]
        System.Threading.Tasks.Task<Title_GetListResponse> Title_GetListAsync(Title_GetListRequest request);
        
        // CODEGEN: Generating message contract since element name Title_InsertResult from namespace https://api.brisavio.nl/soap/v3/DebtorService is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Title_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Title_InsertResponse Title_Insert(Title_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/DebtorService/Title_Insert", ReplyAction="*")]
        System.Threading.Tasks.Task<Title_InsertResponse> Title_InsertAsync(Title_InsertRequest request);
    }
}
