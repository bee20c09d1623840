namespace DraneTia.Communicator.Properties
{
    using System.Configuration;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("60")]
        public int EventWatcherResetTime
        {
            get { return (int)this["EventWatcherResetTime"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Attachments")]
        public string AttachmentFolderName
        {
            get { return (string)this["AttachmentFolderName"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("32768")]
        public int CopyStreamBufferSize
        {
            get { return (int)this["CopyStreamBufferSize"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("12")]
        public int ComInstanceRecycleTimeInHours
        {
            get { return (int)this["ComInstanceRecycleTimeInHours"]; }
        }
    }
}
