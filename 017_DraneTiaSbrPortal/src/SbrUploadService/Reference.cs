namespace DraneTia.SbrPortal.SbrUploadService {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://documents.services.sbr.yob.com/xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DocumentUploadRequestVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string companyNumberField;
        
        private string descriptionField;
        
        private string expiryDateField;
        
        private bool expiryDateFieldSpecified;
        
        private string messageTypeField;
        
        private string pdfContentField;
        
        private string periodEndDateField;
        
        private bool periodEndDateFieldSpecified;
        
        private string periodStartDateField;
        
        private bool periodStartDateFieldSpecified;
        
        private string piTagField;
        
        private string referenceTagField;
        
        private string xbrlContentField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string companyNumber {
            get {
                return this.companyNumberField;
            }
            set {
                this.companyNumberField = value;
                this.RaisePropertyChanged("companyNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("expiryDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiryDateSpecified {
            get {
                return this.expiryDateFieldSpecified;
            }
            set {
                this.expiryDateFieldSpecified = value;
                this.RaisePropertyChanged("expiryDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string messageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
                this.RaisePropertyChanged("messageType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string pdfContent {
            get {
                return this.pdfContentField;
            }
            set {
                this.pdfContentField = value;
                this.RaisePropertyChanged("pdfContent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string periodEndDate {
            get {
                return this.periodEndDateField;
            }
            set {
                this.periodEndDateField = value;
                this.RaisePropertyChanged("periodEndDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool periodEndDateSpecified {
            get {
                return this.periodEndDateFieldSpecified;
            }
            set {
                this.periodEndDateFieldSpecified = value;
                this.RaisePropertyChanged("periodEndDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string periodStartDate {
            get {
                return this.periodStartDateField;
            }
            set {
                this.periodStartDateField = value;
                this.RaisePropertyChanged("periodStartDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool periodStartDateSpecified {
            get {
                return this.periodStartDateFieldSpecified;
            }
            set {
                this.periodStartDateFieldSpecified = value;
                this.RaisePropertyChanged("periodStartDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string piTag {
            get {
                return this.piTagField;
            }
            set {
                this.piTagField = value;
                this.RaisePropertyChanged("piTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string referenceTag {
            get {
                return this.referenceTagField;
            }
            set {
                this.referenceTagField = value;
                this.RaisePropertyChanged("referenceTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string xbrlContent {
            get {
                return this.xbrlContentField;
            }
            set {
                this.xbrlContentField = value;
                this.RaisePropertyChanged("xbrlContent");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://documents.services.sbr.yob.com/xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DocumentUploadResponseVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string companyNumberField;
        
        private System.Nullable<System.DateTime> dateTimeReceivedField;
        
        private bool dateTimeReceivedFieldSpecified;
        
        private string messageTypeField;
        
        private string piTagField;
        
        private string referenceTagField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string companyNumber {
            get {
                return this.companyNumberField;
            }
            set {
                this.companyNumberField = value;
                this.RaisePropertyChanged("companyNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> dateTimeReceived {
            get {
                return this.dateTimeReceivedField;
            }
            set {
                this.dateTimeReceivedField = value;
                this.RaisePropertyChanged("dateTimeReceived");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateTimeReceivedSpecified {
            get {
                return this.dateTimeReceivedFieldSpecified;
            }
            set {
                this.dateTimeReceivedFieldSpecified = value;
                this.RaisePropertyChanged("dateTimeReceivedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string messageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
                this.RaisePropertyChanged("messageType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string piTag {
            get {
                return this.piTagField;
            }
            set {
                this.piTagField = value;
                this.RaisePropertyChanged("piTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string referenceTag {
            get {
                return this.referenceTagField;
            }
            set {
                this.referenceTagField = value;
                this.RaisePropertyChanged("referenceTag");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadDocumentService", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class uploadDocumentServiceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DraneTia.SbrPortal.SbrUploadService.DocumentUploadRequestVO documentDetails;
        
        public uploadDocumentServiceRequest() {
        }
        
        public uploadDocumentServiceRequest(string apiKey, DraneTia.SbrPortal.SbrUploadService.DocumentUploadRequestVO documentDetails) {
            this.apiKey = apiKey;
            this.documentDetails = documentDetails;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadDocumentServiceResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class uploadDocumentServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DraneTia.SbrPortal.SbrUploadService.DocumentUploadResponseVO @return;
        
        public uploadDocumentServiceResponse() {
        }
        
        public uploadDocumentServiceResponse(DraneTia.SbrPortal.SbrUploadService.DocumentUploadResponseVO @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://impl.services.sbr.yob.tms.com", ConfigurationName="SbrUploadService.DocumentUploadServicePortType")]
    public interface DocumentUploadServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:uploadDocumentService", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrUploadService.ServiceFaultException), Action="urn:uploadDocumentServiceServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrUploadService.ValidationFaultException), Action="urn:uploadDocumentServiceValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrUploadService.ServiceUnavailableFaultException), Action="urn:uploadDocumentServiceServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceResponse uploadDocumentService(DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface DocumentUploadServicePortTypeChannel : DraneTia.SbrPortal.SbrUploadService.DocumentUploadServicePortType, System.ServiceModel.IClientChannel {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentUploadServicePortTypeClient : System.ServiceModel.ClientBase<DraneTia.SbrPortal.SbrUploadService.DocumentUploadServicePortType>, DraneTia.SbrPortal.SbrUploadService.DocumentUploadServicePortType {
        
        public DocumentUploadServicePortTypeClient() {
        }
        
        public DocumentUploadServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DocumentUploadServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentUploadServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentUploadServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceResponse DraneTia.SbrPortal.SbrUploadService.DocumentUploadServicePortType.uploadDocumentService(DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceRequest request) {
            return base.Channel.uploadDocumentService(request);
        }
        
        public DraneTia.SbrPortal.SbrUploadService.DocumentUploadResponseVO uploadDocumentService(string apiKey, DraneTia.SbrPortal.SbrUploadService.DocumentUploadRequestVO documentDetails) {
            DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceRequest inValue = new DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceRequest();
            inValue.apiKey = apiKey;
            inValue.documentDetails = documentDetails;
            DraneTia.SbrPortal.SbrUploadService.uploadDocumentServiceResponse retVal = ((DraneTia.SbrPortal.SbrUploadService.DocumentUploadServicePortType)(this)).uploadDocumentService(inValue);
            return retVal.@return;
        }
    }
}
