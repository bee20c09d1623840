using System;
using System.Globalization;


namespace DraneTia.EBanking.Core.Transactions
{
    /// <summary>
    /// Identifies a transaction by account number, year and reference number. The text form is
    /// "account year-reference".
    /// </summary>
    public sealed class TransactionIdentifier
    {
        static readonly char[] _identifierSplitChars = new char[] { ' ', '-' };


        /// <summary>
        /// Initializes a new <see cref="TransactionIdentifier"/> instance.
        /// </summary>
        public TransactionIdentifier(int year, long referenceNumber, BankAccountNumber accountNumber)
        {
            // Only the normalized string of the account number is stored.
            if (accountNumber == null) throw new ArgumentNullException("accountNumber");

            AccountNumber = (string)accountNumber;
            Year = year;
            ReferenceNumber = referenceNumber;
        }


        /// <summary>
        /// Parses a string representation of a transaction identifier.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <returns>The parsed transaction identifier.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="value"/> is null.</exception>
        /// <exception cref="System.FormatException"><paramref name="value"/> does not contain a valid transaction identifier.</exception>
        public static TransactionIdentifier Parse(string value)
        {
            if (value == null) throw new ArgumentNullException("value");

            // The split happens on every space or hyphen. An account number that contains either
            // character, or a double space, gives a different part count.
            string[] numbers = value.Split(_identifierSplitChars);

            // Exactly three parts are required: account, year and reference, in the order ToString
            // writes them.
            if (numbers.Length != 3)
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a valid transaction identifier.", value));

            // The account part is normalized again, so different spellings of the same account
            // compare as equal.
            return new TransactionIdentifier(
                 int.Parse(numbers[1], CultureInfo.InvariantCulture),
                 long.Parse(numbers[2], CultureInfo.InvariantCulture),
                 new BankAccountNumber(numbers[0]));
        }


        /// <summary>
        /// This constructor gives year 0, reference 0 and the empty account number.
        /// </summary>
        public TransactionIdentifier()
            : this(0, 0, BankAccountNumber.Empty)
        {
        }


        public int Year
        {
            get;
            set;
        }


        public long ReferenceNumber
        {
            get;
            set;
        }

        public int ReferenceNumberInt
        {
            // The cast drops the high bits of values outside the Int32 range.
            get { return (int)ReferenceNumber; } 
        }


        public string AccountNumber
        {
            get;
            set;
        }


        /// <summary>
        /// Indicates wheter the current instance equals another.
        /// </summary>
        /// <param name="obj">The instance to compare with the current instance.</param>
        /// <returns><see langword="true"/> if <paramref name="obj"/> equals the current instance; otherwise <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            TransactionIdentifier other = obj as TransactionIdentifier;

            // Comparing with a non-identifier falls back to reference equality and returns false.
            if (other == null) return base.Equals(obj);

            return other.Year == Year &&
                other.ReferenceNumber == ReferenceNumber &&
                other.AccountNumber == AccountNumber;
        }


        public static bool operator ==(TransactionIdentifier id1, TransactionIdentifier id2)
        {
            // Two null operands are equal. A null operand on the left never calls Equals.
            if ((object)id1 == null) return (object)id2 == null;

            return id1.Equals(id2);
        }


        public static bool operator !=(TransactionIdentifier id1, TransactionIdentifier id2)
        {
            return !(id1 == id2);
        }


        /// <summary>
        /// Gets a hashcode for this instance.
        /// </summary>
        /// <returns>A hashcode.</returns>
        public override int GetHashCode()
        {
            // This hash combines the same three fields that Equals compares.
            return Year.GetHashCode() ^
                ReferenceNumber.GetHashCode() ^
                (AccountNumber == null ? 0 : AccountNumber.GetHashCode());
        }


        /// <summary>
        /// Indicates how to format this instance in human readable format.
        /// </summary>
        public override string ToString()
        {
            // The current culture can change how Year and ReferenceNumber are written, which Parse
            // reads with the invariant culture.
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}-{2}", AccountNumber, Year, ReferenceNumber);
        }
    }
}
