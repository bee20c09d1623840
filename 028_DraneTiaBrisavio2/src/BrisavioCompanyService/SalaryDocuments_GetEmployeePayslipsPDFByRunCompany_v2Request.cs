namespace DraneTia.Brisavio2.BrisavioCompanyService
{
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2", WrapperNamespace="https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped=true)]
public class SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request
{

	[System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
	public AuthHeaderWithDomain AuthHeaderWithDomain;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=0)]
	public int EmployeeID;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=1)]
	public int CompanyId;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=2)]
	public int RunID;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService", Order=3)]
	public int intYear;

	public SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request()
	{
	}

	public SalaryDocuments_GetEmployeePayslipsPDFByRunCompany_v2Request(AuthHeaderWithDomain AuthHeaderWithDomain, int EmployeeID, int CompanyId, int RunID, int intYear)
	{
		this.AuthHeaderWithDomain = AuthHeaderWithDomain;
		this.EmployeeID = EmployeeID;
		this.CompanyId = CompanyId;
		this.RunID = RunID;
		this.intYear = intYear;
	}
}
}
