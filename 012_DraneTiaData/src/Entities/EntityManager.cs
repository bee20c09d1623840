/*
 * Builds entity metadata from the types an IEntityTypeFinder supplies and checks the whole model
 * once, inside the constructor, so a bad mapping throws InvalidOperationException before any
 * instance is returned. The constructor wraps each type in an EntityInfo and stores the results in
 * Entities, and only then runs Validate, because the relation checks look up referred types in
 * that collection. Validate walks each entity, applies entity-level rules, then hands its
 * properties to ValidateEntityProperties and its component-typed properties to ValidateComponent,
 * which reuses the same property rules. GetEntityPropertyInfo later resolves "Entity.Property"
 * strings against the checked collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DraneTia.Data.Entities
{
    public class EntityManager : IEntityManager
    {
        /// <summary>
        /// Assigned once by the constructor before validation; read by the relation checks and by
        /// GetEntityPropertyInfo.
        /// </summary>
        public EntityInfoCollection Entities
        {
            get;
            private set;
        }

        /// <summary>
        /// The first rule broken throws out of the constructor, so a manager that is returned
        /// always describes a model that passed every check below.
        /// </summary>
        public EntityManager(IEntityTypeFinder entityTypeFinder)
        {
            if (entityTypeFinder == null)
            {
                throw new ArgumentNullException(nameof(entityTypeFinder));
            }

            List<IEntityInfo> infos = new List<IEntityInfo>();

            foreach (Type type in entityTypeFinder.EntityTypes)
            {
                infos.Add(new EntityInfo(type));
            }

            // Entities must be assigned before Validate runs, since ValidateManyToOne,
            // ValidateOneToMany and ValidateDetailSet resolve referred types through it.
            Entities = new EntityInfoCollection(infos);

            Validate();
        }

        /// <summary>
        /// For each entity the checks run in a fixed order and stop at the first failure:
        /// EntityAttribute present, exactly one primary key, at most one version property, then the
        /// property rules, then the component rules. An entity with no key fails the first count
        /// check; one with two keys fails the second.
        /// </summary>
        private void Validate()
        {
            foreach (IEntityInfo entityInfo in Entities)
            {
                // A type handed over by the finder is still rejected here if EntityAttribute is
                // not defined on it.
                if (!Attribute.IsDefined(entityInfo.EntityType, typeof(EntityAttribute)))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Entity '{0}' has no entity attribute applied.", entityInfo.Name));
                }

                if (entityInfo.EntityProperties.Count(e => e.PropertyKind == PropertyKind.PrimaryKey) == 0)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Entity '{0}' must have a PrimaryKey", entityInfo.Name));
                }

                if (entityInfo.EntityProperties.Count(e => e.PropertyKind == PropertyKind.PrimaryKey) > 1)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Entity '{0}' can have only 1 PrimaryKey", entityInfo.Name));
                }

                // Having no version property is allowed; only two or more fail.
                if (entityInfo.EntityProperties.Count(e => e.PropertyKind == PropertyKind.Version) > 1)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Entity '{0}' can have at most one version property.", entityInfo.Name));
                }

                // Property rules run before component rules, so a component-typed property is
                // first checked as a property of the entity (for example, it must be virtual), and
                // only then are the component's own properties checked.
                ValidateEntityProperties(entityInfo);
                ValidateComponents(entityInfo.EntityProperties);
            }
        }

        /// <summary>
        /// Applies the per-property rules, both for entities and, through ValidateComponent, for
        /// components. Each property must be virtual; keys and version properties get type checks;
        /// every PropertyDefinitionAttribute checks its own placement; at most one of OneToMany,
        /// ManyToOne and DetailSet may be set; Index is refused on collection relations and on the
        /// key; and each relation is checked against the entity it refers to.
        /// </summary>
        private void ValidateEntityProperties(IEntityInfo entityInfo)
        {
            foreach (IEntityPropertyInfo entityPropertyInfo in entityInfo.EntityProperties)
            {
                // IsVirtual looks at the public getter, falling back to a non-public one.
                if (!entityPropertyInfo.IsVirtual)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' must be virtual", entityPropertyInfo.Name, entityInfo.Name));
                }

                if (entityPropertyInfo.PropertyKind == PropertyKind.PrimaryKey)
                {
                    ValidatePrimaryKey(entityInfo, entityPropertyInfo);
                }

                // Only exactly typeof(int) passes: a version property of type long or int? fails
                // here.
                if (entityPropertyInfo.PropertyKind == PropertyKind.Version && entityPropertyInfo.Type != typeof(int))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' has a Version attribute set, but is not an Int32", entityPropertyInfo.Name, entityInfo.Name));
                }

                // LengthAttribute and NotEmptyAttribute throw here when placed on a non-string
                // property, and NullableAttribute throws when ValueTypeHelper does not accept the
                // property type.
                foreach (PropertyDefinitionAttribute definitionAttribute in entityPropertyInfo.DefinitionAttributes)
                {
                    definitionAttribute.ValidateDefinition(entityInfo, entityPropertyInfo);
                }

                // EntityPropertyInfo also fills in ManyToOne for any property whose type carries
                // EntityAttribute, so such a property that is also marked OneToMany or DetailSet
                // fails these pair checks.
                if (entityPropertyInfo.OneToMany != null && entityPropertyInfo.ManyToOne != null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}': Relation can't be OneToMany and ManyToOne at the same time.", entityPropertyInfo.Name, entityInfo.Name));
                }

                if (entityPropertyInfo.DetailSet != null && entityPropertyInfo.ManyToOne != null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}': Relation can't be DetailSet and ManyToOne at the same time.", entityPropertyInfo.Name, entityInfo.Name));
                }

                if (entityPropertyInfo.OneToMany != null && entityPropertyInfo.DetailSet != null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}': Relation can't be OneToMany and DetailSet at the same time.", entityPropertyInfo.Name, entityInfo.Name));
                }

                if (entityPropertyInfo.Index == true)
                {
                    if (entityPropertyInfo.OneToMany != null || entityPropertyInfo.DetailSet != null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}': Index cannot be created for a one to many or header/detail relation.", entityPropertyInfo.Name, entityInfo.Name));
                    }
                }

                // The key is refused even though no collection is involved.
                if (entityPropertyInfo.Index == true && entityPropertyInfo.PropertyKind == PropertyKind.PrimaryKey)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}': Index cannot be defined explicitly for a primary key.", entityPropertyInfo.Name, entityInfo.Name));
                }

                // The pair checks above guarantee that at most one of these three relation checks
                // runs for a given property.
                if (entityPropertyInfo.OneToMany != null)
                {
                    ValidateOneToMany(entityInfo, entityPropertyInfo);
                }

                if (entityPropertyInfo.ManyToOne != null)
                {
                    ValidateManyToOne(entityInfo, entityPropertyInfo);
                }

                if (entityPropertyInfo.DetailSet != null)
                {
                    ValidateDetailSet(entityInfo, entityPropertyInfo);
                }
            }
        }

        /// <summary>
        /// The key type must be Guid or a type with exactly one EntityComponentAttribute; the
        /// search passes true, so inherited attributes count. A component key type must also
        /// declare its own public instance Equals and GetHashCode. Example: a key of type int fails
        /// the first check, and a component type without its own GetHashCode fails the last.
        /// </summary>
        private static void ValidatePrimaryKey(IEntityInfo entityInfo, IEntityPropertyInfo entityProperty)
        {
            object[] componentAttributes = entityProperty.Type.GetCustomAttributes(typeof(EntityComponentAttribute), true);

            // Guid passes with no attribute, and a component type passes whatever its kind; every
            // other type is rejected.
            if (componentAttributes.Length != 1 && entityProperty.Type != typeof(Guid))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' has a PrimaryKey attribute set, but is not a Guid or an EntityComponent", entityProperty.Name, entityInfo.Name));
            }

            if (componentAttributes.Length == 1)
            {
                // The declared methods are searched by name, so a type may declare more than one
                // public Equals overload.
                if (!entityProperty.Type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Any(m => m.Name == "Equals"))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Type '{0}' must override the equals method", entityProperty.Type));
                }
                // DeclaredOnly hides methods inherited from a base type, including object, so a
                // type that does not declare GetHashCode itself gets null here and is rejected.
                if (entityProperty.Type.GetMethod("GetHashCode", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Type '{0}' must override the gethashcode method", entityProperty.Type));
                }
            }
        }

        /// <summary>
        /// Runs both for an explicit ManyToOneAttribute and for the one EntityPropertyInfo creates
        /// on entity-typed properties. The property type must be a registered entity and must
        /// differ from the owner, so a Node entity with a property of type Node is refused.
        /// </summary>
        private void ValidateManyToOne(IEntityInfo entityInfo, IEntityPropertyInfo entityPropertyInfo)
        {
            IEntityInfo referredEntityInfo = Entities.GetEntityInfoByType(entityPropertyInfo.Type);

            if (referredEntityInfo == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to non defined entity '{2}'.", entityPropertyInfo.Name, entityInfo.Name, entityPropertyInfo.Type));
            }

            if (referredEntityInfo.EntityType == entityInfo.EntityType)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to the entity self. Circular references are not allowed.", entityPropertyInfo.Name, entityInfo.Name));
            }
        }

        /// <summary>
        /// The element type is the first generic argument of the property type, for example Order
        /// for IList&lt;Order&gt;. It must be a registered entity other than the owner, and
        /// OneToMany.Key must name a property of that entity; the key property's type is not
        /// checked here.
        /// </summary>
        private void ValidateOneToMany(IEntityInfo entityInfo, IEntityPropertyInfo entityPropertyInfo)
        {
            Type[] genericArguments = entityPropertyInfo.Type.GetGenericArguments();
            IEntityInfo referredEntityInfo = Entities.GetEntityInfoByType(genericArguments[0]);

            if (referredEntityInfo == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to non defined entity '{2}'.", entityPropertyInfo.Name, entityInfo.Name, genericArguments[0].Name));
            }

            if (referredEntityInfo.EntityType == entityInfo.EntityType)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to the entity self. Circular references are not allowed.", entityPropertyInfo.Name, entityInfo.Name));
            }

            if (referredEntityInfo.EntityProperties.GetEntityPropertyInfoByName(entityPropertyInfo.OneToMany.Key) == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to non defined property '{2}' of entity '{3}'.", entityPropertyInfo.Name, entityInfo.Name, entityPropertyInfo.OneToMany.Key, genericArguments[0].Name));
            }
        }

        /// <summary>
        /// Uses the same element-type and self-reference rules as ValidateOneToMany, but the key is
        /// optional. When it is given, the named property on the detail entity must exist and be
        /// read-only: for a DetailSet keyed "Invoice" over IList&lt;InvoiceLine&gt;,
        /// InvoiceLine.Invoice must not have a public setter.
        /// </summary>
        private void ValidateDetailSet(IEntityInfo entityInfo, IEntityPropertyInfo entityPropertyInfo)
        {
            Type[] genericArguments = entityPropertyInfo.Type.GetGenericArguments();
            IEntityInfo referredEntityInfo = Entities.GetEntityInfoByType(genericArguments[0]);

            if (referredEntityInfo == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to non defined entity '{2}'.", entityPropertyInfo.Name, entityInfo.Name, genericArguments[0].Name));
            }

            if (referredEntityInfo.EntityType == entityInfo.EntityType)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to the entity self. Circular references are not allowed.", entityPropertyInfo.Name, entityInfo.Name));
            }

            if (entityPropertyInfo.DetailSet.Key != null)
            {
                IEntityPropertyInfo detailProperty = referredEntityInfo.EntityProperties.GetEntityPropertyInfoByName(entityPropertyInfo.DetailSet.Key);

                if (detailProperty == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' refers to non defined property '{2}' of entity '{3}'.", entityPropertyInfo.Name, entityInfo.Name, entityPropertyInfo.DetailSet.Key, genericArguments[0].Name));
                }

                // IsReadOnly tests only for a public setter, so a property with a private or
                // protected setter still counts as read-only.
                if (!detailProperty.IsReadOnly)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}' must be read-only because it refers to header entity '{2}'.", detailProperty.Name, referredEntityInfo.Name, entityInfo.Name));
                }
            }
        }

        /// <summary>
        /// Splits the input at the first dot: "Order.Customer" gives entity "Order" and property
        /// "Customer", while "Order.Customer.Name" looks for a property named "Customer.Name" on
        /// Order. Empty, dotless, unknown-entity and unknown-property inputs each throw
        /// ArgumentException; the method never returns null.
        /// </summary>
        public IEntityPropertyInfo GetEntityPropertyInfo(string entityProperty)
        {
            if (string.IsNullOrEmpty(entityProperty))
            {
                throw new ArgumentException("Parameter required", nameof(entityProperty));
            }

            int indexDot = entityProperty.IndexOf('.');

            if (indexDot == -1)
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "EntityProperty {0} not in required format", entityProperty));
            }

            string entity = entityProperty.Substring(0, indexDot);
            string property = entityProperty.Substring(indexDot + 1);

            IEntityInfo entityInfo = Entities.GetEntityInfoByName(entity);

            if (entityInfo == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Entity {0} does not exist", entity));
            }

            IEntityPropertyInfo entityPropertyInfo = entityInfo.EntityProperties.GetEntityPropertyInfoByName(property);

            if (entityPropertyInfo == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Entity {0} has no Property {1}", entity, property));
            }

            return entityPropertyInfo;
        }

        /// <summary>
        /// Only properties whose Component is set, meaning their type carries
        /// EntityComponentAttribute, are checked; the component metadata was built by
        /// EntityPropertyInfo.
        /// </summary>
        private void ValidateComponents(EntityPropertyInfoCollection entityProperties)
        {
            foreach (IEntityPropertyInfo propertyInfo in entityProperties.Where(p => p.Component != null))
            {
                ValidateComponent(propertyInfo.Component);
            }
        }

        /// <summary>
        /// A component may not have a key or version property of its own. It then has to pass the
        /// same property rules as an entity, with the component info passed as the owner, so error
        /// messages use the component's name.
        /// </summary>
        private void ValidateComponent(IEntityInfo entityInfo)
        {
            if (entityInfo.EntityProperties.Any(e => e.PropertyKind == PropertyKind.PrimaryKey))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Component '{0}' can not have a PrimaryKey", entityInfo.Name));
            }

            if (entityInfo.EntityProperties.Any(e => e.PropertyKind == PropertyKind.Version))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Component '{0}' can not have a version property.", entityInfo.Name));
            }

            ValidateEntityProperties(entityInfo);
        }
    }
}
