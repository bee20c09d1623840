namespace DraneTia.Brisavio2.BrisavioCompanyService
{
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetSEPA", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_GetSEPARequest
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
	public System.DateTime paymentDate;

	public SalaryDocuments_GetSEPARequest()
	{
	}

	public SalaryDocuments_GetSEPARequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID, int Year, System.DateTime paymentDate)
	{
		this.AuthHeaderWithDomain = AuthHeaderWithDomain;
		this.CompanyId = CompanyId;
		this.RunID = RunID;
		this.Year = Year;
		this.paymentDate = paymentDate;
	}
}
}
