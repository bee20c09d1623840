/*
 * Describes an entity type by its name, its CLR type and its property metadata.
 */
using System;

namespace DraneTia.Data.Entities
{
	public interface IEntityInfo
	{
		EntityPropertyInfoCollection EntityProperties { get; }
		Type EntityType { get; }
		string Name { get; }
	}
}
