/*
 * Describes one entity property for mapping and validation. It reads and writes the value on a
 * given entity. It exposes the property's type, owning entity type, length and nullability, and
 * its kind (normal, primary key or version). It also gives indexing, lazy loading, relationship
 * and definition attributes, component metadata, range and validators.
 */
using System;
using System.Collections.ObjectModel;

namespace DraneTia.Data.Entities
{
	public interface IEntityPropertyInfo
	{
		DetailSetAttribute DetailSet { get; }
		object GetValue(object entity);
		void SetValue(object entity, object value);
		int? Length { get; }
		string Name { get; }
		bool Nullable { get; }
		ManyToOneAttribute ManyToOne { get; }
		OneToManyAttribute OneToMany { get; }
		IEntityInfo Component { get; }
		PropertyKind PropertyKind { get; }
		bool ManuallySet { get; }
		bool Index { get; }
		Type Type { get; }
		Type EntityType { get; }
		bool IsVirtual { get; }
		bool IsReadOnly { get; }
		RangeAttribute Range { get; }
		ReadOnlyCollection<IPropertyValidator> Validations { get; }
		AttributeCollection<PropertyDefinitionAttribute> DefinitionAttributes { get; }
		bool LazyLoad { get; }
	}
}
