namespace DraneTia.CustomerPortal.CytaDor.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DraneTia.CustomerPortal.CytaDor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DraneTia Net.
        /// </summary>
        internal static string DraneTiaNetServiceName {
            get {
                return ResourceManager.GetString("DraneTiaNetServiceName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DraneTia Web.
        /// </summary>
        internal static string DraneTiaWebServiceName {
            get {
                return ResourceManager.GetString("DraneTiaWebServiceName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Galbemex Net.
        /// </summary>
        internal static string GalbemexNetServiceName {
            get {
                return ResourceManager.GetString("GalbemexNetServiceName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No access.
        /// </summary>
        internal static string NoAccess {
            get {
                return ResourceManager.GetString("NoAccess", resourceCulture);
            }
        }
    }
}
