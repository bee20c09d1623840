/*
 * Defines the data classes that XmlSerializer maps to and from XML in one service namespace:
 * authentication headers, salary tables with their steps and scales, lookup records, settings, run
 * records, bank accounts, wage tax records and company wage components. Each class keeps one
 * private field per property, and every setter stores the value first and then raises
 * PropertyChanged through that class's RaisePropertyChanged, so listeners read the new value.
 * Element names come from the property names and element sequence from the Order values, so
 * renaming or reordering members changes the XML. The V2 and WithDomain subclasses each add one
 * member, and XmlInclude on their base lets the serializer handle them with an xsi:type wherever
 * the base is declared. SVW groups a CompanySVWSettings with Sector, Risicogroep and CAO objects;
 * there is no other shared state and no call order beyond the implicit parameterless constructors
 * the serializer needs.
 */
namespace DraneTia.Brisavio2.BrisavioCompanyService {
    
    
    /// <summary>
    /// Extends AuthHeader with a Domain element. Because AuthHeader names this type in XmlInclude,
    /// an instance placed in an AuthHeader-typed member is written with xsi:type set to
    /// AuthHeaderWithDomain and is read back as this type rather than the base. The attribute stack
    /// here repeats on every class: Serializable admits runtime formatters, DebuggerStepThrough
    /// makes the debugger step over these accessors, and DesignerCategory makes design-time tools
    /// open the file as code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class AuthHeaderWithDomain : AuthHeader {
        
        /// <summary>
        /// Null until assigned; a null Domain is left out of the XML entirely, since the element is
        /// not marked IsNullable.
        /// </summary>
        private string domainField;
        
