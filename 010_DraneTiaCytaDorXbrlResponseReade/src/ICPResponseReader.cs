namespace DraneTia.CytaDor.XbrlResponseReader
{
    class ICPResponseReader : XbrlResponseReaderBase
    {
        private const string _specificationTag = "Specification";
        private const string _responseTypeWarningValue = "warning";

        protected override string SpecificationTag => _specificationTag;

        /// <summary>
        /// Acknowledgement is a niche on AV table and also they are responses as BTW responses
        /// but warning is only found in ICP and if not handled responses are internally saved as errors instead of acknowledgements
        /// since BTWResponsereader handles this, only ICP should extend it.
        /// </summary>
        protected override bool DetectAcknowledgement()
        {
            if (base.DetectAcknowledgement())
            {
                return true;
            }
                
            // A warning reply counts as accepted here, so any specifications it carries end up in
            // Descriptions while IsAcknowledged is still true.
            if (ResponseType == _responseTypeWarningValue)
            {
                return true;
            }
            return false;
        }
    }
}
