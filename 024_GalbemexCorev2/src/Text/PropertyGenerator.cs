/*
 * Base for objects whose public properties are backed by an IStringSettings store under a name
 * prefix. Create attaches the store and prefix, then calls Initialize to copy the object's default
 * property values into the store. It then wraps the object in PropertiesProxy, so string property
 * accessors go to GetString and SetString.
 */
using System;
using System.Text;
using System.Reflection;
using System.Reflection.Emit;

namespace Galbemex.Core.v2.Text
{
    public class PropertyGenerator : IPropertyGenerator
    {

        IStringSettings m_settings;
        string m_prefix;
        IPropertyGenerator m_proxy;

        public virtual string GetDefaultPrefix()
        {
            return "";
        }

        /// <summary>
        /// Runs before the proxy exists, so each getter is the object's own and returns its
        /// default. A name already in the store keeps its stored value. Proxy is still null at this
        /// point, so it is skipped.
        /// </summary>
        public virtual void Initialize()
        {
            Type t = this.GetType();
            var getters = t.GetProperties();
            foreach (var getter in getters)
            {
                var mi = getter.GetGetMethod();
                if (mi.IsStatic)
                    continue;
                string fullpropertyName = m_prefix + getter.Name;
                if (m_settings.GetString(fullpropertyName) != null)
                    continue;
                object val = mi.Invoke(this, null);
                if (val != null)
                    m_settings.SetString(fullpropertyName, (string)val);
            }
        }

        /// <summary>
        /// With prefix "db." the name "Host" is stored as "db.Host". The settings object serves as
        /// the lock, so every generator using that store shares it.
        /// </summary>
        public virtual void SetString(string name, string value)
        {
            lock (GetSettings())
            {
                m_settings.SetString(m_prefix + name, value);
            }
        }

        public virtual string GetString(string name)
        {
            lock (GetSettings())
            {
                string val = m_settings.GetString(m_prefix + name);
                return val;
            }
        }

        public IStringSettings GetSettings()
        {
            return m_settings;
        }

        public string GetPrefix()
        {
            return m_prefix;
        }

        public IPropertyGenerator Proxy { get { return m_proxy; } }


        protected PropertyGenerator()
        {
        }

        /// <summary>
        /// Null or "" becomes "", "db" becomes "db.", and "db." is unchanged.
        /// </summary>
        protected static string NormalizePrefix(string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
                prefix = "";
            else if (!prefix.EndsWith("."))
                prefix += ".";
            return prefix;
        }

        public static T Create<T>(T obj, IStringSettings settings, string prefix) where T : class, IPropertyGenerator
        {
            // obj must derive from PropertyGenerator.
            var pg = obj as PropertyGenerator;
            pg.m_settings = settings;
            if (prefix == null)
                prefix = pg.GetDefaultPrefix();
            pg.m_prefix = NormalizePrefix(prefix);
            pg.Initialize();

            // A class proxy copies fields when it is created, which happens before m_proxy is set
            // here, so the proxy's own copy is set as well. An interface proxy is not a
            // PropertyGenerator and is skipped.
            var proxy = PropertiesProxy<T>.Create(obj);
            pg.m_proxy = proxy;
            var proxyGenerator = proxy as PropertyGenerator;
            if (proxyGenerator != null)
                proxyGenerator.m_proxy = proxy;
            return proxy;

        }

        /// <summary>
        /// Only a Variables store expands references; with any other store the value is returned
        /// unchanged.
        /// </summary>
        public string Evaluate(string value)
        {
            lock (GetSettings())
            {
                var vars = m_settings as Variables;
                if (vars != null)
                    value = vars.Expand(value);
                return value;
            }
        }

        public IPropertyGenerator CreateProxy()
        {
            return PropertiesProxy<IPropertyGenerator>.Create(this);
        }
    }

}
