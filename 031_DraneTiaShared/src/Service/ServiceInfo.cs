/*
 * Pairs a contract type with a service name as a value-equal key, so ServiceFactory reuses one
 * cached channel factory per name and type; the generic subclass only supplies typeof(T).
 */
using System;

namespace DraneTia.Shared.Service
{
	internal class ServiceInfo
	{
		public ServiceInfo(Type type, string serviceName)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			if (serviceName == null)
				throw new ArgumentNullException("serviceName");

			this.Type = type;
			this.ServiceName = serviceName;
		}

        public Type Type { get; private set; }

        public String ServiceName { get; private set; }

		public override Boolean Equals(object obj)
		{
			ServiceInfo other = obj as ServiceInfo;
			if (other == null)
				return false;

			return other.ServiceName == this.ServiceName && other.Type == this.Type;
		}

		public override Int32 GetHashCode()
		{
			// Both parts are non-null from the constructor, and hashing exactly the fields Equals
			// compares keeps equal keys in one bucket.
			return this.ServiceName.GetHashCode() ^ this.Type.GetHashCode();
		}
    }

    internal sealed class ServiceInfo<T> : ServiceInfo
	{
		public ServiceInfo(string serviceName) 
            : base(typeof(T), serviceName)
		{ }
	}
}
