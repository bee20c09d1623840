/*
 * Wraps one reflected property and turns its mapping attributes into read-only metadata. The
 * constructor reads the attributes once, in a fixed order, and derives Nullable, Length, the
 * relation kind, the component info and the list of validators; Name, Type and EntityType are read
 * live from the PropertyInfo. EntityManager checks these values against the model rules, and
 * EntityValidator runs Validations against entity instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace DraneTia.Data.Entities
{
    public class EntityPropertyInfo : IEntityPropertyInfo
    {
        /// <summary>
        /// Used for string properties that carry no LengthAttribute, so a string without
        /// annotations gets Length 255 and a StringLengthValidator.
        /// </summary>
        private const int _defaultStringLength = 255;
        private PropertyInfo _propertyInfo;

        public string Name
        {
            get { return _propertyInfo.Name; }
        }

        public Type Type
        {
            get { return _propertyInfo.PropertyType; }
        }

        public Type EntityType
        {
            // ReflectedType is the type the PropertyInfo was obtained from, which can be a derived
            // type when the property is declared on a base class; EntityValidator.ValidateDeletion
            // compares it with a DetailSet element type.
            get { return _propertyInfo.ReflectedType; }
        }

        public bool IsVirtual
        {
            get
            {
                // false asks for a public getter only; the second call also accepts a non-public
                // one.
                MethodInfo method = _propertyInfo.GetGetMethod(false);

                if (method == null)
                {
                    method = _propertyInfo.GetGetMethod(true);
                }

                return method.IsVirtual;
            }
        }

        public bool IsReadOnly
        {
            // Called without arguments, GetSetMethod returns only a public setter, so a property
            // with a private setter reports true.
            get { return _propertyInfo.GetSetMethod() == null; }
        }

        public PropertyKind PropertyKind
        {
            get;
            private set;
        }

        public bool ManuallySet
        {
            get;
            private set;
        }

        public bool Index
        {
            get;
            private set;
        }

        public bool Nullable
        {
            get;
            private set;
        }

        public int? Length
        {
            get;
            private set;
        }

        public RangeAttribute Range
        {
            get;
            private set;
        }

        public ManyToOneAttribute ManyToOne
        {
            get;
            private set;
        }

        public DetailSetAttribute DetailSet
        {
            get;
            private set;
        }

        public OneToManyAttribute OneToMany
        {
            get;
            private set;
        }

        public IEntityInfo Component
        {
            get;
            private set;
        }

        public ReadOnlyCollection<IPropertyValidator> Validations
        {
            get;
            private set;
        }

        public AttributeCollection<PropertyDefinitionAttribute> DefinitionAttributes
        {
            get;
            private set;
        }

        /// <summary>
        /// The only member with a public setter; it starts from PersistAttribute.LazyLoad, or false
        /// when that attribute is absent.
        /// </summary>
        public bool LazyLoad { get; set; }

        public EntityPropertyInfo(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null)
            {
                throw new ArgumentNullException(nameof(propertyInfo));
            }

            _propertyInfo = propertyInfo;

            PersistAttribute persistAttribute = Attribute.GetCustomAttribute(propertyInfo, typeof(PersistAttribute)) as PersistAttribute;

            if (persistAttribute != null)
            {
                Index = persistAttribute.Index;
                LazyLoad = persistAttribute.LazyLoad;
            }

            Nullable = IsNullable(propertyInfo);

            // Order matters: EntityVersionAttribute is read after PrimaryKeyAttribute, so a
            // property carrying both ends up as Version. With neither attribute, PropertyKind
            // keeps its default value.
            if (Attribute.IsDefined(propertyInfo, typeof(PrimaryKeyAttribute)))
            {
                this.PropertyKind = PropertyKind.PrimaryKey;
            }

            if (Attribute.IsDefined(propertyInfo, typeof(ManuallySetAttribute)))
            {
                this.ManuallySet = true;
            }

            if (Attribute.IsDefined(propertyInfo, typeof(EntityVersionAttribute)))
            {
                this.PropertyKind = PropertyKind.Version;
            }

            LengthAttribute lengthAttribute = Attribute.GetCustomAttribute(propertyInfo, typeof(LengthAttribute)) as LengthAttribute;

            if (lengthAttribute != null)
            {
                this.Length = lengthAttribute.Max;
            }
            else if (propertyInfo.PropertyType == typeof(string))
            {
                this.Length = _defaultStringLength;
            }

            this.Range = Attribute.GetCustomAttribute(propertyInfo, typeof(RangeAttribute)) as RangeAttribute;

            // A property whose type carries EntityAttribute gets a default ManyToOneAttribute even
            // without an explicit one, so EntityManager and EntityValidator treat it as a
            // reference.
            this.ManyToOne = Attribute.GetCustomAttribute(propertyInfo, typeof(ManyToOneAttribute)) as ManyToOneAttribute;

            if (this.ManyToOne == null && Attribute.IsDefined(propertyInfo.PropertyType, typeof(EntityAttribute)))
            {
                this.ManyToOne = new ManyToOneAttribute();
            }

            this.DetailSet = Attribute.GetCustomAttribute(propertyInfo, typeof(DetailSetAttribute)) as DetailSetAttribute;

            this.OneToMany = Attribute.GetCustomAttribute(propertyInfo, typeof(OneToManyAttribute)) as OneToManyAttribute;

            this.Component = GetComponentInfo(propertyInfo);

            // true includes inherited definition attributes; the cast holds because
            // GetCustomAttributes with a type argument returns an array of that attribute type.
            this.DefinitionAttributes = new AttributeCollection<PropertyDefinitionAttribute>((PropertyDefinitionAttribute[])propertyInfo.GetCustomAttributes(typeof(PropertyDefinitionAttribute), true));

            // Must run last, because GetPropertyValidators reads Nullable, Length and
            // DefinitionAttributes, which are set above.
            this.Validations = new ReadOnlyCollection<IPropertyValidator>(GetPropertyValidators());
        }

        public object GetValue(object entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            // The null check gives ArgumentNullException before reflection would fail on a null
            // instance; SetValue below does the same.
            return _propertyInfo.GetValue(entity, null);
        }

        public void SetValue(object entity, object value)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            _propertyInfo.SetValue(entity, value, null);
        }

        /// <summary>
        /// There are three cases. Types deriving from System.ValueType are nullable only as
        /// Nullable&lt;T&gt;: int? gives true, int gives false. Types that
        /// ValueTypes.ValueTypeHelper accepts are nullable only with NullableAttribute. Any other
        /// type is nullable unless RequiredAttribute or NotEmptyAttribute is applied.
        /// </summary>
        private static bool IsNullable(PropertyInfo propertyInfo)
        {
            Type propertyType = propertyInfo.PropertyType;

            //valuetypes need a special treatment
            if (typeof(ValueType).IsAssignableFrom(propertyType))
            {
                return propertyType.IsGenericType && (propertyType.GetGenericTypeDefinition() == typeof(Nullable<>));
            }

            if (ValueTypes.ValueTypeHelper.IsValueType(propertyType))
            {
                return Attribute.IsDefined(propertyInfo, typeof(NullableAttribute));
            }

            return !(Attribute.IsDefined(propertyInfo, typeof(RequiredAttribute)) || Attribute.IsDefined(propertyInfo, typeof(NotEmptyAttribute)));
        }

        /// <summary>
        /// Validators are added in a fixed order, NotNullValidator, then StringLengthValidator,
        /// then the definition attributes that are validators, and EntityValidator stops at the
        /// first failure. Example: a null string marked NotEmpty is not nullable, so
        /// NotNullValidator runs first and reports that the value is required, not the NotEmpty
        /// message.
        /// </summary>
        private List<IPropertyValidator> GetPropertyValidators()
        {
            List<IPropertyValidator> validators = new List<IPropertyValidator>();

            // System value types are excluded: a plain int cannot be null, and Nullable<T> already
            // counts as nullable.
            if (!this.Nullable && !typeof(ValueType).IsAssignableFrom(_propertyInfo.PropertyType))
            {
                validators.Add(new NotNullValidator());
            }

            if (this.Length.HasValue)
            {
                validators.Add(new StringLengthValidator(this.Length.Value));
            }

            foreach (PropertyDefinitionAttribute definitionAttribute in this.DefinitionAttributes)
            {
                if (definitionAttribute is IPropertyValidator)
                {
                    validators.Add((IPropertyValidator)definitionAttribute);
                }
            }

            return validators;
        }

        /// <summary>
        /// A component property gets its own EntityInfo built from the property type, which
        /// EntityManager.ValidateComponent checks later.
        /// </summary>
        private static IEntityInfo GetComponentInfo(PropertyInfo propertyInfo)
        {
            if (!IsComponent(propertyInfo))
            {
                return null;
            }

            return new EntityInfo(propertyInfo.PropertyType);
        }

        private static bool IsComponent(PropertyInfo propertyInfo)
        {
            return Attribute.IsDefined(propertyInfo.PropertyType, typeof(EntityComponentAttribute));
        }
    }
}
