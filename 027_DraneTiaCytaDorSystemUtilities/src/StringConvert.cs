/*
 * Instance wrappers for HTML encoding and decoding and for parsing XML date-time text.
 */
using System;
using System.Net;
using System.Xml;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class StringConvert
	{
		public string HtmlEncode(string text)
		{
			return WebUtility.HtmlEncode(text);
		}

		public string HtmlDecode(string text)
		{
			return WebUtility.HtmlDecode(text);
		}

		public DateTime XmlToDateTime(string text)
		{
			// Local mode converts UTC or offset values to this machine's local time.
			return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Local);
		}
	}
}
