/*
 * Stores an id and a name, which can be set only through the private constructor.
 */
namespace Galbemex.Core.v2.License
{
	public class LicenseUser
	{
		private string m_id;

		private LicenseUser(string id, string name)
		{
			m_id = id;
			m_name = name;
		}

		private string m_name;
	}
}
