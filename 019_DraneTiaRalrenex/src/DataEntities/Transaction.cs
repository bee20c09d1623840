/*
 * Describes one transaction with header totals, a Company and its lines, and converts it to and
 * from XML with XmlSerializer. ToXml writes the object, with an XML declaration, into memory and
 * decodes the bytes with the default encoding; CreateFromXml reads such a string back into a new
 * Transaction. The two are meant to round-trip, so encoding and byte-order-mark handling must stay
 * matched.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Ralrenex.DataEntities;

public class Transaction
{
	#region Fields
	
	#endregion Fields
	
	#region Constructors
	
	public Transaction()
	{
		this.Lines = new List<TransactionLine>();
	}
	
	#endregion Constructors
	
	#region Properties

	public string Identifier { get; set; }
	public string Name { get; set; }
	public string Type { get; set; }
	public string Reference { get; set; }
	public string Number { get; set; }
	public DateTime InvoiceDate { get; set; }
	public string Organization { get; set; }
	public string Currency { get; set; }
	public string VoucherType { get; set; }
	public decimal TotalNetAmount { get; set; }
	public decimal TotalVatAmount { get; set; }
	public decimal TotalGrossAmount { get; set; }
	public Company Company { get; set; }
	public List<TransactionLine> Lines { get; set; }

	#endregion Properties
	
	#region Methods
	
	public IEnumerable GetLines()
	{
		return (this.Lines);
	}

	public string ToXml()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(Transaction));
		using ( MemoryStream memoryStream = new MemoryStream() )
		{
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			// The same Encoding.Default decodes the bytes below; using different encodings for
			// writing and reading would garble non-ASCII characters.
			xmlWriterSettings.Encoding = System.Text.Encoding.Default;
			xmlWriterSettings.OmitXmlDeclaration = false;
			using ( XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings) )
			{
				// Serializing inside the inner using lets the writer flush into the stream before
				// ToArray reads it.
				serializer.Serialize(xmlWriter, this);
			}
			return ( System.Text.Encoding.Default.GetString(memoryStream.ToArray()) );
		}
	}
	
	public static Transaction CreateFromXml(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(Transaction));
		Transaction result = null;
		// ToXml's string starts with a byte-order mark where the default encoding writes one (UTF-8
		// under Mono); the reader refuses it, so it is dropped here.
		using ( var reader = new StringReader(xml.TrimStart('\uFEFF')) )
		{
			result = (Transaction)( serializer.Deserialize(reader) );
		}
		return ( result );
	}


	#endregion Methods
}
