/*
 * Declares the setup surface for data access. It exposes entity metadata, raw string properties
 * and a dependency container. It lets callers register dependencies and pick implementation types
 * for identity mapping, entity creation, entity lists, validation and session factories. It also
 * offers schema creation and dropping, and hands out the session factory.
 */
using System;
using System.Collections.Generic;
using DraneTia.Shared.Utility.DependencyInjection;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;

namespace DraneTia.Data.DataAccess.Cfg
{
	public interface IDataAccessConfiguration
	{
		void Configure();
		void CreateSchema();
		DependencyContainer DependencyContainer { get; }
		void DropSchema();
		EntityInfoCollection Entities { get; }
		ISessionFactory GetSessionFactory();
		Dictionary<string, string> Properties { get; }
		void RegisterDependency(Type type);
		void RegisterDependency(Type serviceType, object instance);
		void RegisterDependency(Type serviceType, Type implementingType);
		void SelectDataIdentityMapping(Type dataIdentityProviderType);
		void SelectEntityFactory(Type entityFactory);
		void SelectEntityList(Type entityList);
		void SelectEntityValidator(Type entityValidator);
		/// <summary>
		/// Unlike the other Select methods, which take a Type, this one takes a ready instance.
		/// </summary>
		void SelectScriptExecuter(IScriptExecuter scriptExecuter);
		void SelectSessionFactory(Type sessionFactory);
	}
}
