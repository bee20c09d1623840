/*
 * Keyed collection of the four title styles, Normal and Heading 1 to 3. It is filled in the
 * constructor and looked up by WordStyle value; each description keeps the space that the name
 * leaves out.
 */
using System;

namespace DraneTia.Shared.Office.MSWord
{
	public class WordTitleStyleCollection : System.Collections.ObjectModel.KeyedCollection<WordStyle, WordTitleStyleDescription>
	{
		public WordTitleStyleCollection()
		{
			Add(new WordTitleStyleDescription(WordStyle.WDStyleNormal, "Normal", "Normal"));
			Add(new WordTitleStyleDescription(WordStyle.WDStyleHeading1, "Heading 1", "Heading1"));
			Add(new WordTitleStyleDescription(WordStyle.WDStyleHeading2, "Heading 2", "Heading2"));
			Add(new WordTitleStyleDescription(WordStyle.WDStyleHeading3, "Heading 3", "Heading3"));
		}

		/// <summary>
		/// The item's Style is the key, so adding a second entry with a style already present
		/// throws.
		/// </summary>
		protected override WordStyle GetKeyForItem(WordTitleStyleDescription item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			return item.Style;
		}
	}
}
