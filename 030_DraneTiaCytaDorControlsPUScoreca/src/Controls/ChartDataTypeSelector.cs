/*
 * Offers a radio-button choice between Kpi and Actual values. DataType reads and writes the
 * buttons. DataTypeChanged fires once per switch made by the user, and once per assignment after
 * the control is created.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
	internal sealed partial class ChartDataTypeSelector
		: UserControl
	{
		public ChartDataTypeSelector()
		{
			InitializeComponent();

			// Runs before the handlers are attached and before Created is true, so no event fires
			// at construction.
			DataType = ChartDataType.Kpi;

			KpiButton.CheckedChanged += new EventHandler(CheckedChanged);
			ActualButton.CheckedChanged += new EventHandler(CheckedChanged);
		}

		#region Public Properties

		public ChartDataType DataType
		{
			get
			{
				if (ActualButton.Checked)
					return ChartDataType.Actual;

				return ChartDataType.Kpi;
			}
			// Unchecking and checking raise CheckedChanged; _dataTypeChanging silences those
			// handlers so the setter raises the event itself. It does so even when the value is
			// unchanged.
			set
			{
				_dataTypeChanging = true;
				try
				{
					UncheckAllOptions();

					switch (value)
					{
						case ChartDataType.Kpi:
							KpiButton.Checked = true;
							break;
						case ChartDataType.Actual:
							ActualButton.Checked = true;
							break;
						// Any unrecognised value falls back to Kpi.
						default:
							KpiButton.Checked = true;
							break;
					}
				}
				finally
				{
					_dataTypeChanging = false;
				}

				if (Created)
					OnDataTypeChanged(EventArgs.Empty);
			}
		}
		#endregion
		#region Public Events

		public event EventHandler DataTypeChanged;

		private void OnDataTypeChanged(EventArgs e)
		{
			var handler = DataTypeChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion Public Events
		#region Construction

		private void UncheckAllOptions()
		{
			//Maak alle chart opties onChecked
			foreach (var option in Controls.OfType<RadioButton>())
			{
				option.Checked = false;
			}
		}

		#endregion
		/// <summary>
		/// A user switch fires CheckedChanged on both buttons. Only the newly checked one passes
		/// the test, so a single event results.
		/// </summary>
		private void CheckedChanged(object sender, EventArgs e)
		{
			if (_dataTypeChanging)
				return;

			if (!(sender as RadioButton).Checked)
				return;

			OnDataTypeChanged(EventArgs.Empty);
		}

		#region Private Fields
		private bool _dataTypeChanging;
		#endregion
	}
}
