namespace DraneTia.Brisavio2.BrisavioCompanyService;

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_SentWageTaxDeclarations", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_SentWageTaxDeclarationsRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PaymentListCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_PaymentListCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_PayrollRegisterSummaryCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_JournalEntriesEmployeeCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_JournalEntriesDepartmentCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_JournalEntriesCostCenterCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_JournalEntriesCompanyrCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_CompanyWageComponentsCumulativeRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_PayrollRegister", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_PayrollRegisterRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
    public int CompanyId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
    public int RunId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
    public int Year;

    public SalaryDocuments_AnnualDocument_PayrollRegisterRequest()
    {
    }

    public SalaryDocuments_AnnualDocument_PayrollRegisterRequest(DraneTia.Brisavio2.BrisavioCompanyService.AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
    {
        this.AuthHeaderWithDomain = AuthHeaderWithDomain;
        this.CompanyId = CompanyId;
        this.RunId = RunId;
        this.Year = Year;
    }
}
