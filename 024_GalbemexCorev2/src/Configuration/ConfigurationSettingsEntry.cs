/*
 * Immutable name and value pair that ConfigurationSettings.Entries yields and Serialize writes out
 * as XML settings.
 */
namespace Galbemex.Core.v2.Configuration
{
    public class ConfigurationSettingsEntry
    {
        string m_name;
        string m_value;
        public ConfigurationSettingsEntry(string name, string value)
        {
            m_name = name;
            m_value = value;
        }
        public string Name { get { return m_name; } }
        public string StringValue { get { return m_value; } }
    }
}
