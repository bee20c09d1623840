/*
 * Names the two kinds of data a chart can show.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    internal enum ChartDataType
    {
        Kpi,
        Actual,
    }
}
