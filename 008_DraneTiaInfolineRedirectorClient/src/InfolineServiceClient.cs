/*
 * Connects the Infoline client to the shared web-service base. A settings object becomes an
 * InfolineClientFactory, and that factory then creates the service, so CreateServiceFactory's
 * result must be passed to CreateService. Only InfolineException is copied into ErrorData.
 */
using System;
using DraneTia.CytaDor.Shared.ComInterop;
using DraneTia.CytaDor.Shared.WebService;

namespace DraneTia.Infoline.RedirectorClient.CytaDor;

public class InfolineServiceClient : WebServiceClientBase
{
    public override object CreateServiceFactory(object settings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException(nameof(settings));
        }

        // A non-null settings object of any other type makes this cast throw InvalidCastException
        // rather than ArgumentException.
        return new InfolineClientFactory((InfolineSetting)settings);
    }

    public override object CreateService(object factory)
    {
        if (factory == null)
        {
            throw new ArgumentNullException(nameof(factory));
        }

        return ((InfolineClientFactory)factory).Create();
    }

    public override void HandleError(DraneTia.CytaDor.Shared.ComInterop.ErrorData errorData, Exception ex)
    {
        if (errorData == null)
        {
            throw new ArgumentNullException(nameof(errorData));
        }

        if (ex == null)
        {
            throw new ArgumentNullException(nameof(ex));
        }

        // Other exceptions leave errorData unchanged. Details holds the full ToString text,
        // including the stack trace, while Message holds only the short text.
        if (ex is InfolineException)
        {
            errorData.ErrorNumber = 3;
            errorData.Message = ex.Message;
            errorData.Details = ex.ToString();
        }
    }

    public override void RegisterTypes(TypeFactory typeFactory)
    {
    }
}
