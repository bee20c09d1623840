// Stand-in for the maker's SyncEngine library (Galbemex.SyncEngine), not served: what the host
// (014) implements and hands in, and the default implementations it creates. The gateway
// connection sends synchronised entities to the platform queue of the gateway stand-in and takes
// entities received from the platform; the record persistence keeps what was synchronised.
using System;
using System.Collections.Generic;
using System.Linq;
using Galbemex.Services.OPGateway.Shared;
using Galbemex.SyncEngine.Changesets;
using Galbemex.SyncEngine.DefaultImplementations.Settings;
using Galbemex.SyncEngine.Host;
using Galbemex.SyncEngine.Host.Data;

namespace Galbemex.SyncEngine.Host
{
    public class ServiceIdentifier
    {
        public Guid InstanceGuid { get; set; }
        public string InstanceName { get; set; }
    }

    public interface IBinaryPersistence
    {
    }

    public interface IEntityRecordPersistence
    {
    }

    public interface IExternalConnection
    {
    }

    public interface IEntityPersistence
    {
        long Count(Company company, string type);
        void Delete(Company company, IEnumerable<EntityId> entityIds);
        void Delete(Company company, string type);
        IEnumerable<Tuple<EntityId, IEntity>> Get(Company company, IEnumerable<EntityId> entityIds);
        IEnumerable<Tuple<EntityId, IEntity>> Get(Company company, IEnumerable<EntityId> entityIds, bool includeReferences);
        IEnumerable<Tuple<EntityId, IEntity>> Get(Company company, string type, bool includeReferences);
        IEnumerable<EntityId> GetIds(Company company, string type);
        void Update(Company company, IEnumerable<Tuple<EntityId, IEntity>> entities);
    }

    public interface INotify
    {
        bool Accept(Company company, RestoreChange[] changes);
        bool Accept(Company company, SyncChange[] changes);
        bool Accept(Company company, ResyncChange[] changes);
        void Notification(Company company, Notification notification);
    }

    public class HostImplementations
    {
        public IBinaryPersistence BinaryPersistence { get; set; }
        public IEntityPersistence EntityPersistence { get; set; }
        public IEntityRecordPersistence EntityRecordPersistence { get; set; }
        public IExternalConnection ExternalConnection { get; set; }
        public INotify Notify { get; set; }
    }
}

namespace Galbemex.SyncEngine.DefaultImplementations.Settings
{
    public class SystemUserSettings
    {
        public string UserEmail { get; set; }
        public string UserPassword { get; set; }
    }

    public class ClientSettings
    {
        public string ApplicationType { get; set; }
        public string ApplicationLicenseKey { get; set; }
        public string ApplicationUri { get; set; }
        public SystemUserSettings SystemUser { get; set; }
        public string InputQueueName { get; set; }
        public bool DoNotListenToInputQueue { get; set; }
    }

    public class GatewaySettings
    {
        public string Hostname { get; private set; }
        public int Port { get; private set; }
        public string InstanceName { get; private set; }

        public static GatewaySettings CreateWithHostname(string hostname, int port, string instanceName, int version)
        {
            return new GatewaySettings { Hostname = hostname, Port = port, InstanceName = instanceName };
        }
    }
}

namespace Galbemex.SyncEngine.DefaultImplementations
{
    public sealed class FileBinaryPersistence : IBinaryPersistence
    {
        public FileBinaryPersistence(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }
    }

    /// <summary>What was synchronised, per company, type and public id (held in memory).</summary>
    public sealed class SQLiteEntityRecordPersistence : IEntityRecordPersistence
    {
        private readonly Dictionary<string, string> _records = new Dictionary<string, string>();

        public SQLiteEntityRecordPersistence(ServiceIdentifier serviceIdentifier, string folder)
        {
        }

        private static string Key(Company company, EntityId id)
        {
            return company.CountryCode + "|" + company.OrganisationNumber + "|" + id.Type + "|" + id.PublicId;
        }

        internal void Put(Company company, EntityId id, string data)
        {
            lock (_records)
            {
                _records[Key(company, id)] = data;
            }
        }

        internal void Remove(Company company, EntityId id)
        {
            lock (_records)
            {
                _records.Remove(Key(company, id));
            }
        }

        internal List<Tuple<EntityId, string>> OfType(Company company, string type)
        {
            string prefix = company.CountryCode + "|" + company.OrganisationNumber + "|" + type + "|";
            lock (_records)
            {
                return _records.Where(r => r.Key.StartsWith(prefix, StringComparison.Ordinal))
                    .Select(r => Tuple.Create(new EntityId { Type = type, PublicId = r.Key.Substring(prefix.Length) }, r.Value))
                    .ToList();
            }
        }
    }

    /// <summary>The connection to the platform through the on-premises gateway: entities go out
    /// as messages on the gateway's platform queue (the public id in the PUBLICID property, the
    /// serialized entity as body, ISDELETED for a deletion); received messages are handed to the
    /// service.</summary>
    public sealed class OnPremisesGatewayExternalConnection : IExternalConnection, IDisposable
    {
        private readonly GatewaySettings _gatewaySettings;

        public OnPremisesGatewayExternalConnection(ServiceIdentifier serviceIdentifier, ClientSettings clientSettings, GatewaySettings gatewaySettings, object certificateProvider, object proxy)
        {
            ClientSettings = clientSettings;
            _gatewaySettings = gatewaySettings;
        }

        public ClientSettings ClientSettings { get; }

        internal event Action<IntegrationMessage> Received;

        public void Receive(IntegrationMessage message)
        {
            Action<IntegrationMessage> received = Received;
            if (received == null)
            {
                throw new InvalidOperationException("No sync engine service uses this connection.");
            }
            received(message);
        }

        internal void Send(Company company, EntityId id, string data, bool deleted)
        {
            var context = new MessageContext
            {
                CountryCode = company.CountryCode,
                OrganizationNumber = company.OrganisationNumber,
                PayloadMessageType = id.Type,
                ProtocolMessageType = "MDM",
                MessageID = Guid.NewGuid().ToString(),
                ApplicationDefinedProperties = new ApplicationCustomProperties { new CustomProperty("PUBLICID", id.PublicId) }
            };
            if (deleted)
            {
                context.ApplicationDefinedProperties.Add(new CustomProperty("ISDELETED", "true"));
            }
            var sender = new IPPSendToMRUtility { InstanceName = _gatewaySettings.InstanceName };
            sender.FormatQueueNameByOS(_gatewaySettings.Hostname);
            sender.SendTransactedMessages(new[] { new IntegrationMessage(context, data, null) });
        }

        public void Dispose()
        {
            Received = null;
        }
    }
}
