using System;


namespace DraneTia.EBanking.Core.BankStatements
{
    /// <summary>
    /// Header information of a bank statement.
    /// </summary>
    public sealed class BankStatementHeader
    {
        /// <summary>
        /// Initializes a new <see cref="BankStatementHeader"/> instance.
        /// </summary>
        public BankStatementHeader()
        {
        }


        /// <summary>
        /// Gets or sets the bank statement identifier.
        /// </summary>
        public BankStatementIdentifier BankStatementIdentifier
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the date of the bank statement.
        /// </summary>
        public DateTime StatementDate
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the currency of the bank statement.
        /// </summary>
        public string StatementCurrency
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the beginbalance.
        /// </summary>
        public decimal StartBalance
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the endbalance.
        /// </summary>
        public decimal EndBalance
        {
            get;
            set;
        }
    }
}