        /// <summary>
        /// Order restarts at 0 in the subclass because numbering covers only the members declared
        /// in this class; the serializer places the inherited Username and Token before Domain.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Domain {
            get {
                return this.domainField;
            }
            set {
                // The field is assigned before the event is raised, so a PropertyChanged handler
                // that reads Domain sees the new value. RaisePropertyChanged is inherited, so
                // subscribers to AuthHeader's event are the ones notified.
                this.domainField = value;
                this.RaisePropertyChanged("Domain");
            }
        }
    }
    
    /// <summary>
    /// Carries a user name and token as XML elements, plus any extra attributes found on the
    /// incoming element. XmlInclude names AuthHeaderWithDomain so that a serializer built for
    /// AuthHeader also knows the subclass; without it, writing a subclass instance through a
    /// base-typed member fails with an InvalidOperationException about an unexpected type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(AuthHeaderWithDomain))]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class AuthHeader : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Written as the Username element at Order 0; a null value omits the element.
        /// </summary>
        private string usernameField;
        
        /// <summary>
        /// Held and serialized as plain element text with no masking, so any logged or traced XML
        /// of this object contains the token as is.
        /// </summary>
        private string tokenField;
        
        /// <summary>
        /// Backing array for AnyAttr; it stays null until something assigns it, so code reading
        /// AnyAttr must allow for null.
        /// </summary>
        private global::System.Xml.XmlAttribute[] anyAttrField;
        
        /// <summary>
        /// Once one member of a type uses Order, XmlSerializer requires every element member of
        /// that type to have one, or building the serializer throws. A new element here would take
        /// the next free number, 2, after Token.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                // Each setter stores and then notifies with no equality check, so assigning the
                // same Username twice raises PropertyChanged twice.
                this.usernameField = value;
                this.RaisePropertyChanged("Username");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                // The literal "Token" is the name listeners get in
                // PropertyChangedEventArgs.PropertyName. If the property is renamed and the
                // literal is not, bindings to the new name are never refreshed.
                this.tokenField = value;
                this.RaisePropertyChanged("Token");
            }
        }
        
        /// <summary>
        /// XmlAnyAttribute routes attributes on the incoming element that match no member into this
        /// array on reading, and writes them back onto the element when serializing. Unknown
        /// attributes therefore survive a read-then-write round trip.
        /// </summary>
        [global::System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public global::System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
                this.RaisePropertyChanged("AnyAttr");
            }
        }
        
        /// <summary>
        /// Field-like event: each instance has its own subscriber list. A derived class can neither
        /// invoke nor read a base event directly in C#, which is why subclasses go through
        /// RaisePropertyChanged.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected so that AuthHeaderWithDomain's setter can reuse it; the string passed becomes
        /// PropertyChangedEventArgs.PropertyName unchanged.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Reading the event once into a local means that a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers nothing happens. This is the case during deserialization, where
            // the serializer fills a fresh instance through these setters before anyone can attach
            // a handler.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// One salary step row: a string Step key, a description and a decimal StepValue, written as
    /// three elements in that order. XmlInclude names SalaryTableStepV2 so the same serializer can
    /// write and read the variant that adds a Guid, tagged with xsi:type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SalaryTableStepV2))]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SalaryTableStep : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Kept as a string, so values compare as text: "2" and "02" are distinct steps.
        /// </summary>
        private string stepField;
        
        private string stepDescriptionField;
        
        /// <summary>
        /// decimal keeps exact base-10 amounts; for example, 0.1m + 0.2m equals 0.3m exactly, where
        /// double would not. An unassigned value is 0 and is still written, because value-type
        /// elements are never omitted.
        /// </summary>
        private decimal stepValueField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Step {
            get {
                return this.stepField;
            }
            set {
                this.stepField = value;
                this.RaisePropertyChanged("Step");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string StepDescription {
            get {
                return this.stepDescriptionField;
            }
            set {
                this.stepDescriptionField = value;
                this.RaisePropertyChanged("StepDescription");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal StepValue {
            get {
                return this.stepValueField;
            }
            set {
                this.stepValueField = value;
                this.RaisePropertyChanged("StepValue");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Adds GuidSalaryTableStep to the inherited step elements. Its setter raises SalaryTableStep's
    /// event, so one subscription covers all four properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SalaryTableStepV2 : SalaryTableStep {
        
        /// <summary>
        /// Guid is a value type, so this element is emitted even when never assigned, in the
        /// serializer's 36-character hyphenated text form.
        /// </summary>
        private System.Guid guidSalaryTableStepField;
        
        /// <summary>
        /// Numbered 0 within this class; the serializer writes the inherited Step, StepDescription
        /// and StepValue first and this element after them.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid GuidSalaryTableStep {
            get {
                return this.guidSalaryTableStepField;
            }
            set {
                this.guidSalaryTableStepField = value;
                this.RaisePropertyChanged("GuidSalaryTableStep");
            }
        }
    }
    
    /// <summary>
    /// One salary scale row: a string key, a description, a decimal value and two decimal
    /// percentage bounds, as five elements at Order 0 to 4. XmlInclude admits SalaryTableScaleV2 as
    /// a derived form.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SalaryTableScaleV2))]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SalaryTableScale : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string scaleField;
        
        /// <summary>
        /// The field and element are named SchaalDescription, unlike the English names around them.
        /// The element name on the wire comes from the property, so renaming the property to match
        /// its neighbours would change the XML the service receives.
        /// </summary>
        private string schaalDescriptionField;
        
        private decimal scaleValueField;
        
        /// <summary>
        /// Nothing here ties ScalePercentageMin to ScalePercentageMax; a minimum above the maximum
        /// is stored and serialized as given.
        /// </summary>
        private decimal scalePercentageMaxField;
        
        private decimal scalePercentageMinField;
        
        /// <summary>
        /// Order 0 to 4 fixes the sequence Scale, SchaalDescription, ScaleValue,
        /// ScalePercentageMax, ScalePercentageMin; inserting a member in the middle means
        /// renumbering every member after it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
                this.RaisePropertyChanged("Scale");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SchaalDescription {
            get {
                return this.schaalDescriptionField;
            }
            set {
                this.schaalDescriptionField = value;
                this.RaisePropertyChanged("SchaalDescription");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal ScaleValue {
            get {
                return this.scaleValueField;
            }
            set {
                this.scaleValueField = value;
                this.RaisePropertyChanged("ScaleValue");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal ScalePercentageMax {
            get {
                return this.scalePercentageMaxField;
            }
            set {
                this.scalePercentageMaxField = value;
                this.RaisePropertyChanged("ScalePercentageMax");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal ScalePercentageMin {
            get {
                return this.scalePercentageMinField;
            }
            set {
                this.scalePercentageMinField = value;
                this.RaisePropertyChanged("ScalePercentageMin");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Adds GuidSalaryTableScale after the five inherited elements, with the same base-event and
    /// XmlInclude arrangement as the step classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SalaryTableScaleV2 : SalaryTableScale {
        
        private System.Guid guidSalaryTableScaleField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid GuidSalaryTableScale {
            get {
                return this.guidSalaryTableScaleField;
            }
            set {
                this.guidSalaryTableScaleField = value;
                this.RaisePropertyChanged("GuidSalaryTableScale");
            }
        }
    }
    
    /// <summary>
    /// Header record for a salary table, holding an int Code and a Description; SalaryTableV2 adds
    /// a Guid and is admitted through XmlInclude.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SalaryTableV2))]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SalaryTable : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// As an int, Code is always written; an unassigned Code goes out as 0 and cannot be told
        /// apart from a real code 0.
        /// </summary>
        private int codeField;
        
        private string descriptionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Adds GuidSalaryTable, written after the inherited Code and Description.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SalaryTableV2 : SalaryTable {
        
        private System.Guid guidSalaryTableField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid GuidSalaryTable {
            get {
                return this.guidSalaryTableField;
            }
            set {
                this.guidSalaryTableField = value;
                this.RaisePropertyChanged("GuidSalaryTable");
            }
        }
    }
    
    /// <summary>
    /// Code-and-description pair with the same layout as Risicogroep and Sector, but as a separate
    /// XML type it cannot stand in for them in a typed member. An instance appears in SVW.CAO.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class CAO : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int codeField;
        
        private string descriptionField;
        
        /// <summary>
        /// Order 0 and 1 put Code before Description in each of the three lookup classes.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Same Code and Description layout as CAO; used as SVW.Risicogroep.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class Risicogroep : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int codeField;
        
        private string descriptionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Same layout again; used as SVW.Sector, while CompanySVWSettings.Sector holds only an int.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class Sector : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int codeField;
        
        private string descriptionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Flat settings record with int codes, bool flags and two decimal values, as eight elements at
    /// Order 0 to 7. It stores codes as plain ints rather than the CAO, Risicogroep and Sector
    /// objects that SVW carries alongside it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class CompanySVWSettings : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Written as CodeCao even when unassigned, as 0.
        /// </summary>
        private int codeCaoField;
        
        /// <summary>
        /// bool elements are written as true or false; on reading, the xs:boolean forms 1 and 0 are
        /// also accepted.
        /// </summary>
        private bool eigenrisicodragerGediffWGAField;
        
        private bool eigenrisicodragerUniformeWAOField;
        
        private bool eigenrisicodragerZiektewetField;
        
        private int risicoGroepField;
        
        /// <summary>
        /// Gediff_WGA_wn and Gediff_WGA_wg are two separate decimal values, and the underscores are
        /// part of their element names.
        /// </summary>
        private decimal gediff_WGA_wnField;
        
        private decimal gediff_WGA_wgField;
        
        /// <summary>
        /// An int here, whereas SVW.Sector is a Sector object. Both are serialized under the
        /// element name Sector within their own types, so the name alone does not tell which shape
        /// is meant.
        /// </summary>
        private int sectorField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int CodeCao {
            get {
                return this.codeCaoField;
            }
            set {
                this.codeCaoField = value;
                this.RaisePropertyChanged("CodeCao");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool EigenrisicodragerGediffWGA {
            get {
                return this.eigenrisicodragerGediffWGAField;
            }
            set {
                this.eigenrisicodragerGediffWGAField = value;
                this.RaisePropertyChanged("EigenrisicodragerGediffWGA");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool EigenrisicodragerUniformeWAO {
            get {
                return this.eigenrisicodragerUniformeWAOField;
            }
            set {
                this.eigenrisicodragerUniformeWAOField = value;
                this.RaisePropertyChanged("EigenrisicodragerUniformeWAO");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool EigenrisicodragerZiektewet {
            get {
                return this.eigenrisicodragerZiektewetField;
            }
            set {
                this.eigenrisicodragerZiektewetField = value;
                this.RaisePropertyChanged("EigenrisicodragerZiektewet");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int RisicoGroep {
            get {
                return this.risicoGroepField;
            }
            set {
                this.risicoGroepField = value;
                this.RaisePropertyChanged("RisicoGroep");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal Gediff_WGA_wn {
            get {
                return this.gediff_WGA_wnField;
            }
            set {
                this.gediff_WGA_wnField = value;
                this.RaisePropertyChanged("Gediff_WGA_wn");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal Gediff_WGA_wg {
            get {
                return this.gediff_WGA_wgField;
            }
            set {
                this.gediff_WGA_wgField = value;
                this.RaisePropertyChanged("Gediff_WGA_wg");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int Sector {
            get {
                return this.sectorField;
            }
            set {
                this.sectorField = value;
                this.RaisePropertyChanged("Sector");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Groups the company settings with Sector, Risicogroep and CAO objects as four child elements
    /// in that order. Changing a property of a nested object raises that object's own
    /// PropertyChanged, not this class's; only replacing a whole member raises SVW.PropertyChanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class SVW : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private CompanySVWSettings sVWSettingsField;
        
        private Sector sectorField;
        
        private Risicogroep risicogroepField;
        
        private CAO cAOField;
        
        /// <summary>
        /// A null member here is left out of the XML, because none of these elements is marked
        /// IsNullable; after reading, any of the four may therefore be null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CompanySVWSettings SVWSettings {
            get {
                return this.sVWSettingsField;
            }
            set {
                this.sVWSettingsField = value;
                this.RaisePropertyChanged("SVWSettings");
            }
        }
        
        /// <summary>
        /// The property shares the name of its type, as CAO does below. C# resolves the name Sector
        /// by context, so the field type and the property can coexist.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Sector Sector {
            get {
                return this.sectorField;
            }
            set {
                this.sectorField = value;
                this.RaisePropertyChanged("Sector");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Risicogroep Risicogroep {
            get {
                return this.risicogroepField;
            }
            set {
                this.risicogroepField = value;
                this.RaisePropertyChanged("Risicogroep");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CAO CAO {
            get {
                return this.cAOField;
            }
            set {
                this.cAOField = value;
                this.RaisePropertyChanged("CAO");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Pairs an int EmployeeId with an int EmployeeNumber; both are value types, so both elements
    /// are always written, as 0 when unassigned.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class EmployeeIdNumber : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int employeeIdField;
        
        private int employeeNumberField;
        
        /// <summary>
        /// The two ids are independent; no check ties EmployeeId to EmployeeNumber.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EmployeeId {
            get {
                return this.employeeIdField;
            }
            set {
                this.employeeIdField = value;
                this.RaisePropertyChanged("EmployeeId");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int EmployeeNumber {
            get {
                return this.employeeNumberField;
            }
            set {
                this.employeeNumberField = value;
                this.RaisePropertyChanged("EmployeeNumber");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Describes one run by identifiers, a year, a period span, a description, a run time and a
    /// lock flag, as eight elements at Order 0 to 7. The setters accept any value, and no check
    /// keeps PeriodStart at or below PeriodEnd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class RunInfo : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private int numberField;
        
        private int yearField;
        
        private int periodStartField;
        
        private int periodEndField;
        
        private string descriptionField;
        
        /// <summary>
        /// XmlSerializer writes a DateTime according to its Kind: Utc values get a Z suffix, Local
        /// values the machine's offset, and Unspecified values neither. The Kind the caller sets
        /// therefore decides how the receiver reads the time.
        /// </summary>
        private System.DateTime runAtField;
        
        /// <summary>
        /// IsLocked is only stored and sent; setting it blocks nothing in this class.
        /// </summary>
        private bool isLockedField;
        
        /// <summary>
        /// Element names are case-sensitive, so ID here and Id in BankAccount are different
        /// elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("Number");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
                this.RaisePropertyChanged("Year");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int PeriodStart {
            get {
                return this.periodStartField;
            }
            set {
                this.periodStartField = value;
                this.RaisePropertyChanged("PeriodStart");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int PeriodEnd {
            get {
                return this.periodEndField;
            }
            set {
                this.periodEndField = value;
                this.RaisePropertyChanged("PeriodEnd");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime RunAt {
            get {
                return this.runAtField;
            }
            set {
                this.runAtField = value;
                this.RaisePropertyChanged("RunAt");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool IsLocked {
            get {
                return this.isLockedField;
            }
            set {
                this.isLockedField = value;
                this.RaisePropertyChanged("IsLocked");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Bank account record: an int Id, string Number, Description, IBAN, BIC, City and Name, and a
    /// BankAccountType Type, as eight elements at Order 0 to 7.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class BankAccount : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Id is an int while Number is a string, so Number keeps any leading zeros or separators
        /// it is given.
        /// </summary>
        private int idField;
        
        private string numberField;
        
        private string descriptionField;
        
        /// <summary>
        /// Stored exactly as given; the setter runs no format or checksum test.
        /// </summary>
        private string iBANField;
        
        private string bICField;
        
        private string cityField;
        
        private string nameField;
        
        /// <summary>
        /// Serialized as the Type element, in whatever XML form BankAccountType defines.
        /// </summary>
        private BankAccountType typeField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("Number");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string IBAN {
            get {
                return this.iBANField;
            }
            set {
                this.iBANField = value;
                this.RaisePropertyChanged("IBAN");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BIC {
            get {
                return this.bICField;
            }
            set {
                this.bICField = value;
                this.RaisePropertyChanged("BIC");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("City");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public BankAccountType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Wage tax record: identifiers and a payment reference, an int total, period and year, a
    /// status string, a send time, a required start-and-end DateTime span and an optional
    /// correction span, as twelve elements at Order 0 to 11.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class WageTax : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Value-type identifiers are always written, as 0 when unassigned.
        /// </summary>
        private int loonaangifteIDField;
        
        private int serialNumberField;
        
        private string paymentReferenceField;
        
        /// <summary>
        /// TotalGeneral is an int, unlike the decimal amounts elsewhere, so it holds whole numbers
        /// only; a value such as 12.5 cannot be stored without rounding before assignment.
        /// </summary>
        private int totalGeneralField;
        
        private int periodField;
        
        private int yearField;
        
        /// <summary>
        /// Status is free text; no set of allowed values is enforced here.
        /// </summary>
        private string statusField;
        
        /// <summary>
        /// Non-nullable, so SentAt is always written, unlike the correction dates below; an
        /// unassigned SentAt still produces an element.
        /// </summary>
        private System.DateTime sentAtField;
        
        private System.DateTime tijdvakStartField;
        
        private System.DateTime tijdvakEndField;
        
        /// <summary>
        /// Nullable so that the correction span can be absent; the IsNullable setting on the
        /// property decides how null is sent.
        /// </summary>
        private System.Nullable<System.DateTime> correctionTijdvakStartField;
        
        private System.Nullable<System.DateTime> correctionTijdvakEndField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int LoonaangifteID {
            get {
                return this.loonaangifteIDField;
            }
            set {
                this.loonaangifteIDField = value;
                this.RaisePropertyChanged("LoonaangifteID");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("SerialNumber");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PaymentReference {
            get {
                return this.paymentReferenceField;
            }
            set {
                this.paymentReferenceField = value;
                this.RaisePropertyChanged("PaymentReference");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int TotalGeneral {
            get {
                return this.totalGeneralField;
            }
            set {
                this.totalGeneralField = value;
                this.RaisePropertyChanged("TotalGeneral");
            }
        }
        
        /// <summary>
        /// Period and Year are separate ints; no range check limits either of them.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int Period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
                this.RaisePropertyChanged("Period");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
                this.RaisePropertyChanged("Year");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime SentAt {
            get {
                return this.sentAtField;
            }
            set {
                this.sentAtField = value;
                this.RaisePropertyChanged("SentAt");
            }
        }
        
        /// <summary>
        /// TijdvakStart and TijdvakEnd are plain DateTime values that are always written; nothing
        /// enforces their order.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime TijdvakStart {
            get {
                return this.tijdvakStartField;
            }
            set {
                this.tijdvakStartField = value;
                this.RaisePropertyChanged("TijdvakStart");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime TijdvakEnd {
            get {
                return this.tijdvakEndField;
            }
            set {
                this.tijdvakEndField = value;
                this.RaisePropertyChanged("TijdvakEnd");
            }
        }
        
        /// <summary>
        /// IsNullable=true makes a null value go out as an empty element with xsi:nil="true"
        /// instead of being omitted. On reading, a nil or absent element leaves the property null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<System.DateTime> CorrectionTijdvakStart {
            get {
                return this.correctionTijdvakStartField;
            }
            set {
                this.correctionTijdvakStartField = value;
                this.RaisePropertyChanged("CorrectionTijdvakStart");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<System.DateTime> CorrectionTijdvakEnd {
            get {
                return this.correctionTijdvakEndField;
            }
            set {
                this.correctionTijdvakEndField = value;
                this.RaisePropertyChanged("CorrectionTijdvakEnd");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Company-level wage component with CompanyId, Id, an int Code and a decimal Value, as four
    /// elements at Order 0 to 3. Like the other classes, it is a plain holder whose setters notify
    /// listeners and whose element names follow its property names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.brisavio.nl/soap/v3/CompanyService")]
    public class CompanyWageComponent : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// CompanyId and Id are separate ints; nothing here links CompanyId to any other record.
        /// </summary>
        private int companyIdField;
        
        private int idField;
        
        private int codeField;
        
        /// <summary>
        /// decimal keeps its scale, so a value such as 12.50m is written with both decimal places.
        /// </summary>
        private decimal valueField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int CompanyId {
            get {
                return this.companyIdField;
            }
            set {
                this.companyIdField = value;
                this.RaisePropertyChanged("CompanyId");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Each class has its own RaisePropertyChanged and event, so a handler must be attached to
        /// the exact object whose properties it watches.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
