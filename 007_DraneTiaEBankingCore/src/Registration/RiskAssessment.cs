/*
 * Risk levels in rising order, Low to Unacceptable; Undefined is the zero default.
 */
namespace DraneTia.EBanking.Core.Registration
{
    public enum RiskAssessment
    {
        Undefined,
        Low,
        Medium,
        High,
        Unacceptable
    }
}
