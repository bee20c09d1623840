namespace DraneTia.Shared.Office.MSWord
{
	/// <summary>
	/// Immutable pairing of a WordStyle with a display description and a name. The name takes the
	/// form WordText.SetStyle accepts, e.g. Heading1 for WDStyleHeading1. It can only be built
	/// inside this assembly, and no value is validated.
	/// </summary>
	public class WordTitleStyleDescription
	{
		/// <summary>
		/// This field holds the style description for the entire WordTitleStyle object.
		/// </summary>
		private string _description;
		/// <summary>
		/// This field holds the style for the entire WordTitleStyle object.
		/// </summary>
		private WordStyle _style;
		/// <summary>
		/// This field holds the name for the entire WordTitleStyle object.
		/// </summary>
		private string _name;

		/// <summary>
		/// Creates a WordTitleStyleDescription object from the given parameters.
		/// </summary>
		/// <param name="style">The WordStyle of the new WordTitleStyleDescription.</param>
		/// <param name="description">The description of the new WordTitleStyleDescription.</param>
		/// <param name="name">The name of the new WordTitleStyleDescription.</param>
		internal WordTitleStyleDescription(WordStyle style, string description, string name)
		{
			_description = description;
			_style = style;
			_name = name;
		}

		/// <summary>
		/// The read-only description of this WordTitleStyleDescription object.
		/// </summary>
		public string Description
		{
			get { return _description; }
		}

		/// <summary>
		/// The read-only style of this WordTitleStyleDescription object.
		/// </summary>
		public WordStyle Style
		{
			get { return _style; }
		}

		/// <summary>
		/// The read-only name of this WordTitleStyleDescription object.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
	}
}
