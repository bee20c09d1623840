namespace DraneTia.Brisavio2.BrisavioCompanyService
{
	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "BankAccount_Update", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class BankAccount_UpdateRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public BankAccount BankAccount;

		public BankAccount_UpdateRequest()
		{
		}

		public BankAccount_UpdateRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, BankAccount BankAccount)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.BankAccount = BankAccount;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "BankAccount_Insert", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class BankAccount_InsertRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public BankAccount BankAccount;

		public BankAccount_InsertRequest()
		{
		}

		public BankAccount_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, BankAccount BankAccount)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.BankAccount = BankAccount;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "FileExplorer_UploadFile", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class FileExplorer_UploadFileRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public string StrDocumentName;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
		public string StrDocumentSubFolder;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 3)]
		[System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] Body;

		public FileExplorer_UploadFileRequest()
		{
		}

		public FileExplorer_UploadFileRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, string StrDocumentName, string StrDocumentSubFolder, byte[] Body)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.StrDocumentName = StrDocumentName;
			this.StrDocumentSubFolder = StrDocumentSubFolder;
			this.Body = Body;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Reports_GetPayslipByRunCompany", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Reports_GetPayslipByRunCompanyRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		public Reports_GetPayslipByRunCompanyRequest()
		{
		}

		public Reports_GetPayslipByRunCompanyRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Reports_GetPayslipByRunCompany_v2", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Reports_GetPayslipByRunCompany_v2Request
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
		public int intYear;

		public Reports_GetPayslipByRunCompany_v2Request()
		{
		}

		public Reports_GetPayslipByRunCompany_v2Request(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
			this.intYear = intYear;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Reports_GetWageCodesByRunCompany", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Reports_GetWageCodesByRunCompanyRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		public Reports_GetWageCodesByRunCompanyRequest()
		{
		}

		public Reports_GetWageCodesByRunCompanyRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Reports_GetWageCodesByRunCompany_v2", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Reports_GetWageCodesByRunCompany_v2Request
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
		public int intYear;

		public Reports_GetWageCodesByRunCompany_v2Request()
		{
		}

		public Reports_GetWageCodesByRunCompany_v2Request(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
			this.intYear = intYear;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Reports_GetWageCodesByYear", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Reports_GetWageCodesByYearRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int Year;

		public Reports_GetWageCodesByYearRequest()
		{
		}

		public Reports_GetWageCodesByYearRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int Year)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.Year = Year;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Reports_GetJournalsReportByCompany", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Reports_GetJournalsReportByCompanyRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int StartPeriod;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
		public int EndPeriod;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 3)]
		public int Year;

		public Reports_GetJournalsReportByCompanyRequest()
		{
		}

		public Reports_GetJournalsReportByCompanyRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int StartPeriod, int EndPeriod, int Year)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.StartPeriod = StartPeriod;
			this.EndPeriod = EndPeriod;
			this.Year = Year;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Journals_GetByRunCompany", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Journals_GetByRunCompanyRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		public Journals_GetByRunCompanyRequest()
		{
		}

		public Journals_GetByRunCompanyRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Journals_GetByRunCompany_v2", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Journals_GetByRunCompany_v2Request
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 2)]
		public int intYear;

		public Journals_GetByRunCompany_v2Request()
		{
		}

		public Journals_GetByRunCompany_v2Request(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId, int intYear)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
			this.intYear = intYear;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContract(WrapperName = "Journals_GetByRunEmployee", WrapperNamespace = "https://api.brisavio.nl/soap/v3/CompanyService", IsWrapped = true)]
	public class Journals_GetByRunEmployeeRequest
	{
		[System.ServiceModel.MessageHeader(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService")]
		public AuthHeaderWithDomain AuthHeaderWithDomain;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 0)]
		public int CompanyId;

		[System.ServiceModel.MessageBodyMember(Namespace = "https://api.brisavio.nl/soap/v3/CompanyService", Order = 1)]
		public int RunId;

		public Journals_GetByRunEmployeeRequest()
		{
		}

		public Journals_GetByRunEmployeeRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int CompanyId, int RunId)
		{
			this.AuthHeaderWithDomain = AuthHeaderWithDomain;
			this.CompanyId = CompanyId;
			this.RunId = RunId;
		}
	}
}
