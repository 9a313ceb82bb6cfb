// Stand-in for the Dundas Chart for Windows Forms control: draws a Chart plainly (background, border, titles,
// legends, chart areas with axes, grid lines, labels, columns, lines, points and pies) and remembers where each
// series was drawn for Chart.HitTest.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;

namespace Dundas.Charting.WinControl
{
    internal class ChartRenderer
    {
        private static readonly Color[] Palette =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146),
            Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221),
            Color.FromArgb(202, 107, 75), Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129),
            Color.FromArgb(241, 185, 168), Color.FromArgb(224, 131, 10), Color.FromArgb(120, 147, 190)
        };

        /// <summary>Where a series was drawn: a region (columns, markers, slices) or a line segment.</summary>
        private class Hit
        {
            public Series Series;
            public GraphicsPath Path;
            public PointF From, To;
            public float Reach;
        }

        private readonly Chart m_chart;
        private readonly List<Hit> m_hits = new List<Hit>();

        public ChartRenderer(Chart chart)
        {
            m_chart = chart;
        }

        public void Draw(Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            bool smooth = m_chart.AntiAliasing == AntiAliasing.All;
            g.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.Default;
            g.TextRenderingHint = smooth ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;

            RectangleF inner = DrawFrame(g, bounds);

            // titles: at their own position, or stacked across the top
            RectangleF rest = inner;
            foreach (Title title in m_chart.Titles)
            {
                if (title.Text.Length == 0)
                    continue;
                RectangleF rect;
                if (title.Position.Auto)
                {
                    SizeF size = g.MeasureString(title.Text, title.Font, (int)Math.Max(rest.Width, 1F));
                    rect = new RectangleF(rest.X, rest.Y, rest.Width, size.Height + 4F);
                    rest = new RectangleF(rest.X, rest.Bottom - Math.Max(rest.Height - rect.Height, 0F) , rest.Width, Math.Max(rest.Height - rect.Height, 0F));
                }
                else
                {
                    rect = title.Position.ToRectangle(inner, false);
                }
                DrawTitle(g, title, rect);
            }

            // legends: at their own position, or a column at the right
            foreach (Legend legend in m_chart.Legends)
            {
                if (!legend.Enabled)
                    continue;
                List<KeyValuePair<string, Color>> entries = LegendEntries();
                if (entries.Count == 0)
                    continue;
                RectangleF rect;
                if (legend.Position.Auto)
                {
                    float width = 0F;
                    foreach (KeyValuePair<string, Color> entry in entries)
                        width = Math.Max(width, g.MeasureString(entry.Key, legend.Font).Width);
                    width = Math.Min(width + 30F, rest.Width / 2F);
                    rect = new RectangleF(rest.Right - width, rest.Y, width, rest.Height);
                    rest = new RectangleF(rest.X, rest.Y, rest.Width - width, rest.Height);
                }
                else
                {
                    rect = legend.Position.ToRectangle(inner, true);
                }
                DrawLegend(g, legend, entries, rect);
            }

            // chart areas: at their own position, or sharing the rest one under the other
            int autoAreas = 0;
            foreach (ChartArea area in m_chart.ChartAreas)
            {
                if (area.Position.Auto)
                    autoAreas++;
            }
            int autoIndex = 0;
            foreach (ChartArea area in m_chart.ChartAreas)
            {
                RectangleF rect;
                if (area.Position.Auto)
                {
                    float h = rest.Height / autoAreas;
                    rect = new RectangleF(rest.X, rest.Y + h * autoIndex++, rest.Width, h);
                }
                else
                {
                    rect = area.Position.ToRectangle(inner, false);
                }
                if (Usable(rect))
                    DrawArea(g, area, rect);
            }
        }

        /// <summary>The series (if any) drawn at pt; the one drawn last wins.</summary>
        public Series HitTest(Point pt)
        {
            for (int i = m_hits.Count - 1; i >= 0; i--)
            {
                Hit hit = m_hits[i];
                if (hit.Path != null ? hit.Path.IsVisible(pt) : DistanceToSegment(pt, hit.From, hit.To) <= hit.Reach)
                    return hit.Series;
            }
            return null;
        }

        #region Frame, titles, legends

        private RectangleF DrawFrame(Graphics g, Rectangle bounds)
        {
            Color back = m_chart.BackColor;
            if (m_chart.BackGradientType == GradientType.TopBottom && !m_chart.BackGradientEndColor.IsEmpty)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, back, m_chart.BackGradientEndColor, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, bounds);
            }
            else if (back.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(back))
                    g.FillRectangle(brush, bounds);
            }

            RectangleF inner = bounds;
            if (m_chart.BorderSkin.SkinStyle == BorderSkinStyle.Emboss)
            {
                // a raised frame: light above and left, dark below and right
                Rectangle r = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                using (Pen light = new Pen(Color.White, 2F))
                using (Pen dark = new Pen(Color.DarkGray, 2F))
                {
                    g.DrawLine(light, r.Left + 1, r.Top + 1, r.Right - 1, r.Top + 1);
                    g.DrawLine(light, r.Left + 1, r.Top + 1, r.Left + 1, r.Bottom - 1);
                    g.DrawLine(dark, r.Left + 1, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                    g.DrawLine(dark, r.Right - 1, r.Top + 1, r.Right - 1, r.Bottom - 1);
                }
                inner.Inflate(-4F, -4F);
            }

            if (m_chart.BorderLineStyle != ChartDashStyle.NotSet && m_chart.BorderLineWidth > 0)
            {
                float w = m_chart.BorderLineWidth;
                using (Pen pen = new Pen(m_chart.BorderLineColor, w))
                    g.DrawRectangle(pen, inner.X + w / 2F, inner.Y + w / 2F, inner.Width - w, inner.Height - w);
                inner.Inflate(-w, -w);
            }
            inner.Inflate(-2F, -2F);
            return inner;
        }

        /// <summary>A rectangle worth drawing in: finite (a chart of no width gives infinite positions) and not empty.</summary>
        private static bool Usable(RectangleF rect)
        {
            return !float.IsNaN(rect.X) && !float.IsInfinity(rect.X) && !float.IsNaN(rect.Y) && !float.IsInfinity(rect.Y) &&
                   !float.IsInfinity(rect.Width) && !float.IsInfinity(rect.Height) && rect.Width >= 1F && rect.Height >= 1F;
        }

        private static void DrawTitle(Graphics g, Title title, RectangleF rect)
        {
            if (!Usable(rect))
                return;
            using (StringFormat format = FormatFor(title.Alignment))
            using (SolidBrush brush = new SolidBrush(title.Color))
            {
                g.DrawString(title.Text, title.Font, brush, rect, format);
            }
        }

        private static StringFormat FormatFor(ContentAlignment alignment)
        {
            StringFormat format = new StringFormat();
            switch (alignment)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far; break;
                default:
                    format.Alignment = StringAlignment.Center; break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far; break;
                default:
                    format.LineAlignment = StringAlignment.Center; break;
            }
            format.Trimming = StringTrimming.EllipsisWord;
            return format;
        }

        /// <summary>One entry per series shown in the legend; a pie gives one per slice.</summary>
        private List<KeyValuePair<string, Color>> LegendEntries()
        {
            List<KeyValuePair<string, Color>> entries = new List<KeyValuePair<string, Color>>();
            foreach (Series series in m_chart.Series)
            {
                if (!series.ShowInLegend)
                    continue;
                if (series.Type == SeriesChartType.Pie)
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        DataPoint point = series.Points[i];
                        if (point.Empty)
                            continue;
                        string text = point.LegendText.Length > 0 ? point.LegendText
                                    : point.AxisLabel.Length > 0 ? point.AxisLabel
                                    : point.YValue.ToString(CultureInfo.CurrentCulture);
                        entries.Add(new KeyValuePair<string, Color>(text, SliceColor(point, i)));
                    }
                }
                else
                {
                    entries.Add(new KeyValuePair<string, Color>(series.Name, SeriesColor(series)));
                }
            }
            return entries;
        }

        private static void DrawLegend(Graphics g, Legend legend, List<KeyValuePair<string, Color>> entries, RectangleF rect)
        {
            if (!Usable(rect))
                return;
            Font font = legend.Font;
            float lineHeight = font.GetHeight(g) + 3F;
            float swatch = Math.Max(font.GetHeight(g) - 4F, 6F);
            float textWidth = 0F;
            foreach (KeyValuePair<string, Color> entry in entries)
                textWidth = Math.Max(textWidth, g.MeasureString(entry.Key, font).Width);
            float columnWidth = swatch + 6F + textWidth + 10F;

            // entries one under the other, in as many columns as the height asks for
            int perColumn = Math.Max((int)((rect.Height - 4F) / lineHeight), 1);
            int columns = (entries.Count + perColumn - 1) / perColumn;
            int rows = Math.Min(perColumn, entries.Count);
            float totalWidth = columns * columnWidth;
            float x0 = legend.Alignment == StringAlignment.Center ? rect.X + (rect.Width - totalWidth) / 2F
                     : legend.Alignment == StringAlignment.Far ? rect.Right - totalWidth - 2F
                     : rect.X + 2F;
            x0 = Math.Max(x0, rect.X);
            float y0 = rect.Y + Math.Max((rect.Height - rows * lineHeight) / 2F, 0F);

            GraphicsState state = g.Save();
            g.SetClip(rect);
            using (SolidBrush text = new SolidBrush(Color.Black))
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    float x = x0 + (i / perColumn) * columnWidth;
                    float y = y0 + (i % perColumn) * lineHeight;
                    RectangleF box = new RectangleF(x, y + (lineHeight - swatch) / 2F, swatch, swatch);
                    using (SolidBrush brush = new SolidBrush(entries[i].Value))
                        g.FillRectangle(brush, box);
                    g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(entries[i].Key, font, text, x + swatch + 6F, y + 1F);
                }
            }
            g.Restore(state);
        }

        #endregion

        #region Chart areas

        /// <summary>The range, step and formatting of one axis for one drawing.</summary>
        private class Scale
        {
            public Axis Axis;
            public double Min, Max, Interval;
            public bool Dates;
            public string DefaultDateFormat;
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF rect)
        {
            if (!area.BackColor.IsEmpty && area.BackColor.A > 0)
            {
                Color end = area.BackGradientEndColor.IsEmpty ? area.BackColor : area.BackGradientEndColor;
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, area.BackColor, end, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, rect);
            }

            List<Series> seriesList = new List<Series>();
            foreach (Series series in m_chart.Series)
            {
                if (series.ChartArea == area.Name || (series.ChartArea.Length == 0 && m_chart.ChartAreas.IndexOf(area) == 0))
                    seriesList.Add(series);
            }

            foreach (Series series in seriesList)
            {
                if (series.Type == SeriesChartType.Pie)
                {
                    DrawPie(g, series, rect);
                    return;
                }
            }

            bool indexed = IsIndexed(seriesList);
            Scale x = XScale(area.AxisX, seriesList, indexed);
            Scale y = YScale(area.AxisY, seriesList, indexed);

            RectangleF plot = area.InnerPlotPosition.Auto ? AutoPlot(g, rect, x, y, seriesList, indexed)
                                                          : area.InnerPlotPosition.ToRectangle(rect, false);
            if (!Usable(plot))
                return;

            DrawGrid(g, x, plot, true);
            DrawGrid(g, y, plot, false);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            DrawColumns(g, seriesList, indexed, x, y, plot);
            foreach (Series series in seriesList)
            {
                if (series.Type == SeriesChartType.Line || series.Type == SeriesChartType.Spline || series.Type == SeriesChartType.Point)
                    DrawLineSeries(g, series, indexed, x, y, plot);
            }
            g.Restore(state);

            // axis lines
            using (Pen pen = new Pen(area.AxisX.LineColor))
                g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            using (Pen pen = new Pen(area.AxisY.LineColor))
                g.DrawLine(pen, plot.Left, plot.Top, plot.Left, plot.Bottom);

            DrawXLabels(g, x, seriesList, indexed, plot);
            DrawYLabels(g, y, plot);
            DrawAxisTitles(g, area, rect, plot);
        }

        /// <summary>Points whose X values are all 0 are placed by their index (1, 2, ...).</summary>
        private static bool IsIndexed(List<Series> seriesList)
        {
            bool any = false;
            foreach (Series series in seriesList)
            {
                foreach (DataPoint point in series.Points)
                {
                    any = true;
                    if (point.XValue != 0.0)
                        return false;
                }
            }
            return any;
        }

        private static double XOf(DataPoint point, int index, bool indexed)
        {
            return indexed ? index + 1 : point.XValue;
        }

        private static bool IsColumn(Series series)
        {
            return series.Type == SeriesChartType.Column || series.Type == SeriesChartType.StackedColumn;
        }

        private static Scale XScale(Axis axis, List<Series> seriesList, bool indexed)
        {
            Scale scale = new Scale();
            scale.Axis = axis;
            double min = double.MaxValue, max = double.MinValue;
            bool columns = false;
            List<double> xs = new List<double>();
            foreach (Series series in seriesList)
            {
                if (series.XValueType != ChartValueTypes.Auto)
                {
                    scale.Dates = true;
                    scale.DefaultDateFormat = series.XValueType == ChartValueTypes.Time ? "t" : "d";
                }
                columns |= IsColumn(series);
                for (int i = 0; i < series.Points.Count; i++)
                {
                    double v = XOf(series.Points[i], i, indexed);
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                    xs.Add(v);
                }
            }
            if (xs.Count == 0)
            {
                min = 0.0;
                max = 1.0;
            }

            // half the smallest step between X values at each end, so columns fit
            double step = 1.0;
            xs.Sort();
            for (int i = 1; i < xs.Count; i++)
            {
                double d = xs[i] - xs[i - 1];
                if (d > 0.0 && (d < step || step == 1.0 && i == 1))
                    step = d;
            }
            double pad = (axis.Margin || columns) && xs.Count > 0 ? step / 2.0 : 0.0;
            if (max - min <= 0.0 && pad == 0.0)
                pad = 0.5;

            scale.Min = double.IsNaN(axis.Minimum) ? min - pad : axis.Minimum;
            scale.Max = double.IsNaN(axis.Maximum) ? max + pad : axis.Maximum;
            if (scale.Max <= scale.Min)
                scale.Max = scale.Min + 1.0;
            scale.Interval = axis.Interval > 0.0 ? axis.Interval : (indexed ? Math.Max(NiceInterval(scale.Max - scale.Min), 1.0) : NiceInterval(scale.Max - scale.Min));
            return scale;
        }

        private static Scale YScale(Axis axis, List<Series> seriesList, bool indexed)
        {
            Scale scale = new Scale();
            scale.Axis = axis;
            double min = double.MaxValue, max = double.MinValue;
            Dictionary<double, double> stacks = new Dictionary<double, double>();
            foreach (Series series in seriesList)
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.Empty)
                        continue;
                    double v = point.YValue;
                    if (series.Type == SeriesChartType.StackedColumn)
                    {
                        double x = XOf(point, i, indexed), sum;
                        stacks.TryGetValue(x, out sum);
                        stacks[x] = v = sum + v;
                    }
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            if (min > max)
            {
                min = 0.0;
                max = 1.0;
            }
            if (axis.StartFromZero)
            {
                min = Math.Min(min, 0.0);
                max = Math.Max(max, 0.0);
            }
            if (max - min <= 0.0)
                max = min + 1.0;

            double interval = axis.Interval > 0.0 ? axis.Interval : NiceInterval(max - min);
            scale.Min = double.IsNaN(axis.Minimum) ? Math.Floor(min / interval) * interval : axis.Minimum;
            scale.Max = double.IsNaN(axis.Maximum) ? Math.Ceiling(max / interval) * interval : axis.Maximum;
            if (scale.Max <= scale.Min)
                scale.Max = scale.Min + interval;
            scale.Interval = interval;
            return scale;
        }

        /// <summary>A step of 1, 2 or 5 times a power of ten giving about five steps over range.</summary>
        private static double NiceInterval(double range)
        {
            if (range <= 0.0 || double.IsNaN(range) || double.IsInfinity(range))
                return 1.0;
            double raw = range / 5.0;
            double magnitude = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
            double n = raw / magnitude;
            return (n < 1.5 ? 1.0 : n < 3.0 ? 2.0 : n < 7.0 ? 5.0 : 10.0) * magnitude;
        }

        /// <summary>The values from the axis' start by interval up to the maximum: from the minimum + offset, or, where the
        /// minimum comes from the data, from the first multiple of the interval (+ offset).</summary>
        private static List<double> Steps(Scale scale, double interval, double offset, bool aligned)
        {
            List<double> steps = new List<double>();
            if (interval <= 0.0 || double.IsNaN(interval))
                return steps;
            double start = aligned ? Math.Ceiling((scale.Min - 1e-9 * interval) / interval) * interval + offset : scale.Min + offset;
            double eps = interval * 1e-6;
            for (double v = start; v <= scale.Max + eps && steps.Count < 1000; v += interval)
            {
                if (v >= scale.Min - eps)
                    steps.Add(v);
            }
            return steps;
        }

        private static float ToX(Scale x, RectangleF plot, double v)
        {
            return plot.Left + (float)((v - x.Min) / (x.Max - x.Min)) * plot.Width;
        }

        private static float ToY(Scale y, RectangleF plot, double v)
        {
            return plot.Bottom - (float)((v - y.Min) / (y.Max - y.Min)) * plot.Height;
        }

        private static void DrawGrid(Graphics g, Scale scale, RectangleF plot, bool vertical)
        {
            Grid grid = scale.Axis.MajorGrid;
            bool own = grid.Interval > 0.0;
            double interval = own ? grid.Interval : scale.Interval;
            double offset = own ? grid.IntervalOffset : scale.Axis.IntervalOffset;
            bool aligned = double.IsNaN(scale.Axis.Minimum);
            using (Pen pen = new Pen(grid.LineColor))
            {
                foreach (double v in Steps(scale, interval, offset, aligned))
                {
                    if (vertical)
                    {
                        float px = ToX(scale, plot, v);
                        g.DrawLine(pen, px, plot.Top, px, plot.Bottom);
                    }
                    else
                    {
                        float py = ToY(scale, plot, v);
                        g.DrawLine(pen, plot.Left, py, plot.Right, py);
                    }
                }
            }
        }

        /// <summary>The plot inside the area, leaving room for the labels and titles of the axes.</summary>
        private RectangleF AutoPlot(Graphics g, RectangleF rect, Scale x, Scale y, List<Series> seriesList, bool indexed)
        {
            float left = 6F, bottom = 6F;
            LabelStyle yStyle = y.Axis.LabelStyle;
            if (yStyle.Enabled)
            {
                foreach (KeyValuePair<double, string> label in AxisLabels(y, null, false))
                    left = Math.Max(left, g.MeasureString(label.Value, yStyle.Font).Width + 8F);
            }
            if (y.Axis.Title.Length > 0)
                left += yStyle.Font.GetHeight(g) + 4F;

            LabelStyle xStyle = x.Axis.LabelStyle;
            if (xStyle.Enabled || x.Axis.CustomLabels.Count > 0)
            {
                float widest = 0F;
                foreach (KeyValuePair<double, string> label in AxisLabels(x, seriesList, indexed))
                    widest = Math.Max(widest, g.MeasureString(label.Value, xStyle.Font).Width);
                double angle = Math.Abs(xStyle.FontAngle) * Math.PI / 180.0;
                float h = xStyle.Font.GetHeight(g);
                bottom = (float)(widest * Math.Sin(angle) + h * Math.Cos(angle)) + 8F;
                if (xStyle.OffsetLabels)
                    bottom += h;
            }
            if (x.Axis.Title.Length > 0)
                bottom += xStyle.Font.GetHeight(g) + 4F;

            left = Math.Min(left, rect.Width * 0.4F);
            bottom = Math.Min(bottom, rect.Height * 0.45F);
            return new RectangleF(rect.X + left, rect.Y + 8F, Math.Max(rect.Width - left - 12F, 0F), Math.Max(rect.Height - bottom - 8F, 0F));
        }

        /// <summary>The labels of an axis by position: its custom labels; else the points' axis labels (X);
        /// else the values at each label interval.</summary>
        private static List<KeyValuePair<double, string>> AxisLabels(Scale scale, List<Series> seriesList, bool indexed)
        {
            List<KeyValuePair<double, string>> labels = new List<KeyValuePair<double, string>>();
            Axis axis = scale.Axis;
            double eps = (scale.Max - scale.Min) * 1e-6;
            if (axis.CustomLabels.Count > 0)
            {
                foreach (CustomLabel label in axis.CustomLabels)
                {
                    double at = (label.FromPosition + label.ToPosition) / 2.0;
                    if (at >= scale.Min - eps && at <= scale.Max + eps)
                        labels.Add(new KeyValuePair<double, string>(at, label.Text));
                }
            }
            else if (axis.LabelStyle.Enabled)
            {
                if (seriesList != null)
                {
                    SortedDictionary<double, string> byPoint = new SortedDictionary<double, string>();
                    foreach (Series series in seriesList)
                    {
                        for (int i = 0; i < series.Points.Count; i++)
                        {
                            DataPoint point = series.Points[i];
                            double at = XOf(point, i, indexed);
                            if (point.AxisLabel.Length > 0 && !byPoint.ContainsKey(at))
                                byPoint[at] = point.AxisLabel;
                        }
                    }
                    foreach (KeyValuePair<double, string> label in byPoint)
                        labels.Add(label);
                }
                if (labels.Count == 0)
                {
                    bool own = axis.LabelStyle.Interval > 0.0;
                    double interval = own ? axis.LabelStyle.Interval : scale.Interval;
                    foreach (double v in Steps(scale, interval, axis.IntervalOffset, double.IsNaN(axis.Minimum)))
                        labels.Add(new KeyValuePair<double, string>(v, FormatValue(v, axis.LabelStyle.Format, scale)));
                }
            }
            if (!axis.LabelStyle.ShowEndLabels)
            {
                labels.RemoveAll(l => Math.Abs(l.Key - scale.Min) <= eps || Math.Abs(l.Key - scale.Max) <= eps);
            }
            return labels;
        }

        private static string FormatValue(double v, string format, Scale scale)
        {
            if (scale.Dates && v > -657435.0 && v < 2958466.0)
                return DateTime.FromOADate(v).ToString(format.Length > 0 ? format : scale.DefaultDateFormat, CultureInfo.CurrentCulture);
            try
            {
                return v.ToString(format, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                // integer-only formats ("D") on a whole number
                try
                {
                    return ((long)Math.Round(v)).ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return v.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        private static void DrawXLabels(Graphics g, Scale x, List<Series> seriesList, bool indexed, RectangleF plot)
        {
            LabelStyle style = x.Axis.LabelStyle;
            List<KeyValuePair<double, string>> labels = AxisLabels(x, seriesList, indexed);
            if (labels.Count == 0)
                return;

            // leave labels out where they would overlap
            float h = style.Font.GetHeight(g);
            float need = style.FontAngle != 0 ? h + 2F : 0F;
            if (style.FontAngle == 0)
            {
                foreach (KeyValuePair<double, string> label in labels)
                    need = Math.Max(need, g.MeasureString(label.Value, style.Font).Width + 4F);
                if (style.OffsetLabels)
                    need /= 2F;
            }
            float room = plot.Width / labels.Count;
            int every = room >= need ? 1 : (int)Math.Ceiling(need / Math.Max(room, 1F));

            using (SolidBrush brush = new SolidBrush(style.FontColor))
            using (Pen tick = new Pen(x.Axis.LineColor))
            {
                for (int i = 0; i < labels.Count; i += every)
                {
                    float px = ToX(x, plot, labels[i].Key);
                    if (x.Axis.MajorTickMark.Enabled)
                        g.DrawLine(tick, px, plot.Bottom, px, plot.Bottom + 4F);
                    float py = plot.Bottom + 5F + (style.OffsetLabels && (i / every) % 2 == 1 ? h : 0F);
                    string text = labels[i].Value;
                    if (style.FontAngle == 0)
                    {
                        SizeF size = g.MeasureString(text, style.Font);
                        g.DrawString(text, style.Font, brush, px - size.Width / 2F, py);
                    }
                    else
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(px, py);
                        g.RotateTransform(style.FontAngle);
                        SizeF size = g.MeasureString(text, style.Font);
                        // the text ends (negative angle) or starts (positive angle) under its position
                        g.DrawString(text, style.Font, brush, style.FontAngle < 0 ? -size.Width : 0F, -size.Height / 2F);
                        g.Restore(state);
                    }
                }
            }
        }

        private static void DrawYLabels(Graphics g, Scale y, RectangleF plot)
        {
            LabelStyle style = y.Axis.LabelStyle;
            using (SolidBrush brush = new SolidBrush(style.FontColor))
            using (Pen tick = new Pen(y.Axis.LineColor))
            {
                foreach (KeyValuePair<double, string> label in AxisLabels(y, null, false))
                {
                    float py = ToY(y, plot, label.Key);
                    if (y.Axis.MajorTickMark.Enabled)
                        g.DrawLine(tick, plot.Left - 4F, py, plot.Left, py);
                    SizeF size = g.MeasureString(label.Value, style.Font);
                    g.DrawString(label.Value, style.Font, brush, plot.Left - 5F - size.Width, py - size.Height / 2F);
                }
            }
        }

        private static void DrawAxisTitles(Graphics g, ChartArea area, RectangleF rect, RectangleF plot)
        {
            Axis x = area.AxisX, y = area.AxisY;
            if (x.Title.Length > 0)
            {
                Font font = x.LabelStyle.Font;
                float h = font.GetHeight(g);
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = x.TitleAlignment;
                    g.DrawString(x.Title, font, Brushes.Black, new RectangleF(plot.Left, rect.Bottom - h - 2F, plot.Width, h + 2F), format);
                }
            }
            if (y.Title.Length > 0)
            {
                Font font = y.LabelStyle.Font;
                float h = font.GetHeight(g);
                GraphicsState state = g.Save();
                // written upwards along the left edge; Near is the bottom
                g.TranslateTransform(rect.Left + 2F, plot.Bottom);
                g.RotateTransform(-90F);
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = y.TitleAlignment;
                    g.DrawString(y.Title, font, Brushes.Black, new RectangleF(0F, 0F, plot.Height, h + 2F), format);
                }
                g.Restore(state);
            }
        }

        #endregion

        #region Series

        private Color SeriesColor(Series series)
        {
            if (!series.Color.IsEmpty)
                return series.Color;
            int index = Math.Max(m_chart.Series.IndexOf(series), 0);
            return Palette[index % Palette.Length];
        }

        private Color SliceColor(DataPoint point, int index)
        {
            return point.Color.IsEmpty ? Palette[index % Palette.Length] : point.Color;
        }

        private void AddHit(Series series, GraphicsPath path)
        {
            Hit hit = new Hit();
            hit.Series = series;
            hit.Path = path;
            m_hits.Add(hit);
        }

        /// <summary>Columns side by side per X value, stacked columns on top of each other.</summary>
        private void DrawColumns(Graphics g, List<Series> seriesList, bool indexed, Scale x, Scale y, RectangleF plot)
        {
            List<Series> side = new List<Series>();
            bool stacked = false;
            foreach (Series series in seriesList)
            {
                if (series.Type == SeriesChartType.Column)
                    side.Add(series);
                else if (series.Type == SeriesChartType.StackedColumn)
                    stacked = true;
            }
            int groups = side.Count + (stacked ? 1 : 0);
            if (groups == 0)
                return;

            // the narrowest gap between X values gives the width of a group of columns
            SortedSet<double> xs = new SortedSet<double>();
            foreach (Series series in seriesList)
            {
                if (IsColumn(series))
                {
                    for (int i = 0; i < series.Points.Count; i++)
                        xs.Add(XOf(series.Points[i], i, indexed));
                }
            }
            double step = double.MaxValue, last = double.NaN;
            foreach (double v in xs)
            {
                if (!double.IsNaN(last))
                    step = Math.Min(step, v - last);
                last = v;
            }
            if (step == double.MaxValue)
                step = 1.0;
            float groupWidth = Math.Max((float)(step / (x.Max - x.Min)) * plot.Width * 0.8F, 1F);
            float width = groupWidth / groups;
            float baseY = ToY(y, plot, Math.Max(y.Min, 0.0));

            Dictionary<double, double> stacks = new Dictionary<double, double>();
            int slot = 0;
            foreach (Series series in seriesList)
            {
                if (!IsColumn(series))
                    continue;
                int column = series.Type == SeriesChartType.StackedColumn ? side.Count : slot++;
                Color color = SeriesColor(series);
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.Empty)
                        continue;
                    double xv = XOf(point, i, indexed);
                    double from = 0.0;
                    if (series.Type == SeriesChartType.StackedColumn)
                    {
                        stacks.TryGetValue(xv, out from);
                        stacks[xv] = from + point.YValue;
                    }
                    float top = ToY(y, plot, from + point.YValue);
                    float bottom = series.Type == SeriesChartType.StackedColumn ? ToY(y, plot, from) : baseY;
                    float left = ToX(x, plot, xv) - groupWidth / 2F + column * width;
                    RectangleF bar = RectangleF.FromLTRB(left, Math.Min(top, bottom), left + width, Math.Max(top, bottom));

                    using (SolidBrush brush = new SolidBrush(point.Color.IsEmpty ? color : point.Color))
                        g.FillRectangle(brush, bar);
                    if (series.BorderStyle != ChartDashStyle.NotSet && series.BorderWidth > 0 && bar.Height > 0F)
                    {
                        using (Pen pen = new Pen(series.BorderColor.IsEmpty ? ControlPaintDark(color) : series.BorderColor, series.BorderWidth))
                            g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
                    }
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(RectangleF.FromLTRB(bar.Left, bar.Top - 2F, bar.Right, bar.Bottom));
                    AddHit(series, path);
                }
            }
        }

        private static Color ControlPaintDark(Color color)
        {
            return Color.FromArgb(color.A, color.R * 2 / 3, color.G * 2 / 3, color.B * 2 / 3);
        }

        /// <summary>A line (or spline) through the series' points, broken at empty points, and the markers.</summary>
        private void DrawLineSeries(Graphics g, Series series, bool indexed, Scale x, Scale y, RectangleF plot)
        {
            Color color = SeriesColor(series);
            float lineWidth = Math.Max(series.BorderWidth, 1);

            if (series.Type != SeriesChartType.Point)
            {
                List<PointF> run = new List<PointF>();
                using (Pen pen = new Pen(color, lineWidth))
                {
                    pen.LineJoin = LineJoin.Round;
                    for (int i = 0; i <= series.Points.Count; i++)
                    {
                        DataPoint point = i < series.Points.Count ? series.Points[i] : null;
                        if (point != null && !point.Empty)
                        {
                            run.Add(new PointF(ToX(x, plot, XOf(point, i, indexed)), ToY(y, plot, point.YValue)));
                            continue;
                        }
                        DrawRun(g, pen, run, series);
                        run.Clear();
                    }
                }
            }

            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint point = series.Points[i];
                if (point.Empty)
                    continue;
                MarkerStyle style = point.MarkerStyle;
                if (style == MarkerStyle.None && series.Type == SeriesChartType.Point)
                    style = MarkerStyle.Circle;
                PointF at = new PointF(ToX(x, plot, XOf(point, i, indexed)), ToY(y, plot, point.YValue));
                float size = Math.Max(series.MarkerSize, 3);
                RectangleF box = new RectangleF(at.X - size / 2F, at.Y - size / 2F, size, size);
                Color fill = !point.MarkerColor.IsEmpty ? point.MarkerColor : !series.MarkerColor.IsEmpty ? series.MarkerColor : color;
                Color border = series.MarkerBorderColor.IsEmpty ? fill : series.MarkerBorderColor;
                if (style == MarkerStyle.Circle)
                {
                    using (SolidBrush brush = new SolidBrush(fill))
                        g.FillEllipse(brush, box);
                    using (Pen pen = new Pen(border))
                        g.DrawEllipse(pen, box);
                }
                else if (style == MarkerStyle.Cross)
                {
                    using (Pen pen = new Pen(fill, 2F))
                    {
                        g.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                        g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
                    }
                }
                if (style != MarkerStyle.None || series.Type == SeriesChartType.Point)
                {
                    GraphicsPath path = new GraphicsPath();
                    RectangleF reach = box;
                    reach.Inflate(3F, 3F);
                    path.AddEllipse(reach);
                    AddHit(series, path);
                }
            }
        }

        private void DrawRun(Graphics g, Pen pen, List<PointF> run, Series series)
        {
            if (run.Count < 2)
                return;
            if (series.Type == SeriesChartType.Spline && run.Count > 2)
                g.DrawCurve(pen, run.ToArray());
            else
                g.DrawLines(pen, run.ToArray());
            for (int i = 1; i < run.Count; i++)
            {
                Hit hit = new Hit();
                hit.Series = series;
                hit.From = run[i - 1];
                hit.To = run[i];
                hit.Reach = pen.Width / 2F + 3F;
                m_hits.Add(hit);
            }
        }

        /// <summary>The pie of the series' points in the area, from "PieStartAngle" clockwise; slice labels unless
        /// "PieLabelStyle" is "Disabled".</summary>
        private void DrawPie(Graphics g, Series series, RectangleF rect)
        {
            double total = 0.0;
            foreach (DataPoint point in series.Points)
            {
                if (!point.Empty && point.YValue > 0.0)
                    total += point.YValue;
            }
            float diameter = Math.Min(rect.Width, rect.Height) * 0.85F;
            if (diameter < 2F)
                return;
            RectangleF pie = new RectangleF(rect.X + (rect.Width - diameter) / 2F, rect.Y + (rect.Height - diameter) / 2F, diameter, diameter);
            if (total <= 0.0)
            {
                g.DrawEllipse(Pens.Gray, pie);
                return;
            }

            float start;
            if (!float.TryParse(series["PieStartAngle"], NumberStyles.Float, CultureInfo.InvariantCulture, out start))
                start = 0F;
            bool labels = !String.Equals(series["PieLabelStyle"], "Disabled", StringComparison.OrdinalIgnoreCase);
            Color border = series.BorderStyle != ChartDashStyle.NotSet && !series.BorderColor.IsEmpty ? series.BorderColor : Color.White;

            using (Pen pen = new Pen(border, Math.Max(series.BorderWidth, 1)))
            {
                float angle = start;
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.Empty || point.YValue <= 0.0)
                        continue;
                    float sweep = (float)(point.YValue / total * 360.0);
                    using (SolidBrush brush = new SolidBrush(SliceColor(point, i)))
                        g.FillPie(brush, pie.X, pie.Y, pie.Width, pie.Height, angle, sweep);
                    g.DrawPie(pen, pie.X, pie.Y, pie.Width, pie.Height, angle, sweep);

                    GraphicsPath path = new GraphicsPath();
                    path.AddPie(pie.X, pie.Y, pie.Width, pie.Height, angle, Math.Max(sweep, 0.01F));
                    AddHit(series, path);

                    if (labels)
                    {
                        string text = point.AxisLabel.Length > 0 ? point.AxisLabel : point.YValue.ToString(CultureInfo.CurrentCulture);
                        double mid = (angle + sweep / 2F) * Math.PI / 180.0;
                        float r = diameter * 0.33F;
                        PointF c = new PointF(pie.X + diameter / 2F + (float)(Math.Cos(mid) * r), pie.Y + diameter / 2F + (float)(Math.Sin(mid) * r));
                        Font font = m_chart.Font;
                        SizeF size = g.MeasureString(text, font);
                        g.DrawString(text, font, Brushes.Black, c.X - size.Width / 2F, c.Y - size.Height / 2F);
                    }
                    angle += sweep;
                }
            }
        }

        private static float DistanceToSegment(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float length = dx * dx + dy * dy;
            float t = length > 0F ? Math.Max(0F, Math.Min(1F, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length)) : 0F;
            float ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(ex * ex + ey * ey);
        }

        #endregion
    }
}
