/*
 * Decides whether a given IP address matches a filter rule.
 */
namespace DraneTia.Shared.Communication.IPFilters
{
    using System.Net;

    public interface IIPFilter
    {
        bool Match(IPAddress address);
    }
}
