/*
 * Turns a service fault's name, namespace and message into an exception.
 */
using System;

namespace DraneTia.EBanking.ServiceClient
{
    public interface IResolveServiceException
    {
        Exception ResolveFault(string name, string ns, string message);
    }
}
