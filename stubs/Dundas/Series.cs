// Stand-in for the Dundas Chart for Windows Forms control: series and their data points.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Dundas.Charting.WinControl
{
    /// <summary>How empty points are drawn; with no border they leave a gap.</summary>
    public class DataPointAttributes : ChartElement
    {
        private ChartDashStyle m_borderStyle = ChartDashStyle.NotSet;
        private int m_borderWidth;

        public ChartDashStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { Set(ref m_borderStyle, value); }
        }

        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { Set(ref m_borderWidth, value); }
        }
    }

    public class DataPoint : ChartElement
    {
        private string m_axisLabel = "";
        private string m_legendText = "";
        private Color m_color = Color.Empty;
        private bool m_empty;
        private Color m_markerColor = Color.Empty;
        private MarkerStyle? m_markerStyle;
        private double m_xValue;
        private double[] m_yValues = new double[1];

        /// <summary>The label under this point on the X axis.</summary>
        public string AxisLabel
        {
            get { return m_axisLabel; }
            set { Set(ref m_axisLabel, value ?? ""); }
        }

        /// <summary>The point's entry in the legend (pie slices); "" = its AxisLabel.</summary>
        public string LegendText
        {
            get { return m_legendText; }
            set { Set(ref m_legendText, value ?? ""); }
        }

        /// <summary>Empty = the series' colour.</summary>
        public Color Color
        {
            get { return m_color; }
            set { Set(ref m_color, value); }
        }

        /// <summary>true: the point has no value and is not drawn.</summary>
        public bool Empty
        {
            get { return m_empty; }
            set { Set(ref m_empty, value); }
        }

        /// <summary>Empty = the series' marker colour.</summary>
        public Color MarkerColor
        {
            get { return m_markerColor; }
            set { Set(ref m_markerColor, value); }
        }

        /// <summary>Unless set, the series' marker style.</summary>
        public MarkerStyle MarkerStyle
        {
            get { return m_markerStyle ?? (Series != null ? Series.MarkerStyle : MarkerStyle.None); }
            set { Set(ref m_markerStyle, value); }
        }

        public double XValue
        {
            get { return m_xValue; }
            set { Set(ref m_xValue, value); }
        }

        public double[] YValues
        {
            get { return m_yValues; }
            set { Set(ref m_yValues, value ?? new double[1]); }
        }

        /// <summary>Sets X (a number, a date, or a text that then labels the point) and the Y values.</summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            string text = xValue as string;
            if (text != null)
            {
                double x;
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                {
                    x = 0.0;
                    if (m_axisLabel.Length == 0)
                        m_axisLabel = text;
                }
                m_xValue = x;
            }
            else
            {
                m_xValue = ToDouble(xValue);
            }

            double[] y = new double[Math.Max(yValue == null ? 0 : yValue.Length, 1)];
            for (int i = 0; yValue != null && i < yValue.Length; i++)
                y[i] = ToDouble(yValue[i]);
            m_yValues = y;
            Invalidate();
        }

        internal static double ToDouble(object value)
        {
            if (value == null)
                return 0.0;
            if (value is DateTime)
                return ((DateTime)value).ToOADate();
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        internal Series Series
        {
            get { return m_parent as Series; }
        }

        internal double YValue
        {
            get { return m_yValues.Length > 0 ? m_yValues[0] : 0.0; }
        }
    }

    public class Series : ChartNamedElement
    {
        private readonly Dictionary<string, string> m_customAttributes = new Dictionary<string, string>();
        private readonly DataPointAttributes m_emptyPointStyle;
        private readonly DataPointCollection m_points;
        private string m_chartArea = "Default";
        private SeriesChartType m_type = SeriesChartType.Column;
        private Color m_color = Color.Empty;
        private Color m_borderColor = Color.Empty;
        private ChartDashStyle m_borderStyle = ChartDashStyle.Solid;
        private int m_borderWidth = 1;
        private Color m_markerBorderColor = Color.Empty;
        private Color m_markerColor = Color.Empty;
        private int m_markerSize = 5;
        private MarkerStyle m_markerStyle = MarkerStyle.None;
        private bool m_showInLegend = true;
        private ChartValueTypes m_xValueType = ChartValueTypes.Auto;

        public Series()
        {
            m_emptyPointStyle = Child(new DataPointAttributes());
            m_points = new DataPointCollection(this);
        }

        public Series(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>Custom attributes by name (e.g. "PieStartAngle", "PieLabelStyle"); "" when not set.</summary>
        public string this[string customAttribute]
        {
            get
            {
                string value;
                return m_customAttributes.TryGetValue(customAttribute, out value) ? value : "";
            }
            set
            {
                m_customAttributes[customAttribute] = value;
                Invalidate();
            }
        }

        /// <summary>Name of the chart area the series is drawn in; a name no area has leaves it undrawn.</summary>
        public string ChartArea
        {
            get { return m_chartArea; }
            set { Set(ref m_chartArea, value ?? ""); }
        }

        /// <summary>The chart type by name ("Line", "Pie", ...): the same as Type.</summary>
        public string ChartType
        {
            get { return m_type.ToString(); }
            set { Type = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), value, true); }
        }

        public SeriesChartType Type
        {
            get { return m_type; }
            set { Set(ref m_type, value); }
        }

        /// <summary>Empty = a colour of the chart's palette.</summary>
        public Color Color
        {
            get { return m_color; }
            set { Set(ref m_color, value); }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { Set(ref m_borderColor, value); }
        }

        public ChartDashStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { Set(ref m_borderStyle, value); }
        }

        /// <summary>Width of the columns' border, and of the line of line charts.</summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { Set(ref m_borderWidth, value); }
        }

        public DataPointAttributes EmptyPointStyle
        {
            get { return m_emptyPointStyle; }
        }

        public Color MarkerBorderColor
        {
            get { return m_markerBorderColor; }
            set { Set(ref m_markerBorderColor, value); }
        }

        public Color MarkerColor
        {
            get { return m_markerColor; }
            set { Set(ref m_markerColor, value); }
        }

        public int MarkerSize
        {
            get { return m_markerSize; }
            set { Set(ref m_markerSize, value); }
        }

        public MarkerStyle MarkerStyle
        {
            get { return m_markerStyle; }
            set { Set(ref m_markerStyle, value); }
        }

        public DataPointCollection Points
        {
            get { return m_points; }
        }

        public bool ShowInLegend
        {
            get { return m_showInLegend; }
            set { Set(ref m_showInLegend, value); }
        }

        /// <summary>DateTime, Date or Time: the X values are dates and the X axis labels are dates.</summary>
        public ChartValueTypes XValueType
        {
            get { return m_xValueType; }
            set { Set(ref m_xValueType, value); }
        }

        /// <summary>Sorts the points by their (first) Y value.</summary>
        public void Sort(PointsSortOrder order)
        {
            List<DataPoint> points = new List<DataPoint>(m_points);
            // a stable sort, so equal values keep their order
            List<KeyValuePair<int, DataPoint>> indexed = new List<KeyValuePair<int, DataPoint>>();
            for (int i = 0; i < points.Count; i++)
                indexed.Add(new KeyValuePair<int, DataPoint>(i, points[i]));
            indexed.Sort(delegate(KeyValuePair<int, DataPoint> a, KeyValuePair<int, DataPoint> b)
            {
                int c = a.Value.YValue.CompareTo(b.Value.YValue);
                if (order == PointsSortOrder.Descending)
                    c = -c;
                return c != 0 ? c : a.Key.CompareTo(b.Key);
            });
            m_points.Reorder(indexed.ConvertAll(p => p.Value));
        }
    }
}
