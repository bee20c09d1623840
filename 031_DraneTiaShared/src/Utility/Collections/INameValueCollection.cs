using System.Collections.Generic;

namespace DraneTia.Shared.Utility.Collections
{
    /// <summary>
    /// Represents a key/value collection with string keys.
    /// </summary>
    public interface INameValueCollection : IDictionary<string, object>
    {
    }
}
