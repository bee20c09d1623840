/*
 * Adapts DalsaLor to the web-service base class in two steps: CreateServiceFactory turns a
 * DalsaLorSetting into a DalsaLorClientFactory, and CreateService turns that factory into a
 * client. CreateService accepts exactly the kind of object that CreateServiceFactory returns. Both
 * steps take untyped objects and reject null or wrongly typed input with argument exceptions that
 * name the actual type. HandleError maps the two DalsaLor exception kinds onto error numbers,
 * messages and details.
 */
using System;
using DraneTia.CytaDor.Shared.ComInterop;
using DraneTia.CytaDor.Shared.WebService;

namespace Galbemex.DalsaLor.CytaDor;

public class DalsaLorServiceClient : WebServiceClientBase
{
    public override object CreateServiceFactory(object settings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException(nameof(settings));
        }

        // For a wrong type the as-cast yields null, but the is-check below throws first, so
        // setting is never null when it is used.
        DalsaLorSetting setting = settings as DalsaLorSetting;

        if (!(settings is DalsaLorSetting))
        {
            throw new ArgumentException($"{nameof(settings)} must be of type '{typeof(DalsaLorSetting).FullName}', but was '{settings.GetType().FullName}'.",
                                        nameof(settings));
        }

        return new DalsaLorClientFactory(setting);
    }

    public override object CreateService(object factory)
    {
        if (factory == null)
        {
            throw new ArgumentNullException(nameof(factory));
        }

        DalsaLorClientFactory clientFactory = factory as DalsaLorClientFactory;

        if (!(factory is DalsaLorClientFactory))
        {
            throw new ArgumentException($"{nameof(factory)} must be of type '{typeof(DalsaLorClientFactory).FullName}', but was '{factory.GetType().FullName}'.",
                                        nameof(factory));
        }

        return clientFactory.Create();
    }

    public override void HandleError(ErrorData errorData, Exception ex)
    {
        if (errorData == null)
        {
            throw new ArgumentNullException(nameof(errorData));
        }

        if (ex == null)
        {
            throw new ArgumentNullException(nameof(ex));
        }

        // Any other exception leaves errorData untouched.
        if (ex is Exceptions.DalsaLorRateLimitException rateLimitException)
        {
            errorData.ErrorNumber = 403;
            errorData.Message = ex.Message;
            errorData.Details = ex.ToString();
        }
        else if (ex is Exceptions.DalsaLorApiException apiException)
        {
            errorData.ErrorNumber = 256;

            errorData.Message = ex.Message;
            errorData.Details = ex.ToString();
        }
    }

    public override void RegisterTypes(TypeFactory typeFactory)
    {
    }

}
