namespace DraneTia.Communicator.Properties
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DraneTia.Communicator.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AdminMustbeSpecifiedInRequest
        {
            get { return ResourceManager.GetString("AdminMustbeSpecifiedInRequest", resourceCulture); }
        }

        internal static string CytadorApplicationComNotAvailable
        {
            get { return ResourceManager.GetString("CytadorApplicationComNotAvailable", resourceCulture); }
        }

        internal static string ErrorDefaultUserSystemNotSupported
        {
            get { return ResourceManager.GetString("ErrorDefaultUserSystemNotSupported", resourceCulture); }
        }

        internal static string ErrorLoggingIn
        {
            get { return ResourceManager.GetString("ErrorLoggingIn", resourceCulture); }
        }

        internal static string ErrorLoggingInImpersonated
        {
            get { return ResourceManager.GetString("ErrorLoggingInImpersonated", resourceCulture); }
        }

        internal static string ErrorOpeningAdministration
        {
            get { return ResourceManager.GetString("ErrorOpeningAdministration", resourceCulture); }
        }

        internal static string ErrorReadingResponseFile
        {
            get { return ResourceManager.GetString("ErrorReadingResponseFile", resourceCulture); }
        }

        internal static string ErrorWritingAttachmentFile
        {
            get { return ResourceManager.GetString("ErrorWritingAttachmentFile", resourceCulture); }
        }

        internal static string ErrorWritingRequestFile
        {
            get { return ResourceManager.GetString("ErrorWritingRequestFile", resourceCulture); }
        }

        internal static string ExceptionComAttachmentPathNotRooted
        {
            get { return ResourceManager.GetString("ExceptionComAttachmentPathNotRooted", resourceCulture); }
        }

        internal static string ExceptionDirectoryNotFound
        {
            get { return ResourceManager.GetString("ExceptionDirectoryNotFound", resourceCulture); }
        }

        internal static string ExceptionInvalidEventConfiguration
        {
            get { return ResourceManager.GetString("ExceptionInvalidEventConfiguration", resourceCulture); }
        }

        internal static string GenericErrorHeading
        {
            get { return ResourceManager.GetString("GenericErrorHeading", resourceCulture); }
        }

        internal static string NoResponseReceivedWithinTimeout
        {
            get { return ResourceManager.GetString("NoResponseReceivedWithinTimeout", resourceCulture); }
        }

        internal static string ReponseNotProcessedAfterTimeout
        {
            get { return ResourceManager.GetString("ReponseNotProcessedAfterTimeout", resourceCulture); }
        }

        internal static string ResponseProcessingAfterTimeout
        {
            get { return ResourceManager.GetString("ResponseProcessingAfterTimeout", resourceCulture); }
        }

        internal static string TraceExecuteMessage
        {
            get { return ResourceManager.GetString("TraceExecuteMessage", resourceCulture); }
        }

        internal static string UnableToCallCytadorComXml
        {
            get { return ResourceManager.GetString("UnableToCallCytadorComXml", resourceCulture); }
        }

        internal static string UnableToProcessResponseFile
        {
            get { return ResourceManager.GetString("UnableToProcessResponseFile", resourceCulture); }
        }
    }
}
