/*
 * Gives statement identifiers value identity over year, reference number and account number;
 * Equals, the == and != operators and GetHashCode all use these three fields.
 */
using System.Globalization;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;

public sealed class BankStatementIdentifier
{
    public int Year { get; set; }

    public int ReferenceNumber { get; set; }

    public string AccountNumber { get; set; }

    /// <summary>
    /// For null or an object of another type this falls back to object's reference check and
    /// returns false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not BankStatementIdentifier identifier)
        {
            return base.Equals(obj);
        }

        return identifier.Year == this.Year && identifier.ReferenceNumber == this.ReferenceNumber && identifier.AccountNumber == this.AccountNumber;
    }

    public static bool operator ==(BankStatementIdentifier id1, BankStatementIdentifier id2)
    {
        // Two nulls are equal, and a null left side equals nothing else.
        if (ReferenceEquals(id1, null))
        {
            return ReferenceEquals(id2, null);
        }

        return id1.Equals(id2);
    }

    public static bool operator !=(BankStatementIdentifier id1, BankStatementIdentifier id2)
    {
        return !(id1 == id2);
    }

    public override int GetHashCode()
    {
        // XORs the three hashes, so equal identifiers give equal hashes; a null account number
        // contributes 0.
        return this.Year.GetHashCode() ^ this.ReferenceNumber.GetHashCode() ^ (this.AccountNumber == null ? 0 : this.AccountNumber.GetHashCode());
    }

    public override string ToString()
    {
        // Formats as account, year and number; for example, account X with year 12 and reference 3
        // gives "X 12-3".
        return string.Format(CultureInfo.CurrentCulture, "{0} {1}-{2}", this.AccountNumber, this.Year, this.ReferenceNumber);
    }
}
