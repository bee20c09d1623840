/*
 * Fetches graph data points for a KPI and perspective. Implementations are IDisposable, so callers
 * must dispose them.
 */
using System;
using System.Collections.Generic;


namespace DraneTia.CytaDor.Controls.PUScorecard.Data {
    public interface IGraphProviderProxy : IDisposable {
        IEnumerable<DataPointDefinition> GetGraphData(string kpiCode, string perspectiveCode, string perspectiveCodeId);
        IEnumerable<DataPointDefinition> GetRangedGraphData(string kpiCode, string perspectiveCode);
    }
}
