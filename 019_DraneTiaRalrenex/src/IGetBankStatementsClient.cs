/*
 * Declares an internal client contract whose request methods return void, so results are read
 * afterwards from BankStatements or the exception members.
 */
using DraneTia.Ralrenex.DataEntities;
using System;

namespace DraneTia.Ralrenex;

internal interface IGetBankStatementsClient
{
    void GetBankStatements(string kvkNumber, bool testDownload);
    void GetBankStatementsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate);
    BankStatements BankStatements { get; }
    Exception LastException { get; }
    string LastExceptionMessage { get; }
    bool WaitForFinished(int timeout);
}
