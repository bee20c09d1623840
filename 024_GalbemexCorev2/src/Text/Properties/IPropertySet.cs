/*
 * Internal contract for a collection of Property items. It serializes to XML, looks up values by
 * name, merges other properties and clones itself.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Text.Properties {
	internal interface IPropertySet : ICollection<Property>, IXmlSerializable, IStringLookup {
		Property Get (string name);
		string GetValue (string name);
		Property AddValue (string name, string value);
		void Merge (IEnumerable<Property> properties);
		IPropertySet Clone ();
	}
}
