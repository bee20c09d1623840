/*
 * Turns the registered entity metadata into an NHibernate mapping document.
 * GenerateNHibernateMappingDocument builds one ClassMapping per entity, adding an id or
 * composite-id mapping, an optional version mapping and a mapping for each normal property. Each
 * property's mapping is chosen from its many-to-one, detail-set, one-to-many or plain metadata,
 * and components and composite keys get nested sub-mappings. Once all classes exist, it resolves
 * cross-class dependencies, lets every class append its XML under one hibernate-mapping root, and
 * returns the result as an XmlDocument. Property mappings that need database-specific type names
 * read them from the dialect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using System.Xml;
using System.Xml.Linq;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// Generates the NHibernate mapping document for the configured entities.
    /// </summary>
    public class MappingBuilder : IMappingBuilder
    {
        /// <summary>
        /// Read once in the constructor; each call to GenerateNHibernateMappingDocument rebuilds
        /// all mappings from it.
        /// </summary>
        private EntityInfoCollection _entities;
        private ITableNamePrefixProvider _tableNamePrefixProvider;
        private IDatabaseNameProvider _databaseNameProvider;

        public MappingBuilder(IEntityList entityList, IMappingDialect dialect, ITableNamePrefixProvider tableNamePrefixProvider, IDatabaseNameProvider databaseNameProvider)
        {
            if (entityList == null)
            {
                throw new ArgumentNullException("entityList");
            }

            if (dialect == null)
            {
                throw new ArgumentNullException("dialect");
            }

            if (databaseNameProvider == null)
            {
                throw new ArgumentNullException("databaseNameProvider");
            }

            _entities = entityList.Entities;
            _tableNamePrefixProvider = tableNamePrefixProvider;
            _databaseNameProvider = databaseNameProvider;
            this.Dialect = dialect;
        }

        public XmlDocument GenerateNHibernateMappingDocument()
        {
            // Dependencies are resolved inside BuildClasses, so every key column and read-only
            // flag is final before any XML is written.
            Dictionary<Type, ClassMapping> classes = BuildClasses(_entities);
            XDocument xmlDocument = CreateEmptyMappingDocument();
            XElement root = xmlDocument.Root;

            foreach (ClassMapping classMapping in classes.Values)
            {
                classMapping.GenerateMappingElement(root);
            }

            // The tree is converted through an XmlReader into an XmlDocument, the type this method
            // returns.
            return CreateXmlDocument(xmlDocument);
        }

        internal IMappingDialect Dialect { get; private set; }

        private static XDocument CreateEmptyMappingDocument()
        {
            return new XDocument(
                        new XElement("hibernate-mapping",
                                     new XAttribute("xmlns", "urn:nhibernate-mapping-2.2")
                        ));
        }

        private Dictionary<Type, ClassMapping> BuildClasses(EntityInfoCollection entities)
        {
            Dictionary<Type, ClassMapping> classes = new Dictionary<Type, ClassMapping>();
            // The prefix is read once and shared by all classes.
            string tablePrefix = _tableNamePrefixProvider.GetTableNamePrefix();

            foreach (IEntityInfo entity in entities)
            {
                EntityCacheUsage entityCacheUsage = EntityCacheUsage.None;
                string cacheRegion = null;

                // Inherited attributes count, so an EntityAttribute on a base class sets caching
                // for derived entities. If several are returned, only the first is used.
                var attributes = entity.EntityType.GetCustomAttributes(typeof(EntityAttribute), true);
                if (attributes.Length > 0)
                {
                    EntityAttribute entityAttribute = (EntityAttribute) attributes[0];
                    entityCacheUsage = entityAttribute.CacheUsage;
                    cacheRegion = entityAttribute.CacheRegion;
                }

                ClassMapping classMapping = new ClassMapping(entity.EntityType, tablePrefix, entityCacheUsage, cacheRegion, _databaseNameProvider.DatabaseName);
                MapProperties(classMapping, entity);

                // A type listed twice makes Add throw ArgumentException.
                classes.Add(classMapping.Type, classMapping);
            }

            ResolveDependencies(classes);

            return classes;
        }

        private void MapProperties(ClassMapping classMapping, IEntityInfo entity)
        {
            // First throws InvalidOperationException when an entity has no primary key property.
            // Only one key property is mapped, and likewise only the first version property below.
            IEntityPropertyInfo pkey = entity.EntityProperties.First(p => p.PropertyKind == PropertyKind.PrimaryKey);
            AddIdPropertyMapping(classMapping, pkey);

            IEntityPropertyInfo version = entity.EntityProperties.FirstOrDefault(p => p.PropertyKind == PropertyKind.Version);
            if (version != null)
            {
                AddPropertyMapping(classMapping, version, new VersionPropertyMapping());
            }

            // Only Normal properties are handled in this loop, so the key and version are not
            // mapped twice. A property with Component metadata becomes a component; any other goes
            // through GetPropertyMapping.
            foreach (IEntityPropertyInfo property in entity.EntityProperties)
            {
                if (property.PropertyKind == PropertyKind.Normal)
                {
                    if (property.Component != null)
                    {
                        MapComponent(classMapping, property);
                    }
                    else
                    {
                        MapProperty(classMapping, property);
                    }
                }
            }
        }

        private void AddIdPropertyMapping(ClassMapping classMapping, IEntityPropertyInfo pkey)
        {
            // A key with Component metadata is mapped as a composite id; otherwise ManuallySet
            // decides whether an id generator is written.
            if (pkey.Component != null)
            {
                AddCompositeIdPropertyMapping(classMapping, pkey);
            }
            else
            {
                AddPropertyMapping(classMapping, pkey, new IdPropertyMapping(pkey.ManuallySet));
            }
        }

        private void AddCompositeIdPropertyMapping(ClassMapping classMapping, IEntityPropertyInfo pkey)
        {
            CompositeIdPropertyMapping mapping = new CompositeIdPropertyMapping(this);
            // The key's sub-properties are stored only in the composite mapping, not in the class
            // dictionary, so they appear only as key elements inside composite-id.
            foreach (var property in pkey.Component.EntityProperties)
            {
                PropertyMappingBase propertyMapping = GetPropertyMapping(property);

                // Each sub-mapping points at the owning class so that names derived from its
                // table, such as the foreign key name, match the entity.
                propertyMapping.ClassMapping = classMapping;
                propertyMapping.Type = property.Type;
                propertyMapping.PropertyName = property.Name;
                propertyMapping.BaseName = "";
                propertyMapping.IsKeyColumn = true;

                mapping.Properties.Add(propertyMapping.PropertyName, propertyMapping);
            }

            AddPropertyMapping(classMapping, pkey, mapping);
        }

        private void MapProperty(ClassMapping classMapping, IEntityPropertyInfo property)
        {
            PropertyMappingBase propertyMapping = GetPropertyMapping(property);

            AddPropertyMapping(classMapping, property, propertyMapping);
        }

        private PropertyMappingBase GetPropertyMapping(IEntityPropertyInfo property)
        {
            PropertyMappingBase propertyMapping;

            // Relation metadata is checked in a fixed order: many-to-one, then detail set, then
            // one-to-many. Only a property with none of them becomes a plain PropertyMapping, and
            // a property with several kinds of metadata gets the first that matches.
            if (property.ManyToOne != null)
            {
                ManyToOnePropertyMapping manyToOne = new ManyToOnePropertyMapping();
                propertyMapping = manyToOne;

                // Only nullability and cascade carry over to a many-to-one; length, index and lazy
                // loading apply to plain properties only.
                manyToOne.Nullable = property.Nullable;
                manyToOne.CascadeOperation = property.ManyToOne.CascadeOperation;
            }
            else if (property.DetailSet != null)
            {
                propertyMapping = new DetailSetPropertyMapping {KeyPropertyName = property.DetailSet.Key};
            }
            else if (property.OneToMany != null)
            {
                // The one-to-many key is used as the key column name; a null key makes the
                // constructor throw ArgumentNullException.
                propertyMapping = new OneToManyPropertyMapping(property.OneToMany.Key);
            }
            else
            {
                var propertyMap = new PropertyMapping(this);
                propertyMapping = propertyMap;
                propertyMap.Length = property.Length;
                propertyMap.Index = property.Index;
                propertyMap.Nullable = property.Nullable;
                propertyMap.LazyLoad = property.LazyLoad;
            }

            return propertyMapping;
        }

        private static void AddPropertyMapping(ClassMapping classMapping, IEntityPropertyInfo property,
                                               PropertyMappingBase propertyMapping)
        {
            // Sets the owner, type and name, then registers the mapping by name; a second property
            // whose name differs only in case makes Add throw.
            propertyMapping.ClassMapping = classMapping;
            propertyMapping.Type = property.Type;
            propertyMapping.PropertyName = property.Name;
            classMapping.Properties.Add(propertyMapping.PropertyName, propertyMapping);
        }

        private void MapComponent(ClassMapping classMapping, IEntityPropertyInfo property)
        {
            ComponentPropertyMapping component = new ComponentPropertyMapping();
            foreach (var subProperty in property.Component.EntityProperties)
            {
                PropertyMappingBase subPropertyMapping = GetPropertyMapping(subProperty);

                // Sub-properties get the owning entity's class mapping, because a component is
                // stored in the entity's table. They also get the component's property name as
                // BaseName.
                subPropertyMapping.ClassMapping = classMapping;
                subPropertyMapping.Type = subProperty.Type;
                subPropertyMapping.PropertyName = subProperty.Name;
                subPropertyMapping.BaseName = property.Name;

                component.Properties.Add(subPropertyMapping.PropertyName, subPropertyMapping);
            }

            AddPropertyMapping(classMapping, property, component);
        }

        private static void ResolveDependencies(Dictionary<Type, ClassMapping> classes)
        {
            // Runs over every class with the complete dictionary, because a detail set looks up
            // its item class, which may have been built later in the loop.
            foreach (ClassMapping classMapping in classes.Values)
            {
                classMapping.ResolveDependencies(classes);
            }
        }

        private static XmlDocument CreateXmlDocument(XDocument xDocument)
        {
            var result = new XmlDocument();
            // The reader is disposed once the XmlDocument has loaded the whole tree.
            using (XmlReader xmlReader = xDocument.CreateReader())
            {
                result.Load(xmlReader);
            }
            return result;
        }
      }
}
