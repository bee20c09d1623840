namespace DraneTia.Ralrenex.DataEntities;

/// <summary>
/// The organization of a transaction document; Bank is null when the document names none.
/// </summary>
public class Company
{
    public string Identifier { get; set; }
    public bool IsGhost { get; set; }
    public string Name { get; set; }
    public Address StreetAddress { get; set; }
    public Address PostalAddress { get; set; }
    public string IsoCountry { get; set; }
    public string PhoneNumber { get; set; }
    public string MobileNumber { get; set; }
    public string FaxNumber { get; set; }
    public string Email { get; set; }
    public string WebsiteUrl { get; set; }
    public string ChamberOfCommerce { get; set; }
    public string TaxRegistrationNr { get; set; }
    public Bank Bank { get; set; }
}
