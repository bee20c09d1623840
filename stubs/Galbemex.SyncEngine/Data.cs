// Stand-in for the maker's SyncEngine library (Galbemex.SyncEngine), not served: the data types the
// communication service (014) hands to it and gets from it. Master data types are known by name
// (MasterDataTypes.Names); an entity is kept in its serialized form, which the parser reads and
// writes unchanged.
using System;
using System.Collections.Generic;

namespace Galbemex.SyncEngine.Host.Data
{
    public class Company
    {
        public string CountryCode { get; set; }
        public string OrganisationNumber { get; set; }
    }

    public class EntityId
    {
        public string PublicId { get; set; }
        public string Type { get; set; }
    }

    public interface IEntity
    {
        string Type { get; }
    }

    public class NotificationData
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class Notification
    {
        public string OperationId { get; set; }
        public NotificationData NotificationData { get; set; }
    }

    public sealed class MasterDataType
    {
        internal MasterDataType(string name)
        {
            Parser = new EntityParser(name);
        }

        public EntityParser Parser { get; }
    }

    public sealed class EntityParser
    {
        private readonly string _type;

        internal EntityParser(string type)
        {
            _type = type;
        }

        public IEntity Parse(string serializedData)
        {
            return new SerializedEntity(_type, serializedData);
        }

        public string Serialize(IEntity entity)
        {
            return ((SerializedEntity)entity).Data;
        }
    }

    internal sealed class SerializedEntity : IEntity
    {
        public SerializedEntity(string type, string data)
        {
            Type = type;
            Data = data;
        }

        public string Type { get; }
        public string Data { get; }
    }

    public static class MasterDataTypes
    {
        public static readonly IList<string> Names = new List<string> { "Customer", "Supplier", "Product", "Employee" };

        public static bool IsMdmType(string type)
        {
            return type != null && Names.Contains(type);
        }

        public static MasterDataType GetData(string type)
        {
            if (!IsMdmType(type))
            {
                throw new ArgumentException("No master data type " + type);
            }
            return new MasterDataType(type);
        }
    }
}

namespace Galbemex.SyncEngine.Changesets
{
    using Galbemex.SyncEngine.Host.Data;

    public class SyncChange
    {
        public EntityId EntityId { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class RestoreChange
    {
        public string Type { get; set; }
    }

    public class ResyncChange
    {
        public string Type { get; set; }
    }
}

namespace Galbemex.SyncEngine.Misc.Logging
{
    public enum LogLevel
    {
        Critical,
        Error,
        Warning,
        Info,
        Debug
    }

    public delegate void LogHandler(LogLevel logLevel, string message);

    public static class LogService
    {
        public static event LogHandler Logger;

        internal static void Log(LogLevel level, string message)
        {
            Logger?.Invoke(level, message);
        }
    }
}
