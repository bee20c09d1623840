namespace DraneTia.Brisavio2.BrisavioCompanyService
{
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetSEPA_Tax", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_GetSEPA_TaxRequest
{

	[System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
	public AuthHeaderWithDomain AuthHeaderWithDomain;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
	public int CompanyId;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
	public int RunID;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
	public int Year;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=3)]
	public int WageTaxID;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=4)]
	public System.DateTime paymentDate;

	public SalaryDocuments_GetSEPA_TaxRequest()
	{
	}

	public SalaryDocuments_GetSEPA_TaxRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID, int Year, int WageTaxID, System.DateTime paymentDate)
	{
		this.AuthHeaderWithDomain = AuthHeaderWithDomain;
		this.CompanyId = CompanyId;
		this.RunID = RunID;
		this.Year = Year;
		this.WageTaxID = WageTaxID;
		this.paymentDate = paymentDate;
	}
}
}
