namespace DraneTia.Net.CommunicationService.Configuration
{
	using System.Configuration;
	using DraneTia.Net.CommunicationService;

	/// <summary>
	/// Custom configuration section</summary>
	internal sealed class BosConfigurationSection : ConfigurationSection
	{
		/// <summary>
		/// Gets the specific script paths for specific clients</summary>
		[ConfigurationProperty("specificScriptPaths", IsDefaultCollection = false)]
		public BosFolderElementCollection SpecificScriptPaths
		{
			// Reads the "specificScriptPaths" element, whose entries each map one clientId to one
			// scriptPath.
			get { return (BosFolderElementCollection)this["specificScriptPaths"]; }
		}
	}
}
