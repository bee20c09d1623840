/*
 * Declares a provider of filter definitions, each with a lookup of named parameter values.
 */
using System.Collections.Generic;

namespace DraneTia.Data.DataAccess.Cfg
{
	public interface IFilterProvider
	{
		System.Collections.Generic.IEnumerable<FilterDefinition> FilterDefinitions { get; }
		IDictionary<string, object> GetParameterValues(FilterDefinition filter);
	}
}
