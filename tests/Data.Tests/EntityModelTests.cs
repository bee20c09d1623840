using System;
using System.Collections.Generic;
using System.Linq;
using DraneTia.Data.Entities;
using Xunit;

namespace DraneTia.Data.Tests
{
    public class EntityModelTests
    {
        [Fact]
        public void ReadsTheEntityModelFromTheAttributes()
        {
            var finder = new AssemblyEntityTypeFinder(typeof(Customer).Assembly.FullName);
            Assert.Contains(typeof(Invoice), finder.EntityTypes);
            Assert.Contains(typeof(Customer), new CurrentAppDomainEntityTypeFinder().EntityTypes);

            var manager = new EntityManager(new TypeList(typeof(Customer), typeof(Invoice), typeof(InvoiceLine)));
            var customer = manager.Entities.GetEntityInfoByType(typeof(Customer));
            // Id is expected first in EntityProperties.
            Assert.Equal("Id", customer.EntityProperties.First().Name);
            var name = manager.GetEntityPropertyInfo("Customer.Name");
            // The mapping tests expect this length, 40, as the column length.
            Assert.Equal(40, name.Length);
            Assert.False(name.Nullable);
            Assert.Contains(name.Validations, v => v is NotNullValidator);
            Assert.True(manager.GetEntityPropertyInfo("Customer.City").Index);
            Assert.True(manager.GetEntityPropertyInfo("Customer.Birthday").Nullable);
            Assert.False(manager.GetEntityPropertyInfo("Customer.Notes").Nullable);
            Assert.Equal(PropertyKind.Version, manager.GetEntityPropertyInfo("Customer.Version").PropertyKind);
            // The key names the property on the many side that points back to the owner.
            Assert.Equal("Customer", manager.GetEntityPropertyInfo("Customer.Invoices").OneToMany.Key);
            Assert.NotNull(manager.GetEntityPropertyInfo("Invoice.Customer").ManyToOne);
            Assert.Equal("Invoice", manager.GetEntityPropertyInfo("Invoice.Lines").DetailSet.Key);
            // The back reference of a detail set must be read-only. Head's Line.Head is not, which
            // is why Head is rejected below.
            Assert.True(manager.GetEntityPropertyInfo("InvoiceLine.Invoice").IsReadOnly);
            Assert.Throws<ArgumentException>(() => manager.GetEntityPropertyInfo("Customer"));
            Assert.Throws<ArgumentException>(() => manager.GetEntityPropertyInfo("Customer.Missing"));
        }

        /// <summary>
        /// Each entity below breaks exactly one rule. Line is added to every list so that Head's
        /// detail set can resolve its target.
        /// </summary>
        [Entity] public class NoKey { [Persist] public virtual string Name { get; set; } }
        [Entity] public class NotVirtual { [Persist, PrimaryKey] public virtual Guid Id { get; set; } [Persist] public string Name { get; set; } }
        [Entity] public class SelfReference { [Persist, PrimaryKey] public virtual Guid Id { get; set; } [Persist] public virtual SelfReference Parent { get; set; } }
        [Entity] public class IntKey { [Persist, PrimaryKey] public virtual int Id { get; set; } }
        [Entity] public class LengthOnInt { [Persist, PrimaryKey] public virtual Guid Id { get; set; } [Persist, Length(3)] public virtual int Count { get; set; } }
        [Entity] public class Head { [Persist, PrimaryKey] public virtual Guid Id { get; set; } [Persist, DetailSet("Head")] public virtual IList<Line> Lines { get; set; } }
        [Entity] public class Line { [Persist, PrimaryKey] public virtual Guid Id { get; set; } [Persist] public virtual Head Head { get; set; } }
        public class Unmarked { [Persist, PrimaryKey] public virtual Guid Id { get; set; } }

        [Theory]
        [InlineData(typeof(NoKey), "must have a PrimaryKey")]
        [InlineData(typeof(NotVirtual), "must be virtual")]
        [InlineData(typeof(SelfReference), "Circular references")]
        [InlineData(typeof(IntKey), "is not a Guid or an EntityComponent")]
        [InlineData(typeof(LengthOnInt), "Length attribute can only be set on a String")]
        [InlineData(typeof(Head), "must be read-only")]
        [InlineData(typeof(Unmarked), "has no entity attribute")]
        public void RejectsBrokenEntityDefinitions(Type entity, string message)
        {
            // Validation happens in the EntityManager constructor.
            var error = Assert.Throws<InvalidOperationException>(() => new EntityManager(new TypeList(entity, typeof(Line))));
            Assert.Contains(message, error.Message);
        }
    }
}
