using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace DraneTia.Ralrenex.RalrenexWebService
{
    [GeneratedCode("System.Xml", "4.7.3056.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://rqrs.services.dpc.sbs.yob.com/xsd")]
    public class GetBankStatementRequest : INotifyPropertyChanged
    {
        private bool acceptedField;

        private bool acceptedFieldSpecified;

        private string apiKeyField;

        private string applicationIdField;

        private string documentIdField;

        private System.Nullable<System.DateTime> endDateField;

        private bool endDateFieldSpecified;

        private string kvkNumberField;

        private int operationTypeField;

        private bool operationTypeFieldSpecified;

        private System.Nullable<System.DateTime> startDateField;

        private bool startDateFieldSpecified;

        private bool testDownloadField;

        private bool testDownloadFieldSpecified;

        [XmlElement(Order = 0)]
        public bool accepted
        {
            get
            {
                return this.acceptedField;
            }
            set
            {
                this.acceptedField = value;
                this.RaisePropertyChanged("accepted");
            }
        }

        [XmlIgnore]
        public bool acceptedSpecified
        {
            get
            {
                return this.acceptedFieldSpecified;
            }
            set
            {
                this.acceptedFieldSpecified = value;
                this.RaisePropertyChanged("acceptedSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string apiKey
        {
            get
            {
                return this.apiKeyField;
            }
            set
            {
                this.apiKeyField = value;
                this.RaisePropertyChanged("apiKey");
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string applicationId
        {
            get
            {
                return this.applicationIdField;
            }
            set
            {
                this.applicationIdField = value;
                this.RaisePropertyChanged("applicationId");
            }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string documentId
        {
            get
            {
                return this.documentIdField;
            }
            set
            {
                this.documentIdField = value;
                this.RaisePropertyChanged("documentId");
            }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public System.Nullable<System.DateTime> endDate
        {
            get
            {
                return this.endDateField;
            }
            set
            {
                this.endDateField = value;
                this.RaisePropertyChanged("endDate");
            }
        }

        [XmlIgnore]
        public bool endDateSpecified
        {
            get
            {
                return this.endDateFieldSpecified;
            }
            set
            {
                this.endDateFieldSpecified = value;
                this.RaisePropertyChanged("endDateSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string kvkNumber
        {
            get
            {
                return this.kvkNumberField;
            }
            set
            {
                this.kvkNumberField = value;
                this.RaisePropertyChanged("kvkNumber");
            }
        }

        [XmlElement(Order = 6)]
        public int operationType
        {
            get
            {
                return this.operationTypeField;
            }
            set
            {
                this.operationTypeField = value;
                this.RaisePropertyChanged("operationType");
            }
        }

        [XmlIgnore]
        public bool operationTypeSpecified
        {
            get
            {
                return this.operationTypeFieldSpecified;
            }
            set
            {
                this.operationTypeFieldSpecified = value;
                this.RaisePropertyChanged("operationTypeSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public System.Nullable<System.DateTime> startDate
        {
            get
            {
                return this.startDateField;
            }
            set
            {
                this.startDateField = value;
                this.RaisePropertyChanged("startDate");
            }
        }

        [XmlIgnore]
        public bool startDateSpecified
        {
            get
            {
                return this.startDateFieldSpecified;
            }
            set
            {
                this.startDateFieldSpecified = value;
                this.RaisePropertyChanged("startDateSpecified");
            }
        }

        [XmlElement(Order = 8)]
        public bool testDownload
        {
            get
            {
                return this.testDownloadField;
            }
            set
            {
                this.testDownloadField = value;
                this.RaisePropertyChanged("testDownload");
            }
        }

        [XmlIgnore]
        public bool testDownloadSpecified
        {
            get
            {
                return this.testDownloadFieldSpecified;
            }
            set
            {
                this.testDownloadFieldSpecified = value;
                this.RaisePropertyChanged("testDownloadSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
