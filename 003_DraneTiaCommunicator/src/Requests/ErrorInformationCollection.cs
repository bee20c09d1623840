using System;
using System.Collections.ObjectModel;
using System.Text;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Represents a collection of <see cref="ErrorInformation"/>.
	/// </summary>
	public class ErrorInformationCollection : Collection<ErrorInformation>
	{
		// Returns all errors seperated by a newline.
		/// <summary>
		/// Converts the <see cref="ErrorInformationCollection"/> to a string.
		/// </summary>
		/// <returns>The Message from every <see cref="ErrorInformation"/> in the <see cref="ErrorInformationCollection"/> seperated by a newline.</returns>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder();
			foreach (ErrorInformation error in this)
			{
				// The separator is added only between messages, so the result has no trailing
				// newline and is empty for an empty collection.
				if (result.Length > 0)
					result.AppendLine();
				result.Append(error.Message);
			}
			return result.ToString();
		}

		/// <summary>
		/// Finds the <see cref="ErrorInformation"/> that belongs to the <paramref name="errorNumber"/>.
		/// </summary>
		/// <param name="errorNumber">The number of the <see cref="ErrorInformation" /> to find.</param>
		/// <returns>The <see cref="ErrorInformation"/> belonging to the <paramref name="errorNumber"/>, or otherwise <see langword="null"/>.</returns>
		public ErrorInformation Find(int errorNumber)
		{
			// Returns the first match, so duplicate error numbers after it are never reached.
			foreach (ErrorInformation error in this)
			{
				if (error.ErrorNumber == errorNumber)
					return error;
			}
			return null;
		}

		/// <summary>
		/// Checks if the <paramref name="errorNumber"/> is in the <see cref="ErrorInformationCollection"/>.
		/// </summary>
		/// <param name="errorNumber">The number of the <see cref="ErrorInformation" /> to find.</param>
		/// <returns>True if the <see cref="ErrorInformation"/> is in the collection, or otherwise false.</returns>
		public bool Contains(int errorNumber)
		{
			return Find(errorNumber) != null;
		}

		/// <summary>
		/// Finds the <see cref="ErrorInformation"/> that belongs to the <paramref name="fieldName"/>.
		/// </summary>
		/// <param name="fieldName">The name of the field to check.</param>
		/// <returns>The <see cref="ErrorInformation"/> belonging to the <paramref name="fieldName"/>, or otherwise <see langword="null"/>.</returns>
		public ErrorInformation Find(string fieldName)
		{
			foreach (ErrorInformation error in this)
			{
				// The field match ignores case; a null fieldName matches only errors whose Field
				// is also null.
				if (String.Compare(error.Field, fieldName, StringComparison.OrdinalIgnoreCase) == 0)
					return error;
			}
			return null;
		}

		/// <summary>
		/// Checks if <paramref name="fieldName"/> occurs in the <see cref="ErrorInformationCollection"/>.
		/// </summary>
		/// <param name="fieldName">The field to check if it occurs in <see cref="ErrorInformationCollection"/>.</param>
		/// <returns>True if the <paramref name="fieldName"/> has errors, or otherwise false.</returns>
		public bool Contains(string fieldName)
		{
			return Find(fieldName) != null;
		}

		/// <summary>
		/// Finds the <see cref="ErrorInformation"/> occuring with the specified criteria.
		/// </summary>
		/// <param name="fieldName">The name of the field to check.</param>
		/// <param name="primaryKeyValue">The primary key of the value to check.</param>
		/// <returns>The <see cref="ErrorInformation"/> belonging to the <paramref name="fieldName"/> and <paramref name="primaryKeyValue"/>, or otherwise <see langword="null"/>.</returns>
		public ErrorInformation Find(string fieldName, string primaryKeyValue)
		{
			foreach (ErrorInformation error in this)
			{
				// Both the field and the key value must match, each compared ordinally and
				// ignoring case.
				if (String.Compare(error.Field, fieldName, StringComparison.OrdinalIgnoreCase) == 0 &&
					String.Compare(error.PrimaryKeyValue, primaryKeyValue, StringComparison.OrdinalIgnoreCase) == 0)
					return error;
			}
			return null;
		}

		/// <summary>
		/// Checks if <paramref name="fieldName"/> occurs in the <see cref="ErrorInformationCollection"/> with the specified criteria.
		/// </summary>
		/// <param name="fieldName">The name of the field to check.</param>
		/// <param name="primaryKeyValue">The primary key of the value to check.</param>
		/// <returns>True if the <paramref name="fieldName"/> has errors with specified <paramref name="primaryKeyValue"/>, or otherwise false.</returns>
		public bool Contains(string fieldName, string primaryKeyValue)
		{
			return Find(fieldName, primaryKeyValue) != null;
		}
	}
}
