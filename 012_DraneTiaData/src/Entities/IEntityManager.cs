/*
 * Exposes entity metadata and looks up one property's metadata from a string.
 */
namespace DraneTia.Data.Entities
{
	public interface IEntityManager
	{
		EntityInfoCollection Entities { get; }

		IEntityPropertyInfo GetEntityPropertyInfo(string entityProperty);
	}
}
