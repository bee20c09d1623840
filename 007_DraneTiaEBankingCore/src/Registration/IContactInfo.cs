/*
 * Read-only contact details of a company's contact person, with phone and email.
 */
namespace DraneTia.EBanking.Core.Registration;

public interface IContactInfo
{
    string CompanyName { get; }
    string ContactName { get; }
    string Email { get; }
    Sex Sex { get; }
    string PhoneNumber { get; }
}
