/*
 * Holds the mapping for one entity type: a table name built from an optional prefix, second-level
 * cache settings, an optional schema, and a case-insensitive dictionary of property mappings keyed
 * by property name. The builder fills Properties, then calls ResolveDependencies once every class
 * exists. Only after that does it call GenerateMappingElement, which appends a class element to
 * the document root, adds an optional cache element, and lets each property mapping append its own
 * child elements.
 */
using System;
using System.Xml.Linq;
using DraneTia.Data.Entities;
using System.Collections.Generic;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    internal class ClassMapping
    {
        private string _tablePrefix;
        private EntityCacheUsage _entityCacheUsage;
        private string _cacheRegion;
        private string _databaseName;

        public ClassMapping(Type entityType, string tablePrefix, EntityCacheUsage entityCacheUsage, string cacheRegion, string databaseName)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            this.Type = entityType;

            if (tablePrefix == null)
            {
                _tablePrefix = String.Empty;
            }
            else
            {
                // Only null drops the prefix. Any other value, even an empty string, is lowercased
                // and followed by an underscore, so "App" becomes "app_" and "" becomes "_".
                _tablePrefix = tablePrefix.ToLowerInvariant() + "_";
            }

            _entityCacheUsage = entityCacheUsage;
            _cacheRegion = cacheRegion;
            _databaseName = databaseName;

            // Keys compare ignoring case, so adding "Name" and then "name" for one entity makes
            // Add throw.
            this.Properties = new Dictionary<string, PropertyMappingBase>(StringComparer.OrdinalIgnoreCase);
        }

        public Type Type { get; private set; }

        public string TableName
        {
            // For prefix "App" and type Customer this gives "app_customer". Property mappings
            // reuse it in their foreign key, index and key column names.
            get { return _tablePrefix + Type.Name.ToLowerInvariant(); }
        }

        public Dictionary<string, PropertyMappingBase> Properties { get; private set; }

        public void GenerateMappingElement(XElement documentRoot)
        {
            string quotedTableName;
            // Backticks tell NHibernate to quote the identifier with the dialect's own quote
            // characters.
            quotedTableName = "`" + TableName + "`";

            XElement classElement = new XElement("class",
                                        new XAttribute("name", Type.AssemblyQualifiedName),
                                        new XAttribute("table", quotedTableName));
            // The schema attribute is written only when a database name was given.
            if (!string.IsNullOrEmpty(_databaseName))
            {
                classElement.Add(new XAttribute("schema", "`" + _databaseName + "`"));
            }
            
            documentRoot.Add(classElement);

            // The cache element is appended before any property element, so it comes ahead of the
            // id.
            AddSecondLevelCacheEntityUsage(classElement);

            foreach (PropertyMappingBase property in this.Properties.Values)
            {
                property.GenerateMappingElement(classElement);
            }
        }

        private void AddSecondLevelCacheEntityUsage(XElement classElement)
        {
            // Entities without caching return here before any element is added, so they get no
            // cache element.
            if (_entityCacheUsage == EntityCacheUsage.None)
            {
                return;
            }

            string usage = null;
            switch (_entityCacheUsage)
            {
                case EntityCacheUsage.ReadWrite:
                    usage = "read-write";
                    break;
                case EntityCacheUsage.NonRestrictedReadWrite:
                    usage = "nonstrict-read-write";
                    break;
                case EntityCacheUsage.ReadOnly:
                    usage = "read-only";
                    break;
            }

            XElement cacheElement = new XElement("cache");
            cacheElement.Add(new XAttribute("usage", usage));
            // The region attribute is left out when the region is null or empty.
            if (!string.IsNullOrEmpty(_cacheRegion))
            {
                cacheElement.Add(new XAttribute("region", _cacheRegion));
            }
            classElement.Add(cacheElement);
        }

        /// <summary>
        /// Must run after all classes are built and before GenerateMappingElement, because
        /// detail-set mappings read other classes' property mappings from this dictionary and set
        /// key columns and read-only flags here.
        /// </summary>
        public void ResolveDependencies(Dictionary<Type, ClassMapping> classes)
        {
            foreach (PropertyMappingBase property in this.Properties.Values)
            {
                property.ResolveDependencies(classes);
            }
        }
    }
}
