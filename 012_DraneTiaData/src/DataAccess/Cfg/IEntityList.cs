/*
 * Declares a source that exposes a collection of entity metadata descriptions.
 */
using DraneTia.Data.Entities;

namespace DraneTia.Data.DataAccess.Cfg
{
	public interface IEntityList
	{
		EntityInfoCollection Entities { get; }
	}
}
