using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Executes a business query to delete one or more <see cref="ObjectCode"/>s identified by <see cref="ObjectKey"/>.
	/// </summary>
	/// <remarks>
	/// Requires the user to have <a href="DraneTia_Administrators_Guide/Chapter_-_Business_Object/Admin.htm">Admin</a> rights.
	/// See <a href="DraneTia_Administrators_Guide/BOS_XML_Specification/messages_for_deleting_data.htm">BOS XML Specification</a> for more information about delete requests.</remarks>
	/// <example>
	/// <code language="C#">
	/// BusinessDeleteRequest request = new BusinessDeleteRequest();
	/// request.AddDeleteTransaction(ObjectCode.Currency, "EUR");
	/// BusinessDeleteResponse response = request.Execute();
	/// </code>
	/// <code language="VB">
	/// Dim request As New BusinessDeleteRequest()
	/// request.AddDeleteTransaction(ObjectCode.Currency, "EUR")
	/// Dim response As BusinessDeleteResponse = request.Execute()
	/// </code>
	/// </example>
	public class BusinessDeleteRequest : RequestBase<BusinessDeleteResponse>
	{
		#region Data Members
		/// <summary>
		/// Holds the objects that need to be deleted.
		/// </summary>
		private List<BusinessTransaction> _businessTransactions = new List<BusinessTransaction>();
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BusinessDeleteRequest"/> class.
		/// </summary>
		protected BusinessDeleteRequest()
			: base()
		{
		}

		#region Method Members
		/// <summary>
		/// Allows the user to add an <see cref="ObjectCode"/> to the list to retrieve data for.
		/// </summary>
		/// <param name="objectCode">The <see cref="ObjectCode"/> to retrieve data for.</param>
		/// <param name="primaryKey">The primary key of the row object of the specified <paramref name="objectCode" />.</param>
		public void AddDeleteTransaction(string objectCode, string primaryKey)
		{
			// Each transaction gets its own GUID, so adding the same key twice yields two separate
			// transactions rather than one.
			BusinessDeleteTransaction transaction = new BusinessDeleteTransaction();
			transaction.ObjectCode = objectCode;
			transaction.PrimaryKey = primaryKey;
			_businessTransactions.Add(transaction);
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Serializes the derived request to the XmlWriter
		/// </summary>
		/// <param name="writer">The XmlWriter to serialize to.</param>
		protected override void GetRequestBody(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			writer.WriteStartElement("EBUSMSGSRQ");

			foreach (BusinessTransaction transaction in _businessTransactions)
			{
				writer.WriteStartElement("EBUSTRNRQ");
				// The transaction GUID is echoed back in the response so results can be matched to
				// the transaction that produced them.
				writer.WriteElementString("TRNUID", transaction.TransactionId.ToString());

				writer.WriteStartElement("BUSOBJ");
				// Key is never set for a delete transaction; ObjectKey is a struct, so its parts are
				// null here and no key attributes are written.
				if (!string.IsNullOrEmpty(transaction.Key.Key))
					writer.WriteAttributeString("KEY", transaction.Key.Key);
				if (!string.IsNullOrEmpty(transaction.Key.Expression))
					writer.WriteAttributeString("KEY_EXPN", transaction.Key.Expression);
				if (!string.IsNullOrEmpty(transaction.Key.Tag))
					writer.WriteAttributeString("KEY_TAG", transaction.Key.Tag);
				// The object code is written as element text, after the optional key attributes,
				// because attributes must come before content.
				writer.WriteString(transaction.ObjectCode);
				writer.WriteEndElement();

				// Only delete transactions write a ROWDELRQ; any other subtype writes just the
				// object reference.
				BusinessDeleteTransaction t = transaction as BusinessDeleteTransaction;
				if (t != null)
				{
					writer.WriteStartElement("ROWDELRQ");
					writer.WriteString(t.PrimaryKey);
					writer.WriteEndElement();
				}

				// Closes EBUSTRNRQ; each transaction is a self-contained element inside
				// EBUSMSGSRQ.
				writer.WriteEndElement();
			}

			// An empty transaction list still produces an empty EBUSMSGSRQ element.
			writer.WriteEndElement();
		}
		#endregion

		#region Inner Classes
		/// <summary>
		/// Holds information about a transaction to the server.
		/// </summary>
		private abstract class BusinessTransaction
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="BusinessTransaction"/> class.
			/// </summary>
			protected BusinessTransaction()
			{
				TransactionId = Guid.NewGuid();
			}

			/// <summary>
			/// Gets or sets the ID of the transaction to the server, which is returned in the response message to identify the source transaction.
			/// </summary>
			public Guid TransactionId { get; private set; }

			/// <summary>
			/// Gets or sets the name of the <see cref="ObjectCode"/>.
			/// </summary>
			public string ObjectCode { get; set; }

			/// <summary>
			/// Gets or sets the search key for the transaction.
			/// </summary>
			[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
			public ObjectKey Key { get; set; }
		}

		/// <summary>
		/// Holds information about a delete transaction to the server.
		/// </summary>
		private class BusinessDeleteTransaction : BusinessTransaction
		{
			/// <summary>
			/// Gets or sets the primary key of the row to delete.
			/// </summary>
			public string PrimaryKey { get; set; }
		}
		#endregion
	}
}
