/*
 * Response contract carrying changed data as two sequences: sync changes and restore changes.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    using System.Collections.Generic;

    using Galbemex.SyncEngine.Changesets;

    public interface IMdmChangedDataResponse
    {
        IEnumerable<SyncChange> Changes { get; }

        IEnumerable<RestoreChange> Restores { get; }
    }
}
