/*
 * Turns an actual value, an optimal value with a margin, a KPI direction and a trend sign into
 * settings for GaugeRenderer, and rebuilds them on every paint. GetGaugeProperties derives the
 * gauge range first. It then converts the actual value into a needle fraction from 0 to 1 and
 * splits that span into three bands. After that it sets the highlight colours, tick labels and
 * trend flags. Mouse enter and leave only flip _highlight and invalidate, so the next paint
 * recolours the border and needle. Drawing goes to an offscreen bitmap, which is then copied to
 * the screen in one call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    using Data;
    
    public class Gauge : System.Windows.Forms.Control
    {
        #region Fields

        /// <summary>
        /// Set by the mouse handlers and read only in GetGaugeProperties, where it replaces the
        /// border and needle colours with the colour of the band under the needle.
        /// </summary>
        private bool _highlight;
        private IContainer components;

        #endregion

        #region Properties

        public double ActualValue { get; set; }
        
        public double OptimalValue { get; set; }

        /// <summary>
        /// Only the magnitude matters, because GetGaugeRange takes Math.Abs of it.
        /// </summary>
        public double OptimalMargin { get; set; }

        /// <summary>
        /// Only the sign is used by GetKpiTrend: zero means no trend, a positive value means rising
        /// and a negative value means falling.
        /// </summary>
        public int TrendDirection { get; set; }

        public KpiDirection Direction { get; set; }

        #endregion

        public Gauge()
        {
            InitializeComponent();
        }


        #region INITIALIZATION

        /// <summary>
        /// The handlers invalidate the control so OnPaint runs again with the new _highlight value.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            // Avoid flickering.
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.UserPaint, true);

            MouseEnter += (o, ev) =>
            {
                _highlight = true;
                Invalidate();
            };

            MouseLeave += (o, ev) =>
            {
                _highlight = false;
                this.Invalidate();
            };
        }

        #endregion
        
        #region PAINT

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            var gaugeProperties = GetGaugeProperties();

            using (var b = new Bitmap(this.Size.Width, this.Size.Width))
            {
                // The rectangle is one pixel short in each dimension, so the right and bottom
                // edges of the drawing still land inside the bitmap.
                var location = new System.Drawing.Rectangle(0, 0, this.Size.Width - 1, this.Size.Height - 1);

                using (var gfx = Graphics.FromImage(b))
                    GaugeRenderer.Render(gfx, location, gaugeProperties);

                e.Graphics.DrawImage(b, 0, 0);
            }
        }

        private Configuration.GaugeProperties GetGaugeProperties()
        {
            var properties = new Configuration.GaugeProperties();

            properties.BorderWidth = 3;

            SetGaugeColors(properties);

            var gaugeRange = GetGaugeRange();
            // The range and its bands have to be known before the highlight colour can be chosen,
            // because that colour comes from the range band that holds the needle.
            properties.NeedlePosition = GetNeedlePosition(gaugeRange.Minimum, gaugeRange.Maximum, ActualValue);
            // The band assignment indexes Ranges[0] to Ranges[2], so GaugeProperties must already
            // hold at least three range entries.
            SetValueRange(properties, gaugeRange.Minimum, gaugeRange.OptimalMin, gaugeRange.OptimalMax, gaugeRange.Maximum);
            
            if (_highlight)
            {
                // The query is lazy, so each First call below runs it again. First throws if no
                // band contains the needle position; the widening loops in GetGaugeRange keep
                // ActualValue inside the gauge, which keeps the fraction within 0 to 1.
                var colors = properties.Ranges
                    .Where(r => r.StartValue <= properties.NeedlePosition && r.EndValue >= properties.NeedlePosition)
                    .Select(r => r.StartColor);
                properties.BorderColor = colors.First();
                properties.NeedleColor = colors.First();
            }

            SetTickMarks(properties, gaugeRange.Minimum, gaugeRange.Maximum);

            properties.Trend = GetKpiTrend(TrendDirection, gaugeRange);

            return properties;
        }

        private static void SetGaugeColors(Configuration.GaugeProperties properties)
        {
            properties.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            properties.BackgroundColor = System.Drawing.SystemColors.Control;
            properties.BackgroundHighlight = System.Drawing.SystemColors.ControlLightLight;
            properties.ScaleColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// With Direction HigherIsBetter, the good side is higher values; otherwise sign is -1, which swaps
        /// OptimalMin and OptimalMax and makes Minimum the larger end. Example: optimal 100, margin
        /// 10, HigherIsBetter gives optimal 90..110 and gauge 70..130.
        /// </summary>
        private GaugeRange GetGaugeRange()
        {
            var result = new GaugeRange();

            double optimalMargin = Math.Abs(this.OptimalMargin);
            double sign = (this.Direction == KpiDirection.HigherIsBetter ? 1 : -1);

            result.OptimalMin = this.OptimalValue - optimalMargin * sign;
            result.OptimalMax = this.OptimalValue + optimalMargin * sign;

            // With a zero margin the gauge still gets a span. For example, optimal 5 with margin 0
            // gives optimal 5..5 and a gauge of 4..6.
            double gaugeRange = 2 * optimalMargin;
            if (gaugeRange == 0)
                gaugeRange = 1;
            gaugeRange *= sign;

            result.Minimum = result.OptimalMin - gaugeRange;
            result.Maximum = result.OptimalMax + gaugeRange;

            // An end that lies closer to zero than the margin snaps to zero. Example: optimal 25,
            // margin 10, HigherIsBetter gives a minimum of -5, and since |-5| < 10 the gauge
            // starts at 0.
            if (Math.Abs(result.Minimum) < optimalMargin)
                result.Minimum = 0;
            if (Math.Abs(result.Maximum) < optimalMargin)
                result.Maximum = 0;

            // The minimum moves outward in whole steps of gaugeRange until ActualValue fits.
            // Example: 70..130 with actual 40 goes 70 → 50 → 30. For other directions both the
            // sign and the comparison flip, so the end grows upward instead.
            while (this.Direction == KpiDirection.HigherIsBetter ? this.ActualValue < result.Minimum : this.ActualValue > result.Minimum)
                result.Minimum -= gaugeRange;

            // This is the same widening for the maximum end. For example, actual 175 on 70..130
            // moves the maximum to 150, then 170, then 190.
            while (this.Direction == KpiDirection.HigherIsBetter ? this.ActualValue > result.Maximum : this.ActualValue < result.Maximum)
                result.Maximum += gaugeRange;
            
            return result;
        }

        /// <summary>
        /// Returns the needle as a fraction of the span from min to max. Example: actual 115 on
        /// 70..130 gives 45/60 = 0.75. With reversed ends both differences are negative, so the
        /// fraction stays positive. If the division yields NaN, min is returned instead.
        /// </summary>
        private static double GetNeedlePosition(double min, double max, double actualValue)
        {
            double needlePosition = (actualValue - min) / (max - min);
            if (Double.IsNaN(needlePosition))
                needlePosition = min;

            return needlePosition;
        }

        /// <summary>
        /// Makes MajorTickMarkCount evenly spaced labels from min to max, formatted by the larger
        /// magnitude of the two ends. With 5 marks on 70..130, delta is 15, giving 70, 85, 100, 115
        /// and 130.
        /// </summary>
        private static void SetTickMarks(Configuration.GaugeProperties properties, double min, double max)
        {
            var result = new List<string>();
            var format = ValueFormatter.DetermineAxisFormat(Math.Max(Math.Abs(min), Math.Abs(max)));
            var delta = (max - min) / (properties.MajorTickMarkCount - 1);

            for (int i = 0; i < properties.MajorTickMarkCount; i++)
            {
                string tick = ValueFormatter.Format(min + i * delta, format);
                result.Add(tick);
            }

            properties.TickMarkLabels = result.ToArray();
        }
        
        /// <summary>
        /// Writes the three bands as fractions of the gauge span: below optimal, optimal, and above
        /// optimal. Example: 70..130 with optimal 90..110 gives 0..0.333, 0.333..0.667 and
        /// 0.667..1.
        /// </summary>
        private static void SetValueRange(Configuration.GaugeProperties properties, double min, double optMin, double optMax, double max)
        {
            double gaugeRange = max - min;
            if (gaugeRange == 0)
                gaugeRange = 1;

            double optStartPosition = (optMin - min) / gaugeRange;
            double optEndPosition = (optMax - min) / gaugeRange;
            
            properties.Ranges[0].StartValue = 0;
            properties.Ranges[0].EndValue = optStartPosition;
            properties.Ranges[1].StartValue = optStartPosition;
            properties.Ranges[1].EndValue = optEndPosition;
            properties.Ranges[2].StartValue = optEndPosition;
            properties.Ranges[2].EndValue = 1;
        }

        /// <summary>
        /// Builds KpiTrend flags. The KPI direction is read back from the range order, because
        /// Maximum ≥ Minimum only when GetGaugeRange used sign +1. Positive is added when the trend
        /// moves toward the good side. Example: trendDirection -2 with reversed ends gives HasTrend
        /// | Positive.
        /// </summary>
        private static KpiTrend GetKpiTrend(int trendDirection, GaugeRange range)
        {
            if (trendDirection == 0)
                return KpiTrend.None;

            // Has trend.
            KpiTrend trend = KpiTrend.HasTrend;

            // Trend direction is rising.
            bool trendIsRising = trendDirection > 0;
            if (trendDirection > 0)
                trend |= KpiTrend.Rising;

            // Value is below or above optimal as KPI direction.
            var positiveTrend = range.Maximum >= range.Minimum;

            // When trend direction is positive as KPI direction, add flag.
            if (trendIsRising == positiveTrend)
                trend |= KpiTrend.Positive;

            return trend;
        }


        /// <summary>
        /// Clean up before disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region GAUGE RANGE (T)

        /// <summary>
        /// Holds plain range values. When Direction is not HigherIsBetter, Minimum is greater than
        /// Maximum and OptimalMin is greater than OptimalMax.
        /// </summary>
        internal sealed class GaugeRange
        {
            public double Minimum;
            public double Maximum;
            public double OptimalMin;
            public double OptimalMax;
        }

        #endregion

        #endregion
    }
}
