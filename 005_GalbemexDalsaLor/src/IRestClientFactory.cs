/*
 * Supplies the HttpClient that DalsaLorClient.Execute posts each request through.
 */
namespace Galbemex.DalsaLor
{
    internal interface IRestClientFactory
    {
        HttpClient Create();
    }
}
