/*
 * Keeps downloaded documents in a list created empty at construction; GetDocuments returns that
 * same list untyped and NumberOfDocuments counts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DraneTia.Ralrenex.DataEntities;

public class BankStatements
{
    #region Fields

    #endregion Fields

    #region Constructors

    public BankStatements()
    {
        this.Documents = new List<Document>();
    }

    #endregion Constructors

    #region Properties

    public List<Document> Documents { get; private set; }

    #endregion Properties

    #region Methods

    public IEnumerable GetDocuments()
    {
        return (this.Documents);
    }

    #endregion Methods

    #region Public Properties

    public int NumberOfDocuments
    {
        get
        {
            // A null list yields 0 rather than an exception; only the constructor assigns
            // Documents, since its setter is private.
            if (this.Documents != null)
                return ( this.Documents.Count() );
            else
                return 0;
        }
    }

    #endregion Public Properties
}
