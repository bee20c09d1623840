namespace DraneTia.CytaDor.XbrlResponseReader
{
    /// <remarks>This class acts as public interface for clients, instance is created based on the message type.<br/>
    /// Clients must not access XbrlResponsereaderBase, which is limiting Ack&amp;Error behavior to certain use-cases and hides inner logic/implementation</remarks>
    public sealed class ResponseReader : IXbrlResponseReader
    {
        /// <summary>
        /// These strings must match the message types callers pass in; ICP and ICL share one
        /// reader.
        /// </summary>
        private const string _btwTag = "Omzetbelasting";
        private const string _icpTag = "ICP";
        private const string _iclTag = "ICL";

        /// <summary>
        /// Replaced on every load, so the properties always reflect the most recent call; null
        /// until a known type was loaded.
        /// </summary>
        private XbrlResponseReaderBase _wrappedInstance;


        /// <summary>
        /// Before any successful type selection the properties report not acknowledged and null
        /// text.
        /// </summary>
        public bool IsAcknowledged 
        { 
            get 
            {
                if (_wrappedInstance == null)
                {
                    return false;
                }
                return _wrappedInstance.IsAcknowledged;
            }
        }

        public string Descriptions
        {
            get 
            {
                if (_wrappedInstance == null)
                {
                    return null;
                }
                return _wrappedInstance.Descriptions;
            }
        }

        public string Version
        {
            get 
            {
                if (_wrappedInstance == null)
                {
                    return null;
                }
                return _wrappedInstance.Version;
            }
        }


        public string ResponseReaderErrorMessage { get; set; }


        public bool LoadMessageContent (string messageContent, string messageType)
        {
            if (!CreateWrappedInstance(messageType))
            {
                return false;
            }
            // The inner error message is copied after each load, so it is cleared on success as
            // well.
            bool status = _wrappedInstance.LoadMessageContent(messageContent);
            ResponseReaderErrorMessage = _wrappedInstance.ResponseReaderErrorMessage;

            return status;

        }

        /// <summary>
        /// An unknown type leaves any earlier wrapped instance in place, so the properties can
        /// still show the previous response.
        /// </summary>
        private bool CreateWrappedInstance(string messageType)
        {
            //Switch.SetSource is using exactly same strings defined here, this means
            //that changing these strings must introduce same changes on switchattributes.
            switch (messageType)
            {
                case _btwTag:
                    _wrappedInstance = new BTWResponseReader();
                    break;

                case _icpTag:
                case _iclTag:
                    _wrappedInstance = new ICPResponseReader();
                    break;
                
                default:
                    // The error message is set but the earlier instance, if any, is not reset.
                    ResponseReaderErrorMessage = string.Concat("Unknown message type: ", messageType);
                    return false;
                     
            }
            return true;
        }
    }
}
