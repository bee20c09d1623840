namespace DraneTia.Brisavio2.BrisavioCompanyService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", ConfigurationName="BrisavioCompanyService.CompanyServiceSoap")]
    public interface CompanyServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/CostCenter_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostCenter_GetListResponse CostCenter_GetList(CostCenter_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/CostUnit_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostUnit_GetListResponse CostUnit_GetList(CostUnit_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/CostCenter_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostCenter_InsertResponse CostCenter_Insert(CostCenter_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/CostUnit_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostUnit_InsertResponse CostUnit_Insert(CostUnit_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Address_GetCurrentWithAddressType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Address_GetCurrentWithAddressTypeResponse Address_GetCurrentWithAddressType(Address_GetCurrentWithAddressTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Address_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Address_GetCurrentResponse Address_GetCurrent(Address_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Address_Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Address_UpdateResponse Address_Update(Address_UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Address_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Address_InsertResponse Address_Insert(Address_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/RunRequest_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RunRequest_InsertResponse RunRequest_Insert(RunRequest_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/RunRequest_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RunRequest_GetListResponse RunRequest_GetList(RunRequest_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Schedule_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Schedule_GetCurrentResponse Schedule_GetCurrent(Schedule_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/HourModel_GetHourCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HourModel_GetHourCodesResponse HourModel_GetHourCodes(HourModel_GetHourCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/HourModel2_GetHourCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HourModel2_GetHourCodesResponse HourModel2_GetHourCodes(HourModel2_GetHourCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageModel_GetWageCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageModel_GetWageCodesResponse WageModel_GetWageCodes(WageModel_GetWageCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageModel2_GetWageCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageModel2_GetWageCodesResponse WageModel2_GetWageCodes(WageModel2_GetWageCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WorkCost_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WorkCost_GetListResponse WorkCost_GetList(WorkCost_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WorkCost_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WorkCost_InsertResponse WorkCost_Insert(WorkCost_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/List_GetAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        List_GetAllResponse List_GetAll(List_GetAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/List_GetByDebtor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        List_GetByDebtorResponse List_GetByDebtor(List_GetByDebtorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/PayrollWorkflow_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PayrollWorkflow_GetResponse PayrollWorkflow_Get(PayrollWorkflow_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/ContactPerson_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ContactPerson_GetResponse ContactPerson_Get(ContactPerson_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/HrDocuments_EmployerCostPerHour_Year", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HrDocuments_EmployerCostPerHour_YearResponse HrDocuments_EmployerCostPerHour_Year(HrDocuments_EmployerCostPerHour_YearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/LabourAgreements_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LabourAgreements_GetResponse LabourAgreements_Get(LabourAgreements_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/LabourAgreements_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LabourAgreements_GetCurrentResponse LabourAgreements_GetCurrent(LabourAgreements_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/CompanyLeaveTypeGroups_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CompanyLeaveTypeGroups_GetResponse CompanyLeaveTypeGroups_Get(CompanyLeaveTypeGroups_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/PensionExport_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PensionExport_GetListResponse PensionExport_GetList(PensionExport_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/PensionExport_GetXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PensionExport_GetXMLResponse PensionExport_GetXML(PensionExport_GetXMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/DefaultEmployeeTemplates_GetByCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DefaultEmployeeTemplates_GetByCompanyResponse DefaultEmployeeTemplates_GetByCompany(DefaultEmployeeTemplates_GetByCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetEmployeePayslipsPDFByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse SalaryDocuments_GetEmployeePayslipsPDFByRunCompany(SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2(SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetAllPayslipsPDFByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse SalaryDocuments_GetAllPayslipsPDFByRunCompany(SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2(SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompany(SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetSEPA", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetSEPAResponse SalaryDocuments_GetSEPA(SalaryDocuments_GetSEPARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_GetSEPA_Tax", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_GetSEPA_TaxResponse SalaryDocuments_GetSEPA_Tax(SalaryDocuments_GetSEPA_TaxRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_AnualStatement", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_AnualStatementResponse SalaryDocuments_AnnualDocument_AnualStatement(SalaryDocuments_AnnualDocument_AnualStatementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative(SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriod(SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_SentWageTaxDeclarations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse SalaryDocuments_AnnualDocument_SentWageTaxDeclarations(SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_PaymentListCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse SalaryDocuments_AnnualDocument_PaymentListCumulative(SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative(SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative(SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative(SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative(SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative(SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative(SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_PayrollRegister", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_PayrollRegisterResponse SalaryDocuments_AnnualDocument_PayrollRegister(SalaryDocuments_AnnualDocument_PayrollRegisterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees(SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_ReservationSaldos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_ReservationSaldosResponse SalaryDocuments_AnnualDocument_ReservationSaldos(SalaryDocuments_AnnualDocument_ReservationSaldosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryDocuments_AnnualDocument_LeaveSaldos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryDocuments_AnnualDocument_LeaveSaldosResponse SalaryDocuments_AnnualDocument_LeaveSaldos(SalaryDocuments_AnnualDocument_LeaveSaldosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentFixed_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentFixed_GetResponse WageComponentFixed_Get(WageComponentFixed_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentFixed_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentFixed_GetCurrentResponse WageComponentFixed_GetCurrent(WageComponentFixed_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentFixed_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentFixed_InsertResponse WageComponentFixed_Insert(WageComponentFixed_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentFixed_InsertCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentFixed_InsertCurrentResponse WageComponentFixed_InsertCurrent(WageComponentFixed_InsertCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentFixed_Stop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentFixed_StopResponse WageComponentFixed_Stop(WageComponentFixed_StopRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentFixed_Insert_Batch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentFixed_Insert_BatchResponse WageComponentFixed_Insert_Batch(WageComponentFixed_Insert_BatchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_Clear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_ClearResponse WageComponentVar_Clear(WageComponentVar_ClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_ClearCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_ClearCurrentResponse WageComponentVar_ClearCurrent(WageComponentVar_ClearCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_GetResponse WageComponentVar_Get(WageComponentVar_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_GetCurrentResponse WageComponentVar_GetCurrent(WageComponentVar_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_InsertCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_InsertCurrentResponse WageComponentVar_InsertCurrent(WageComponentVar_InsertCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_InsertResponse WageComponentVar_Insert(WageComponentVar_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageComponentVar_Insert_Batch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageComponentVar_Insert_BatchResponse WageComponentVar_Insert_Batch(WageComponentVar_Insert_BatchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageTax_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageTax_GetListResponse WageTax_GetList(WageTax_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageTax_GetXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageTax_GetXMLResponse WageTax_GetXML(WageTax_GetXMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/WageTax_SetSentExternal", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WageTax_SetSentExternalResponse WageTax_SetSentExternal(WageTax_SetSentExternalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Company_GetCurrentPeriod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Company_GetCurrentPeriodResponse Company_GetCurrentPeriod(Company_GetCurrentPeriodRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Company_GetCurrentByEmployeeId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Company_GetCurrentByEmployeeIdResponse Company_GetCurrentByEmployeeId(Company_GetCurrentByEmployeeIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Company_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Company_InsertResponse Company_Insert(Company_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/BankAccount_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BankAccount_GetCurrentResponse BankAccount_GetCurrent(BankAccount_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/BankAccount_Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BankAccount_UpdateResponse BankAccount_Update(BankAccount_UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/BankAccount_Insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BankAccount_InsertResponse BankAccount_Insert(BankAccount_InsertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/FileExplorer_UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FileExplorer_UploadFileResponse FileExplorer_UploadFile(FileExplorer_UploadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Reports_GetPayslipByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Reports_GetPayslipByRunCompanyResponse Reports_GetPayslipByRunCompany(Reports_GetPayslipByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Reports_GetPayslipByRunCompany_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Reports_GetPayslipByRunCompany_v2Response Reports_GetPayslipByRunCompany_v2(Reports_GetPayslipByRunCompany_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Reports_GetWageCodesByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Reports_GetWageCodesByRunCompanyResponse Reports_GetWageCodesByRunCompany(Reports_GetWageCodesByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Reports_GetWageCodesByRunCompany_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Reports_GetWageCodesByRunCompany_v2Response Reports_GetWageCodesByRunCompany_v2(Reports_GetWageCodesByRunCompany_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Reports_GetWageCodesByYear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Reports_GetWageCodesByYearResponse Reports_GetWageCodesByYear(Reports_GetWageCodesByYearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Reports_GetJournalsReportByCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Reports_GetJournalsReportByCompanyResponse Reports_GetJournalsReportByCompany(Reports_GetJournalsReportByCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunCompanyResponse Journals_GetByRunCompany(Journals_GetByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunCompany_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunCompany_v2Response Journals_GetByRunCompany_v2(Journals_GetByRunCompany_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunEmployee", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunEmployeeResponse Journals_GetByRunEmployee(Journals_GetByRunEmployeeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunEmployee_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunEmployee_v2Response Journals_GetByRunEmployee_v2(Journals_GetByRunEmployee_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunCostCenter", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunCostCenterResponse Journals_GetByRunCostCenter(Journals_GetByRunCostCenterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunCostCenter_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunCostCenter_v2Response Journals_GetByRunCostCenter_v2(Journals_GetByRunCostCenter_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunCostCenterCostUnit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunCostCenterCostUnitResponse Journals_GetByRunCostCenterCostUnit(Journals_GetByRunCostCenterCostUnitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunDepartment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunDepartmentResponse Journals_GetByRunDepartment(Journals_GetByRunDepartmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunDepartment_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunDepartment_v2Response Journals_GetByRunDepartment_v2(Journals_GetByRunDepartment_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Journals_GetByRunCostCenterCostUnitPerYear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Journals_GetByRunCostCenterCostUnitPerYearResponse Journals_GetByRunCostCenterCostUnitPerYear(Journals_GetByRunCostCenterCostUnitPerYearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Run_GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Run_GetListResponse Run_GetList(Run_GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/Run_GetEmployeesByRunCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Run_GetEmployeesByRunCompanyResponse Run_GetEmployeesByRunCompany(Run_GetEmployeesByRunCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SVW_GetCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SVW_GetCurrentResponse SVW_GetCurrent(SVW_GetCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SVW_UpdateCurrent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SVW_UpdateCurrentResponse SVW_UpdateCurrent(SVW_UpdateCurrentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryTable_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryTable_GetResponse SalaryTable_Get(SalaryTable_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryTable2_Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryTable2_GetResponse SalaryTable2_Get(SalaryTable2_GetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryTable_GetScales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryTable_GetScalesResponse SalaryTable_GetScales(SalaryTable_GetScalesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryTable2_GetScales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryTable2_GetScalesResponse SalaryTable2_GetScales(SalaryTable2_GetScalesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryTable_GetSteps", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryTable_GetStepsResponse SalaryTable_GetSteps(SalaryTable_GetStepsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.brisavio.nl/soap/v3/CompanyService/SalaryTable2_GetSteps", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalaryTable2_GetStepsResponse SalaryTable2_GetSteps(SalaryTable2_GetStepsRequest request);
    }
}
