using System;
using System.Collections.Generic;
using System.Reflection;

namespace DraneTia.Data.Entities
{
	/// <summary>
	/// Finds entity types that are defined in the current AppDomain
	/// </summary>
	public class CurrentAppDomainEntityTypeFinder : IEntityTypeFinder
    {
        /// <summary>
        /// Gets a collection of types that have an entity attribute from the current AppDomain
        /// </summary>
		public IEnumerable<Type> EntityTypes
		{
			// Recomputed on every access with no caching, and it only sees assemblies already
			// loaded into the AppDomain at that moment.
			get
			{
                var types = new List<Type>();
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        // Types whose name contains "Proxy" are excluded, so generated proxy
                        // subclasses that inherit EntityAttribute are not reported as entities.
                        if (Attribute.IsDefined(type, typeof(EntityAttribute)) && !type.Name.Contains("Proxy"))
                        {
							types.Add(type);
                        }
                    }
                }
                return types;
			}
		}
	}
}
