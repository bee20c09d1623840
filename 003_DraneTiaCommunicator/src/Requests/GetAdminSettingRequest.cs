using System;
using System.Xml;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Executes a GETADMINSETTING request and returns the setting of the field.
	/// </summary>
	/// <example>
	/// <code language="C#">
	/// GetAdminSettingRequest request = new GetAdminSettingRequest();
	/// request.FieldName = "FIELD";
	/// GetAdminSettingResponse response = request.Execute();
	/// </code>
	/// <code language="VB">
	/// Dim request As New GetAdminSettingRequest()
	/// request.FieldName = "FIELD"
	/// Dim response As GetAdminSettingResponse = request.Execute()
	/// </code>
	/// </example>
	/// <seealso cref="GetAdminSettingResponse">GetAdminSettingResponse</seealso>
	public class GetAdminSettingRequest : RequestBase<GetAdminSettingResponse>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetAdminSettingRequest"/> class.
		/// </summary>
		protected GetAdminSettingRequest()
		{}

		/// <summary>
		/// Gets or sets the name of the field to return the current value of.
		/// </summary>
		public string FieldName { get; set; }

		/// <summary>
		/// Serializes the derived request to the XmlWriter
		/// </summary>
		/// <param name="writer">The XmlWriter to serialize to.</param>
		protected override void GetRequestBody(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			writer.WriteStartElement("GETADMINSETTINGRQ");
			// A null FieldName writes an empty FIELD element.
			writer.WriteElementString("FIELD", FieldName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Sends the request message for the specified field to the BOS.
		/// </summary>
		/// <param name="fieldName">The name of the field to return the current value of.</param>
		/// <returns>The current value of the field.</returns>
		/// <remarks><see cref="ErrorBehavior">ErrorBehavior</see> is set to ExceptionOnError, so an exception is thrown if the server returns an error.</remarks>
		public object Execute(string fieldName)
		{
			FieldName = fieldName;
			// This changes the request's ErrorBehavior permanently, not just for this one call.
			this.ErrorBehavior = ErrorBehavior.ExceptionOnError;
			return this.Execute().Value;
		}
	}

	/// <summary>
	/// Holds the response value for the <see cref="GetAdminSettingRequest"/>.
	/// </summary>
	public class GetAdminSettingResponse : ResponseBase
	{
		/// <summary>
		/// Gets or sets the BOS setting value.
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetAdminSettingResponse"/> class.
		/// </summary>
		protected GetAdminSettingResponse()
		{}

		/// <summary>
		/// Takes the raw response XML and populates all the properties accordingly.
		/// </summary>
		/// <param name="response">The complete response XmlDocument.</param>
		/// <exception cref="ArgumentNullException"><paramref name="response"/> is null</exception>
		protected override void LoadBody(XmlNode response)
		{
			if (response == null)
				throw new ArgumentNullException("response");

			XmlNode valueNode = response.SelectSingleNode("/AVXML/GETADMINSETTINGRS/VALUE");
			// A missing VALUE element gives null, the same as a value typed X.
			if (valueNode == null)
				Value = null;
			else
			{
				// determine value type (X is strictly NULL or not set)
				XmlAttribute typeAttribute = valueNode.Attributes["TYPE"];
				string type;
				if (typeAttribute == null)
					type = string.Empty;
				else
					type = typeAttribute.Value;

				// A missing TYPE attribute becomes an empty type, so the raw text is returned as a
				// string.
				Value = Utility.TypeConverter.FromString(valueNode.InnerText, type);
			}
		}
	}
}
