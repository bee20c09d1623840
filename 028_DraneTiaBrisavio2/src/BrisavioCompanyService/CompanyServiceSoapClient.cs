namespace DraneTia.Brisavio2.BrisavioCompanyService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CompanyServiceSoapClient : System.ServiceModel.ClientBase<DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap>, DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap {
        public CompanyServiceSoapClient() {
        }
        
        public CompanyServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CompanyServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompanyServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompanyServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.CostCenter_GetList(DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_GetListRequest request) {
            return base.Channel.CostCenter_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.CostCenter[] CostCenter_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).CostCenter_GetList(inValue);
            return retVal.CostCenter_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.CostUnit_GetList(DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_GetListRequest request) {
            return base.Channel.CostUnit_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.CostUnit[] CostUnit_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).CostUnit_GetList(inValue);
            return retVal.CostUnit_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.CostCenter_Insert(DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_InsertRequest request) {
            return base.Channel.CostCenter_Insert(request);
        }
        
        public int CostCenter_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.CostCenter kostenplaats) {
            DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.kostenplaats = kostenplaats;
            DraneTia.Brisavio2.BrisavioCompanyService.CostCenter_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).CostCenter_Insert(inValue);
            return retVal.CostCenter_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.CostUnit_Insert(DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_InsertRequest request) {
            return base.Channel.CostUnit_Insert(request);
        }
        
        public int CostUnit_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.CostUnit costunit) {
            DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.costunit = costunit;
            DraneTia.Brisavio2.BrisavioCompanyService.CostUnit_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).CostUnit_Insert(inValue);
            return retVal.CostUnit_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentWithAddressTypeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Address_GetCurrentWithAddressType(DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentWithAddressTypeRequest request) {
            return base.Channel.Address_GetCurrentWithAddressType(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Address Address_GetCurrentWithAddressType(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentWithAddressTypeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentWithAddressTypeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentWithAddressTypeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Address_GetCurrentWithAddressType(inValue);
            return retVal.Address_GetCurrentWithAddressTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Address_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentRequest request) {
            return base.Channel.Address_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Address Address_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.Address_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Address_GetCurrent(inValue);
            return retVal.Address_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Address_UpdateResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Address_Update(DraneTia.Brisavio2.BrisavioCompanyService.Address_UpdateRequest request) {
            return base.Channel.Address_Update(request);
        }
        
        public void Address_Update(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.Address Address) {
            DraneTia.Brisavio2.BrisavioCompanyService.Address_UpdateRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Address_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Address = Address;
            DraneTia.Brisavio2.BrisavioCompanyService.Address_UpdateResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Address_Update(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Address_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Address_Insert(DraneTia.Brisavio2.BrisavioCompanyService.Address_InsertRequest request) {
            return base.Channel.Address_Insert(request);
        }
        
        public int Address_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.Address Address) {
            DraneTia.Brisavio2.BrisavioCompanyService.Address_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Address_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Address = Address;
            DraneTia.Brisavio2.BrisavioCompanyService.Address_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Address_Insert(inValue);
            return retVal.Address_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.RunRequest_Insert(DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_InsertRequest request) {
            return base.Channel.RunRequest_Insert(request);
        }
        
        public void RunRequest_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).RunRequest_Insert(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.RunRequest_GetList(DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_GetListRequest request) {
            return base.Channel.RunRequest_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.RunRequest[] RunRequest_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.RunRequest_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).RunRequest_GetList(inValue);
            return retVal.RunRequest_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Schedule_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Schedule_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.Schedule_GetCurrentRequest request) {
            return base.Channel.Schedule_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.BedrijfFulltimeSchedule Schedule_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Schedule_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Schedule_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.Schedule_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Schedule_GetCurrent(inValue);
            return retVal.Schedule_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.HourModel_GetHourCodesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.HourModel_GetHourCodes(DraneTia.Brisavio2.BrisavioCompanyService.HourModel_GetHourCodesRequest request) {
            return base.Channel.HourModel_GetHourCodes(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.HourCode[] HourModel_GetHourCodes(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.HourModel_GetHourCodesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.HourModel_GetHourCodesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.HourModel_GetHourCodesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).HourModel_GetHourCodes(inValue);
            return retVal.HourModel_GetHourCodesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.HourModel2_GetHourCodesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.HourModel2_GetHourCodes(DraneTia.Brisavio2.BrisavioCompanyService.HourModel2_GetHourCodesRequest request) {
            return base.Channel.HourModel2_GetHourCodes(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.HourCode[] HourModel2_GetHourCodes(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.HourModel2_GetHourCodesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.HourModel2_GetHourCodesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.HourModel2_GetHourCodesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).HourModel2_GetHourCodes(inValue);
            return retVal.HourModel2_GetHourCodesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageModel_GetWageCodesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageModel_GetWageCodes(DraneTia.Brisavio2.BrisavioCompanyService.WageModel_GetWageCodesRequest request) {
            return base.Channel.WageModel_GetWageCodes(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageCode[] WageModel_GetWageCodes(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageModel_GetWageCodesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageModel_GetWageCodesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageModel_GetWageCodesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageModel_GetWageCodes(inValue);
            return retVal.WageModel_GetWageCodesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageModel2_GetWageCodesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageModel2_GetWageCodes(DraneTia.Brisavio2.BrisavioCompanyService.WageModel2_GetWageCodesRequest request) {
            return base.Channel.WageModel2_GetWageCodes(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageCode[] WageModel2_GetWageCodes(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageModel2_GetWageCodesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageModel2_GetWageCodesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageModel2_GetWageCodesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageModel2_GetWageCodes(inValue);
            return retVal.WageModel2_GetWageCodesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WorkCost_GetList(DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_GetListRequest request) {
            return base.Channel.WorkCost_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WorkCost[] WorkCost_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WorkCost_GetList(inValue);
            return retVal.WorkCost_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WorkCost_Insert(DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_InsertRequest request) {
            return base.Channel.WorkCost_Insert(request);
        }
        
        public int WorkCost_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, decimal value, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.value = value;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.WorkCost_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WorkCost_Insert(inValue);
            return retVal.WorkCost_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.List_GetAllResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.List_GetAll(DraneTia.Brisavio2.BrisavioCompanyService.List_GetAllRequest request) {
            return base.Channel.List_GetAll(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Company[] List_GetAll(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain) {
            DraneTia.Brisavio2.BrisavioCompanyService.List_GetAllRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.List_GetAllRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            DraneTia.Brisavio2.BrisavioCompanyService.List_GetAllResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).List_GetAll(inValue);
            return retVal.List_GetAllResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.List_GetByDebtorResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.List_GetByDebtor(DraneTia.Brisavio2.BrisavioCompanyService.List_GetByDebtorRequest request) {
            return base.Channel.List_GetByDebtor(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Company[] List_GetByDebtor(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId) {
            DraneTia.Brisavio2.BrisavioCompanyService.List_GetByDebtorRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.List_GetByDebtorRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            DraneTia.Brisavio2.BrisavioCompanyService.List_GetByDebtorResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).List_GetByDebtor(inValue);
            return retVal.List_GetByDebtorResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.PayrollWorkflow_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.PayrollWorkflow_Get(DraneTia.Brisavio2.BrisavioCompanyService.PayrollWorkflow_GetRequest request) {
            return base.Channel.PayrollWorkflow_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.PayrollWorkflowTrack[] PayrollWorkflow_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year, int Period) {
            DraneTia.Brisavio2.BrisavioCompanyService.PayrollWorkflow_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.PayrollWorkflow_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Year = Year;
            inValue.Period = Period;
            DraneTia.Brisavio2.BrisavioCompanyService.PayrollWorkflow_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).PayrollWorkflow_Get(inValue);
            return retVal.PayrollWorkflow_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.ContactPerson_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.ContactPerson_Get(DraneTia.Brisavio2.BrisavioCompanyService.ContactPerson_GetRequest request) {
            return base.Channel.ContactPerson_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.ContactPerson ContactPerson_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.ContactPerson_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.ContactPerson_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.ContactPerson_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).ContactPerson_Get(inValue);
            return retVal.ContactPerson_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.HrDocuments_EmployerCostPerHour_YearResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.HrDocuments_EmployerCostPerHour_Year(DraneTia.Brisavio2.BrisavioCompanyService.HrDocuments_EmployerCostPerHour_YearRequest request) {
            return base.Channel.HrDocuments_EmployerCostPerHour_Year(request);
        }
        
        public byte[] HrDocuments_EmployerCostPerHour_Year(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year, int Period) {
            DraneTia.Brisavio2.BrisavioCompanyService.HrDocuments_EmployerCostPerHour_YearRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.HrDocuments_EmployerCostPerHour_YearRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            inValue.Period = Period;
            DraneTia.Brisavio2.BrisavioCompanyService.HrDocuments_EmployerCostPerHour_YearResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).HrDocuments_EmployerCostPerHour_Year(inValue);
            return retVal.HrDocuments_EmployerCostPerHour_YearResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.LabourAgreements_Get(DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetRequest request) {
            return base.Channel.LabourAgreements_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreement[] LabourAgreements_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).LabourAgreements_Get(inValue);
            return retVal.LabourAgreements_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.LabourAgreements_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetCurrentRequest request) {
            return base.Channel.LabourAgreements_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreement[] LabourAgreements_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.LabourAgreements_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).LabourAgreements_GetCurrent(inValue);
            return retVal.LabourAgreements_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.CompanyLeaveTypeGroups_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.CompanyLeaveTypeGroups_Get(DraneTia.Brisavio2.BrisavioCompanyService.CompanyLeaveTypeGroups_GetRequest request) {
            return base.Channel.CompanyLeaveTypeGroups_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.CompanyLeaveTypeGroup[] CompanyLeaveTypeGroups_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int LabourAgreementSettingsGroupId, int Year, int Period) {
            DraneTia.Brisavio2.BrisavioCompanyService.CompanyLeaveTypeGroups_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.CompanyLeaveTypeGroups_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.LabourAgreementSettingsGroupId = LabourAgreementSettingsGroupId;
            inValue.Year = Year;
            inValue.Period = Period;
            DraneTia.Brisavio2.BrisavioCompanyService.CompanyLeaveTypeGroups_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).CompanyLeaveTypeGroups_Get(inValue);
            return retVal.CompanyLeaveTypeGroups_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.PensionExport_GetList(DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetListRequest request) {
            return base.Channel.PensionExport_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.PensionExport[] PensionExport_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).PensionExport_GetList(inValue);
            return retVal.PensionExport_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetXMLResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.PensionExport_GetXML(DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetXMLRequest request) {
            return base.Channel.PensionExport_GetXML(request);
        }
        
        public string PensionExport_GetXML(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int PensionExportID, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetXMLRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetXMLRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.PensionExportID = PensionExportID;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.PensionExport_GetXMLResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).PensionExport_GetXML(inValue);
            return retVal.PensionExport_GetXMLResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.DefaultEmployeeTemplates_GetByCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.DefaultEmployeeTemplates_GetByCompany(DraneTia.Brisavio2.BrisavioCompanyService.DefaultEmployeeTemplates_GetByCompanyRequest request) {
            return base.Channel.DefaultEmployeeTemplates_GetByCompany(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.DefaultEmployeeTemplate[] DefaultEmployeeTemplates_GetByCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.DefaultEmployeeTemplates_GetByCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.DefaultEmployeeTemplates_GetByCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.DefaultEmployeeTemplates_GetByCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).DefaultEmployeeTemplates_GetByCompany(inValue);
            return retVal.DefaultEmployeeTemplates_GetByCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest request) {
            return base.Channel.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Payslip[] SalaryDocuments_GetEmployeePayslipsPDFByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeID, int CompanyId, int RunID) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.EmployeeID = EmployeeID;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetEmployeePayslipsPDFByRunCompany(inValue);
            return retVal.SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request request) {
            return base.Channel.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Payslip[] SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeID, int CompanyId, int RunID, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.EmployeeID = EmployeeID;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2(inValue);
            return retVal.SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetAllPayslipsPDFByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest request) {
            return base.Channel.SalaryDocuments_GetAllPayslipsPDFByRunCompany(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Payslip SalaryDocuments_GetAllPayslipsPDFByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetAllPayslipsPDFByRunCompany(inValue);
            return retVal.SalaryDocuments_GetAllPayslipsPDFByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Request request) {
            return base.Channel.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Payslip SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2(inValue);
            return retVal.SalaryDocuments_GetAllPayslipsPDFByRunCompany_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyRequest request) {
            return base.Channel.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompany(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Payslip SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeID, int CompanyId, int RunID, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.EmployeeID = EmployeeID;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompany(inValue);
            return retVal.SalaryDocuments_GetEmployeePayslipsInOnePDFByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPAResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetSEPA(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPARequest request) {
            return base.Channel.SalaryDocuments_GetSEPA(request);
        }
        
        public string SalaryDocuments_GetSEPA(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID, int Year, System.DateTime paymentDate) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPARequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPARequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            inValue.Year = Year;
            inValue.paymentDate = paymentDate;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPAResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetSEPA(inValue);
            return retVal.SalaryDocuments_GetSEPAResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPA_TaxResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_GetSEPA_Tax(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPA_TaxRequest request) {
            return base.Channel.SalaryDocuments_GetSEPA_Tax(request);
        }
        
        public string SalaryDocuments_GetSEPA_Tax(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID, int Year, int WageTaxID, System.DateTime paymentDate) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPA_TaxRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPA_TaxRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunID = RunID;
            inValue.Year = Year;
            inValue.WageTaxID = WageTaxID;
            inValue.paymentDate = paymentDate;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_GetSEPA_TaxResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_GetSEPA_Tax(inValue);
            return retVal.SalaryDocuments_GetSEPA_TaxResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_AnualStatementResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_AnualStatement(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_AnualStatementRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_AnualStatement(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_AnualStatement(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_AnualStatementRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_AnualStatementRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_AnualStatementResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_AnualStatement(inValue);
            return retVal.SalaryDocuments_AnnualDocument_AnualStatementResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriod(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriod(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriod(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriod(inValue);
            return retVal.SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewByPeriodResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_SentWageTaxDeclarations(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_SentWageTaxDeclarations(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_SentWageTaxDeclarations(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_SentWageTaxDeclarations(inValue);
            return retVal.SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_PaymentListCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_PaymentListCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_PaymentListCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PaymentListCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_PaymentListCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_PaymentListCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative(inValue);
            return retVal.SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_PayrollRegister(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_PayrollRegister(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegister(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_PayrollRegister(inValue);
            return retVal.SalaryDocuments_AnnualDocument_PayrollRegisterResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployees(inValue);
            return retVal.SalaryDocuments_AnnualDocument_PayrollRegisterAllEmployeesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_ReservationSaldosResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_ReservationSaldos(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_ReservationSaldosRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_ReservationSaldos(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_ReservationSaldos(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_ReservationSaldosRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_ReservationSaldosRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_ReservationSaldosResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_ReservationSaldos(inValue);
            return retVal.SalaryDocuments_AnnualDocument_ReservationSaldosResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_LeaveSaldosResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryDocuments_AnnualDocument_LeaveSaldos(DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_LeaveSaldosRequest request) {
            return base.Channel.SalaryDocuments_AnnualDocument_LeaveSaldos(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocument SalaryDocuments_AnnualDocument_LeaveSaldos(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_LeaveSaldosRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_LeaveSaldosRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryDocuments_AnnualDocument_LeaveSaldosResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryDocuments_AnnualDocument_LeaveSaldos(inValue);
            return retVal.SalaryDocuments_AnnualDocument_LeaveSaldosResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentFixed_Get(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetRequest request) {
            return base.Channel.WageComponentFixed_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageComponent[] WageComponentFixed_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentFixed_Get(inValue);
            return retVal.WageComponentFixed_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentFixed_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetCurrentRequest request) {
            return base.Channel.WageComponentFixed_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageComponent[] WageComponentFixed_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentFixed_GetCurrent(inValue);
            return retVal.WageComponentFixed_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentFixed_Insert(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertRequest request) {
            return base.Channel.WageComponentFixed_Insert(request);
        }
        
        public int WageComponentFixed_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.WageComponent WageComponent, int Period, int Year, bool UnprotectedMode) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.WageComponent = WageComponent;
            inValue.Period = Period;
            inValue.Year = Year;
            inValue.UnprotectedMode = UnprotectedMode;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentFixed_Insert(inValue);
            return retVal.WageComponentFixed_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentFixed_InsertCurrent(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertCurrentRequest request) {
            return base.Channel.WageComponentFixed_InsertCurrent(request);
        }
        
        public int WageComponentFixed_InsertCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.WageComponent WageComponent) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.WageComponent = WageComponent;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_InsertCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentFixed_InsertCurrent(inValue);
            return retVal.WageComponentFixed_InsertCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_StopResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentFixed_Stop(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_StopRequest request) {
            return base.Channel.WageComponentFixed_Stop(request);
        }
        
        public void WageComponentFixed_Stop(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int WageComponentId, int Period, int Year, bool UnprotectedMode) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_StopRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_StopRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.WageComponentId = WageComponentId;
            inValue.Period = Period;
            inValue.Year = Year;
            inValue.UnprotectedMode = UnprotectedMode;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_StopResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentFixed_Stop(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_Insert_BatchResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentFixed_Insert_Batch(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_Insert_BatchRequest request) {
            return base.Channel.WageComponentFixed_Insert_Batch(request);
        }
        
        public int[] WageComponentFixed_Insert_Batch(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioCompanyService.CompanyWageComponent[] WageComponents, int Period, int Year, bool UnprotectedMode) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_Insert_BatchRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_Insert_BatchRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.WageComponents = WageComponents;
            inValue.Period = Period;
            inValue.Year = Year;
            inValue.UnprotectedMode = UnprotectedMode;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentFixed_Insert_BatchResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentFixed_Insert_Batch(inValue);
            return retVal.WageComponentFixed_Insert_BatchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_Clear(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearRequest request) {
            return base.Channel.WageComponentVar_Clear(request);
        }
        
        public int[] WageComponentVar_Clear(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year, bool UnprotectedMode) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            inValue.UnprotectedMode = UnprotectedMode;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_Clear(inValue);
            return retVal.WageComponentVar_ClearResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_ClearCurrent(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearCurrentRequest request) {
            return base.Channel.WageComponentVar_ClearCurrent(request);
        }
        
        public int[] WageComponentVar_ClearCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_ClearCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_ClearCurrent(inValue);
            return retVal.WageComponentVar_ClearCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_Get(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetRequest request) {
            return base.Channel.WageComponentVar_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageComponent[] WageComponentVar_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_Get(inValue);
            return retVal.WageComponentVar_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetCurrentRequest request) {
            return base.Channel.WageComponentVar_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageComponent[] WageComponentVar_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_GetCurrent(inValue);
            return retVal.WageComponentVar_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_InsertCurrent(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertCurrentRequest request) {
            return base.Channel.WageComponentVar_InsertCurrent(request);
        }
        
        public int WageComponentVar_InsertCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyID, DraneTia.Brisavio2.BrisavioCompanyService.WageComponent WageComponent) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyID = CompanyID;
            inValue.WageComponent = WageComponent;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_InsertCurrent(inValue);
            return retVal.WageComponentVar_InsertCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_Insert(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertRequest request) {
            return base.Channel.WageComponentVar_Insert(request);
        }
        
        public int WageComponentVar_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyID, DraneTia.Brisavio2.BrisavioCompanyService.WageComponent WageComponent, int Period, int Year, bool UnprotectedMode) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyID = CompanyID;
            inValue.WageComponent = WageComponent;
            inValue.Period = Period;
            inValue.Year = Year;
            inValue.UnprotectedMode = UnprotectedMode;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_Insert(inValue);
            return retVal.WageComponentVar_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_Insert_BatchResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageComponentVar_Insert_Batch(DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_Insert_BatchRequest request) {
            return base.Channel.WageComponentVar_Insert_Batch(request);
        }
        
        public int[] WageComponentVar_Insert_Batch(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioCompanyService.CompanyWageComponent[] WageComponents, int Period, int Year, bool UnprotectedMode) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_Insert_BatchRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_Insert_BatchRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.WageComponents = WageComponents;
            inValue.Period = Period;
            inValue.Year = Year;
            inValue.UnprotectedMode = UnprotectedMode;
            DraneTia.Brisavio2.BrisavioCompanyService.WageComponentVar_Insert_BatchResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageComponentVar_Insert_Batch(inValue);
            return retVal.WageComponentVar_Insert_BatchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageTax_GetList(DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetListRequest request) {
            return base.Channel.WageTax_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.WageTax[] WageTax_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageTax_GetList(inValue);
            return retVal.WageTax_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetXMLResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageTax_GetXML(DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetXMLRequest request) {
            return base.Channel.WageTax_GetXML(request);
        }
        
        public string WageTax_GetXML(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int LoonaangifteID, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetXMLRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetXMLRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.LoonaangifteID = LoonaangifteID;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageTax_GetXMLResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageTax_GetXML(inValue);
            return retVal.WageTax_GetXMLResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.WageTax_SetSentExternalResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.WageTax_SetSentExternal(DraneTia.Brisavio2.BrisavioCompanyService.WageTax_SetSentExternalRequest request) {
            return base.Channel.WageTax_SetSentExternal(request);
        }
        
        public bool WageTax_SetSentExternal(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int LoonaangifteID, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.WageTax_SetSentExternalRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.WageTax_SetSentExternalRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.LoonaangifteID = LoonaangifteID;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.WageTax_SetSentExternalResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).WageTax_SetSentExternal(inValue);
            return retVal.WageTax_SetSentExternalResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentPeriodResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Company_GetCurrentPeriod(DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentPeriodRequest request) {
            return base.Channel.Company_GetCurrentPeriod(request);
        }
        
        public string Company_GetCurrentPeriod(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentPeriodRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentPeriodRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentPeriodResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Company_GetCurrentPeriod(inValue);
            return retVal.Company_GetCurrentPeriodResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentByEmployeeIdResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Company_GetCurrentByEmployeeId(DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentByEmployeeIdRequest request) {
            return base.Channel.Company_GetCurrentByEmployeeId(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.Company Company_GetCurrentByEmployeeId(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentByEmployeeIdRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentByEmployeeIdRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.EmployeeId = EmployeeId;
            DraneTia.Brisavio2.BrisavioCompanyService.Company_GetCurrentByEmployeeIdResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Company_GetCurrentByEmployeeId(inValue);
            return retVal.Company_GetCurrentByEmployeeIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Company_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Company_Insert(DraneTia.Brisavio2.BrisavioCompanyService.Company_InsertRequest request) {
            return base.Channel.Company_Insert(request);
        }
        
        public int Company_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, string CompanyName, int PeriodType, int DefaultCompanyId, System.Guid LabourAgreementSettingsGroupGuid, bool PayInAdvance) {
            DraneTia.Brisavio2.BrisavioCompanyService.Company_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Company_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.DebtorId = DebtorId;
            inValue.CompanyName = CompanyName;
            inValue.PeriodType = PeriodType;
            inValue.DefaultCompanyId = DefaultCompanyId;
            inValue.LabourAgreementSettingsGroupGuid = LabourAgreementSettingsGroupGuid;
            inValue.PayInAdvance = PayInAdvance;
            DraneTia.Brisavio2.BrisavioCompanyService.Company_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Company_Insert(inValue);
            return retVal.Company_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.BankAccount_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_GetCurrentRequest request) {
            return base.Channel.BankAccount_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.BankAccount BankAccount_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).BankAccount_GetCurrent(inValue);
            return retVal.BankAccount_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_UpdateResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.BankAccount_Update(DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_UpdateRequest request) {
            return base.Channel.BankAccount_Update(request);
        }
        
        public void BankAccount_Update(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.BankAccount BankAccount) {
            DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_UpdateRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_UpdateRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.BankAccount = BankAccount;
            DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_UpdateResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).BankAccount_Update(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_InsertResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.BankAccount_Insert(DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_InsertRequest request) {
            return base.Channel.BankAccount_Insert(request);
        }
        
        public int BankAccount_Insert(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.BankAccount BankAccount) {
            DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_InsertRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_InsertRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.BankAccount = BankAccount;
            DraneTia.Brisavio2.BrisavioCompanyService.BankAccount_InsertResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).BankAccount_Insert(inValue);
            return retVal.BankAccount_InsertResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.FileExplorer_UploadFileResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.FileExplorer_UploadFile(DraneTia.Brisavio2.BrisavioCompanyService.FileExplorer_UploadFileRequest request) {
            return base.Channel.FileExplorer_UploadFile(request);
        }
        
        public void FileExplorer_UploadFile(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, string StrDocumentName, string StrDocumentSubFolder, byte[] Body) {
            DraneTia.Brisavio2.BrisavioCompanyService.FileExplorer_UploadFileRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.FileExplorer_UploadFileRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.StrDocumentName = StrDocumentName;
            inValue.StrDocumentSubFolder = StrDocumentSubFolder;
            inValue.Body = Body;
            DraneTia.Brisavio2.BrisavioCompanyService.FileExplorer_UploadFileResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).FileExplorer_UploadFile(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Reports_GetPayslipByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompanyRequest request) {
            return base.Channel.Reports_GetPayslipByRunCompany(request);
        }
        
        public string Reports_GetPayslipByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Reports_GetPayslipByRunCompany(inValue);
            return retVal.Reports_GetPayslipByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompany_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Reports_GetPayslipByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompany_v2Request request) {
            return base.Channel.Reports_GetPayslipByRunCompany_v2(request);
        }
        
        public string Reports_GetPayslipByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompany_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompany_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetPayslipByRunCompany_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Reports_GetPayslipByRunCompany_v2(inValue);
            return retVal.Reports_GetPayslipByRunCompany_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Reports_GetWageCodesByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompanyRequest request) {
            return base.Channel.Reports_GetWageCodesByRunCompany(request);
        }
        
        public string Reports_GetWageCodesByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Reports_GetWageCodesByRunCompany(inValue);
            return retVal.Reports_GetWageCodesByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompany_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Reports_GetWageCodesByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompany_v2Request request) {
            return base.Channel.Reports_GetWageCodesByRunCompany_v2(request);
        }
        
        public string Reports_GetWageCodesByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompany_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompany_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByRunCompany_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Reports_GetWageCodesByRunCompany_v2(inValue);
            return retVal.Reports_GetWageCodesByRunCompany_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByYearResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Reports_GetWageCodesByYear(DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByYearRequest request) {
            return base.Channel.Reports_GetWageCodesByYear(request);
        }
        
        public string Reports_GetWageCodesByYear(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByYearRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByYearRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetWageCodesByYearResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Reports_GetWageCodesByYear(inValue);
            return retVal.Reports_GetWageCodesByYearResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetJournalsReportByCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Reports_GetJournalsReportByCompany(DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetJournalsReportByCompanyRequest request) {
            return base.Channel.Reports_GetJournalsReportByCompany(request);
        }
        
        public string Reports_GetJournalsReportByCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int StartPeriod, int EndPeriod, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetJournalsReportByCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetJournalsReportByCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.StartPeriod = StartPeriod;
            inValue.EndPeriod = EndPeriod;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.Reports_GetJournalsReportByCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Reports_GetJournalsReportByCompany(inValue);
            return retVal.Reports_GetJournalsReportByCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompanyRequest request) {
            return base.Channel.Journals_GetByRunCompany(request);
        }
        
        public string Journals_GetByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunCompany(inValue);
            return retVal.Journals_GetByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompany_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompany_v2Request request) {
            return base.Channel.Journals_GetByRunCompany_v2(request);
        }
        
        public string Journals_GetByRunCompany_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompany_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompany_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCompany_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunCompany_v2(inValue);
            return retVal.Journals_GetByRunCompany_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployeeResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunEmployee(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployeeRequest request) {
            return base.Channel.Journals_GetByRunEmployee(request);
        }
        
        public string Journals_GetByRunEmployee(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployeeRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployeeRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployeeResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunEmployee(inValue);
            return retVal.Journals_GetByRunEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployee_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunEmployee_v2(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployee_v2Request request) {
            return base.Channel.Journals_GetByRunEmployee_v2(request);
        }
        
        public string Journals_GetByRunEmployee_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployee_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployee_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunEmployee_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunEmployee_v2(inValue);
            return retVal.Journals_GetByRunEmployee_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunCostCenter(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterRequest request) {
            return base.Channel.Journals_GetByRunCostCenter(request);
        }
        
        public string Journals_GetByRunCostCenter(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunCostCenter(inValue);
            return retVal.Journals_GetByRunCostCenterResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenter_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunCostCenter_v2(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenter_v2Request request) {
            return base.Channel.Journals_GetByRunCostCenter_v2(request);
        }
        
        public string Journals_GetByRunCostCenter_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenter_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenter_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenter_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunCostCenter_v2(inValue);
            return retVal.Journals_GetByRunCostCenter_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunCostCenterCostUnit(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitRequest request) {
            return base.Channel.Journals_GetByRunCostCenterCostUnit(request);
        }
        
        public string Journals_GetByRunCostCenterCostUnit(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunCostCenterCostUnit(inValue);
            return retVal.Journals_GetByRunCostCenterCostUnitResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartmentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunDepartment(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartmentRequest request) {
            return base.Channel.Journals_GetByRunDepartment(request);
        }
        
        public string Journals_GetByRunDepartment(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartmentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartmentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartmentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunDepartment(inValue);
            return retVal.Journals_GetByRunDepartmentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartment_v2Response DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunDepartment_v2(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartment_v2Request request) {
            return base.Channel.Journals_GetByRunDepartment_v2(request);
        }
        
        public string Journals_GetByRunDepartment_v2(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartment_v2Request inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartment_v2Request();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.intYear = intYear;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunDepartment_v2Response retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunDepartment_v2(inValue);
            return retVal.Journals_GetByRunDepartment_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitPerYearResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Journals_GetByRunCostCenterCostUnitPerYear(DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitPerYearRequest request) {
            return base.Channel.Journals_GetByRunCostCenterCostUnitPerYear(request);
        }
        
        public string Journals_GetByRunCostCenterCostUnitPerYear(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int companyId, int runId, int year) {
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitPerYearRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitPerYearRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.companyId = companyId;
            inValue.runId = runId;
            inValue.year = year;
            DraneTia.Brisavio2.BrisavioCompanyService.Journals_GetByRunCostCenterCostUnitPerYearResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Journals_GetByRunCostCenterCostUnitPerYear(inValue);
            return retVal.Journals_GetByRunCostCenterCostUnitPerYearResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Run_GetListResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Run_GetList(DraneTia.Brisavio2.BrisavioCompanyService.Run_GetListRequest request) {
            return base.Channel.Run_GetList(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.RunInfo[] Run_GetList(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.Run_GetListRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Run_GetListRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.Run_GetListResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Run_GetList(inValue);
            return retVal.Run_GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.Run_GetEmployeesByRunCompanyResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.Run_GetEmployeesByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.Run_GetEmployeesByRunCompanyRequest request) {
            return base.Channel.Run_GetEmployeesByRunCompany(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.EmployeeIdNumber[] Run_GetEmployeesByRunCompany(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.Run_GetEmployeesByRunCompanyRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.Run_GetEmployeesByRunCompanyRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.RunId = RunId;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.Run_GetEmployeesByRunCompanyResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).Run_GetEmployeesByRunCompany(inValue);
            return retVal.Run_GetEmployeesByRunCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SVW_GetCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SVW_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.SVW_GetCurrentRequest request) {
            return base.Channel.SVW_GetCurrent(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SVW SVW_GetCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            DraneTia.Brisavio2.BrisavioCompanyService.SVW_GetCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SVW_GetCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            DraneTia.Brisavio2.BrisavioCompanyService.SVW_GetCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SVW_GetCurrent(inValue);
            return retVal.SVW_GetCurrentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SVW_UpdateCurrentResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SVW_UpdateCurrent(DraneTia.Brisavio2.BrisavioCompanyService.SVW_UpdateCurrentRequest request) {
            return base.Channel.SVW_UpdateCurrent(request);
        }
        
        public void SVW_UpdateCurrent(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.SVW SVW) {
            DraneTia.Brisavio2.BrisavioCompanyService.SVW_UpdateCurrentRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SVW_UpdateCurrentRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.SVW = SVW;
            DraneTia.Brisavio2.BrisavioCompanyService.SVW_UpdateCurrentResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SVW_UpdateCurrent(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryTable_Get(DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetRequest request) {
            return base.Channel.SalaryTable_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable SalaryTable_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryTable_Get(inValue);
            return retVal.SalaryTable_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryTable2_Get(DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetRequest request) {
            return base.Channel.SalaryTable2_Get(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableV2 SalaryTable2_Get(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryTable2_Get(inValue);
            return retVal.SalaryTable2_GetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetScalesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryTable_GetScales(DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetScalesRequest request) {
            return base.Channel.SalaryTable_GetScales(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableScale[] SalaryTable_GetScales(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetScalesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetScalesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetScalesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryTable_GetScales(inValue);
            return retVal.SalaryTable_GetScalesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetScalesResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryTable2_GetScales(DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetScalesRequest request) {
            return base.Channel.SalaryTable2_GetScales(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableScaleV2[] SalaryTable2_GetScales(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetScalesRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetScalesRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetScalesResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryTable2_GetScales(inValue);
            return retVal.SalaryTable2_GetScalesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetStepsResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryTable_GetSteps(DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetStepsRequest request) {
            return base.Channel.SalaryTable_GetSteps(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableStep[] SalaryTable_GetSteps(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableScale Scale, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetStepsRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetStepsRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Scale = Scale;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable_GetStepsResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryTable_GetSteps(inValue);
            return retVal.SalaryTable_GetStepsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetStepsResponse DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap.SalaryTable2_GetSteps(DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetStepsRequest request) {
            return base.Channel.SalaryTable2_GetSteps(request);
        }
        
        public DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableStepV2[] SalaryTable2_GetSteps(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, DraneTia.Brisavio2.BrisavioCompanyService.SalaryTableScale Scale, int Period, int Year) {
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetStepsRequest inValue = new DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetStepsRequest();
            inValue.AuthHeaderWithDomain = AuthHeaderWithDomain;
            inValue.CompanyId = CompanyId;
            inValue.Scale = Scale;
            inValue.Period = Period;
            inValue.Year = Year;
            DraneTia.Brisavio2.BrisavioCompanyService.SalaryTable2_GetStepsResponse retVal = ((DraneTia.Brisavio2.BrisavioCompanyService.CompanyServiceSoap)(this)).SalaryTable2_GetSteps(inValue);
            return retVal.SalaryTable2_GetStepsResult;
        }
    }
}
