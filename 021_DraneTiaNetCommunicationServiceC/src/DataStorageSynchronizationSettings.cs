/*
 * Request body for StartDataStorageSynchronization: a company code, a DateTo value and a user
 * name, serialized as JSON.
 */
using System;

namespace DraneTia.Net.CommunicationService.Client
{
    public sealed class DataStorageSynchronizationSettings
    {
        public string CompanyCode { get; set; }
        public DateTime DateTo { get; set; }
        public string UserName { get; set; }
    }
}
