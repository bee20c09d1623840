using System.Collections.Generic;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// Represents a read-only collection of <see cref="Tab"/> objects
    /// </summary>
    public class ReadOnlyTabList
    {
        /// <summary>
        /// This wraps the caller's list without copying it, so it always reflects later changes to
        /// that list. Only indexed reads are exposed.
        /// </summary>
        List<Tab> _list;

        internal ReadOnlyTabList(List<Tab> list)
        {
            _list = list;
        }

        /// <summary>
        /// Gets an item from the list given an index
        /// </summary>
        public Tab this[int index]
        {
            // An out-of-range index throws ArgumentOutOfRangeException, as a List indexer does.
            get { return _list[index]; }
        }

        /// <summary>
        /// Gets the count of items in the list
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }
    }
}
