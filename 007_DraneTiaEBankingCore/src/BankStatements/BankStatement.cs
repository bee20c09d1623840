/*
 * Holds one bank statement: its identifier, the account holder's name and address, the previous
 * statement date, the statement date and currency, the start and end balances, and its lines. It
 * is marked [Serializable] for runtime serialization and carries no data-contract attributes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


namespace DraneTia.EBanking.Core.BankStatements
{
    [Serializable]
    public class BankStatement
    {
        /// <summary>
        /// Initializes a new <see cref="BankStatement"/> instance.
        /// </summary>
        public BankStatement()
        {
            // Assigns the static BankStatementIdentifier.Empty instance, so every new statement
            // shares one object. Its Year, ReferenceNumber and AccountNumber are settable, so a
            // change made through one statement's default identifier is seen by every statement
            // still holding Empty.
            BankStatementIdentifier = BankStatementIdentifier.Empty;
            // ToString reads Lines.Count, so Lines must be non-null whenever ToString is called.
            Lines = new List<BankStatementLine>();
        }


        public BankStatementIdentifier BankStatementIdentifier
        {
            get;
            set;
        }


        public string Name
        {
            get;
            set;
        }

        public string Street
        {
            get;
            set;
        }

        public string ZipCode
        {
            get;
            set;
        }

        public string City
        {
            get;
            set;
        }
        public DateTime PreviousBankStatementDate
        {
            get;
            set;
        }


        public IList<BankStatementLine> Lines
        {
            get;
            set;
        }


        public DateTime StatementDate
        {
            get;
            set;
        }


        public string StatementCurrency
        {
            get;
            set;
        }


        public decimal EndBalance
        {
            get;
            set;
        }


        public decimal StartBalance
        {
            get;
            set;
        }


        /// <summary>
        /// Dates and balances follow CultureInfo.CurrentCulture, so the text differs from machine
        /// to machine. The identifier appears as account number, a space, then year and reference
        /// joined by a hyphen.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "BankStatement: id '{0}' - date '{1}' - startbalance '{2}' - endbalance '{3}' - lines '{4}'",
                BankStatementIdentifier, StatementDate, StartBalance, EndBalance, Lines.Count);
        }
    }
}
