/*
 * Sex of a contact person; Unknown is the zero default.
 */
namespace DraneTia.EBanking.Core.Registration;

public enum Sex
{
    Unknown,
    Male,
    Female
}
