/*
 * Pairs a root KPI with a window mode to describe what a panel shows.
 */
using System;
using DraneTia.CytaDor.Controls.PUScorecard.Data;


namespace DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration
{
    public class PanelView
    {
        public KpiDefinition RootKpi { get; set; }
        public WindowMode Mode { get; set; }

        public PanelView(KpiDefinition kpi, WindowMode mode)
        {
            // Only the constructor rejects null; the public RootKpi setter can still assign null
            // later.
            if (kpi == null)
            {
                throw new ArgumentNullException("kpi");
            }

            RootKpi = kpi;
            Mode = mode;
        }
    }
}
