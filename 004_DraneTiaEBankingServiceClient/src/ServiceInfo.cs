/*
 * Value key that describes a service by interface type, name and version; two instances are equal
 * when all three match, and the hash is built from the same three fields.
 */
using System;

namespace DraneTia.EBanking.ServiceClient
{
    internal class ServiceInfo
    {
        public ServiceInfo(Type type, string name, string version)
        {
            // All three values are required, so Equals and GetHashCode never meet null.
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            if (version == null)
                throw new ArgumentNullException(nameof(version));

            Type = type;
            Name = name;
            Version = version;
        }

        public Type Type { get; private set; }
        public string Name { get; private set; }
        public string Version { get; private set; }

        public override bool Equals(object obj)
        {
            // A ServiceInfo<T> equals a plain ServiceInfo made with typeof(T) and the same name
            // and version, because only the fields are compared.
            var serviceInfo = (obj as ServiceInfo);
            if (serviceInfo == null)
                return false;

            return serviceInfo.Name == Name && serviceInfo.Type == Type && serviceInfo.Version == Version;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() ^ Type.GetHashCode() ^ Version.GetHashCode();
        }
    }

    internal sealed class ServiceInfo<T> : ServiceInfo
    {
        public ServiceInfo(string name, string version)
            : base(typeof(T), name, version)
        {}
    }
}
