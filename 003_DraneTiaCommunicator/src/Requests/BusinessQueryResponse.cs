using System;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Holds the data retrieved with <see cref="BusinessQueryRequest"/>.
	/// </summary>
	public class BusinessQueryResponse : DataSetResponse
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="BusinessQueryResponse"/> class.
		/// </summary>
		protected BusinessQueryResponse() : base()
		{
		}
		#endregion

		#region Load Response
		/// <summary>
		/// Takes the raw response XML and populates all the properties accordingly.
		/// </summary>
		/// <param name="response">The complete response XmlDocument.</param>
		/// <exception cref="ArgumentNullException"><paramref name="response"/> is null</exception>
		protected override void LoadBody(XmlNode response)
		{
			if (response == null)
				throw new ArgumentNullException("response");

			// A missing EBUSQRYRS leaves DataSetXml null rather than throwing.
			DataSetXml = response.SelectSingleNode("/AVXML/EBUSMSGSRS/EBUSQRYRS");
		}
		#endregion
	}

	/// <summary>
	/// Represents a list of strings that converts to and from a comma separated string.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	[Serializable]
	public class CommaSeparatedList : System.Collections.ObjectModel.Collection<string>
	{
		/// <summary>
		/// Converts the CommaSeparatedList to a comma separated string.
		/// </summary>
		/// <returns>The items separated by a comma and a space.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			bool first = true;
			foreach (string item in this)
			{
				// The separator is a comma plus a space, so ["A","B"] becomes "A, B";
				// AssignStringList reads that back as the same two items.
				if (!first)
					result.Append(", ");
				first = false;
				result.Append(item);
			}
			return result.ToString();
		}

		/// <summary>
		/// Assigns a comma separated string to the CommaSeparatedList.
		/// </summary>
		/// <param name="list">The comma separated string to assign.</param>
		public void AssignStringList(string list)
		{
			if (list == null)
				throw new ArgumentNullException("list");

			// Existing items are replaced, not appended.
			Clear();
			// Split keeps empty entries, so "A,,B" gives three items including an empty one, and
			// an empty string gives one empty item.
			foreach (string item in list.Split(','))
				Add(item.Trim(' '));
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="DraneTia.Communicator.Requests.CommaSeparatedList"/> to <see cref="System.String"/>.
		/// </summary>
		/// <param name="list">The <see cref="DraneTia.Communicator.Requests.CommaSeparatedList"/> to convert to a string.</param>
		/// <returns>The result of the conversion.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static implicit operator string(CommaSeparatedList list)
		{
			// Converting a null list throws NullReferenceException.
			return list.ToString();
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="System.String"/> to <see cref="DraneTia.Communicator.Requests.CommaSeparatedList"/>.
		/// </summary>
		/// <param name="list">The comma separated list to convert to a <see cref="DraneTia.Communicator.Requests.CommaSeparatedList"/>.</param>
		/// <returns>The result of the conversion.</returns>
		public static implicit operator CommaSeparatedList(string list)
		{
			CommaSeparatedList backing = new CommaSeparatedList();
			// Converting a null string throws ArgumentNullException.
			backing.AssignStringList(list);

			return backing;
		}
	}
}
