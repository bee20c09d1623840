namespace DraneTia.Shared.Office.MSWord
{
	/// <summary>
	/// This interface is implemented by the Word classes that represent the .NET-wrappers around the different segment/document type objects in Microsoft Word (that is, <see cref="WordText"/>, etc.).
	/// </summary>
	public interface IWordSegmentType
	{
		/// <summary>
		/// Perform any cleanup operations needed before disposal.
		/// </summary>
		void CleanUp();
	}
}
