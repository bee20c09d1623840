/*
 * Turns a WCF FaultException into an exception for the caller to handle.
 */
namespace DraneTia.Shared.Service
{
    using System;
    using System.ServiceModel;

    public interface IFaultExceptionResolver
    {
        Exception ResolveFault(FaultException faultException);
    }
}
