/*
 * Declares checks on a collection of entities, and on deleting an entity of a given type and id in
 * an NHibernate session.
 */
using System;
using System.Collections;
using DraneTia.Data.DataAccess.NHibernateWrapper;

namespace DraneTia.Data.DataAccess.Sessions
{
	public interface IValidator
	{
		void Validate(ICollection entities);
		void ValidateDeletion(NHibernateSession session, Type entityType, object id);
	}
}
