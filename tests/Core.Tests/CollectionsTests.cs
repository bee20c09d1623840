using System.Linq;
using Galbemex.Core.v2.Collections;
using Xunit;

namespace Core.Tests
{
    public sealed class CollectionsTests
    {
        [Fact]
        public void Set_KeepsANullElementWhenNullsAreAllowed()
        {
            var set = new Set<string> { "a", null, null };

            Assert.Equal(2, set.Count);
            Assert.True(set.Contains(null));
            Assert.Equal(new[] { "a", null }, set.ToArray());
            Assert.True(set.Remove(null));
            Assert.Equal(new[] { "a" }, set.ToArray());
        }

        [Fact]
        public void HierarchyCollection_EntryLookupCanBeTurnedOnAfterNestedNames()
        {
            var collection = new HierarchyCollection<string>(false, '.');
            collection.Add("a.b", "value");

            collection.UseEntryLookup = true;

            Assert.Equal("a.b", collection.GetPath("value"));
        }
    }
}
