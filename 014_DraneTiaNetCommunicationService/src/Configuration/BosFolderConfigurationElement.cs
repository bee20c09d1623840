namespace DraneTia.Net.CommunicationService.Configuration
{
	using System.Configuration;

	/// <summary>
	/// Custom configuration section for specific folder
	/// </summary>
	public sealed class BosFolderConfigurationElement : ConfigurationElement
	{
		/// <summary>
		/// Gets or sets the client id.
		/// </summary>
		/// <value>The client id.</value>
		[ConfigurationProperty("clientId", IsRequired = true, IsKey = true)]
		public string ClientId
		{
			// Required and marked as key, so configuration loading fails when clientId is absent;
			// the collection also keys entries by it.
			get { return (string)this["clientId"]; }
			set { this["clientId"] = value; }
		}

		/// <summary>
		/// Gets or sets the script path.
		/// </summary>
		/// <value>The script path.</value>
		[ConfigurationProperty("scriptPath", IsRequired = true, IsKey = false)]
		public string ScriptPath
		{
			// Also required, so an entry without scriptPath fails at load time.
			get { return (string)this["scriptPath"]; }
			set { this["scriptPath"] = value; }
		}
	}
}
