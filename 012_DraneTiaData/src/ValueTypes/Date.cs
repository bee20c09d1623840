/*
 * Wraps a DateTime as a date-only value. The public constructors and the Add methods pass through
 * base(value.Date), so the time of day is dropped. Equality and ordering against a DateTime also
 * strip the other operand's time before delegating to the base class. String output defaults to
 * the short date pattern of the current or supplied culture.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace DraneTia.Data.ValueTypes
{
    /// <summary>
    ///     Represents ANSI SQL-92 DATE (without time) type.
    /// </summary>
    [Serializable]
    public sealed class Date : DateTimeBase<Date>
    {
        #region Constructors & Destructors

        /// <summary>
        /// DateTime.Date keeps the day and Kind but zeroes the time, so 18:30 on a day becomes
        /// 00:00 on that same day.
        /// </summary>
        public Date(DateTime value)
            : base(value.Date)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the Date class from serialized data.
        /// </summary>
        private Date(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// DateTime throws ArgumentOutOfRangeException for a day the month lacks, such as month 2,
        /// day 30.
        /// </summary>
        public Date(int year, int month, int day)
            : this(new DateTime(year, month, day))
        {
        }

        #endregion

        #region Properties

        public int Month
        {
            get => Value.Month;
        }

        public int Day
        {
            get => Value.Day;
        }

        public int Year
        {
            get => Value.Year;
        }

        public DayOfWeek DayOfWeek
        {
            get => Value.DayOfWeek;
        }

        public int DayOfYear
        {
            get => Value.DayOfYear;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Passing the short date pattern prevents the midnight time from appearing, as it
            // would with DateTime's default format.
            return ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);
        }

        public override string ToString(IFormatProvider formatProvider)
        {
            if (formatProvider == null) throw new ArgumentNullException("formatProvider");
            // The provider's DateTimeFormatInfo supplies the pattern, and the same provider then
            // formats the value, so names and separators match the pattern.
            DateTimeFormatInfo format = (DateTimeFormatInfo)formatProvider.GetFormat(typeof(DateTimeFormatInfo));
            return ToString(format.ShortDatePattern, formatProvider);
        }

        public string ToLongDateString(IFormatProvider provider)
        {
            if (provider == null) throw new ArgumentNullException("provider");
            DateTimeFormatInfo format = (DateTimeFormatInfo)provider.GetFormat(typeof(DateTimeFormatInfo));
            return ToString(format.LongDatePattern, provider);
        }

        /// <summary>
        /// Truncating other means any DateTime on the same day counts as equal, whatever its time.
        /// </summary>
        public override bool Equals(DateTime other)
        {
            return base.Equals(other.Date);
        }

        /// <summary>
        /// As in Equals, other's time is ignored, so a later hour on the same day compares as 0.
        /// </summary>
        public override int CompareTo(DateTime other)
        {
            return base.CompareTo(other.Date);
        }

        /// <summary>
        /// Each Add method returns a new Date and leaves this instance unchanged.
        /// </summary>
        public Date AddDays(int days)
        {
            return new Date(Value.AddDays(days));
        }

        public Date AddMonths(int months)
        {
            // DateTime clamps the day, so day 31 plus one month into a 30-day month gives day 30.
            return new Date(Value.AddMonths(months));
        }

        public Date AddYears(int years)
        {
            return new Date(Value.AddYears(years));
        }

        #endregion

    }
}
