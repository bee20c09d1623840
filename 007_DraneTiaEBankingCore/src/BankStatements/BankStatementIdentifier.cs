using System;
using System.Globalization;


namespace DraneTia.EBanking.Core.BankStatements
{
    /// <summary>
    /// Identifies a bank statement by account number, year and reference number. The text form is
    /// "account year-reference".
    /// </summary>
    [Serializable]
    public class BankStatementIdentifier
    {
        static readonly char[] _identifierSplitChars = new char[] { ' ', '-' };
        /// <summary>
        /// This shared instance has mutable properties, so setting them changes every default
        /// identifier.
        /// </summary>
        public static readonly BankStatementIdentifier Empty = new BankStatementIdentifier();


        /// <summary>
        /// Initializes a new <see cref="BankStatementIdentifier"/> instance.
        /// </summary>
        public BankStatementIdentifier(int year, int referenceNumber, BankAccountNumber accountNumber)
        {
            if (accountNumber == null) throw new ArgumentNullException("accountNumber");

            // Unlike TransactionIdentifier, the account is stored as a BankAccountNumber.
            AccountNumber = accountNumber;
            Year = year;
            ReferenceNumber = referenceNumber;
        }


        /// <summary>
        /// Initializes a new <see cref="BankStatementIdentifier"/> instance.
        /// </summary>
        public BankStatementIdentifier()
            : this(0, 0, BankAccountNumber.Empty)
        {
        }


        public int Year
        {
            get;
            set;
        }


        public int ReferenceNumber
        {
            get;
            set;
        }


        public BankAccountNumber AccountNumber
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
            BankStatementIdentifier other = obj as BankStatementIdentifier;

            // A non-identifier argument falls back to reference equality.
            if (other == null) return base.Equals(obj);

            return other.Year == Year &&
                other.ReferenceNumber == ReferenceNumber &&
                other.AccountNumber == AccountNumber;
        }


        public static bool operator ==(BankStatementIdentifier id1, BankStatementIdentifier id2)
        {
            if ((object)id1 == null) return (object)id2 == null;

            return id1.Equals(id2);
        }


        public static bool operator !=(BankStatementIdentifier id1, BankStatementIdentifier id2)
        {
            return !(id1 == id2);
        }


        /// <summary>
        /// Gets a hashcode for this instance.
        /// </summary>
        /// <returns>A hashcode.</returns>
        public override int GetHashCode()
        {
            // Must stay consistent with Equals, which compares the same three fields.
            return Year.GetHashCode() ^
                ReferenceNumber.GetHashCode() ^
                (AccountNumber == null ? 0 : AccountNumber.GetHashCode());
        }


        /// <summary>
        /// Indicates how to format this instance in human readable format.
        /// </summary>
        public override string ToString()
        {
            // The current culture can change how the numbers are written, while Parse uses the
            // invariant culture.
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}-{2}", AccountNumber, Year, ReferenceNumber);
        }


        /// <summary>
        /// Parses a string representation of a bank statement identifier.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <returns>The parsed bank statement identifier.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="value"/> is null.</exception>
        /// <exception cref="System.FormatException"><paramref name="value"/> does not contain a valid bank statement identifier.</exception>
        public static BankStatementIdentifier Parse(string value)
        {
            if (value == null) throw new ArgumentNullException("value");

            // The split happens on every space or hyphen, so account numbers containing either
            // character cannot be parsed.
            string[] numbers = value.Split(_identifierSplitChars);

            if (numbers.Length != 3)
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a valid bank statement identifier.", value));

            // The parts are read in the order ToString writes them. Parse errors come out as
            // FormatException or OverflowException.
            return new BankStatementIdentifier(
                 int.Parse(numbers[1], CultureInfo.InvariantCulture),
                 int.Parse(numbers[2], CultureInfo.InvariantCulture),
                 new BankAccountNumber(numbers[0]));
        }
    }
}
