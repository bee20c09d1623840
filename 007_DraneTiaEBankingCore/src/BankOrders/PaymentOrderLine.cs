/*
 * Payment line that adds nothing to BankOrderLine.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class PaymentOrderLine : BankOrderLine
    {
    }
}
