using System;
using System.Collections.Generic;
using DraneTia.Data.Entities;
using DraneTia.Data.ValueTypes;

namespace DraneTia.Data.Tests
{
    // The entity classes the tests store: a customer with its invoices, an invoice with its lines.
    [Entity]
    public class Customer
    {
        /// <summary>
        /// The key is assigned by the data layer. Tests read it only after Add.
        /// </summary>
        [Persist, PrimaryKey] public virtual Guid Id { get; set; }
        /// <summary>
        /// These two attributes produce the messages that ValidatesEntitiesWhenTheyAreSaved checks.
        /// </summary>
        [Persist, Required, Length(40)] public virtual string Name { get; set; }
        [Persist(Index = true)] public virtual string City { get; set; }
        [Persist, Nullable] public virtual Date Birthday { get; set; }
        [Persist] public virtual Memo Notes { get; set; }
        [Persist, EntityVersion] public virtual int Version { get; set; }
        /// <summary>
        /// "Customer" names the Invoice property that holds the back reference.
        /// </summary>
        [Persist, OneToMany("Customer")] public virtual ICollection<Invoice> Invoices { get; set; }
    }

    [Entity]
    public class Invoice : IValidatable
    {
        public virtual void Validate()
        {
            // Runs on commit. The tests check the "can't be negative" part of this message.
            if (Total < 0m) throw new ValidationException("A total can't be negative.");
        }

        [Persist, PrimaryKey] public virtual Guid Id { get; set; }
        [Persist] public virtual Customer Customer { get; set; }
        [Persist] public virtual Amount Total { get; set; }
        [Persist, DetailSet("Invoice")] public virtual IList<InvoiceLine> Lines { get; set; }
    }

    [Entity]
    public class InvoiceLine
    {
        [Persist, PrimaryKey] public virtual Guid Id { get; set; }
        /// <summary>
        /// The setter is protected, so only the data layer sets this, from the owning invoice's
        /// Lines.
        /// </summary>
        [Persist] public virtual Invoice Invoice { get; protected set; }
        [Persist, NotEmpty] public virtual string Text { get; set; }
    }

    [Entity]
    public class Reminder
    {
        [Persist, PrimaryKey] public virtual Guid Id { get; set; }
        [Persist] public virtual Invoice Invoice { get; set; }
    }

    [Entity(CacheUsage = DataAccess.NHibernateWrapper.Mapping.EntityCacheUsage.ReadWrite)]
    public class Country
    {
        [Persist, PrimaryKey] public virtual Guid Id { get; set; }
        [Persist] public virtual string Name { get; set; }
    }

    [Serializable]
    public sealed class Amount : NumericType<decimal, Amount>
    {
        public Amount(decimal value) : base(value) { }
    }

    /// <summary>
    /// Hands EntityManager a fixed list of types, so each test chooses exactly which entities are
    /// mapped.
    /// </summary>
    public sealed class TypeList : IEntityTypeFinder
    {
        public TypeList(params Type[] types) { EntityTypes = types; }
        public IEnumerable<Type> EntityTypes { get; }
    }
}
