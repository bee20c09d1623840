/*
 * A full bank statement: identifier, holder name and address, start and end balances, dates,
 * currency, and lines of the core BankStatementLine type.
 */
using System;
using System.Collections.Generic;

using BankStatementLine = DraneTia.EBanking.Core.BankStatements.BankStatementLine;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;

public sealed class BankStatement
{
    /// <summary>
    /// Lines starts as an empty list here, but the GetBankStatement docs say Lines is null when the
    /// identifier is not found, so callers must check for null.
    /// </summary>
    public BankStatement()
    {
        this.Lines = new List<BankStatementLine>();
    }
    public BankStatementIdentifier BankStatementIdentifier { get; set; }

    public string Name { get; set; }

    public string Street { get; set; }

    public string ZipCode { get; set; }

    public string City { get; set; }

    public DateTime PreviousBankStatementDate { get; set; }

    public IEnumerable<BankStatementLine> Lines { get; set; }

    public DateTime StatementDate { get; set; }

    public string StatementCurrency { get; set; }

    public decimal EndBalance { get; set; }

    public decimal StartBalance { get; set; }

}
