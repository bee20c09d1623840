namespace Galbemex.Licensing.Client.LicensingService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
    public class usageCompanyServices {
        
        private string applicationTypeNameField;
        
        private string externalIdServiceField;
        
        private System.DateTime validFromField;
        
        private bool validFromFieldSpecified;
        
        private System.DateTime validToField;
        
        private bool validToFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string applicationTypeName {
            get {
                return this.applicationTypeNameField;
            }
            set {
                this.applicationTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string externalIdService {
            get {
                return this.externalIdServiceField;
            }
            set {
                this.externalIdServiceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime validFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validFromSpecified {
            get {
                return this.validFromFieldSpecified;
            }
            set {
                this.validFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime validTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validToSpecified {
            get {
                return this.validToFieldSpecified;
            }
            set {
                this.validToFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galbemex.com/odp/licensing/")]
    public class operationReply {
        
        private long newIdField;
        
        private orderMessage[] ordersField;
        
        private bool pendingField;
        
        private string reasonField;
        
        private bool succeededField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long newId {
            get {
                return this.newIdField;
            }
            set {
                this.newIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("orders", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public orderMessage[] orders {
            get {
                return this.ordersField;
            }
            set {
                this.ordersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool pending {
            get {
                return this.pendingField;
            }
            set {
                this.pendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool succeeded {
            get {
                return this.succeededField;
            }
            set {
                this.succeededField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galbemex.com/odp/licensing/")]
    public class orderMessage {
        
        private string applicationTypeNameField;
        
        private int countOfOrderDetailsField;
        
        private string customerNameField;
        
        private string failureReasonField;
        
        private long idLicenseField;
        
        private bool idLicenseFieldSpecified;
        
        private string orderIdField;
        
        private bool successMessageField;
        
        private string vbCustomerIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string applicationTypeName {
            get {
                return this.applicationTypeNameField;
            }
            set {
                this.applicationTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int countOfOrderDetails {
            get {
                return this.countOfOrderDetailsField;
            }
            set {
                this.countOfOrderDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string failureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long idLicense {
            get {
                return this.idLicenseField;
            }
            set {
                this.idLicenseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idLicenseSpecified {
            get {
                return this.idLicenseFieldSpecified;
            }
            set {
                this.idLicenseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool successMessage {
            get {
                return this.successMessageField;
            }
            set {
                this.successMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vbCustomerId {
            get {
                return this.vbCustomerIdField;
            }
            set {
                this.vbCustomerIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importOrUpdateUsageCompanies", WrapperNamespace="com.galbemex.odp.webservices.licensing.secure", IsWrapped=true)]
    public class importOrUpdateUsageCompaniesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("importOrUpdateUsageCompanies", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public importOrUpdateUsageCompany[] importOrUpdateUsageCompaniesInput;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string apiKey;
        
        public importOrUpdateUsageCompaniesRequest() {
        }
        
        public importOrUpdateUsageCompaniesRequest(importOrUpdateUsageCompany[] importOrUpdateUsageCompaniesInput, string apiKey) {
            this.importOrUpdateUsageCompaniesInput = importOrUpdateUsageCompaniesInput;
            this.apiKey = apiKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importOrUpdateUsageCompaniesResponse", WrapperNamespace="com.galbemex.odp.webservices.licensing.secure", IsWrapped=true)]
    public class importOrUpdateUsageCompaniesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public operationReply @return;
        
        public importOrUpdateUsageCompaniesResponse() {
        }
        
        public importOrUpdateUsageCompaniesResponse(operationReply @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateLicenseCache", WrapperNamespace="com.galbemex.odp.webservices.licensing.secure", IsWrapped=true)]
    public class updateLicenseCacheRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long customerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string applicationInstance;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string apiKey;
        
        public updateLicenseCacheRequest() {
        }
        
        public updateLicenseCacheRequest(long customerId, string applicationInstance, string apiKey) {
            this.customerId = customerId;
            this.applicationInstance = applicationInstance;
            this.apiKey = apiKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateLicenseCacheResponse", WrapperNamespace="com.galbemex.odp.webservices.licensing.secure", IsWrapped=true)]
    public class updateLicenseCacheResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.galbemex.odp.webservices.licensing.secure")]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public licenseFileReply @return;
        
        public updateLicenseCacheResponse() {
        }
        
        public updateLicenseCacheResponse(licenseFileReply @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class LicensingWSClient : System.ServiceModel.ClientBase<LicensingWS>, LicensingWS {
        
        public LicensingWSClient() : 
                base(LicensingWSClient.GetDefaultBinding(), LicensingWSClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.LicensingWSPort.ToString();
        }
        
        public LicensingWSClient(EndpointConfiguration endpointConfiguration) : 
                base(LicensingWSClient.GetBindingForEndpoint(endpointConfiguration), LicensingWSClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public LicensingWSClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(LicensingWSClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public LicensingWSClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(LicensingWSClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public LicensingWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLicenseResponse LicensingWS.updateLicense(updateLicenseRequest1 request) {
            return base.Channel.updateLicense(request);
        }
        
        public validateLicenseReply updateLicense(updateLicenseRequest arg0) {
            updateLicenseRequest1 inValue = new updateLicenseRequest1();
            inValue.arg0 = arg0;
            updateLicenseResponse retVal = ((LicensingWS)(this)).updateLicense(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updateLicenseResponse> LicensingWS.updateLicenseAsync(updateLicenseRequest1 request) {
            return base.Channel.updateLicenseAsync(request);
        }

        public System.Threading.Tasks.Task<updateLicenseResponse> updateLicenseAsync(updateLicenseRequest arg0) {
            updateLicenseRequest1 inValue = new updateLicenseRequest1();
            inValue.arg0 = arg0;
            return ((LicensingWS)(this)).updateLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        findAgreementResponse LicensingWS.findAgreement(findAgreementRequest request) {
            return base.Channel.findAgreement(request);
        }
        
        public agreement findAgreement(string arg0) {
            findAgreementRequest inValue = new findAgreementRequest();
            inValue.arg0 = arg0;
            findAgreementResponse retVal = ((LicensingWS)(this)).findAgreement(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<findAgreementResponse> LicensingWS.findAgreementAsync(findAgreementRequest request) {
            return base.Channel.findAgreementAsync(request);
        }
        
        public System.Threading.Tasks.Task<findAgreementResponse> findAgreementAsync(string arg0) {
            findAgreementRequest inValue = new findAgreementRequest();
            inValue.arg0 = arg0;
            return ((LicensingWS)(this)).findAgreementAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        releaseCustomerLicenseResponse LicensingWS.releaseCustomerLicense(releaseCustomerLicenseRequest request) {
            return base.Channel.releaseCustomerLicense(request);
        }
        
        public licenseFileReply releaseCustomerLicense(long customerId, string applicationInstance, string apiKey) {
            releaseCustomerLicenseRequest inValue = new releaseCustomerLicenseRequest();
            inValue.customerId = customerId;
            inValue.applicationInstance = applicationInstance;
            inValue.apiKey = apiKey;
            releaseCustomerLicenseResponse retVal = ((LicensingWS)(this)).releaseCustomerLicense(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<releaseCustomerLicenseResponse> LicensingWS.releaseCustomerLicenseAsync(releaseCustomerLicenseRequest request) {
            return base.Channel.releaseCustomerLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<releaseCustomerLicenseResponse> releaseCustomerLicenseAsync(long customerId, string applicationInstance, string apiKey) {
            releaseCustomerLicenseRequest inValue = new releaseCustomerLicenseRequest();
            inValue.customerId = customerId;
            inValue.applicationInstance = applicationInstance;
            inValue.apiKey = apiKey;
            return ((LicensingWS)(this)).releaseCustomerLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateLicenseResponse LicensingWS.validateLicense(validateLicenseRequest1 request) {
            return base.Channel.validateLicense(request);
        }
        
        public validateLicenseReply validateLicense(validateLicenseRequest arg0) {
            validateLicenseRequest1 inValue = new validateLicenseRequest1();
            inValue.arg0 = arg0;
            validateLicenseResponse retVal = ((LicensingWS)(this)).validateLicense(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<validateLicenseResponse> LicensingWS.validateLicenseAsync(validateLicenseRequest1 request) {
            return base.Channel.validateLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<validateLicenseResponse> validateLicenseAsync(validateLicenseRequest arg0) {
            validateLicenseRequest1 inValue = new validateLicenseRequest1();
            inValue.arg0 = arg0;
            return ((LicensingWS)(this)).validateLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retrieveApplicationInstanceResponse LicensingWS.retrieveApplicationInstance(retrieveApplicationInstanceRequest request) {
            return base.Channel.retrieveApplicationInstance(request);
        }
        
        public string[] retrieveApplicationInstance(string activationKey, string apiKey) {
            retrieveApplicationInstanceRequest inValue = new retrieveApplicationInstanceRequest();
            inValue.activationKey = activationKey;
            inValue.apiKey = apiKey;
            retrieveApplicationInstanceResponse retVal = ((LicensingWS)(this)).retrieveApplicationInstance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<retrieveApplicationInstanceResponse> LicensingWS.retrieveApplicationInstanceAsync(retrieveApplicationInstanceRequest request) {
            return base.Channel.retrieveApplicationInstanceAsync(request);
        }
        
        public System.Threading.Tasks.Task<retrieveApplicationInstanceResponse> retrieveApplicationInstanceAsync(string activationKey, string apiKey) {
            retrieveApplicationInstanceRequest inValue = new retrieveApplicationInstanceRequest();
            inValue.activationKey = activationKey;
            inValue.apiKey = apiKey;
            return ((LicensingWS)(this)).retrieveApplicationInstanceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        activateLicenseApplicationResponse LicensingWS.activateLicenseApplication(activateLicenseApplicationRequest request) {
            return base.Channel.activateLicenseApplication(request);
        }
        
        public validateLicenseReply activateLicenseApplication(activateLicenseRequest activateLicenseRequest, string apiKey) {
            activateLicenseApplicationRequest inValue = new activateLicenseApplicationRequest();
            inValue.activateLicenseRequest = activateLicenseRequest;
            inValue.apiKey = apiKey;
            activateLicenseApplicationResponse retVal = ((LicensingWS)(this)).activateLicenseApplication(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<activateLicenseApplicationResponse> LicensingWS.activateLicenseApplicationAsync(activateLicenseApplicationRequest request) {
            return base.Channel.activateLicenseApplicationAsync(request);
        }
        
        public System.Threading.Tasks.Task<activateLicenseApplicationResponse> activateLicenseApplicationAsync(activateLicenseRequest activateLicenseRequest, string apiKey) {
            activateLicenseApplicationRequest inValue = new activateLicenseApplicationRequest();
            inValue.activateLicenseRequest = activateLicenseRequest;
            inValue.apiKey = apiKey;
            return ((LicensingWS)(this)).activateLicenseApplicationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        relocateApplicationInstanceResponse LicensingWS.relocateApplicationInstance(relocateApplicationInstanceRequest request) {
            return base.Channel.relocateApplicationInstance(request);
        }
        
        public void relocateApplicationInstance(string activationKey, string oldApplicationInstanceUri, string newApplicationInstanceUri, string apiKey) {
            relocateApplicationInstanceRequest inValue = new relocateApplicationInstanceRequest();
            inValue.activationKey = activationKey;
            inValue.oldApplicationInstanceUri = oldApplicationInstanceUri;
            inValue.newApplicationInstanceUri = newApplicationInstanceUri;
            inValue.apiKey = apiKey;
            relocateApplicationInstanceResponse retVal = ((LicensingWS)(this)).relocateApplicationInstance(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<relocateApplicationInstanceResponse> LicensingWS.relocateApplicationInstanceAsync(relocateApplicationInstanceRequest request) {
            return base.Channel.relocateApplicationInstanceAsync(request);
        }
        
        public System.Threading.Tasks.Task<relocateApplicationInstanceResponse> relocateApplicationInstanceAsync(string activationKey, string oldApplicationInstanceUri, string newApplicationInstanceUri, string apiKey) {
            relocateApplicationInstanceRequest inValue = new relocateApplicationInstanceRequest();
            inValue.activationKey = activationKey;
            inValue.oldApplicationInstanceUri = oldApplicationInstanceUri;
            inValue.newApplicationInstanceUri = newApplicationInstanceUri;
            inValue.apiKey = apiKey;
            return ((LicensingWS)(this)).relocateApplicationInstanceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importOrUpdateUsageCompaniesResponse LicensingWS.importOrUpdateUsageCompanies(importOrUpdateUsageCompaniesRequest request) {
            return base.Channel.importOrUpdateUsageCompanies(request);
        }
        
        public operationReply importOrUpdateUsageCompanies(importOrUpdateUsageCompany[] importOrUpdateUsageCompaniesInput, string apiKey) {
            importOrUpdateUsageCompaniesRequest inValue = new importOrUpdateUsageCompaniesRequest();
            inValue.importOrUpdateUsageCompaniesInput = importOrUpdateUsageCompaniesInput;
            inValue.apiKey = apiKey;
            importOrUpdateUsageCompaniesResponse retVal = ((LicensingWS)(this)).importOrUpdateUsageCompanies(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<importOrUpdateUsageCompaniesResponse> LicensingWS.importOrUpdateUsageCompaniesAsync(importOrUpdateUsageCompaniesRequest request) {
            return base.Channel.importOrUpdateUsageCompaniesAsync(request);
        }
        
        public System.Threading.Tasks.Task<importOrUpdateUsageCompaniesResponse> importOrUpdateUsageCompaniesAsync(importOrUpdateUsageCompany[] importOrUpdateUsageCompaniesInput, string apiKey) {
            importOrUpdateUsageCompaniesRequest inValue = new importOrUpdateUsageCompaniesRequest();
            inValue.importOrUpdateUsageCompaniesInput = importOrUpdateUsageCompaniesInput;
            inValue.apiKey = apiKey;
            return ((LicensingWS)(this)).importOrUpdateUsageCompaniesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLicenseCacheResponse LicensingWS.updateLicenseCache(updateLicenseCacheRequest request) {
            return base.Channel.updateLicenseCache(request);
        }
        
        public licenseFileReply updateLicenseCache(long customerId, string applicationInstance, string apiKey) {
            updateLicenseCacheRequest inValue = new updateLicenseCacheRequest();
            inValue.customerId = customerId;
            inValue.applicationInstance = applicationInstance;
            inValue.apiKey = apiKey;
            updateLicenseCacheResponse retVal = ((LicensingWS)(this)).updateLicenseCache(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updateLicenseCacheResponse> LicensingWS.updateLicenseCacheAsync(updateLicenseCacheRequest request) {
            return base.Channel.updateLicenseCacheAsync(request);
        }
        
        public System.Threading.Tasks.Task<updateLicenseCacheResponse> updateLicenseCacheAsync(long customerId, string applicationInstance, string apiKey) {
            updateLicenseCacheRequest inValue = new updateLicenseCacheRequest();
            inValue.customerId = customerId;
            inValue.applicationInstance = applicationInstance;
            inValue.apiKey = apiKey;
            return ((LicensingWS)(this)).updateLicenseCacheAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.LicensingWSPort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.LicensingWSPort)) {
                return new System.ServiceModel.EndpointAddress("https://203.0.113.10:10081/ODPWebservices/LicensingWSService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return LicensingWSClient.GetBindingForEndpoint(EndpointConfiguration.LicensingWSPort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return LicensingWSClient.GetEndpointAddress(EndpointConfiguration.LicensingWSPort);
        }
        
        public enum EndpointConfiguration {
            
            LicensingWSPort,
        }
    }
}
