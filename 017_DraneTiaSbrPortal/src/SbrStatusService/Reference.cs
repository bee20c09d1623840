namespace DraneTia.SbrPortal.SbrStatusService {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://valueobjects.sbr.yob.com/xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DocumentstatusVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> createdDateTimeField;
        
        private bool createdDateTimeFieldSpecified;
        
        private string descriptionField;
        
        private string isInternalField;
        
        private string referenceTagField;
        
        private string statusCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> createdDateTime {
            get {
                return this.createdDateTimeField;
            }
            set {
                this.createdDateTimeField = value;
                this.RaisePropertyChanged("createdDateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdDateTimeSpecified {
            get {
                return this.createdDateTimeFieldSpecified;
            }
            set {
                this.createdDateTimeFieldSpecified = value;
                this.RaisePropertyChanged("createdDateTimeSpecified");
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
        public string isInternal {
            get {
                return this.isInternalField;
            }
            set {
                this.isInternalField = value;
                this.RaisePropertyChanged("isInternal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string referenceTag {
            get {
                return this.referenceTagField;
            }
            set {
                this.referenceTagField = value;
                this.RaisePropertyChanged("referenceTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
                this.RaisePropertyChanged("statusCode");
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

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatus", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string referenceTag;
        
        public getStatusRequest() {
        }
        
        public getStatusRequest(string apiKey, string referenceTag) {
            this.apiKey = apiKey;
            this.referenceTag = referenceTag;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatusResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public DraneTia.SbrPortal.SbrStatusService.DocumentstatusVO[] @return;
        
        public getStatusResponse() {
        }
        
        public getStatusResponse(DraneTia.SbrPortal.SbrStatusService.DocumentstatusVO[] @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getLatestStatus", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getLatestStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string referenceTag;
        
        public getLatestStatusRequest() {
        }
        
        public getLatestStatusRequest(string apiKey, string referenceTag) {
            this.apiKey = apiKey;
            this.referenceTag = referenceTag;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getLatestStatusResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getLatestStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DraneTia.SbrPortal.SbrStatusService.DocumentstatusVO @return;
        
        public getLatestStatusResponse() {
        }
        
        public getLatestStatusResponse(DraneTia.SbrPortal.SbrStatusService.DocumentstatusVO @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://impl.services.sbr.yob.tms.com", ConfigurationName="SbrStatusService.StatusServicePortType")]
    public interface StatusServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getStatus", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrStatusService.ServiceFaultException), Action="urn:getStatusServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrStatusService.ValidationFaultException), Action="urn:getStatusValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrStatusService.ServiceUnavailableFaultException), Action="urn:getStatusServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        DraneTia.SbrPortal.SbrStatusService.getStatusResponse getStatus(DraneTia.SbrPortal.SbrStatusService.getStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getLatestStatus", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrStatusService.ServiceFaultException), Action="urn:getLatestStatusServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrStatusService.ValidationFaultException), Action="urn:getLatestStatusValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(DraneTia.SbrPortal.SbrStatusService.ServiceUnavailableFaultException), Action="urn:getLatestStatusServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        DraneTia.SbrPortal.SbrStatusService.getLatestStatusResponse getLatestStatus(DraneTia.SbrPortal.SbrStatusService.getLatestStatusRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface StatusServicePortTypeChannel : DraneTia.SbrPortal.SbrStatusService.StatusServicePortType, System.ServiceModel.IClientChannel {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class StatusServicePortTypeClient : System.ServiceModel.ClientBase<DraneTia.SbrPortal.SbrStatusService.StatusServicePortType>, DraneTia.SbrPortal.SbrStatusService.StatusServicePortType {
        
        public StatusServicePortTypeClient() {
        }
        
        public StatusServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public StatusServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StatusServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StatusServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.SbrPortal.SbrStatusService.getStatusResponse DraneTia.SbrPortal.SbrStatusService.StatusServicePortType.getStatus(DraneTia.SbrPortal.SbrStatusService.getStatusRequest request) {
            return base.Channel.getStatus(request);
        }
        
        public DraneTia.SbrPortal.SbrStatusService.DocumentstatusVO[] getStatus(string apiKey, string referenceTag) {
            DraneTia.SbrPortal.SbrStatusService.getStatusRequest inValue = new DraneTia.SbrPortal.SbrStatusService.getStatusRequest();
            inValue.apiKey = apiKey;
            inValue.referenceTag = referenceTag;
            DraneTia.SbrPortal.SbrStatusService.getStatusResponse retVal = ((DraneTia.SbrPortal.SbrStatusService.StatusServicePortType)(this)).getStatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.SbrPortal.SbrStatusService.getLatestStatusResponse DraneTia.SbrPortal.SbrStatusService.StatusServicePortType.getLatestStatus(DraneTia.SbrPortal.SbrStatusService.getLatestStatusRequest request) {
            return base.Channel.getLatestStatus(request);
        }
        
        public DraneTia.SbrPortal.SbrStatusService.DocumentstatusVO getLatestStatus(string apiKey, string referenceTag) {
            DraneTia.SbrPortal.SbrStatusService.getLatestStatusRequest inValue = new DraneTia.SbrPortal.SbrStatusService.getLatestStatusRequest();
            inValue.apiKey = apiKey;
            inValue.referenceTag = referenceTag;
            DraneTia.SbrPortal.SbrStatusService.getLatestStatusResponse retVal = ((DraneTia.SbrPortal.SbrStatusService.StatusServicePortType)(this)).getLatestStatus(inValue);
            return retVal.@return;
        }
    }
}
