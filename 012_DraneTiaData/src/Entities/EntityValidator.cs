/*
 * Checks entity instances against the metadata held by an IEntityList. Validate runs each
 * property's Validations and then the entity's own IValidatable.Validate, throwing
 * ValidationException at the first failure. ValidateDeletion runs one count query per referencing
 * property to learn whether other entities still point at a given id, and throws
 * EntityInUseException if any do.
 */
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.Queries;
using DraneTia.Data.DataAccess.Sessions;
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace DraneTia.Data.Entities
{
    public class EntityValidator : IValidator
    {
        private EntityInfoCollection _entitiesInfo;

        public EntityValidator(IEntityList entityList)
        {
            if (entityList == null)
            {
                throw new ArgumentNullException(nameof(entityList));
            }

            // The collection reference is read once here and used for every later call.
            _entitiesInfo = entityList.Entities;
        }

        public void Validate(ICollection entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            foreach (object entity in entities)
            {
                ValidateEntity(entity);
            }
        }

        /// <summary>
        /// The lookup uses the exact runtime type. Properties without validators are skipped
        /// without reading their value, and the first failing validator ends the check, with its
        /// message prefixed by the property and entity names.
        /// </summary>
        private void ValidateEntity(object entity)
        {
            IEntityInfo entityInfo = _entitiesInfo.GetEntityInfoByType(entity.GetType());

            foreach (IEntityPropertyInfo entityPropertyInfo in entityInfo.EntityProperties)
            {
                if (entityPropertyInfo.Validations.Count > 0)
                {
                    object value = entityPropertyInfo.GetValue(entity);

                    foreach (IPropertyValidator validator in entityPropertyInfo.Validations)
                    {
                        string message;

                        if (!validator.Validate(value, out message))
                        {
                            throw new ValidationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of Entity '{1}': {2}", entityPropertyInfo.Name, entityInfo.Name, message));
                        }
                    }
                }
            }

            // Runs only after every property validator has passed, so the entity's own rules can
            // rely on those checks.
            if (entity is IValidatable)
            {
                ((IValidatable)entity).Validate();
            }
        }

        /// <summary>
        /// Finds the primary key name of entityType, then scans every property of every registered
        /// entity whose declared type is exactly entityType. Example: deleting Customer 5 while
        /// Order.Customer refers to Customer builds "select count(*) from Order as table where
        /// table.Customer.Id = :id" (Id being the key name) and throws if the count is not 0.
        /// </summary>
        public void ValidateDeletion(NHibernateSession session, Type entityType, object id)
        {
            if (session == null)
            {
                throw new ArgumentNullException(nameof(session));
            }

            if (entityType == null)
            {
                throw new ArgumentNullException(nameof(entityType));
            }

            // Single throws unless exactly one property is the primary key; EntityManager's checks
            // enforce this for the entities it builds.
            string entityPropertyName = _entitiesInfo.GetEntityInfoByType(entityType).EntityProperties.Single(s => s.PropertyKind == PropertyKind.PrimaryKey).Name;

            foreach (IEntityInfo checkEntityInfo in _entitiesInfo)
            {
                foreach (IEntityPropertyInfo checkEntityPropertyInfo in checkEntityInfo.EntityProperties)
                {
                    if (checkEntityPropertyInfo.Type == entityType)
                    {
                        // References declared with a Delete cascade are skipped, so they never
                        // block the deletion.
                        if (checkEntityPropertyInfo.ManyToOne == null || checkEntityPropertyInfo.ManyToOne.CascadeOperation != CascadeOperation.Delete)
                        {
                            bool deleteItem = false;

                            // A referrer is also skipped when the deleted type has a DetailSet
                            // over the referring entity that is keyed on this very property, since
                            // the referrer is then a detail of the header being deleted.
                            foreach (IEntityPropertyInfo entityPropertyInfo in _entitiesInfo.GetEntityInfoByType(entityType).EntityProperties)
                            {
                                if (entityPropertyInfo.DetailSet != null && entityPropertyInfo.Type.GetGenericArguments()[0] == checkEntityPropertyInfo.EntityType && entityPropertyInfo.DetailSet.Key == checkEntityPropertyInfo.Name)
                                {
                                    deleteItem = true;
                                }
                            }

                            if (!deleteItem)
                            {
                                // Formatted with the invariant culture because this is query text,
                                // not a message; the id is bound as a parameter rather than
                                // written into the text.
                                string queryString = string.Format(CultureInfo.InvariantCulture, "select count(*) from {0} as table where table.{1}.{2} = :id", checkEntityInfo.Name, checkEntityPropertyInfo.Name, entityPropertyName);
                                IQuery query = session.Query(queryString);
                                query.SetParameter("id", id);

                                long result = query.UniqueResult<long>();
                                if (result != 0)
                                {
                                    throw new EntityInUseException(string.Format(CultureInfo.CurrentCulture, "Entity '{0}' with Id '{1}' is in use by property '{2}' of entity '{3}'", entityType.Name, id, checkEntityPropertyInfo.Name, checkEntityInfo.Name));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
