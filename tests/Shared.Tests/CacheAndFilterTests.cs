using System;
using System.Net;
using System.Threading;
using DraneTia.Shared.Cache;
using DraneTia.Shared.Communication.IPFilters;
using Xunit;

namespace DraneTia.Shared.Tests
{
    public class ComponentCacheTests
    {
        [Fact]
        public void CacheHandsOutTheStoredComponentAndDisposesItOnlyWhenUnreferenced()
        {
            var cache = new ComponentCache<Tracked>(new ComponentCachePolicy { Expiration = TimeSpan.FromHours(1) });
            var item = new Tracked();
            // Each Obtain hands out a reference that must be disposed; InsertAndObtain also hands
            // one out.
            var first = cache.InsertAndObtain("a", item);
            using (var second = cache.Obtain("a"))
                Assert.Same(item, second.Component);
            Assert.Null(cache.Obtain("b"));

            // Clear removes the entry, but the item stays alive while `first` still holds it and
            // is disposed on its last release.
            cache.Clear();
            Assert.False(item.Disposed);
            Assert.Null(cache.Obtain("a"));
            first.Dispose();
            Assert.True(item.Disposed);
        }

        [Fact]
        public void PolicyEvictsTheLeastRecentlyUsedAndExpiresIdleItems()
        {
            int evicted = 0, expired = 0;
            // With room for two items, the third insert must evict one; "a" was used after "b" was
            // inserted, so "b" goes.
            var cache = new ComponentCache<Tracked>(new ComponentCachePolicy { Expiration = TimeSpan.FromHours(1), MaxItemCount = 2 });
            cache.ItemEvicted += (s, e) => evicted++;
            var a = new Tracked();
            cache.Insert("a", a);
            cache.Insert("b", new Tracked());
            cache.Obtain("a").Dispose();
            Thread.Sleep(1100);
            cache.Insert("c", new Tracked());
            Assert.Equal(1, evicted);
            // The evicted item here is "b", so "a" must stay undisposed.
            Assert.False(a.Disposed);
            Assert.Null(cache.Obtain("b"));

            // The pause below far exceeds the 200 ms expiration.
            var shortLived = new ComponentCache<Tracked>(new ComponentCachePolicy { Expiration = TimeSpan.FromMilliseconds(200) });
            shortLived.ItemExpired += (s, e) => expired++;
            var idle = new Tracked();
            shortLived.Insert("idle", idle);
            Thread.Sleep(1100);
            // By the time another key is asked for, the idle item must have expired and been
            // disposed.
            Assert.Null(shortLived.Obtain("other"));
            Assert.Equal(1, expired);
            Assert.Null(shortLived.Obtain("idle"));
            Assert.True(idle.Disposed);
        }
    }

    public class IPFilterTests
    {
        [Theory]
        [InlineData("10.20.30.40", true)]
        [InlineData("172.20.0.1", true)]
        [InlineData("172.32.0.1", false)]
        [InlineData("192.168.1.15", true)]
        [InlineData("192.168.1.21", false)]
        [InlineData("2001:db8:1:2::abcd", true)]
        [InlineData("2001:db8:1:3::1", false)]
        [InlineData("127.0.0.1", true)]
        [InlineData("::1", true)]
        [InlineData("11.0.0.1", false)]
        public void ParsedFilterSetMatchesItsAddresses(string address, bool allowed)
        {
            var filter = IPFilter.Parse("10.0.0.0/8, 172.16.0.0/255.240.0.0, 192.168.1.10 - 192.168.1.20, 2001:db8:1:2::, localhost");
            Assert.Equal(allowed, filter.Match(IPAddress.Parse(address)));
        }

        [Fact]
        public void SingleFiltersKeepToTheirAddressFamily()
        {
            Assert.True(IPFilter.Parse("fe80::1").Match(IPAddress.Parse("fe80::1")));
            Assert.False(IPFilter.Parse("0.0.0.0/0").Match(IPAddress.IPv6Loopback));
            Assert.True(IPFilter.Parse("0.0.0.0/0").Match(IPAddress.Parse("8.8.8.8")));
        }

        [Theory]
        [InlineData("10.0.0.0/8/8")]
        [InlineData("1.1.1.1-1.1.1.2-1.1.1.3")]
        [InlineData("2001:db8::/64")]
        [InlineData("10.0.0.0/x")]
        [InlineData("not-an-address")]
        public void MalformedFiltersAreRejected(string text)
        {
            // Syntax errors throw FormatException; a prefix out of range or a range across address
            // families throws ArgumentException instead.
            Assert.Throws<FormatException>(() => IPFilter.Parse(text));
        }

        [Fact]
        public void FilterRulesRejectBadPartsAndTheSharedLocalhostSet()
        {
            Assert.Throws<ArgumentException>(() => IPFilter.Parse("10.0.0.0/33"));
            Assert.Throws<ArgumentException>(() => IPFilter.Parse("10.0.0.1-::1"));
            // The shared Localhost set cannot be changed.
            Assert.Throws<InvalidOperationException>(() => ((IPFilterSet)IPFilter.Localhost).Add(IPFilter.Parse("1.2.3.4")));
        }
    }
}
