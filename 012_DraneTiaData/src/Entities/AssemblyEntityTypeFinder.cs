using System;
using System.Collections.Generic;
using System.Reflection;

namespace DraneTia.Data.Entities
{
	/// <summary>
	/// Finds entity types that are defined in selected assemblies
	/// </summary>
	public class AssemblyEntityTypeFinder : IEntityTypeFinder
	{
		/// <summary>
		/// Creates a new instance of the AssemblyEntityTypeFinder
		/// </summary>
		/// <param name="assemblies">Assemblies to search from</param>
		/// <exception cref="ArgumentNullException">For assemblies == null</exception>
		public AssemblyEntityTypeFinder(params string[] assemblies)
		{
			if (assemblies == null)
			{
				throw new ArgumentNullException("assemblies");
			}

			_assemblies = assemblies;
		}
		
		/// <summary>
		/// Gets a collection of types that have an entity attribute in the defined assemnblies
		/// </summary>
		public IEnumerable<Type> EntityTypes
		{
			get
			{
				// An empty list means "not loaded yet", so assemblies with no entity types are
				// scanned again on every access. Not synchronized.
				if (_entityTypes.Count == 0)
				{
					_entityTypes = LoadEntities();
				}

				return _entityTypes;
			}
		}

		private List<Type> LoadEntities()
		{
			var types = new List<Type>();
			foreach (string assemblyName in _assemblies)
			{	
				var assembly = LoadAssembly(assemblyName);
				AddAssemblyTypes(types, assembly);
			}

			return types;
		}

		private static Assembly LoadAssembly(string assemblyName)
		{
			// Loads by assembly display name; an unresolvable name throws here.
			return AppDomain.CurrentDomain.Load(assemblyName);
		}

		private static void AddAssemblyTypes(List<Type> types, Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes())
			{
				// IsDefined also matches inherited EntityAttribute, because the attribute is
				// declared Inherited = true.
				if (Attribute.IsDefined(type, typeof(EntityAttribute)))
				{
					types.Add(type);
				}
			}
		}

		private string[] _assemblies;
		private List<Type> _entityTypes = new List<Type>();
	}
}
