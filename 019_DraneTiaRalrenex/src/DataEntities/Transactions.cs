/*
 * Holds a list of Transaction objects plus a count and a total that are set separately;
 * NumberOfDocuments is not tied to Documents.Count, so the two can differ.
 */
using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Ralrenex.DataEntities;

public class Transactions
{
    #region Fields

    #endregion Fields

    #region Constructors

    public Transactions()
    {
        this.Documents = new List<Transaction>();
    }

    #endregion Constructors

    #region Properties

    public int NumberOfDocuments { get; set; }
    public decimal TotalAmount { get; set; }
    public List<Transaction> Documents { get; set; }

    #endregion Properties

    #region Methods

    public IEnumerable GetDocuments()
    {
        return (this.Documents);
    }

    #endregion Methods
}
