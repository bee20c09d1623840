/*
 * Identity provider whose key is always the empty string.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
	public class NullDataIdentityProvider : IDataIdentityProvider
	{
		#region IDataIdentityProvider Members

		public string GetIdentityKey()
		{
			return string.Empty;
		}

		#endregion
  }
}
