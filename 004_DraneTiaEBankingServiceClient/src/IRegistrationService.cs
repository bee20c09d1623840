/*
 * Authenticates a license with a password, and activates a license, returning raw bytes.
 */
using System;

namespace DraneTia.EBanking.ServiceClient
{
    public interface IRegistrationService : IDisposable
    {
        void Authenticate(string license, string password);

        byte[] ActivateLicense(string license);
    }
}
