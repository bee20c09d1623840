/*
 * Display modes a panel can be in, used by PanelView.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration
{
    public enum WindowMode
    {
        Kpi,
        Chart,
        DetailChart,
    }
}
