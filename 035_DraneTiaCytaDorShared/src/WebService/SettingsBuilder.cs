namespace DraneTia.CytaDor.Shared.WebService
{
    /// <summary>
    /// Gives the host the default connection settings of a web service plug-in.
    /// </summary>
    public abstract class SettingsBuilder
    {
        public abstract object GetDefaultSettings();
    }
}
