/*
 * Lists the two cache modes a query can request: none or normal.
 */
namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
	public enum CacheMode
	{
		None,
		Normal
	}
}
