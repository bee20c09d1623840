/*
 * Holds bank account details, set through properties or copied from an XML element's
 * accountNumber, bankName and ibanNumber children.
 */
using System;
using System.Xml.Linq;

namespace DraneTia.Ralrenex.DataEntities;

public class Bank
{
    #region Constructors

    public Bank ()
    {

    }

    public Bank (XElement data)
    {
        if (data == null)
            throw new ArgumentNullException("data");

        // A missing child makes Element return null, so reading Value throws.
        this.AccountNumber = data.Element("accountNumber").Value;
        this.BankName = data.Element("bankName").Value;
        this.IbanNumber = data.Element("ibanNumber").Value;
    }

    #endregion Constructors

    public string AccountNumber { get; set; }

    public string BankName { get; set; }

    public string IbanNumber { get; set; }
}
