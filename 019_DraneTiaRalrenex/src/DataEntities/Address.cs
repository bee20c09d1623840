/*
 * Holds a postal address, set through properties or read from the address, city and postalCode
 * children of an XML element.
 */
using System;
using System.Xml.Linq;

namespace DraneTia.Ralrenex.DataEntities;

public class Address
{
    #region Constructors

    public Address()
    {

    }

    public Address (XElement data)
    {
        if (data == null)
            throw new ArgumentNullException("data");

        // The child named address feeds Street; any missing child makes Element return null, and
        // reading Value then throws.
        this.Street = data.Element("address").Value;
        this.City = data.Element("city").Value;
        this.PostalCode = data.Element("postalCode").Value;
    }

    #endregion Constructors
    
    public string Street { get; set; }

    public string PostalCode { get; set; }

    public string City { get; set; }

}
