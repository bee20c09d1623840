namespace DraneTia.SbrPortal.SbrAnnouncementService {
    using System.Xml.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewAnnouncementsProcess", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    public class getNewAnnouncementsProcessRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string referenceTag;
        
        public getNewAnnouncementsProcessRequest() {
        }
        
        public getNewAnnouncementsProcessRequest(string apiKey, string referenceTag) {
            this.apiKey = apiKey;
            this.referenceTag = referenceTag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewAnnouncementsProcessResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    public class getNewAnnouncementsProcessResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public AnnouncementResult[] @return;
        
        public getNewAnnouncementsProcessResponse() {
        }
        
        public getNewAnnouncementsProcessResponse(AnnouncementResult[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewAnnouncements", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    public class getNewAnnouncementsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string messageType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string companyNumber;
        
        public getNewAnnouncementsRequest() {
        }
        
        public getNewAnnouncementsRequest(string apiKey, string messageType, string companyNumber) {
            this.apiKey = apiKey;
            this.messageType = messageType;
            this.companyNumber = companyNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewAnnouncementsResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    public class getNewAnnouncementsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public AnnouncementResult[] @return;
        
        public getNewAnnouncementsResponse() {
        }
        
        public getNewAnnouncementsResponse(AnnouncementResult[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewAnnouncementsForMessageType", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    public class getNewAnnouncementsForMessageTypeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string messageType;
        
        public getNewAnnouncementsForMessageTypeRequest() {
        }
        
        public getNewAnnouncementsForMessageTypeRequest(string apiKey, string messageType) {
            this.apiKey = apiKey;
            this.messageType = messageType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewAnnouncementsForMessageTypeResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    public class getNewAnnouncementsForMessageTypeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public AnnouncementResult[] @return;
        
        public getNewAnnouncementsForMessageTypeResponse() {
        }
        
        public getNewAnnouncementsForMessageTypeResponse(AnnouncementResult[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AnnouncementServicePortTypeClient : System.ServiceModel.ClientBase<AnnouncementServicePortType>, AnnouncementServicePortType {
        
        public AnnouncementServicePortTypeClient() {
        }
        
        public AnnouncementServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AnnouncementServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AnnouncementServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AnnouncementServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAnnouncementsResponse AnnouncementServicePortType.getAnnouncements(getAnnouncementsRequest request) {
            return base.Channel.getAnnouncements(request);
        }
        
        public AnnouncementResult[] getAnnouncements(string apiKey, string messageType, string companyNumber) {
            getAnnouncementsRequest inValue = new getAnnouncementsRequest();
            inValue.apiKey = apiKey;
            inValue.messageType = messageType;
            inValue.companyNumber = companyNumber;
            getAnnouncementsResponse retVal = ((AnnouncementServicePortType)(this)).getAnnouncements(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAnnouncementsForMessageTypeResponse AnnouncementServicePortType.getAnnouncementsForMessageType(getAnnouncementsForMessageTypeRequest request) {
            return base.Channel.getAnnouncementsForMessageType(request);
        }
        
        public AnnouncementResult[] getAnnouncementsForMessageType(string apiKey, string messageType) {
            getAnnouncementsForMessageTypeRequest inValue = new getAnnouncementsForMessageTypeRequest();
            inValue.apiKey = apiKey;
            inValue.messageType = messageType;
            getAnnouncementsForMessageTypeResponse retVal = ((AnnouncementServicePortType)(this)).getAnnouncementsForMessageType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAnnouncementsProcessResponse AnnouncementServicePortType.getAnnouncementsProcess(getAnnouncementsProcessRequest request) {
            return base.Channel.getAnnouncementsProcess(request);
        }
        
        public AnnouncementResult[] getAnnouncementsProcess(string apiKey, string referenceTag) {
            getAnnouncementsProcessRequest inValue = new getAnnouncementsProcessRequest();
            inValue.apiKey = apiKey;
            inValue.referenceTag = referenceTag;
            getAnnouncementsProcessResponse retVal = ((AnnouncementServicePortType)(this)).getAnnouncementsProcess(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getNewAnnouncementsProcessResponse AnnouncementServicePortType.getNewAnnouncementsProcess(getNewAnnouncementsProcessRequest request) {
            return base.Channel.getNewAnnouncementsProcess(request);
        }
        
        public AnnouncementResult[] getNewAnnouncementsProcess(string apiKey, string referenceTag) {
            getNewAnnouncementsProcessRequest inValue = new getNewAnnouncementsProcessRequest();
            inValue.apiKey = apiKey;
            inValue.referenceTag = referenceTag;
            getNewAnnouncementsProcessResponse retVal = ((AnnouncementServicePortType)(this)).getNewAnnouncementsProcess(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getNewAnnouncementsResponse AnnouncementServicePortType.getNewAnnouncements(getNewAnnouncementsRequest request) {
            return base.Channel.getNewAnnouncements(request);
        }
        
        public AnnouncementResult[] getNewAnnouncements(string apiKey, string messageType, string companyNumber) {
            getNewAnnouncementsRequest inValue = new getNewAnnouncementsRequest();
            inValue.apiKey = apiKey;
            inValue.messageType = messageType;
            inValue.companyNumber = companyNumber;
            getNewAnnouncementsResponse retVal = ((AnnouncementServicePortType)(this)).getNewAnnouncements(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getNewAnnouncementsForMessageTypeResponse AnnouncementServicePortType.getNewAnnouncementsForMessageType(getNewAnnouncementsForMessageTypeRequest request) {
            return base.Channel.getNewAnnouncementsForMessageType(request);
        }
        
        public AnnouncementResult[] getNewAnnouncementsForMessageType(string apiKey, string messageType) {
            getNewAnnouncementsForMessageTypeRequest inValue = new getNewAnnouncementsForMessageTypeRequest();
            inValue.apiKey = apiKey;
            inValue.messageType = messageType;
            getNewAnnouncementsForMessageTypeResponse retVal = ((AnnouncementServicePortType)(this)).getNewAnnouncementsForMessageType(inValue);
            return retVal.@return;
        }
    }
}
