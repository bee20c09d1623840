namespace DraneTia.SbrPortal.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.8.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("92 5b 57 d2 f2 7e bb fc 0e 1a 37 b1 c8 b3 de b1 76 cf 97 33")]
        public string XBRLSigningCertificateFindValue {
            get {
                return ((string)(this["XBRLSigningCertificateFindValue"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FindByThumbprint")]
        public global::System.Security.Cryptography.X509Certificates.X509FindType XBRLSigningCertificateX509FindType {
            get {
                return ((global::System.Security.Cryptography.X509Certificates.X509FindType)(this["XBRLSigningCertificateX509FindType"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CurrentUser")]
        public global::System.Security.Cryptography.X509Certificates.StoreLocation XBRLSigningCertificateStoreLocation {
            get {
                return ((global::System.Security.Cryptography.X509Certificates.StoreLocation)(this["XBRLSigningCertificateStoreLocation"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("My")]
        public global::System.Security.Cryptography.X509Certificates.StoreName XBRLSigningCertificateStoreName {
            get {
                return ((global::System.Security.Cryptography.X509Certificates.StoreName)(this["XBRLSigningCertificateStoreName"]));
            }
        }
    }
}
