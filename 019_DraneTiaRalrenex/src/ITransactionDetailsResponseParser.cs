/*
 * Parses an XML response string into a Transactions collection.
 */
using DraneTia.Ralrenex.DataEntities;

namespace DraneTia.Ralrenex;

public interface ITransactionDetailsResponseParser
{
    Transactions Parse(string xmlData);
}
