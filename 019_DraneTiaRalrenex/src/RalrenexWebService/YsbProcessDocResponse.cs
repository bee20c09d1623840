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
    [XmlType(Namespace = "http://valueobjects.dpc.sbs.yob.com/xsd")]
    public class YsbProcessDocResponseType : INotifyPropertyChanged
    {
        private string aFNameField;

        private System.Nullable<double> amountField;

        private bool amountFieldSpecified;

        private string documentIdField;

        private string documentSourceField;

        private string documentStatusField;

        private string documentTypeField;

        private string fileTypeField;

        private string invoiceTypeField;

        private string isGhostField;

        private string operatorUserIDField;

        private string organizationNameField;

        private System.Nullable<System.DateTime> processEndDateField;

        private bool processEndDateFieldSpecified;

        private System.Nullable<System.DateTime> processStartDateField;

        private bool processStartDateFieldSpecified;

        private System.Nullable<int> processStatusIdField;

        private bool processStatusIdFieldSpecified;

        private System.Nullable<long> processTimeField;

        private bool processTimeFieldSpecified;

        private string rejectionReasonField;

        private string resellerField;

        private string slaField;

        private string subscriptionNameField;

        private System.Nullable<System.DateTime> uploadDateField;

        private bool uploadDateFieldSpecified;

        private System.Nullable<int> uploadYearField;

        private bool uploadYearFieldSpecified;

        private System.Nullable<int> weekField;

        private bool weekFieldSpecified;

        [XmlElement(IsNullable = true, Order = 0)]
        public string AFName
        {
            get
            {
                return this.aFNameField;
            }
            set
            {
                this.aFNameField = value;
                this.RaisePropertyChanged("AFName");
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public System.Nullable<double> amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
                this.RaisePropertyChanged("amount");
            }
        }

        [XmlIgnore]
        public bool amountSpecified
        {
            get
            {
                return this.amountFieldSpecified;
            }
            set
            {
                this.amountFieldSpecified = value;
                this.RaisePropertyChanged("amountSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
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

        [XmlElement(IsNullable = true, Order = 3)]
        public string documentSource
        {
            get
            {
                return this.documentSourceField;
            }
            set
            {
                this.documentSourceField = value;
                this.RaisePropertyChanged("documentSource");
            }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public string documentStatus
        {
            get
            {
                return this.documentStatusField;
            }
            set
            {
                this.documentStatusField = value;
                this.RaisePropertyChanged("documentStatus");
            }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string documentType
        {
            get
            {
                return this.documentTypeField;
            }
            set
            {
                this.documentTypeField = value;
                this.RaisePropertyChanged("documentType");
            }
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string fileType
        {
            get
            {
                return this.fileTypeField;
            }
            set
            {
                this.fileTypeField = value;
                this.RaisePropertyChanged("fileType");
            }
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public string invoiceType
        {
            get
            {
                return this.invoiceTypeField;
            }
            set
            {
                this.invoiceTypeField = value;
                this.RaisePropertyChanged("invoiceType");
            }
        }

        [XmlElement(IsNullable = true, Order = 8)]
        public string isGhost
        {
            get
            {
                return this.isGhostField;
            }
            set
            {
                this.isGhostField = value;
                this.RaisePropertyChanged("isGhost");
            }
        }

        [XmlElement(IsNullable = true, Order = 9)]
        public string operatorUserID
        {
            get
            {
                return this.operatorUserIDField;
            }
            set
            {
                this.operatorUserIDField = value;
                this.RaisePropertyChanged("operatorUserID");
            }
        }

        [XmlElement(IsNullable = true, Order = 10)]
        public string organizationName
        {
            get
            {
                return this.organizationNameField;
            }
            set
            {
                this.organizationNameField = value;
                this.RaisePropertyChanged("organizationName");
            }
        }

        [XmlElement(IsNullable = true, Order = 11, DataType = "date")]
        public System.Nullable<System.DateTime> processEndDate
        {
            get
            {
                return this.processEndDateField;
            }
            set
            {
                this.processEndDateField = value;
                this.RaisePropertyChanged("processEndDate");
            }
        }

        [XmlIgnore]
        public bool processEndDateSpecified
        {
            get
            {
                return this.processEndDateFieldSpecified;
            }
            set
            {
                this.processEndDateFieldSpecified = value;
                this.RaisePropertyChanged("processEndDateSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 12, DataType = "date")]
        public System.Nullable<System.DateTime> processStartDate
        {
            get
            {
                return this.processStartDateField;
            }
            set
            {
                this.processStartDateField = value;
                this.RaisePropertyChanged("processStartDate");
            }
        }

        [XmlIgnore]
        public bool processStartDateSpecified
        {
            get
            {
                return this.processStartDateFieldSpecified;
            }
            set
            {
                this.processStartDateFieldSpecified = value;
                this.RaisePropertyChanged("processStartDateSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 13)]
        public System.Nullable<int> processStatusId
        {
            get
            {
                return this.processStatusIdField;
            }
            set
            {
                this.processStatusIdField = value;
                this.RaisePropertyChanged("processStatusId");
            }
        }

        [XmlIgnore]
        public bool processStatusIdSpecified
        {
            get
            {
                return this.processStatusIdFieldSpecified;
            }
            set
            {
                this.processStatusIdFieldSpecified = value;
                this.RaisePropertyChanged("processStatusIdSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 14)]
        public System.Nullable<long> processTime
        {
            get
            {
                return this.processTimeField;
            }
            set
            {
                this.processTimeField = value;
                this.RaisePropertyChanged("processTime");
            }
        }

        [XmlIgnore]
        public bool processTimeSpecified
        {
            get
            {
                return this.processTimeFieldSpecified;
            }
            set
            {
                this.processTimeFieldSpecified = value;
                this.RaisePropertyChanged("processTimeSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 15)]
        public string rejectionReason
        {
            get
            {
                return this.rejectionReasonField;
            }
            set
            {
                this.rejectionReasonField = value;
                this.RaisePropertyChanged("rejectionReason");
            }
        }

        [XmlElement(IsNullable = true, Order = 16)]
        public string reseller
        {
            get
            {
                return this.resellerField;
            }
            set
            {
                this.resellerField = value;
                this.RaisePropertyChanged("reseller");
            }
        }

        [XmlElement(IsNullable = true, Order = 17)]
        public string sla
        {
            get
            {
                return this.slaField;
            }
            set
            {
                this.slaField = value;
                this.RaisePropertyChanged("sla");
            }
        }

        [XmlElement(IsNullable = true, Order = 18)]
        public string subscriptionName
        {
            get
            {
                return this.subscriptionNameField;
            }
            set
            {
                this.subscriptionNameField = value;
                this.RaisePropertyChanged("subscriptionName");
            }
        }

        [XmlElement(IsNullable = true, Order = 19, DataType = "date")]
        public System.Nullable<System.DateTime> uploadDate
        {
            get
            {
                return this.uploadDateField;
            }
            set
            {
                this.uploadDateField = value;
                this.RaisePropertyChanged("uploadDate");
            }
        }

        [XmlIgnore]
        public bool uploadDateSpecified
        {
            get
            {
                return this.uploadDateFieldSpecified;
            }
            set
            {
                this.uploadDateFieldSpecified = value;
                this.RaisePropertyChanged("uploadDateSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 20)]
        public System.Nullable<int> uploadYear
        {
            get
            {
                return this.uploadYearField;
            }
            set
            {
                this.uploadYearField = value;
                this.RaisePropertyChanged("uploadYear");
            }
        }

        [XmlIgnore]
        public bool uploadYearSpecified
        {
            get
            {
                return this.uploadYearFieldSpecified;
            }
            set
            {
                this.uploadYearFieldSpecified = value;
                this.RaisePropertyChanged("uploadYearSpecified");
            }
        }

        [XmlElement(IsNullable = true, Order = 21)]
        public System.Nullable<int> week
        {
            get
            {
                return this.weekField;
            }
            set
            {
                this.weekField = value;
                this.RaisePropertyChanged("week");
            }
        }

        [XmlIgnore]
        public bool weekSpecified
        {
            get
            {
                return this.weekFieldSpecified;
            }
            set
            {
                this.weekFieldSpecified = value;
                this.RaisePropertyChanged("weekSpecified");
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

    [GeneratedCode("System.Xml", "4.7.3056.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://valueobjects.dpc.sbs.yob.com/xsd")]
    public class YsbProcessDocResponse : INotifyPropertyChanged
    {
        private YsbProcessDocResponseType[] docArrayField;

        private int responseCodeField;

        private bool responseCodeFieldSpecified;

        [XmlElement("docArray", IsNullable = true, Order = 0)]
        public YsbProcessDocResponseType[] docArray
        {
            get
            {
                return this.docArrayField;
            }
            set
            {
                this.docArrayField = value;
                this.RaisePropertyChanged("docArray");
            }
        }

        [XmlElement(Order = 1)]
        public int responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
                this.RaisePropertyChanged("responseCode");
            }
        }

        [XmlIgnore]
        public bool responseCodeSpecified
        {
            get
            {
                return this.responseCodeFieldSpecified;
            }
            set
            {
                this.responseCodeFieldSpecified = value;
                this.RaisePropertyChanged("responseCodeSpecified");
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
