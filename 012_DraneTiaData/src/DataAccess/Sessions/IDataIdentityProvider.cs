/*
 * Declares a source of an identity key returned as a string.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
	public interface IDataIdentityProvider
	{
		string GetIdentityKey();
	}
}
