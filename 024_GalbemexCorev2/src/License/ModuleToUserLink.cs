namespace Galbemex.Core.v2.License
{
	/// <summary>
	/// Defines how many users of a certain type a module has available.
	/// </summary>
	public class ModuleToUserLink
	{
		UserType m_userType;
		LicenseModule m_module;
		int m_count;

		/// <summary>
		/// The only constructor is private, so instances can only be created inside this class.
		/// </summary>
		private ModuleToUserLink(UserType userType, LicenseModule module, int count)
		{
			m_userType = userType;
			m_module = module;
			m_count = count;
		}
	}
}
