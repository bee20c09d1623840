using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using System.Text.RegularExpressions;

namespace DraneTia.Communicator.Utility
{
	/// <summary>
	/// Provides utility methods for manipulating XML documents.
	/// </summary>
	public static class XmlUtility
	{
		/// <summary>
		/// Matches encoded control characters that are illegal in the xml character ranges.
		/// </summary>
		private const string _invalidXmlControlCharactersRegex = "&#x(0|00|01|02|03|04|05|06|07|08|0B|0C|0E|0F|10|11|12|13|14|15|16|17|18|19|1A|1B|1C|1D|1E|1F);";

		/// <summary>
		/// Allows the user to create a query to an XML file using the XML Document Object Model (DOM).
		/// </summary>
		/// <param name="node">The XmlNode to query against.</param>
		/// <param name="xpath">The XPath query to execute.</param>
		/// <param name="unknown">The value to return if the XPath query does not successfully run.</param>
		/// <returns>Returns the value of the XmlNode requested.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="node"/> is null</exception>
		[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
		public static string QueryXPath(this XmlNode node, string xpath, string unknown)
		{
			if (node == null)
				throw new ArgumentNullException("node");

			// SelectSingleNode returns only the first match, so any further matching nodes are
			// ignored.
			XmlNode result = node.SelectSingleNode(xpath);
			if (result == null)
				return unknown;

			// InnerText concatenates all descendant text, so a node with child elements yields
			// their joined text.
			return result.InnerText;
		}

		/// <summary>
		/// Allows the user to create a query to an XML file using the XML Document Object Model (DOM).
		/// Enumeration types will be returned.
		/// </summary>
		/// <param name="node">The XmlNode to query against.</param>
		/// <param name="path">The XPath to query.</param>
		/// <param name="unknown">The returned object if the XPath query cannot be found.</param>
		/// <returns>The object of the queried node.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="node"/> is null</exception>
		/// <exception cref="NotSupportedException">If <typeparamref name="T" /> is not a supported type.</exception>
		[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
		public static T QueryXPath<T>(this XmlNode node, string path, T unknown)
		{
			if (node == null)
				throw new ArgumentNullException("node");

			// Only enum types are handled here; every other T throws even when the node exists, so
			// callers must use the typed overloads for other values.
			if (typeof(T).IsEnum)
			{
				XmlNode result = node.SelectSingleNode(path);
				if (result == null)
					return unknown;

				// Enum.Parse is case-sensitive here and throws for text that names no member, so
				// an unexpected server value raises instead of returning unknown.
				return (T)Enum.Parse(typeof(T), result.InnerText);
			}
			else
				throw new NotSupportedException();
		}

		/// <summary>
		/// Allows the user to create a query to an XML file using the XML Document Object Model (DOM).
		/// <see cref="DateTime"/> types will be returned.
		/// </summary>
		/// <param name="node">The XmlNode to query against.</param>
		/// <param name="xpath">The XPath query to execute.</param>
		/// <param name="unknown">The value to return if the XPath query does not successfully run.</param>
		/// <returns>Returns the value of the XmlNode requested.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="node"/> is null</exception>
		[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
		public static DateTime QueryXPath(this XmlNode node, string xpath, DateTime unknown)
		{
			// An absent node and an empty node both give an empty string, so either one returns
			// unknown.
			string value = QueryXPath(node, xpath, String.Empty);

			// Non-empty text that is not a valid xsd:dateTime throws a FormatException rather than
			// returning unknown.
			if (value.Length > 0)
				return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);

			return unknown;
		}

		/// <summary>
		/// Allows the user to create a query to an XML file using the XML Document Object Model (DOM).
		/// <see cref="Int32"/> types will be returned.
		/// </summary>
		/// <param name="node">The XmlNode to query against.</param>
		/// <param name="xpath">The XPath query to execute.</param>
		/// <param name="unknown">The value to return if the XPath query does not successfully run.</param>
		/// <returns>Returns the value of the XmlNode requested.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="node"/> is null</exception>
		[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
		public static int QueryXPath(this XmlNode node, string xpath, int unknown)
		{
			string value = QueryXPath(node, xpath, String.Empty);

			// Non-numeric text or a value outside the Int32 range throws rather than falling back
			// to unknown.
			if (value.Length > 0)
				return XmlConvert.ToInt32(value);

			return unknown;
		}

		/// <summary>
		/// Allows the user to create a query to an XML file using the XML Document Object Model (DOM).
		/// <see cref="Boolean"/> types will be returned.
		/// </summary>
		/// <param name="node">The XmlNode to query against.</param>
		/// <param name="xpath">The XPath query to execute.</param>
		/// <param name="unknown">The value to return if the XPath query does not successfully run.</param>
		/// <returns>Returns the value of the XmlNode requested.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="node"/> is null</exception>
		[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
		public static bool QueryXPath(this XmlNode node, string xpath, bool unknown)
		{
			string value = QueryXPath(node, xpath, String.Empty);

			// XmlConvert accepts only true, false, 1 and 0 (trimmed); any other text throws.
			if (value.Length > 0)
				return XmlConvert.ToBoolean(value);

			return unknown;
		}

        /// <summary>
        /// Returns the string representation of the specified value.
        /// </summary>
        /// <param name="value">The source value to convert to a string.</param>
        /// <returns>The value as a string.</returns>
        public static string GetString(this object value)
        {
            // Typed branches use XmlConvert so values are written in XML schema lexical form
            // rather than in the current culture's format.
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Local);

            if (value is bool)
                return XmlConvert.ToString((bool)value);

            if (value is double)
                return XmlConvert.ToString((double)value);

            if (value is float)
                return XmlConvert.ToString((float)value);

            if (value is decimal)
                return XmlConvert.ToString((decimal)value);

            // All remaining types, including null, use the invariant culture; a null value gives
            // an empty string.
            return Convert.ToString(value, NumberFormatInfo.InvariantInfo);
        }
		
		/// <summary>
        /// This method will sanitize the input xml string of characters that can be encoded in xml, but are illegal in the xml character ranges
        /// </summary>
        /// <param name="xml">The xml string to sanitize.</param>
        /// <returns>The xml string with every illegal encoded character replaced by an asterisk.</returns>
		public static string SanitizeXmlString(string xml)
        {
            if (xml == null)
                throw new ArgumentNullException("xml");

		        // The pattern matches only the encoded form, for example "&#x1F;" becomes "*",
		        // while raw control characters and decimal references such as "&#31;" pass through
		        // unchanged.
		        var regex_InvalidXMLChars = new Regex(_invalidXmlControlCharactersRegex, RegexOptions.Compiled);
		        // Tab (09), line feed (0A) and carriage return (0D) are left out of the pattern
		        // because XML allows them.
		        return regex_InvalidXMLChars.Replace(xml, "*"); 
        }
	}
}
