using Castle.DynamicProxy;
using System;
using System.Reflection;

namespace Galbemex.Core.v2.Text
{
    /// <summary>
    /// A Castle DynamicProxy interceptor over T. Calls that match a public instance string property
    /// accessor of Subject are redirected to Subject's GetString and SetString. All other calls are
    /// forwarded unchanged. A class T is proxied as a class (only its virtual members are
    /// intercepted), an interface T as an interface.
    /// </summary>
    public class PropertiesProxy<T> : IInterceptor, IPropertiesProxy<T>
        where T : class, IPropertyGenerator
    {
        private static readonly ProxyGenerator _generator = new ProxyGenerator();
        public T Subject { get; set; }

        /// <summary>
        /// With no subject, T itself is instantiated, so T must have a parameterless constructor
        /// that Activator can call.
        /// </summary>
        public static T Create(T subject = null)
        {
            var proxy = new PropertiesProxy<T>();
            proxy.Subject = subject ?? Activator.CreateInstance<T>();
            if (typeof(T).IsInterface)
                return (T)_generator.CreateInterfaceProxyWithTarget(typeof(T), proxy.Subject, proxy);
            var classProxy = _generator.CreateClassProxyWithTarget(typeof(T), proxy.Subject, proxy);
            // Members that are not virtual run on the proxy object itself, so it gets the
            // subject's state (settings, prefix, variables) to act on the same data.
            for (Type type = typeof(T); type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(classProxy, field.GetValue(proxy.Subject));
            }
            return (T)classProxy;
        }

        public void Dispose()
        {
        }


        /// <summary>
        /// Removes the "get_" or "set_" accessor prefix, giving the property name. For "get_Port"
        /// this returns "Port".
        /// </summary>
        string Name(MethodInfo mi)
        {
            return mi.Name.Substring(4);
        }

        public void Intercept(IInvocation invocation)
        {
            invocation.ReturnValue = Invoke(invocation.Method, invocation.Arguments, invocation);
        }

        protected object Invoke(MethodInfo methodInfo, object[] args, IInvocation invocation)
        {

            object res = null;
            if (Subject != null)
            {
                string name = Name(methodInfo);
                PropertyInfo pi;
                bool IsGet;
                // The target's own method is matched: for an interface T the proxied method is the
                // interface's, which never equals the accessor. Only string properties are settings.
                pi = GetMethodProperty(invocation.MethodInvocationTarget, Subject, out IsGet);
                if (pi != null && pi.PropertyType == typeof(string))
                {
                    if (IsGet)
                    {
                        // The getter body never runs for a property read. The value always comes
                        // from settings under the prefixed name.
                        res = Subject.GetString(name);
                    }
                    else
                    {
                        //Set(string, object arg)
                        if (args[0] != null)
                        {
                            // The setter body runs first and then the value is stored. A null
                            // value skips the setter body and only clears the setting.
                            invocation.Proceed();
                            Subject.SetString(name, (string)args[0]);
                        }
                        else
                        {
                            Subject.SetString(name, null);
                        }
                    }
                }
                else
                {
                    invocation.Proceed();
                    res = invocation.ReturnValue;
                }
            }
            return res;
        }

        /// <summary>
        /// Matches by reflection over Subject's runtime type, so the method must be equal to the
        /// accessor it is compared against; an interface method never is, so pass the target's.
        /// </summary>
        protected static PropertyInfo GetMethodProperty(MethodInfo methodInfo, object owner, out bool IsGet)
        {
            foreach (var pi in owner.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                MethodInfo tmp = null;
                tmp = pi.GetGetMethod(true);
                if (tmp != null && tmp.Equals(methodInfo))
                {
                    IsGet = true;
                    return pi;
                }
                tmp = pi.GetSetMethod(true);
                if (tmp != null && tmp.Equals(methodInfo))
                {
                    IsGet = false;
                    return pi;
                }
            }
            IsGet = false;
            return null;
        }

        public override string ToString()
        {
            return Subject.ToString();
        }
    }
}
