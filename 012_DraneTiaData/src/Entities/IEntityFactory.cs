/*
 * Declares whether a type can be instantiated, how to create it, and how to initialize an entity.
 */
using System;

namespace DraneTia.Data.Entities
{
	public interface IEntityFactory
	{
		bool CanInstantiate(Type type);
		object Instantiate(Type type);
		void Initialize(object entity);
	}
}
