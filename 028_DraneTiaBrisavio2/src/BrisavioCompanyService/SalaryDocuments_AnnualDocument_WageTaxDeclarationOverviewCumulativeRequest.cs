namespace DraneTia.Brisavio2.BrisavioCompanyService
{
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulative", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest
{

	[System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
	public AuthHeaderWithDomain AuthHeaderWithDomain;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
	public int CompanyId;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
	public int RunId;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
	public int Year;

	public SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest()
	{
	}

	public SalaryDocuments_AnnualDocument_WageTaxDeclarationOverviewCumulativeRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int Year)
	{
		this.AuthHeaderWithDomain = AuthHeaderWithDomain;
		this.CompanyId = CompanyId;
		this.RunId = RunId;
		this.Year = Year;
	}
}
}
