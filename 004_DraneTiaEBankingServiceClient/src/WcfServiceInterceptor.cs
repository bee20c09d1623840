/*
 * Castle DynamicProxy interceptor that runs each intercepted call on the real target and
 * translates its faults. A call whose target is the proxy itself is redirected to the object
 * behind the proxy before it proceeds. A FaultException carrying a 2019/05 ServiceException
 * becomes a typed client exception, chosen by namespace and name. A NotImplementedException is
 * rewrapped with the target's type in its message.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using DraneTia.EBanking.WebServices.Contracts_2019_05;
using DraneTia.EBanking.WebServices.Contracts_2019_05.BankOrders;
using DraneTia.EBanking.WebServices.Contracts_2019_05.Security;
using Castle.DynamicProxy;

namespace DraneTia.EBanking.ServiceClient
{
    internal sealed class WcfServiceInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            if (invocation == null)
                throw new ArgumentNullException(nameof(invocation));

            try
            {
                // When the target is the proxy itself, the invocation is pointed at the object
                // behind the proxy. The casts assume that the proxy exposes IProxyTargetAccessor
                // and the invocation IChangeProxyTarget; otherwise an InvalidCastException
                // propagates.
                if (invocation.InvocationTarget == invocation.Proxy)
                {
                    object target = ((IProxyTargetAccessor)invocation.Proxy).DynProxyGetTarget();
                    ((IChangeProxyTarget)invocation).ChangeInvocationTarget(target);
                }

                try
                {
                    invocation.Proceed();
                }
                catch (CommunicationObjectFaultedException)
                {
                    // This exception gets thrown regardless of whether the operation succeeded.
                    // To avoid situations where the WCF channel is not being disposed of
                    // and causes the client application to hang, it is aborted instead if the
                    // interface being called is Dispose.
                    if (invocation.Method.Name != "Dispose")
                        throw;
                    (invocation.InvocationTarget as ICommunicationObject)?.Abort();
                }
            }
            catch (FaultException<WebServices.Contracts_2019_05.ServiceException> ex)
            {
                // The helper always throws, so this catch never completes normally.
                ThrowServiceException(ex, invocation.InvocationTarget);
            }
            catch (NotImplementedException ex)
            {
                // The rewrapped exception keeps the original as its inner exception and adds that
                // exception's message after the target type, on a new line.
                throw new System.NotImplementedException(String.Format(CultureInfo.CurrentCulture,
                    "Wcf service proxy does not match channel type {0}.",
                    invocation.InvocationTarget.GetType() + "\n" + ex.Message), ex);
            }
        }

        private static void ThrowServiceException(FaultException<WebServices.Contracts_2019_05.ServiceException> ex, object invocation)
        {
            // The switch key joins the detail's namespace and name with a slash. For example, a
            // detail named InvalidPasswordException in the consumers namespace matches the second
            // case and becomes an InvalidPasswordException.
            switch (ex.Detail.NameSpace + "/" + ex.Detail.Name)
            {
            case "http://ebanking.vismasoftware.nl/2019/05/security/InvalidRequestException":
                throw new InvalidRequestException(ex.Detail.Name, ex.Detail.NameSpace, ex.Message);

            case "http://ebanking.vismasoftware.nl/2019/05/consumers/InvalidPasswordException":
                throw new InvalidPasswordException(ex.Detail.Name, ex.Detail.NameSpace, ex.Message);

            case "http://ebanking.vismasoftware.nl/2019/05/bankorders/BankOrderValidationException":
                throw new BankOrderValidationException(ex.Detail.Name, ex.Detail.NameSpace, ex.Message);

            default:
                // Any other namespace and name, including a known name under a different
                // namespace, goes to ResolveFault, and the result is thrown here.
                throw ResolveFault(ex.Detail.Name, ex.Detail.NameSpace, ex.Message, invocation);
            }
        }

        /// <summary>
        /// Lets the invocation target build a specific exception; if it is not a resolver or
        /// returns null, a generic ServiceException is used.
        /// </summary>
        private static Exception ResolveFault(string name, string ns, string message, object invocation)
        {
            Exception exception = null;

            // invocation is the invocation target here, so the called object itself can supply a
            // more specific exception.
            IResolveServiceException serviceExceptionResolver = (invocation as IResolveServiceException);
            if (serviceExceptionResolver != null)
            {
                exception = serviceExceptionResolver.ResolveFault(name, ns, message);
            }

            if (exception == null)
            {
                exception = new ServiceException(name, ns, message);
            }

            return exception;
        }
    }
}
