/*
 * Supplies "ErrorSpecification" as the element name the shared base reader collects error
 * specifications from.
 */
namespace DraneTia.CytaDor.XbrlResponseReader
{
    class BTWResponseReader : XbrlResponseReaderBase
    {
        private const string _specificationTag = "ErrorSpecification";

        protected override string SpecificationTag => _specificationTag;
    }
}
