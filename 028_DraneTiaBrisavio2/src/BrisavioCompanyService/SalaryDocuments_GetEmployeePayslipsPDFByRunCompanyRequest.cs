namespace DraneTia.Brisavio2.BrisavioCompanyService
{
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetEmployeePayslipsPDFByRunCompany", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest
{

	[System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
	public AuthHeaderWithDomain AuthHeaderWithDomain;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
	public int EmployeeID;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
	public int CompanyId;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
	public int RunID;

	public SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest()
	{
	}

	public SalaryDocuments_GetEmployeePayslipsPDFByRunCompanyRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeID, int CompanyId, int RunID)
	{
		this.AuthHeaderWithDomain = AuthHeaderWithDomain;
		this.EmployeeID = EmployeeID;
		this.CompanyId = CompanyId;
		this.RunID = RunID;
	}
}
}
