using System.Collections.Generic;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Provides a filter which does not have any filters.
    /// </summary>
    public sealed class NoFilterProvider : IFilterProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoFilterProvider"/> class.
        /// </summary>
        public NoFilterProvider()
        {
            // The list is always empty, so no filter is applied.
            FilterDefinitions = new List<FilterDefinition>();
        }

        /// <summary>
        /// Gets a list of filters that are applied to all data acccess requests.
        /// If a filter is not wanted when you're doing specific queries use:
        /// <see cref="T:DraneTia.Data.DataAccess.DynamicQuery.ISession"/>'s <c>EnableFilters</c>, <c>EnableFilter</c>, 
        /// <c>DisableFilters</c> and <c>DisableFilter</c> methods.
        /// </summary>
        /// <value>The filters.</value>
        public IEnumerable<FilterDefinition> FilterDefinitions { get; private set; }

        /// <summary>
        /// Returns a dictionary of parameter values for the given filters.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IDictionary<string, object> GetParameterValues(FilterDefinition filter)
        {
            // A new empty dictionary is returned on every call, since no filter has parameters.
            return new Dictionary<string, object>();
        }
    }
}
