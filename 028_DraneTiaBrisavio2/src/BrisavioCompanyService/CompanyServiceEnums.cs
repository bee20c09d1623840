namespace DraneTia.Brisavio2.BrisavioCompanyService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public enum LeaveRoundingMethod {
        
        Normal,
        
        WholeHalf,
        
        Whole,
        
        Whole_RoundUp,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public enum LeaveType {
        
        Undefined,
        
        Type1,
        
        Type2,
        
        Type3,
        
        Type4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public enum LoonaangifteTijdvak {
        
        None,
        
        Month,
        
        Week4,
        
        Month6,
        
        Year,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public enum RunRequestStatus {
        
        Undefined,
        
        Pending,
        
        Handled,
        
        Complete,
        
        Canceled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public enum ScheduleCalcMethod {
        
        HoursYearDevidedPeriods,
        
        Hours52WeeksDevidedPeriods,
        
        ManualHoursPerYearPeriods,
    }
}
