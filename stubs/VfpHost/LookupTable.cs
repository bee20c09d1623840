// Stand-in for the FoxPro lookup object that the host's dotnet_lookup_clib UDF returns to 006's
// Lookup control (a host these machines lack): a code table. FoxPro's .NULL. is DBNull here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs.VfpHost
{
    public sealed class LookupTable
    {
        private readonly SortedDictionary<string, string> _codes;

        /// <param name="codes">code → description</param>
        public LookupTable(IDictionary<string, string> codes)
        {
            _codes = new SortedDictionary<string, string>(codes, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The lookup list, positioned on the first code at or after the text; the user takes that row. DBNull when the list is empty past it (cancelled).</summary>
        public object show_lookup(string text)
        {
            string code = _codes.Keys.FirstOrDefault(k => string.Compare(k, (text ?? "").Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
            return (object)code ?? DBNull.Value;
        }

        /// <summary>The code as stored when it exists (case-insensitive), else DBNull.</summary>
        public object validate(string text)
        {
            string code = _codes.Keys.FirstOrDefault(k => string.Equals(k, (text ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            return (object)code ?? DBNull.Value;
        }

        public string get_description(string code)
        {
            return _codes.TryGetValue((code ?? "").Trim(), out var description) ? description : "";
        }
    }
}
