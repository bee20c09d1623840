using System;

namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Specification of the contents of a Perspective record.
	/// </summary>
	public class PerspectiveDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PerspectiveDefinition"/> class.
		/// </summary>
		/// <param name="perspectiveId">Id of the perspective.</param>
		public PerspectiveDefinition(string perspectiveId)
		{
			if (perspectiveId == null)
				throw new ArgumentNullException("perspectiveId");

			_id = perspectiveId;
		}

		/// <summary>
		/// Gets or sets the perspective id.
		/// </summary>
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets the perspective description.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the perspective filter.
		/// </summary>
		public string PerspectiveFilter { get; set; }

		/// <summary>
		/// Gets or sets the perspective object.
		/// </summary>
		public string PerspectiveObject { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			if (!string.IsNullOrEmpty(Description))
				return Description;

			return Id;
		}
		
		#region Private Fields

		private string _id;
		#endregion
	}

}
