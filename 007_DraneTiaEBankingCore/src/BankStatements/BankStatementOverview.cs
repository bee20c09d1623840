/*
 * Summary of a statement without its lines: identifier, date, currency, balances, and the totals
 * added and subtracted.
 */
using System;
using System.Globalization;


namespace DraneTia.EBanking.Core.BankStatements
{
    [Serializable]
    public sealed class BankStatementOverview
    {
        public BankStatementIdentifier BankStatementIdentifier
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


        public decimal StartBalance
        {
            get;
            set;
        }

        public decimal EndBalance
        {
            get;
            set;
        }


        /// <summary>
        /// A stored value, not computed from any lines. Whoever fills the overview must keep it
        /// consistent with the balances.
        /// </summary>
        public decimal TotalAmountSubtracted
        {
            get;
            set;
        }


        public decimal TotalAmountAdded
        {
            get;
            set;
        }


        /// <summary>
        /// Shows only the identifier, formatted as account number, a space, then year and reference
        /// joined by a hyphen.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Statement: {0}", BankStatementIdentifier);
        }
    }
}
