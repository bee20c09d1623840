using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace DraneTia.Brisavio2.BrisavioCompanyService
{
    [MessageContract(WrapperName = "WageComponentVar_Get", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageComponentVar_GetRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyId;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public int Period;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
        public int Year;

        public WageComponentVar_GetRequest() {
        }
        
        public WageComponentVar_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Period, int Year) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.Period = Period;
            this.Year = Year;
        }
    }

    [MessageContract(WrapperName = "WageComponentVar_GetCurrent", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageComponentVar_GetCurrentRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyId;

        public WageComponentVar_GetCurrentRequest() {
        }
        
        public WageComponentVar_GetCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }

    [MessageContract(WrapperName = "WageComponentVar_InsertCurrent", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageComponentVar_InsertCurrentRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyID;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public WageComponent WageComponent;

        public WageComponentVar_InsertCurrentRequest() {
        }
        
        public WageComponentVar_InsertCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyID, WageComponent WageComponent) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyID = CompanyID;
            this.WageComponent = WageComponent;
        }
    }

    [MessageContract(WrapperName = "WageComponentVar_Insert", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageComponentVar_InsertRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyID;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public WageComponent WageComponent;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
        public int Period;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 3)]
        public int Year;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 4)]
        public bool UnprotectedMode;

        public WageComponentVar_InsertRequest() {
        }
        
        public WageComponentVar_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyID, WageComponent WageComponent, int Period, int Year, bool UnprotectedMode) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyID = CompanyID;
            this.WageComponent = WageComponent;
            this.Period = Period;
            this.Year = Year;
            this.UnprotectedMode = UnprotectedMode;
        }
    }

    [MessageContract(WrapperName = "WageComponentVar_Insert_Batch", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageComponentVar_Insert_BatchRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public CompanyWageComponent[] WageComponents;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public int Period;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
        public int Year;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 3)]
        public bool UnprotectedMode;

        public WageComponentVar_Insert_BatchRequest() {
        }
        
        public WageComponentVar_Insert_BatchRequest(AuthHeaderWithDomain AuthHeaderWithDomain, CompanyWageComponent[] WageComponents, int Period, int Year, bool UnprotectedMode) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.WageComponents = WageComponents;
            this.Period = Period;
            this.Year = Year;
            this.UnprotectedMode = UnprotectedMode;
        }
    }

    [MessageContract(WrapperName = "WageTax_GetList", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageTax_GetListRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyId;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public int intYear;

        public WageTax_GetListRequest() {
        }
        
        public WageTax_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int intYear) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
            this.intYear = intYear;
        }
    }

    [MessageContract(WrapperName = "WageTax_GetXML", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageTax_GetXMLRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int LoonaangifteID;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public int CompanyId;

        public WageTax_GetXMLRequest() {
        }
        
        public WageTax_GetXMLRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int LoonaangifteID, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.LoonaangifteID = LoonaangifteID;
            this.CompanyId = CompanyId;
        }
    }

    [MessageContract(WrapperName = "WageTax_SetSentExternal", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class WageTax_SetSentExternalRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int LoonaangifteID;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public int CompanyId;

        public WageTax_SetSentExternalRequest() {
        }
        
        public WageTax_SetSentExternalRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int LoonaangifteID, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.LoonaangifteID = LoonaangifteID;
            this.CompanyId = CompanyId;
        }
    }

    [MessageContract(WrapperName = "Company_GetCurrentPeriod", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class Company_GetCurrentPeriodRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyId;

        public Company_GetCurrentPeriodRequest() {
        }
        
        public Company_GetCurrentPeriodRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }

    [MessageContract(WrapperName = "Company_GetCurrentByEmployeeId", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class Company_GetCurrentByEmployeeIdRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int EmployeeId;

        public Company_GetCurrentByEmployeeIdRequest() {
        }
        
        public Company_GetCurrentByEmployeeIdRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.EmployeeId = EmployeeId;
        }
    }

    [MessageContract(WrapperName = "Company_Insert", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class Company_InsertRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int DebtorId;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
        public string CompanyName;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
        public int PeriodType;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 3)]
        public int DefaultCompanyId;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 4)]
        public System.Guid LabourAgreementSettingsGroupGuid;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 5)]
        public bool PayInAdvance;

        public Company_InsertRequest() {
        }
        
        public Company_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, string CompanyName, int PeriodType, int DefaultCompanyId, System.Guid LabourAgreementSettingsGroupGuid, bool PayInAdvance) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.CompanyName = CompanyName;
            this.PeriodType = PeriodType;
            this.DefaultCompanyId = DefaultCompanyId;
            this.LabourAgreementSettingsGroupGuid = LabourAgreementSettingsGroupGuid;
            this.PayInAdvance = PayInAdvance;
        }
    }

    [MessageContract(WrapperName = "BankAccount_GetCurrent", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class BankAccount_GetCurrentRequest
    {
        [MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;

        [MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
        public int CompanyId;

        public BankAccount_GetCurrentRequest() {
        }
        
        public BankAccount_GetCurrentRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId) {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.CompanyId = CompanyId;
        }
    }
}
