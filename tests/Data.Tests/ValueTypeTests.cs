using System;
using System.Globalization;
using DraneTia.Data.ValueTypes;
using Xunit;

namespace DraneTia.Data.Tests
{
    public class ValueTypeTests
    {
        [Fact]
        public void DatesDropTheTimeAndCompareWithDateTimes()
        {
            // The time of day is dropped, so the date equals midnight of that day and any other
            // time on it.
            var date = new Date(new DateTime(2024, 1, 31, 17, 45, 0));
            Assert.True(date == new DateTime(2024, 1, 31));
            Assert.True(date.Equals(new DateTime(2024, 1, 31, 8, 0, 0)));
            // A month-end date clamps to the last day of the shorter next month, here a leap day.
            Assert.Equal(new Date(2024, 2, 29), date.AddMonths(1));
            Assert.True(date < new Date(2024, 2, 1));
            Assert.True(date.AddDays(1) > date);
            // The output follows the culture passed in, not the current one.
            Assert.Equal("31.01.2024", date.ToString(new CultureInfo("de-DE")));
            Assert.Equal(DayOfWeek.Wednesday, date.DayOfWeek);
        }

        [Fact]
        public void NumericTypesCalculateThroughTheirSystemType()
        {
            var amount = new Amount(10m);
            Assert.Equal(12.5m, (decimal)(amount + 2.5m));
            Assert.Equal(5m, (decimal)(amount - new Amount(5m)));
            Assert.Equal(30m, (decimal)(amount * 3m));
            Assert.Equal(2.5m, (decimal)(amount / new Amount(4m)));
            Assert.True(amount > new Amount(9.99m));
            // Comparing with null yields false, while two nulls count as equal for >=.
            Assert.False(amount > null);
            Assert.True((Amount)null >= null);
            Assert.True(amount.Equals(10m));
            // A string is not parsed, so even a matching number as text is not equal.
            Assert.False(amount.Equals("10"));
            Assert.Equal(0m, (decimal)Amount.Default());
        }

        [Fact]
        public void StringValuesWrapNonNullText()
        {
            var memo = new Memo("abc") + "def";
            Assert.Equal(6, memo.Length);
            Assert.Equal('d', memo[3]);
            Assert.Equal("abcdef", memo.ToString());
            Assert.Equal(string.Empty, (string)Memo.Default());
            Assert.Throws<ArgumentNullException>(() => new Memo(null));
            // Casting a null string gives a null Memo, while the constructor throws on null.
            Assert.Null((Memo)(string)null);
        }
    }
}
