/*
 * Turns an XML string into a transaction, returned as a plain object.
 */
namespace DraneTia.Ralrenex;

public interface ITransactionDeserializerClient
{
    object GetTransactionFromXml(string xml);
}
