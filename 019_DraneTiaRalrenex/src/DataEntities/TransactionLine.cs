/*
 * Holds one transaction line: amounts, percentages, weight and prices are decimal, line number and
 * quantity are int; nothing is computed or checked here, so VATAmount is not derived from
 * NetAmount and VATPercentage.
 */
namespace DraneTia.Ralrenex.DataEntities;

public class TransactionLine
{
	#region Fields
	
	#endregion Fields
	
	#region Constructors
	
	public TransactionLine()
	{
	}
	#endregion Constructors
	
	#region Properties

	public int LineNumber { get; set; }
	public string LedgerCode { get; set; }
	public string BookingReference { get; set; }
	public string Description { get; set; }
	public decimal NetAmount { get; set; }
	public decimal VATPercentage { get; set; }
	public decimal VATAmount { get; set; }
	public int Quantity { get; set; }
	public string Dossier { get; set; }
	public decimal Weight { get; set; }
	public string ArticleCode { get; set; }
	public decimal UnitPrice { get; set; }
	public decimal Discount { get; set; }
	#endregion Properties
	
	#region Methods
	
	#endregion Methods
}
