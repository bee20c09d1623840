/*
 * Removes every handler currently attached to one named event of an object through reflection. The
 * constructor unwraps a ControlProxy, checks its arguments and runs Unbind. Unbind reads each
 * matching backing delegate field and detaches its handlers one by one through the public event's
 * remove accessor. Any failure during unbinding is swallowed, so construction succeeds even when
 * nothing was removed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DraneTia.CytaDor
{
    // EventUnbinder clears all event bindings on an object by removing every
    // delegate bound to the named event.
    public sealed class EventUnbinder
    {
        public string DebugInfo { get; set; }

        public EventUnbinder(object eventSource, string eventName)
        {
            // A wrapper returned by TypeActivator.CreateInstance is replaced by its Target so that
            // reflection runs on the real control.
            if (eventSource is ControlProxy proxy) { eventSource = proxy.Target; }
            if (eventSource == null) { throw new ArgumentNullException(nameof(eventSource)); }
            if (string.IsNullOrEmpty(eventName)) { throw new ArgumentException("The event name must be specified."); }
            try
            {
                Unbind(eventSource, eventName);
            }
            catch
            {
                // do nothing
            }
        }

        private void Unbind(object eventSource, string eventName)
        {
            EventInfo eventInfo = eventSource.GetType().GetEvent(eventName);
            List<FieldInfo> eventFields = GetTypeEventFields(eventSource.GetType(), eventName);
            foreach (FieldInfo i in eventFields)
            {
                // Only a field-like event has a field named like the event; a null field value
                // means no handlers and is skipped.
                if (i.GetValue(eventSource) is Delegate eventHandler)
                {
                    // GetInvocationList returns a snapshot array, so removing entries while
                    // iterating it does not disturb the loop.
                    foreach (Delegate j in eventHandler.GetInvocationList())
                    {
                        eventInfo.RemoveEventHandler(eventSource, j);
                    }
                }
            }
        }

        private static List<FieldInfo> GetTypeEventFields(Type t, string eventName)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.IgnoreCase;
            EventInfo[] events = t.GetEvents(flags);
            foreach (EventInfo ei in events)
            {
                // The field is looked up on the declaring type because GetField on a derived type
                // does not return private fields of its base types.
                FieldInfo fi = ei.DeclaringType.GetField(ei.Name, flags);
                // The comparison ignores case, so eventName "click" matches a backing field named
                // "Click".
                bool matches = (fi != null) && ((string.Compare(eventName, fi.Name, StringComparison.OrdinalIgnoreCase) == 0));
                if (matches) { fields.Add(fi); }
            }
            return fields;
        }
    }
}
