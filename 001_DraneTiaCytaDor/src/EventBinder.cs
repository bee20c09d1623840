/*
 * Connects a late-bound handler object to a .NET event named by string. The constructor checks its
 * arguments, unwraps a ControlProxy source and subscribes a delegate that points at HandleEvent.
 * When the event fires, HandleEvent wraps sender and arguments for COM and calls the handler's
 * method named by the delegate name, logging failures instead of rethrowing. The source's delegate
 * keeps the binder and the handler alive.
 */
using System.Reflection;

namespace DraneTia.CytaDor;

public class EventBinder
{
    /// <summary>
    /// Both are set in the constructor before Bind runs, so HandleEvent never sees them null.
    /// </summary>
    private object? _handler;
    private string? _delegate;

    public EventBinder(object eventSource, string eventName, object? handler, string delegateName)
    {
        if (eventSource is ControlProxy proxy)
            eventSource = proxy.Target;

        if (eventSource == null)
            throw new ArgumentNullException(nameof(eventSource));

        if (string.IsNullOrEmpty(eventName))
            throw new ArgumentException("The event name must be specified.");

        if (handler == null)
            throw new ArgumentNullException(nameof(handler));

        if (string.IsNullOrEmpty(delegateName))
            throw new ArgumentException("The delegate name must be specified.");

        _handler = handler;
        _delegate = delegateName;

        Bind(eventSource, eventName);
    }

    /// <summary>Debug-only annotation describing which event this binding is attached to.</summary>
    public string? DebugInfo { get; set; }

    public void HandleEvent(object? sender, object? args)
    {
        try
        {
            object? wrappedSender = ControlProxy.WrapForCom(sender);
            object? wrappedArgs = ControlProxy.WrapForCom(args);

            _handler!.GetType().InvokeMember(
                _delegate!,
                BindingFlags.InvokeMethod | BindingFlags.IgnoreCase | BindingFlags.IgnoreReturn | BindingFlags.Public | BindingFlags.Instance,
                null,
                _handler,
                new object?[] { wrappedSender, wrappedArgs });
        }
        catch (Exception ex)
        {
            // Handler errors stop here, so they never propagate into the code that raised the
            // event.
            BridgeTrace.Write(
                "EventBinder: handler '" + _delegate + "' FAILED" + (string.IsNullOrEmpty(DebugInfo) ? "" : " (" + DebugInfo + ")"),
                ex);
        }
    }

    private void Bind(object eventSource, string eventName)
    {
        EventInfo? eventInfo = eventSource.GetType().GetEvent(eventName);

        if (eventInfo == null)
        {
            string message = "Event '" + eventName + "' not found on type '" + eventSource.GetType().FullName + "'.";
            BridgeTrace.Write("EventBinder: " + message);
            throw new ArgumentException(message, nameof(eventName));
        }

        // GetMethod without flags finds only public methods, so HandleEvent must stay public;
        // CreateDelegate throws if the event's delegate cannot bind to two object parameters
        // returning void.
        MethodInfo? handlerMethod = typeof(EventBinder).GetMethod(nameof(HandleEvent));
        Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType!, this, handlerMethod!);

        eventInfo.AddEventHandler(eventSource, handler);
    }
}
