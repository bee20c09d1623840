/*
 * Lists how an entity may use the cache, from none to read-only.
 */
namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
	public enum EntityCacheUsage
	{
		None,
		ReadWrite,
		NonRestrictedReadWrite,
		ReadOnly
	}
}
