/*
 * Collection that adds bulk insertion and reports whether it accepts null elements.
 */
namespace Galbemex.Core.v2.Collections
{
    using System.Collections.Generic;

    public interface ISet<T> : ICollection<T>, System.Collections.ICollection
    {
        bool AllowsNullElements { get; }
        void AddRange(IEnumerable<T> collection);
    }
}
