/*
 * A value interval with a color for its start and a color for its end.
 */
using System.Drawing;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    internal sealed class ValueRange
    {
        public double StartValue { get; set; }
        public Color StartColor { get; set; }
        public double EndValue { get; set; }
        public Color EndColor { get; set; }
    }
}
