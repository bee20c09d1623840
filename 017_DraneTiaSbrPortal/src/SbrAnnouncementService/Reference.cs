namespace DraneTia.SbrPortal.SbrAnnouncementService {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://announcements.services.sbr.yob.com/xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AnnouncementResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string companyNumberField;
        
        private string deliveryTagField;
        
        private string messageContentField;
        
        private string messageTypeField;
        
        private string piTagField;
        
        private string referenceTagField;
        
        private System.Nullable<System.DateTime> timeStampReceivedField;
        
        private bool timeStampReceivedFieldSpecified;
        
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
        public string deliveryTag {
            get {
                return this.deliveryTagField;
            }
            set {
                this.deliveryTagField = value;
                this.RaisePropertyChanged("deliveryTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string messageContent {
            get {
                return this.messageContentField;
            }
            set {
                this.messageContentField = value;
                this.RaisePropertyChanged("messageContent");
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
        public string piTag {
            get {
                return this.piTagField;
            }
            set {
                this.piTagField = value;
                this.RaisePropertyChanged("piTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string referenceTag {
            get {
                return this.referenceTagField;
            }
            set {
                this.referenceTagField = value;
                this.RaisePropertyChanged("referenceTag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> timeStampReceived {
            get {
                return this.timeStampReceivedField;
            }
            set {
                this.timeStampReceivedField = value;
                this.RaisePropertyChanged("timeStampReceived");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampReceivedSpecified {
            get {
                return this.timeStampReceivedFieldSpecified;
            }
            set {
                this.timeStampReceivedFieldSpecified = value;
                this.RaisePropertyChanged("timeStampReceivedSpecified");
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

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAnnouncements", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getAnnouncementsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string messageType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string companyNumber;
        
        public getAnnouncementsRequest() {
        }
        
        public getAnnouncementsRequest(string apiKey, string messageType, string companyNumber) {
            this.apiKey = apiKey;
            this.messageType = messageType;
            this.companyNumber = companyNumber;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAnnouncementsResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getAnnouncementsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public DraneTia.SbrPortal.SbrAnnouncementService.AnnouncementResult[] @return;
        
        public getAnnouncementsResponse() {
        }
        
        public getAnnouncementsResponse(DraneTia.SbrPortal.SbrAnnouncementService.AnnouncementResult[] @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAnnouncementsForMessageType", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getAnnouncementsForMessageTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string messageType;
        
        public getAnnouncementsForMessageTypeRequest() {
        }
        
        public getAnnouncementsForMessageTypeRequest(string apiKey, string messageType) {
            this.apiKey = apiKey;
            this.messageType = messageType;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAnnouncementsForMessageTypeResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getAnnouncementsForMessageTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public DraneTia.SbrPortal.SbrAnnouncementService.AnnouncementResult[] @return;
        
        public getAnnouncementsForMessageTypeResponse() {
        }
        
        public getAnnouncementsForMessageTypeResponse(DraneTia.SbrPortal.SbrAnnouncementService.AnnouncementResult[] @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAnnouncementsProcess", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getAnnouncementsProcessRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string referenceTag;
        
        public getAnnouncementsProcessRequest() {
        }
        
        public getAnnouncementsProcessRequest(string apiKey, string referenceTag) {
            this.apiKey = apiKey;
            this.referenceTag = referenceTag;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAnnouncementsProcessResponse", WrapperNamespace="http://impl.services.sbr.yob.tms.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class getAnnouncementsProcessResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://impl.services.sbr.yob.tms.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public DraneTia.SbrPortal.SbrAnnouncementService.AnnouncementResult[] @return;
        
        public getAnnouncementsProcessResponse() {
        }
        
        public getAnnouncementsProcessResponse(DraneTia.SbrPortal.SbrAnnouncementService.AnnouncementResult[] @return) {
            this.@return = @return;
        }
    }
}
