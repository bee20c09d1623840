namespace DraneTia.Infoline.RedirectorClient
{
    using System.Net.Http;

    /// <summary>
    /// Factory for creating instances of type <see cref="System.Net.Http.HttpClient" />.
    /// </summary>
    public interface IRestClientFactory
    {
        /// <summary>
        /// Creates a new instance of the <see cref="System.Net.Http.HttpClient" /> class.
        /// </summary>
        /// <returns>A newly created instance of the <see cref="System.Net.Http.HttpClient" /> class.</returns>
        HttpClient Create();
    }
}
