/*
 * Hands a proxy the service object it forwards to; T is contravariant.
 */
using System;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    public interface IServiceProxy<in T> : IDisposable
    {
        void InitProxy(T webService);
    }
}
