/*
 * Parses the inner text of one angle-bracket tag into a name and attribute pairs, and exposes
 * integer and string lookups that fall back to a caller-supplied default.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;

namespace DraneTia.CytaDor.Controls
{
	/// <summary>
	/// Represents a parsed html, angle-bracket tag.
	/// </summary>
	public class Tag
	{
		#region Properties

		public string Name { get; private set; }

		public NameValueCollection Attributes { get; private set; }

		#endregion

		#region Ctor

		public Tag(string tag)
		{
			if (String.IsNullOrEmpty(tag))
			{
				throw new ArgumentException("tag is required");
			}

			Attributes = new NameValueCollection();

			// Spaces and '=' both separate pieces, so "width=100" gives [width, 100], and that
			// two-piece case stores the value under the tag's own name.
			string[] pieces = tag.Split(new char[] { ' ', '=' });
			this.Name = pieces[0];

			if (pieces.Length == 2)
			{
				this.Attributes.Add(this.Name, pieces[1]);
			}

			else
			{
				bool isName = true;
				string attr = null;

				// Pieces after the name alternate key then value: "font size=10 bold" stores
				// size=10, while the unpaired trailing "bold" is dropped.
				for (int i = 1; i < pieces.Length; i++)
				{
					string s = pieces[i];

					if (isName)
					{
						attr = s;
						isName = false;
					}
					else
					{
						this.Attributes.Add(attr, s);
						isName = true;
					}
				}
			}
		}

		#endregion

		public int GetAttribute(string name, int defaultValue)
		{
			int value = 0;
			// A missing key yields null, which TryParse rejects, so the default is returned.
			if (!Int32.TryParse(Attributes[name], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
			{
				value = defaultValue;
			}

			return value;
		}

		public int GetAttribute(int defaultValue)
		{
			int value = 0;

			if (Attributes.Count > 0)
			{
				if (!Int32.TryParse(Attributes[0], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
				{
					value = defaultValue;
				}
			}
			else
			{
				return defaultValue;
			}

			return value;
		}

		public string GetAttribute(string defaultValue)
		{
			if (Attributes.Count > 0)
			{
				string s = Attributes[0];
				if (!String.IsNullOrEmpty(s))
				{
					return s;
				}
				else
				{
					return defaultValue;
				}
			}
			else
			{
				return defaultValue;
			}
		}
	}
}
