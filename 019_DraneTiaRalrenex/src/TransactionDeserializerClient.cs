/*
 * Exposes Transaction.CreateFromXml through the ITransactionDeserializerClient interface and
 * returns the parsed transaction as an object.
 */
using DraneTia.Ralrenex.DataEntities;

namespace DraneTia.Ralrenex
{
    public class TransactionDeserializerClient : ITransactionDeserializerClient
    {

        public TransactionDeserializerClient()
        {
            // default constructor
        }

        public object GetTransactionFromXml(string xml)
        {
            var transaction = Transaction.CreateFromXml(xml);

            return transaction;
        }
    }
}
