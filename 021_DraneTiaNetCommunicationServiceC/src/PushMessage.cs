/*
 * Data holder for a push message. It carries a recipient e-mail, title and body, plus company,
 * object and view identifiers. It also holds an amount with its description, an integer message
 * type, a last-calculation date kept as a string, and a primary key value.
 */
using System.Xml.Serialization;

namespace DraneTia.Net.CommunicationService.Client
{
    public class PushMessage
    {
        public PushMessage()
        {

        }

        public string Email { get; set; }
        
        public string Title { get; set; }

        public string Body { get; set; }
      
        public string CompanyCode { get; set; }

        public string ObjectCode { get; set; }
        
        public string ViewId { get; set; }
       
        public string ViewDescription { get; set; }

        public double Amount { get; set; }
        
        public string AmountDescription { get; set; }

        public int MessageType { get; set; }
      
        public string LastCalculationDate { get; set; }
    
        public string PrimaryKeyValue { get; set; }
    }
}
