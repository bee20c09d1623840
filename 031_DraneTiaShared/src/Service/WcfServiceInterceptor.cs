using System;
using System.Globalization;
using System.ServiceModel;
using Castle.DynamicProxy;

namespace DraneTia.Shared.Service
{
    // Service call interceptor
    internal sealed class WcfServiceInterceptor : IInterceptor
    {
    	private readonly IFaultExceptionResolver _faultExceptionResolver;


		public WcfServiceInterceptor(IFaultExceptionResolver faultExceptionResolver)
		{
			this._faultExceptionResolver = faultExceptionResolver;
		}


        // Intercepts call on proxy.
        public void Intercept(IInvocation invocation)
        {
            if (invocation == null)
                throw new ArgumentNullException("invocation");

			try
			{
                // Set target is necessary for releasing of channel.
                if (invocation.InvocationTarget == invocation.Proxy)
                {
                    // When the call targets the proxy itself, for example the added IDisposable,
                    // it is redirected to the real channel so Dispose reaches it.
                    var target = (invocation.Proxy as IProxyTargetAccessor).DynProxyGetTarget();
                    (invocation as IChangeProxyTarget).ChangeInvocationTarget(target);
                }

                try
                {
                    invocation.Proceed();
                }
                catch (CommunicationObjectFaultedException)
                {
                    // This happens when Dispose is called and channel is in faulted state.
                    if (invocation.Method.Name != "Dispose")
                        throw;
                    (invocation.InvocationTarget as ICommunicationObject)?.Abort();
                }
			}
			catch (FaultException ex)
			{
				// Faults raised by the target are converted; a resolver result of null falls back
				// to ServiceException.
				throw ConvertFaultToException(ex);
			}
			catch (NotImplementedException ex)
			{
				// we typically get this when client proxy does not match communication channel type
				// NotImplementedException contains the string IChangeProxyTarget.ChangeInvocationTarget
				// for some reason so we need to correct it here

				throw new NotImplementedException(
					String.Format(CultureInfo.CurrentCulture, 
                    "Wcf service proxy does not match channel type {0}.", 
					(invocation.InvocationTarget.GetType()?.ToString() + "\n" + ex.Message)), ex);
			}
        }

		// Converts fault exception into exception that can be thrown
		private Exception ConvertFaultToException(FaultException ex)
		{
			if (_faultExceptionResolver != null)
			{
				var exception = _faultExceptionResolver.ResolveFault(ex);
				if (exception != null)
					return exception;
			}

			// Only the message is kept; the fault is not attached as the inner exception.
			return new ServiceException(ex.Message);
		}
    }
}
