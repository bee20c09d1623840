namespace DraneTia.Brisavio2.BrisavioDebtorService
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_GetListRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Department_GetListRequest()
        {
        }
        
        public Department_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_InsertRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Department department;
        
        public Department_InsertRequest()
        {
        }
        
        public Department_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Department department)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.department = department;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_Update", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_UpdateRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Department department;
        
        public Department_UpdateRequest()
        {
        }
        
        public Department_UpdateRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Department department)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.department = department;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Department_Delete", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Department_DeleteRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public int id;
        
        public Department_DeleteRequest()
        {
        }
        
        public Department_DeleteRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int id)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_GetListRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Function_GetListRequest()
        {
        }
        
        public Function_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_InsertRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Function function;
        
        public Function_InsertRequest()
        {
        }
        
        public Function_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Function function)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.function = function;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_Update", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_UpdateRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Function function;
        
        public Function_UpdateRequest()
        {
        }
        
        public Function_UpdateRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, DraneTia.Brisavio2.BrisavioDebtorService.Function function)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.function = function;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Function_Delete", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Function_DeleteRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=1)]
        public int id;
        
        public Function_DeleteRequest()
        {
        }
        
        public Function_DeleteRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId, int id)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Tags_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Tags_GetRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Tags_GetRequest()
        {
        }
        
        public Tags_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ContactPerson_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class ContactPerson_GetRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public ContactPerson_GetRequest()
        {
        }
        
        public ContactPerson_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AccountantContact_GetList", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class AccountantContact_GetListRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public AccountantContact_GetListRequest()
        {
        }
        
        public AccountantContact_GetListRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ServiceLevel_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class ServiceLevel_GetRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public ServiceLevel_GetRequest()
        {
        }
        
        public ServiceLevel_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_Get", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_GetRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public int DebtorId;
        
        public Debtor_GetRequest()
        {
        }
        
        public Debtor_GetRequest(AuthHeaderWithDomain AuthHeaderWithDomain, int DebtorId)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.DebtorId = DebtorId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_Insert", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_InsertRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor;
        
        public Debtor_InsertRequest()
        {
        }
        
        public Debtor_InsertRequest(AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.Debtor = Debtor;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Debtor_Update", WrapperNamespace="https://api.brisavio.nl/soap/v3/DebtorService", IsWrapped=true)]
    public partial class Debtor_UpdateRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService")]
        public AuthHeaderWithDomain AuthHeaderWithDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.brisavio.nl/soap/v3/DebtorService", Order=0)]
        public DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor;
        
        public Debtor_UpdateRequest()
        {
        }
        
        public Debtor_UpdateRequest(AuthHeaderWithDomain AuthHeaderWithDomain, DraneTia.Brisavio2.BrisavioDebtorService.Debtor Debtor)
        {
            this.AuthHeaderWithDomain = AuthHeaderWithDomain;
            this.Debtor = Debtor;
        }
    }
}
