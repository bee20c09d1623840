namespace DraneTia.Brisavio2.BrisavioCompanyService
{
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetAllPayslipsPDFByRunCompany", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest
{

	[System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
	public AuthHeaderWithDomain AuthHeaderWithDomain;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
	public int CompanyId;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
	public int RunID;

	public SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest()
	{
	}

	public SalaryDocuments_GetAllPayslipsPDFByRunCompanyRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunID)
	{
		this.AuthHeaderWithDomain = AuthHeaderWithDomain;
		this.CompanyId = CompanyId;
		this.RunID = RunID;
	}
}
}
