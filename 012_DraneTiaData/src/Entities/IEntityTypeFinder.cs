/*
 * Declares an enumerable source of entity CLR types.
 */
using System;
using System.Collections.Generic;

namespace DraneTia.Data.Entities
{
	public interface IEntityTypeFinder
	{
		IEnumerable<Type> EntityTypes { get; }
	}
}
