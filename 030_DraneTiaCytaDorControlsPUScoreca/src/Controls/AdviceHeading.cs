/*
 * Defines the label used for advice headings: bold 10-point Arial, sized to its text, with small
 * padding.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
	internal sealed class AdviceHeading
		: Label
	{
		#region Construction
		public AdviceHeading()
		{
			Font = new Font("Arial", 10, FontStyle.Bold);
			AutoSize = true;
			Padding = new Padding(5, 2, 5, 2);
		}
		#endregion Construction
	}
}
