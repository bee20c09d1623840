using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Attribute collection. The attributes can be accessed by numeric indexer or foreach.
    /// </summary>
	public sealed class AttributeCollection<T> : ReadOnlyCollection<T> where T : Attribute
	{
        /// <summary>
        /// Creates a new instance of AttributeCollection
        /// </summary>
        /// <param name="attributes">Attributes to store in the collection. This list is used as an underlying collection.</param>
        public AttributeCollection(IList<T> attributes)
            : base(attributes)
        {
        }

        /// <summary>
        /// Indicates whether an attribute of the given type is stored in the collection.
        /// </summary>
        /// <param name="attributeType">Type of the attribute</param>
        /// <returns>true if found</returns>
        /// <exception cref="ArgumentNullException">If attributeType == null</exception>
        public bool Contains(Type attributeType)
        {
            // Null is rejected explicitly because the lambda below would otherwise never match
            // instead of failing.
            if (attributeType == null)
            {
                throw new ArgumentNullException("attributeType");
            }

            // Matches the exact runtime type only; an attribute derived from attributeType is not
            // counted.
            return this.Any(a => a.GetType() == attributeType);
        }
	}
}
