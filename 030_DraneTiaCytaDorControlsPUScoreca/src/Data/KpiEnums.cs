/*
 * Enums for KPI direction, trend, chart type and display type.
 */
using System;


namespace DraneTia.CytaDor.Controls.PUScorecard.Data {
    public enum KpiDirection{
        HigherIsBetter,
        LowerIsBetter,
    }

    /// <summary>
    /// The trend values are flags that can be combined; None means no bits are set.
    /// </summary>
    [Flags]
    public enum KpiTrend{
        None = 0,
        HasTrend = 1,
        Positive = 2,
        Rising = 4,
    }

    public enum ChartType {
        Line,
        Bar,
    }

    public enum DisplayType {
        Inline,
        Block,
    }

}
