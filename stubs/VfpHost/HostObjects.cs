// Stand-ins for the FoxPro business objects that 030's KPI scorecard calls late-bound (a host these
// machines lack): the KPI business object (meth_exec) and the graph data provider.
using System.Collections;
using System.Collections.Generic;

namespace Stubs.VfpHost
{
    /// <summary>A business object: meth_exec runs a method by name; this one keeps the calls it got.</summary>
    public sealed class BusinessObject
    {
        public List<KeyValuePair<string, object>> Calls { get; } = new List<KeyValuePair<string, object>>();

        public object meth_exec(string method, object argument)
        {
            Calls.Add(new KeyValuePair<string, object>(method, argument));
            return true;
        }
    }

    /// <summary>Graph data by KPI and perspective; the points are the caller's data point objects.</summary>
    public sealed class GraphProvider
    {
        private readonly Dictionary<string, ArrayList> _data = new Dictionary<string, ArrayList>();

        /// <summary>Adds a point to the series of a KPI, perspective and perspective id ("" for sampled data).</summary>
        public void Add(string kpi, string perspective, string perspectiveId, object point)
        {
            string key = kpi + "\u0001" + perspective + "\u0001" + perspectiveId;
            if (!_data.TryGetValue(key, out var list))
                _data[key] = list = new ArrayList();
            list.Add(point);
        }

        public ArrayList get_continuous_graph_data(string kpi, string perspective, string perspectiveId)
        {
            return _data.TryGetValue(kpi + "\u0001" + perspective + "\u0001" + perspectiveId, out var list) ? list : new ArrayList();
        }

        public ArrayList get_sampled_graph_data(string kpi, string perspective)
        {
            return get_continuous_graph_data(kpi, perspective, "");
        }
    }
}
