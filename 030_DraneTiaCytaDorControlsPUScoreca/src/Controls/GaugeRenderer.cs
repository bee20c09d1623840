/*
 * Draws a round gauge onto a Graphics from a GaugeProperties instance. The static Render checks
 * its arguments and draws only a filled disc when the area is 50 pixels or less on either side.
 * Otherwise it builds a one-shot renderer, whose constructor derives the centre, radii, scale and
 * angles. The renderer then draws the background, range arcs, scale, needle and optional trend in
 * that order, under high-quality smoothing. Values from 0 to 1 map linearly onto the sweep, and
 * radii are fractions of the ellipse radii, so the drawing stretches with the rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    internal sealed class GaugeRenderer
    {
        #region Fields

        Graphics _graphics;
        Configuration.GaugeProperties _properties;

        PointF _center;
        /// <summary>
        /// Half the rectangle size minus the border width, kept separately for each axis so that
        /// non-square areas give an ellipse.
        /// </summary>
        SizeF _radius;
        /// <summary>
        /// A size factor for pens, arcs and the trend icon. For a 200×200 area with border 3, each
        /// radius is 97, so the scale is 0.97 + 0.485 = 1.455.
        /// </summary>
        float _scale;

        // Angle in radians.
        double _startAngle;
        double _endAngle;
        /// <summary>
        /// Computed before the quarter-turn shift in the constructor, so it stays the true
        /// difference between the configured angles.
        /// </summary>
        double _sweepAngle;

        const double _halfPi = Math.PI / 2;
        const int MIN_GAUGE_SIZE = 50;

        #endregion
              
        #region CONSTRUCTION

        GaugeRenderer(Graphics graphics, Rectangle location, Configuration.GaugeProperties properties)
        {
            _graphics = graphics;
            _properties = properties;

            _center = new PointF(location.X + location.Width / 2.0f, location.Y + location.Height / 2.0f);
            _radius = new SizeF(location.Width / 2.0f - properties.BorderWidth, location.Height / 2.0f - properties.BorderWidth);
            _scale = _radius.Height / 100 + _radius.Width / 100 / 2;

            _startAngle = DegreeToRadian(_properties.ScaleStartAngle);
            _endAngle = DegreeToRadian(_properties.ScaleEndAngle);
            // Both angles are shifted by the same multiple of 2π, so their difference, and
            // therefore the sweep, is unchanged.
            EnsurePositiveAngles(ref _startAngle, ref _endAngle);
            _sweepAngle = _endAngle - _startAngle;

            // Adjust start and end angle with half PI as we want to use default top position as zero.
            _startAngle -= _halfPi;
            _endAngle -= _halfPi;
        }

        #endregion
        
        #region RENDER

        /// <summary>
        /// Used as the fallback for areas too small to draw a readable gauge.
        /// </summary>
        private static void DrawDefault(Graphics graphics, Rectangle location, Color fillColor)
        {
            using (var b = new SolidBrush(fillColor))
                graphics.FillEllipse(b, location);
        }

        public static void Render(Graphics graphics, Rectangle location, Configuration.GaugeProperties properties)
        {
            if (graphics == null)
                throw new ArgumentNullException(nameof(graphics));

            if (properties == null)
                throw new ArgumentNullException(nameof(properties));

            if ((location.Width <= MIN_GAUGE_SIZE) || (location.Height <= MIN_GAUGE_SIZE))
            {
                DrawDefault(graphics, location, properties.BorderColor);
                return;
            }

            var renderer = new GaugeRenderer(graphics, location, properties);
            renderer.Render();
        }
        
        private void Render()
        {
            // The previous smoothing mode is restored in the finally block, so the caller's
            // Graphics is left as it was even if a draw call throws.
            var originalSmoothingMode = _graphics.SmoothingMode;
            _graphics.SmoothingMode = SmoothingMode.HighQuality;
            try
            {
                Renderbackground();
                RenderRanges();
                RenderScale();
                RenderNeedle();

                // Draw trend by adding bit flag.
                if ((_properties.Trend & Data.KpiTrend.HasTrend) > 0)
                {
                    RenderTrend();
                }
            }
            finally
            {
                this._graphics.SmoothingMode = originalSmoothingMode;
            }
        }

        private void Renderbackground()
        {
            // The ellipse is enlarged by half the border width. The border pen straddles the path,
            // so its outer edge then reaches the original location rectangle.
            RectangleF boundingBox = this.GetBounds(1.0f, this._properties.BorderWidth / 2f);

            using (var path = new GraphicsPath())
            {
                path.AddEllipse(boundingBox);

                using (var b = new SolidBrush(_properties.BackgroundColor))
                    _graphics.FillPath(b, path);

                // With y growing downward, angle -π/2 points up and a negative factor flips it
                // down. The gradient therefore runs from transparent, 0.2 radius above centre, to
                // BackgroundHighlight at the bottom edge.
                using (var b = new LinearGradientBrush(GetPoint(-_halfPi, 0.2F)
                    , GetPoint(-_halfPi, -1F), Color.FromArgb(0, _properties.BackgroundColor)
                    , _properties.BackgroundHighlight))
                using (var p = new GraphicsPath())
                using (var r = new Region(path))
                {
                    // The gloss is clipped to where the gauge ellipse overlaps an ellipse spanning
                    // from 0.2 radius above centre to the bottom edge.
                    p.AddEllipse(GetRectangle(-1, -0.2F, 2, 1.2F));
                    r.Intersect(p);
                    _graphics.FillRegion(b, r);
                }

                // The border is drawn last so it covers the edges of both fills.
                using (var p = new Pen(_properties.BorderColor, _properties.BorderWidth))
                    _graphics.DrawPath(p, path);
            }
        }

        /// <summary>
        /// Each band becomes a gradient arc 4×scale pixels wide, lying 4×scale inside the radius.
        /// Its fractions are converted to angles, and then to degrees for DrawArc.
        /// </summary>
        private void RenderRanges()
        {
            if ((this._properties.Ranges == null) || (this._properties.Ranges.Length == 0))
                return;

            foreach (ValueRange range in this._properties.Ranges)
            {
                double start = ValueToAngle(range.StartValue);
                // Extending each end by 0.001 of the sweep makes neighbouring arcs overlap
                // slightly rather than leave a seam.
                double end = ValueToAngle(range.EndValue + 0.001);

                using (var b = new LinearGradientBrush(GetPoint(start, 1.0F), GetPoint(end, 1.0F), range.StartColor, range.EndColor))
                using (var p = new Pen(b, 4f * this._scale))
                {
                    _graphics.DrawArc(p, GetBounds(1.0F, -4.0f * this._scale), RadianToDegree(start), RadianToDegree(end - start));
                }
            }
        }

        private void RenderScale()
        {
            // Example: 5 major and 4 minor marks give 4×5+1 = 21 marks. The step is then a
            // twentieth of the sweep, and every fifth mark, from the first one, is major.
            var totMarks = (this._properties.MajorTickMarkCount - 1) * (this._properties.MinorTickMarkCount + 1) + 1;

            var step = (this._endAngle - this._startAngle) / (totMarks - 1);

            using (var p = new Pen(this._properties.ScaleColor, 2 * this._scale))
            using (var p2 = new Pen(this._properties.ScaleColor, 4 * this._scale))
            using (var b = new SolidBrush(this._properties.ScaleColor))
            using (var format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip))
            {
                format.Alignment = StringAlignment.Center;

                for (int i = 0; i < totMarks; i++)
                {
                    bool majorTick = (i % (this._properties.MinorTickMarkCount + 1) == 0);

                    var angle = this._startAngle + ((float)i * step);
                    // Major ticks start at 0.85 radius and minor ticks at 0.9; both end at 0.95.
                    var interval = this.GetPoint(angle, (majorTick ? 0.85f : 0.9f));
                    var end = this.GetPoint(angle, 0.95f);
                    _graphics.DrawLine((majorTick ? p2 : p), interval, end);

                    if (majorTick)
                    {
                        // The label index counts major ticks only, so with 4 minor marks tick 10
                        // reads label 2.
                        int tickMarkIndex = i / (this._properties.MinorTickMarkCount + 1);
                        string tickMark = GetTickMarkText(tickMarkIndex);

                        if (!String.IsNullOrEmpty(tickMark))
                        {
                            var size = _graphics.MeasureString(tickMark, _properties.TickMarkLabelFont);
                            // The label box is centred just inside 0.82 radius, so the text stays
                            // clear of the tick lines.
                            var clip = GetTextClip(angle, 0.82F, size);
                            _graphics.DrawString(tickMark, _properties.TickMarkLabelFont, b, clip, format);
                        }
                    }
                }
            }
        }

        private void RenderNeedle()
        {
            // NeedlePosition is a fraction of the sweep, as set by Gauge.
            var angle = ValueToAngle(_properties.NeedlePosition);

            using (var b = new SolidBrush(this._properties.NeedleColor))
            using (var p = new GraphicsPath())
            {
                // A kite shape: the tip at 0.91 radius, two side points a quarter turn either way
                // and a tail straight behind, each at 0.05 radius.
                _graphics.FillPolygon(b, new PointF[] {
                    GetPoint(angle, 0.91F),
                    GetPoint(angle - _halfPi, 0.05F),
                    GetPoint(angle + Math.PI, 0.05F),
                    GetPoint(angle + _halfPi, 0.05F)
                });
            }
        }

        private void RenderTrend()
        {
            // Default trend as defined in paint (sorry, I don't know the classes for
            // converting strings like "M 0.5,0.1 L 1.0,0.6 L 0.9,0.6 0.58,0.4 0.58,0.9..."
            // to advoid manual plot).
            PointF[] defaultTrend = new[]
            {
                new PointF(0.5F, 0.1F),
                new PointF(1.0F, 0.6F),
                new PointF(0.9F, 0.6F),
                new PointF(0.58F, 0.4F),
                new PointF(0.58F, 0.9F),
                new PointF(0.42F, 0.9F),
                new PointF(0.42F, 0.4F),
                new PointF(0.1F, 0.6F),
                new PointF(0.0F, 0.6F)
            };

            // Angle π/2 points straight down, because y grows downward, so the icon sits below the
            // centre at 0.65 radius.
            var anchorPoint = this.GetPoint(_halfPi, 0.65f);

            // Create bounds for trend area.
            RectangleF bounds;
            float trendSize = _scale * 18F;
            float trendSizeHalf = trendSize / 2;
            Color trendColor;
            if ((this._properties.Trend & Data.KpiTrend.Positive) > 0)
            {
                bounds = new RectangleF(anchorPoint.X - trendSizeHalf, anchorPoint.Y, trendSize, trendSize);
                trendColor = this._properties.TrendPositiveColor;
            }
            else
            {
                // The negative height mirrors the unit-square polygon vertically, so the arrow
                // that points up in the positive case points down here.
                bounds = new RectangleF(anchorPoint.X - trendSizeHalf, anchorPoint.Y + trendSize, trendSize, -trendSize);
                trendColor = this._properties.TrendNegativeColor;
            }

            using (var b = new SolidBrush(trendColor))
                _graphics.FillPolygon(b, MapPolygon(bounds, defaultTrend));
        }

        /// <summary>
        /// Returns null when there are no labels or the index lies past the end, and RenderScale
        /// then draws no text for that tick.
        /// </summary>
        private string GetTickMarkText(int index)
        {
            if (this._properties.TickMarkLabels == null)
                return null;

            if ((this._properties.TickMarkLabels.Length - 1) < index)
                return null;

            return this._properties.TickMarkLabels[index];
        }

        #endregion

        #region POINT CALCULATIONS
        /// <summary>
        /// radius is a fraction of the ellipse radii, and absoluteOffset adds pixels to both.
        /// Example: radii 97, radius 1 and offset 1.5 give a box 197 pixels wide around the centre.
        /// </summary>
        private RectangleF GetBounds(float radius, float absoluteOffset)
        {
            return new RectangleF(_center.X - radius * _radius.Width - absoluteOffset,
                _center.Y - radius * _radius.Height - absoluteOffset,
                2 * (radius * _radius.Width + absoluteOffset),
                2 * (radius * _radius.Height + absoluteOffset));
        }

        /// <summary>
        /// All arguments are in units of the radii, measured from the centre, so (-1, -1, 2, 2)
        /// would be the full ellipse box.
        /// </summary>
        private RectangleF GetRectangle(float x, float y, float width, float height)
        {
            return new RectangleF(_center.X + x * _radius.Width, _center.Y + y * _radius.Height, width * _radius.Width, height * _radius.Height);
        }

        private PointF GetPoint(double angle, float positionFromCenter)
        {
            return this.GetPoint(angle, positionFromCenter * _radius.Width, positionFromCenter * _radius.Height);
        }

        /// <summary>
        /// Because y grows downward, increasing angles move clockwise on screen.
        /// </summary>
        private PointF GetPoint(double angle, float radiusX, float radiusY)
        {
            return new PointF((float)(_center.X + Math.Cos(angle) * radiusX), (float)(_center.Y + Math.Sin(angle) * radiusY));
        }

        /// <summary>
        /// The radius is reduced by half the text size on each axis, so the whole text box ends at
        /// outerRadius rather than being centred on it.
        /// </summary>
        private RectangleF GetTextClip(double angle, float outerRadius, SizeF textSize)
        {
            float adjustedRadiusX = this._radius.Width * outerRadius - textSize.Width / 2;
            float adjustedRadiusY = this._radius.Height * outerRadius - textSize.Height / 2;

            PointF location = this.GetPoint(angle, adjustedRadiusX, adjustedRadiusY);

            return new RectangleF(location.X - textSize.Width / 2, location.Y - textSize.Height / 2, textSize.Width, textSize.Height);
        }

        // Map points in a polygon from (0,0) - (1,1) to another rectangle.
        private static PointF[] MapPolygon(RectangleF area, PointF[] polygon)
        {
            PointF[] result = new PointF[polygon.Length];
            for (int i = 0; i < polygon.Length; ++i)
                result[i] = MapPoint(area, polygon[i]);

            return result;
        }

        private static PointF MapPoint(RectangleF area, PointF point)
        {
            return new PointF(area.X + point.X * area.Width, area.Y + point.Y * area.Height);
        }

        #endregion
        #region HELPERS

        /// <summary>
        /// 0 maps to the start angle, 1 to the end angle and 0.5 to the middle; values outside 0 to
        /// 1 fall beyond the ends.
        /// </summary>
        private double ValueToAngle(double value)
        {
            return this._startAngle + value * this._sweepAngle;
        }

        private static double DegreeToRadian(int degree)
        {
            return degree * Math.PI / 180.0;
        }

        private static float RadianToDegree(double angle)
        {
            return (float)(180.0 * angle / Math.PI);
        }

        private static void EnsurePositiveAngles(ref double start, ref double end)
        {
            // We can have end angle located before start.
            // But we always aim for a positive sweep angle (ccw).
            // So always start from 0 and work our way up.
            const double twoPi = 2 * Math.PI;
            // Example: start -135° and end 135° become 225° and 495°, leaving the 270° difference
            // unchanged.
            while (start < 0)
            {
                start += twoPi;
                end += twoPi;
            }
        }

        #endregion
    }
}
