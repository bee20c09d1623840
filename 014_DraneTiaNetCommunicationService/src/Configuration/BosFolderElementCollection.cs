namespace DraneTia.Net.CommunicationService.Configuration
{
	using System;
	using System.Configuration;
	using System.Linq;

	/// <summary>
	/// Custom collection of elements
	/// </summary>
	public sealed class BosFolderElementCollection : ConfigurationElementCollectionBase<BosFolderConfigurationElement>
	{
		/// <summary>
		/// Gets the element key for a specified configuration element.</summary>
		/// <param name="element">The <see cref="BosFolderConfigurationElement" /> to return the key for.</param>
		/// <returns>A <see cref="string" /> that acts as the key for the specified <see cref="BosFolderConfigurationElement" />.</returns>
		protected override object GetKey(BosFolderConfigurationElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// Elements are keyed by ClientId, matching IsKey on the element.
			return element.ClientId;
		}

		/// <summary>
		/// Gets the client by id</summary>
		/// <param name="clientId">The client id of the element to return</param>
		/// <returns>The element with the specified client id, otherwise null</returns>
		public new BosFolderConfigurationElement this[string clientId]
		{
			get
			{
				// Hides the base indexer with a linear, case-sensitive search; yields null when no
				// entry has this id and the first match when several do.
				return this.OfType<BosFolderConfigurationElement>().FirstOrDefault(item => item.ClientId == clientId);
			}
		}
	}
}
