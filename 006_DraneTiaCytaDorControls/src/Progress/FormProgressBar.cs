using System;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Progress
{
	public partial class FormProgressBar : Form
	{
		public FormProgressBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the current state value of the progress bar
		/// </summary>
		public int ProgressValue
		{
			get
			{
				return progressBar1.Value;
			}
			set
			{
				progressBar1.Value = value;
			}
		}

		/// <summary>
		///  Gets or sets the width of the progress bar
		/// </summary> 
		public int ProgressWidth
		{
			get
			{
				return base.Width;
			}
			set
			{
				// The bar is kept 6 pixels narrower than the form: a width of 136 gives a 130 bar.
				progressBar1.Width = value - 6;
				base.Width = value;
			}
		}

	}
}
