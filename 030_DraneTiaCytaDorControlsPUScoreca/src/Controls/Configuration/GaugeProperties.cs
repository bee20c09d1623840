/*
 * Holds the look and value settings for a gauge, with defaults set in the constructor. Every
 * property has a public setter, so a caller can change any default after construction. Colors,
 * angles, tick counts, the label font and three value ranges are preset. TickMarkLabels,
 * NeedlePosition and Trend keep their type defaults (null, 0 and None) until they are assigned.
 */
using System.Drawing;
using DraneTia.CytaDor.Controls.PUScorecard.Controls;
using DraneTia.CytaDor.Controls.PUScorecard.Data;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration
{
    internal sealed class GaugeProperties
    {
        /// <summary>
        /// Static, so every instance starts with this same Font object until TickMarkLabelFont is
        /// replaced.
        /// </summary>
        private static readonly Font _defaultTickMarkLabelFont = new Font("Arial", 8f);

        public GaugeProperties()
        {
            BorderWidth = 3;
            BackgroundColor = Color.FromArgb(184, 219, 237);
            BackgroundHighlight = Color.FromArgb(237, 245, 249);
            BorderColor = Color.FromArgb(0, 98, 157);
            ScaleColor = Color.FromArgb(50, 50, 50);
            // The first argument is alpha, so the needle color is partly transparent (192 of 255).
            NeedleColor = Color.FromArgb(192, 25, 25, 25);
            TrendPositiveColor = Color.FromArgb(61, 183, 0);
            TrendNegativeColor = Color.FromArgb(185, 0, 0);
            // With an end angle of 140, the scale spans 280 degrees in total.
            ScaleStartAngle = -140;
            ScaleEndAngle = 140;
            MajorTickMarkCount = 5;
            MinorTickMarkCount = 3;
            TickMarkLabelFont = _defaultTickMarkLabelFont;
            // Three bands split the interval 0 to 1 at 0.34 and 0.67. Each band's end value equals
            // the next band's start, so together they cover the interval with no gap.
            Ranges = new[] { 
                new ValueRange {
                    StartValue = 0,
                    StartColor = Color.FromArgb(255, 0, 0),
                    EndValue = 0.34,
                    EndColor = Color.FromArgb(255, 165, 0)
                },
                new ValueRange {
                    StartValue = 0.34,
                    StartColor = Color.FromArgb(0, 168, 0),
                    EndValue = 0.67,
                    EndColor = Color.FromArgb(0, 204, 0)
                },
                new ValueRange {
                    StartValue = 0.67,
                    StartColor = Color.FromArgb(0, 204, 0),
                    EndValue = 1,
                    EndColor = Color.FromArgb(0, 100, 201)
                }
            };
        }

        public Color BorderColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BackgroundHighlight { get; set; }
        public Color ScaleColor { get; set; }
        public Color NeedleColor { get; set; }
        public int BorderWidth { get; set; }
        public int ScaleStartAngle { get; set; }
        public int ScaleEndAngle { get; set; }
        public int MajorTickMarkCount { get; set; }
        public int MinorTickMarkCount { get; set; }
        public string[] TickMarkLabels { get; set; }
        public Font TickMarkLabelFont { get; set; }
        public double NeedlePosition { get; set; }
        public ValueRange[] Ranges { get; set; }
        public KpiTrend Trend { get; set; }
        public Color TrendPositiveColor { get; set; }
        public Color TrendNegativeColor { get; set; }

    }
}
