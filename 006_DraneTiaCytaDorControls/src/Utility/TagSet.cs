/*
 * Splits a string into Tag objects, one per angle-bracketed span, and looks them up by exact,
 * case-sensitive name, throwing TagNotFoundException or returning false when absent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DraneTia.CytaDor.Controls.Utility
{
	public class TagSet
	{
		private List<Tag> _tags;
		private static TagSet _empty = new TagSet();

		#region Ctor

		private TagSet()
		{
			_tags = new List<Tag>();
		}

		public static TagSet Extract(string tags)
		{
			if (String.IsNullOrEmpty(tags))
			{
				// Null or empty input returns the single shared empty set rather than a new one.
				return TagSet.Empty;
			}

			TagSet result = new TagSet();
			result.ExtractTags(tags);

			return result;
		}

		#endregion

		public static TagSet Empty
		{
			get { return _empty; }
		}

		public int TagCount
		{
			get { return _tags.Count; }
		}

		public bool Exists(string tag)
		{
			if (String.IsNullOrEmpty(tag))
			{
				throw new ArgumentException("tag cannot be null or empty");
			}
			return _tags.Exists(t => t.Name == tag);
		}

		public Tag GetTag(string name)
		{
			// When names repeat, the first tag with that name is returned.
			return _tags.Find(t => t.Name == name) ??
				throw new TagNotFoundException(string.Format(CultureInfo.InvariantCulture, "Could not find a tag by the name '{0}'", name)); ;
		}

		public bool TryGetTag(string name, out Tag tag)
		{
			try
			{
				tag = GetTag(name);
				return true;
			}
			catch (TagNotFoundException)
			{
			}

			tag = null;
			return false;
		}

		#region Private Methods
		private void ExtractTags(string format)
		{
			int lastPosition = 0;
			int tagStart = format.IndexOf('<', lastPosition);
			int tagEnd = format.IndexOf('>', lastPosition);

			// Scanning stops once either bracket is missing or the next '>' comes before the next
			// '<'; "<b><size=3>" yields b and size=3, while "<>" makes Tag throw on its empty
			// text.
			while (tagStart != -1 && tagEnd > tagStart)
			{
				Tag tag = new Tag(format.Substring(tagStart + 1, tagEnd - tagStart - 1));
				_tags.Add(tag);

				// Update the iterator.
				lastPosition = tagEnd + 1;
				tagStart = format.IndexOf('<', lastPosition);
				tagEnd = format.IndexOf('>', lastPosition);
			}
		}

		#endregion
	}
}
