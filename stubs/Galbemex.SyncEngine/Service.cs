// Stand-in for the maker's SyncEngine library (Galbemex.SyncEngine), not served: the service that
// processes a host's changes. Each Process call returns an operation id and runs in the background:
// changed entities are read through the host's entity persistence, recorded and sent to the
// platform (deletions likewise), a restore writes the recorded entities of a type back through the
// host's persistence, and entities received from the platform are written through it too; each
// ends with the host's Notify.Notification (code OperationDone, or OperationFailed with the error).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Galbemex.Services.OPGateway.Shared;
using Galbemex.SyncEngine.Changesets;
using Galbemex.SyncEngine.DefaultImplementations;
using Galbemex.SyncEngine.Host;
using Galbemex.SyncEngine.Host.Data;
using Galbemex.SyncEngine.Misc.Logging;

namespace Galbemex.SyncEngine
{
    public sealed class Service : IDisposable
    {
        public const string OperationDone = "OperationDone";
        public const string OperationFailed = "OperationFailed";
        private readonly HostImplementations _host;
        private readonly SQLiteEntityRecordPersistence _records;
        private readonly OnPremisesGatewayExternalConnection _connection;
        private readonly HashSet<string> _registeredTypes = new HashSet<string>();
        private Task _operations = Task.CompletedTask;

        private Service(HostImplementations host)
        {
            _host = host;
            _records = (SQLiteEntityRecordPersistence)host.EntityRecordPersistence;
            _connection = (OnPremisesGatewayExternalConnection)host.ExternalConnection;
        }

        public static Service Create(ServiceIdentifier serviceIdentifier, HostImplementations hostImplementations)
        {
            if (!ServiceSetup.IsInstalled(serviceIdentifier))
            {
                throw new InvalidOperationException("The sync engine service " + serviceIdentifier.InstanceGuid + " is not installed.");
            }
            return new Service(hostImplementations);
        }

        public bool IsStarted { get; private set; }

        public void Start()
        {
            _connection.Received += Received;
            IsStarted = true;
            LogService.Log(LogLevel.Info, "Sync engine service started.");
        }

        public void Dispose()
        {
            _connection.Received -= Received;
            IsStarted = false;
        }

        public bool IsTypeRegistered(Company company, string type)
        {
            lock (_registeredTypes)
            {
                return _registeredTypes.Contains(company.OrganisationNumber + "|" + type);
            }
        }

        public void RegisterType(Company company, string type)
        {
            MasterDataTypes.GetData(type);
            lock (_registeredTypes)
            {
                _registeredTypes.Add(company.OrganisationNumber + "|" + type);
            }
        }

        public string Process(Company company, RestoreChange change, bool force)
        {
            return Run(company, () =>
            {
                EntityParser parser = MasterDataTypes.GetData(change.Type).Parser;
                _host.EntityPersistence.Delete(company, change.Type);
                _host.EntityPersistence.Update(company, _records.OfType(company, change.Type)
                    .Select(r => Tuple.Create(r.Item1, parser.Parse(r.Item2))).ToList());
            });
        }

        public string Process(Company company, SyncChange[] changes, bool includeReferences, bool force)
        {
            return Run(company, () =>
            {
                foreach (SyncChange deleted in changes.Where(c => c.IsDeleted))
                {
                    _records.Remove(company, deleted.EntityId);
                    _connection.Send(company, deleted.EntityId, null, true);
                }
                List<EntityId> changed = changes.Where(c => !c.IsDeleted).Select(c => c.EntityId).ToList();
                if (changed.Count > 0)
                {
                    foreach (Tuple<EntityId, IEntity> entity in _host.EntityPersistence.Get(company, changed, includeReferences))
                    {
                        string data = MasterDataTypes.GetData(entity.Item1.Type).Parser.Serialize(entity.Item2);
                        _records.Put(company, entity.Item1, data);
                        _connection.Send(company, entity.Item1, data, false);
                    }
                }
            });
        }

        private void Received(IntegrationMessage message)
        {
            var company = new Company { CountryCode = message.MsgContext.CountryCode, OrganisationNumber = message.MsgContext.OrganizationNumber };
            var properties = message.MsgContext.ApplicationDefinedProperties ?? new ApplicationCustomProperties();
            var id = new EntityId
            {
                Type = message.MsgContext.PayloadMessageType,
                PublicId = properties.FirstOrDefault(p => p.Key == "PUBLICID")?.Value ?? message.MsgContext.MessageID
            };
            if (properties.Any(p => p.Key == "ISDELETED" && p.Value == "true"))
            {
                _host.EntityPersistence.Delete(company, new[] { id });
                _records.Remove(company, id);
            }
            else
            {
                _host.EntityPersistence.Update(company, new[] { Tuple.Create(id, MasterDataTypes.GetData(id.Type).Parser.Parse(message.MessageBody)) });
                _records.Put(company, id, message.MessageBody);
            }
        }

        private string Run(Company company, Action work)
        {
            if (!IsStarted)
            {
                throw new InvalidOperationException("The sync engine service is not started.");
            }
            string operationId = Guid.NewGuid().ToString();
            // Operations run one after the other, each after its caller has had the id back.
            lock (_registeredTypes)
            {
                _operations = _operations.ContinueWith(_ => Operation(company, operationId, work));
            }
            return operationId;
        }

        private void Operation(Company company, string operationId, Action work)
        {
            Thread.Sleep(100);
            var data = new NotificationData { Code = OperationDone };
            try
            {
                work();
            }
            catch (Exception ex)
            {
                data = new NotificationData { Code = OperationFailed, Description = ex.Message };
                LogService.Log(LogLevel.Error, ex.Message);
            }
            _host.Notify.Notification(company, new Notification { OperationId = operationId, NotificationData = data });
        }
    }

    /// <summary>Installs a service identity: its input queue on the gateway stand-in.</summary>
    public static class ServiceSetup
    {
        public static bool IsInstalled(ServiceIdentifier serviceIdentifier)
        {
            return MessageQueues.Exists(QueueName(serviceIdentifier));
        }

        public static void InstallWithoutAdmin(ServiceIdentifier serviceIdentifier, SecurityIdentifier[] permissions)
        {
            MessageQueues.Create(QueueName(serviceIdentifier));
        }

        private static string QueueName(ServiceIdentifier serviceIdentifier)
        {
            return "SyncEngine" + serviceIdentifier.InstanceGuid.ToString("N");
        }
    }
}
