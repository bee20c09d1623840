/*
 * Pairs an error number with a message to describe a failed request.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts;

public class ErrorData
{
    public ErrorNumber Number { get; set; }

    public string Message { get; set; }
}
