namespace DraneTia.Net.CommunicationService.Configuration
{
    using System.Configuration;

    /// <summary>
    /// A configuration element collection of one element type, keyed by what GetKey returns.
    /// </summary>
    /// <typeparam name="T">Type of the elements</typeparam>
    public abstract class ConfigurationElementCollectionBase<T> : ConfigurationElementCollection where T : ConfigurationElement, new()
    {
        protected abstract object GetKey(T element);

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return GetKey((T)element);
        }
    }
}
