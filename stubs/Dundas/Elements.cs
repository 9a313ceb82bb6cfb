// Stand-in for the Dundas Chart for Windows Forms control: chart areas, axes, legends, titles and their settings.
// Every change asks the chart that holds the element to draw itself again.
using System;
using System.Drawing;

namespace Dundas.Charting.WinControl
{
    /// <summary>A part of a chart; a change to it redraws the chart it belongs to.</summary>
    public abstract class ChartElement
    {
        internal ChartElement m_parent;
        internal Chart m_chart;

        internal Chart Chart
        {
            get { return m_chart ?? (m_parent != null ? m_parent.Chart : null); }
        }

        internal void Invalidate()
        {
            Chart chart = Chart;
            if (chart != null)
                chart.InvalidateChart();
        }

        internal T Child<T>(T element) where T : ChartElement
        {
            element.m_parent = this;
            return element;
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Invalidate();
        }
    }

    /// <summary>A chart part found by name in its collection.</summary>
    public abstract class ChartNamedElement : ChartElement
    {
        private string m_name = "";

        public string Name
        {
            get { return m_name; }
            set { Set(ref m_name, value ?? ""); }
        }
    }

    /// <summary>Position and size in percent of the container (chart, or chart area for the inner plot).
    /// Setting any of them turns Auto off.</summary>
    public class ElementPosition : ChartElement
    {
        private bool m_auto = true;
        private float m_x, m_y, m_width, m_height;

        public bool Auto
        {
            get { return m_auto; }
            set { Set(ref m_auto, value); }
        }

        public float X
        {
            get { return m_x; }
            set { m_auto = false; Set(ref m_x, value); }
        }

        public float Y
        {
            get { return m_y; }
            set { m_auto = false; Set(ref m_y, value); }
        }

        public float Width
        {
            get { return m_width; }
            set { m_auto = false; Set(ref m_width, value); }
        }

        public float Height
        {
            get { return m_height; }
            set { m_auto = false; Set(ref m_height, value); }
        }

        /// <summary>The rectangle in pixels inside container; a width of 0 takes the rest of the container's width.</summary>
        internal RectangleF ToRectangle(RectangleF container, bool zeroWidthFills)
        {
            float width = m_width <= 0F && zeroWidthFills ? 100F - m_x : m_width;
            return new RectangleF(container.X + container.Width * m_x / 100F, container.Y + container.Height * m_y / 100F,
                                  container.Width * width / 100F, container.Height * m_height / 100F);
        }
    }

    /// <summary>3D look of a chart area; the stand-in draws in 2D and keeps these settings.</summary>
    public class Area3DStyle : ChartElement
    {
        private bool m_enable3D;
        private int m_pointDepth = 100;
        private int m_pointGapDepth = 100;

        public bool Enable3D
        {
            get { return m_enable3D; }
            set { Set(ref m_enable3D, value); }
        }

        public int PointDepth
        {
            get { return m_pointDepth; }
            set { Set(ref m_pointDepth, value); }
        }

        public int PointGapDepth
        {
            get { return m_pointGapDepth; }
            set { Set(ref m_pointGapDepth, value); }
        }
    }

    public class LabelStyle : ChartElement
    {
        private bool m_enabled = true;
        private Font m_font = new Font("Microsoft Sans Serif", 8F);
        private int m_fontAngle;
        private Color m_fontColor = Color.Black;
        private string m_format = "";
        private double m_interval;
        private DateTimeIntervalType m_intervalType = DateTimeIntervalType.Auto;
        private bool m_offsetLabels;
        private bool m_showEndLabels = true;

        public bool Enabled
        {
            get { return m_enabled; }
            set { Set(ref m_enabled, value); }
        }

        public Font Font
        {
            get { return m_font; }
            set { Set(ref m_font, value); }
        }

        /// <summary>Rotation of the labels in degrees (-90..90).</summary>
        public int FontAngle
        {
            get { return m_fontAngle; }
            set { Set(ref m_fontAngle, value); }
        }

        public Color FontColor
        {
            get { return m_fontColor; }
            set { Set(ref m_fontColor, value); }
        }

        /// <summary>.NET format string of the label values ("" = general).</summary>
        public string Format
        {
            get { return m_format; }
            set { Set(ref m_format, value ?? ""); }
        }

        /// <summary>Distance between labels; 0 = the axis' interval.</summary>
        public double Interval
        {
            get { return m_interval; }
            set { Set(ref m_interval, value); }
        }

        public DateTimeIntervalType IntervalType
        {
            get { return m_intervalType; }
            set { Set(ref m_intervalType, value); }
        }

        /// <summary>true: neighbouring labels alternate between two rows.</summary>
        public bool OffsetLabels
        {
            get { return m_offsetLabels; }
            set { Set(ref m_offsetLabels, value); }
        }

        /// <summary>false: no label at the axis' minimum and maximum.</summary>
        public bool ShowEndLabels
        {
            get { return m_showEndLabels; }
            set { Set(ref m_showEndLabels, value); }
        }
    }

    /// <summary>Grid lines across the plot; an interval of 0 follows the axis.</summary>
    public class Grid : ChartElement
    {
        private double m_interval;
        private double m_intervalOffset;
        private DateTimeIntervalType m_intervalOffsetType = DateTimeIntervalType.Auto;
        private DateTimeIntervalType m_intervalType = DateTimeIntervalType.Auto;
        private Color m_lineColor = Color.Black;

        public double Interval
        {
            get { return m_interval; }
            set { Set(ref m_interval, value); }
        }

        public double IntervalOffset
        {
            get { return m_intervalOffset; }
            set { Set(ref m_intervalOffset, value); }
        }

        public DateTimeIntervalType IntervalOffsetType
        {
            get { return m_intervalOffsetType; }
            set { Set(ref m_intervalOffsetType, value); }
        }

        public DateTimeIntervalType IntervalType
        {
            get { return m_intervalType; }
            set { Set(ref m_intervalType, value); }
        }

        public Color LineColor
        {
            get { return m_lineColor; }
            set { Set(ref m_lineColor, value); }
        }
    }

    public class TickMark : ChartElement
    {
        private bool m_enabled = true;

        public bool Enabled
        {
            get { return m_enabled; }
            set { Set(ref m_enabled, value); }
        }
    }

    /// <summary>A label the code places on an axis between two axis values.</summary>
    public class CustomLabel : ChartElement
    {
        internal double FromPosition;
        internal double ToPosition;
        internal string Text;
    }

    public class Axis : ChartElement
    {
        private readonly CustomLabelsCollection m_customLabels;
        private readonly LabelStyle m_labelStyle;
        private readonly Grid m_majorGrid;
        private readonly TickMark m_majorTickMark;
        private double m_interval;
        private double m_intervalOffset;
        private DateTimeIntervalType m_intervalOffsetType = DateTimeIntervalType.Auto;
        private DateTimeIntervalType m_intervalType = DateTimeIntervalType.Auto;
        private bool m_labelsAutoFit = true;
        private LabelsAutoFitStyle m_labelsAutoFitStyle = LabelsAutoFitStyle.DecreaseFont;
        private Color m_lineColor = Color.Black;
        private bool m_margin = true;
        private double m_maximum = double.NaN;
        private double m_minimum = double.NaN;
        private bool m_startFromZero = true;
        private string m_title = "";
        private StringAlignment m_titleAlignment = StringAlignment.Center;

        public Axis()
        {
            m_customLabels = new CustomLabelsCollection(this);
            m_labelStyle = Child(new LabelStyle());
            m_majorGrid = Child(new Grid());
            m_majorTickMark = Child(new TickMark());
        }

        public CustomLabelsCollection CustomLabels
        {
            get { return m_customLabels; }
        }

        /// <summary>Distance between grid lines and labels; 0 = chosen from the range.</summary>
        public double Interval
        {
            get { return m_interval; }
            set { Set(ref m_interval, value); }
        }

        public double IntervalOffset
        {
            get { return m_intervalOffset; }
            set { Set(ref m_intervalOffset, value); }
        }

        public DateTimeIntervalType IntervalOffsetType
        {
            get { return m_intervalOffsetType; }
            set { Set(ref m_intervalOffsetType, value); }
        }

        public DateTimeIntervalType IntervalType
        {
            get { return m_intervalType; }
            set { Set(ref m_intervalType, value); }
        }

        public bool LabelsAutoFit
        {
            get { return m_labelsAutoFit; }
            set { Set(ref m_labelsAutoFit, value); }
        }

        public LabelsAutoFitStyle LabelsAutoFitStyle
        {
            get { return m_labelsAutoFitStyle; }
            set { Set(ref m_labelsAutoFitStyle, value); }
        }

        public LabelStyle LabelStyle
        {
            get { return m_labelStyle; }
        }

        public Color LineColor
        {
            get { return m_lineColor; }
            set { Set(ref m_lineColor, value); }
        }

        public Grid MajorGrid
        {
            get { return m_majorGrid; }
        }

        public TickMark MajorTickMark
        {
            get { return m_majorTickMark; }
        }

        /// <summary>true: a range found from the data leaves half an interval free at each end.</summary>
        public bool Margin
        {
            get { return m_margin; }
            set { Set(ref m_margin, value); }
        }

        /// <summary>NaN (the default) = from the data.</summary>
        public double Maximum
        {
            get { return m_maximum; }
            set { Set(ref m_maximum, value); }
        }

        /// <summary>NaN (the default) = from the data.</summary>
        public double Minimum
        {
            get { return m_minimum; }
            set { Set(ref m_minimum, value); }
        }

        /// <summary>true: a range found from the data includes zero.</summary>
        public bool StartFromZero
        {
            get { return m_startFromZero; }
            set { Set(ref m_startFromZero, value); }
        }

        public string Title
        {
            get { return m_title; }
            set { Set(ref m_title, value ?? ""); }
        }

        public StringAlignment TitleAlignment
        {
            get { return m_titleAlignment; }
            set { Set(ref m_titleAlignment, value); }
        }
    }

    public class ChartArea : ChartNamedElement
    {
        private readonly Area3DStyle m_area3DStyle;
        private readonly Axis m_axisX;
        private readonly Axis m_axisY;
        private readonly ElementPosition m_innerPlotPosition;
        private readonly ElementPosition m_position;
        private Color m_backColor = Color.Empty;
        private Color m_backGradientEndColor = Color.Empty;

        public ChartArea()
        {
            m_area3DStyle = Child(new Area3DStyle());
            m_axisX = Child(new Axis());
            m_axisY = Child(new Axis());
            m_innerPlotPosition = Child(new ElementPosition());
            m_position = Child(new ElementPosition());
        }

        public Area3DStyle Area3DStyle
        {
            get { return m_area3DStyle; }
        }

        public Axis AxisX
        {
            get { return m_axisX; }
        }

        public Axis AxisY
        {
            get { return m_axisY; }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set { Set(ref m_backColor, value); }
        }

        /// <summary>With a BackColor set, the area's background runs top to bottom into this colour.</summary>
        public Color BackGradientEndColor
        {
            get { return m_backGradientEndColor; }
            set { Set(ref m_backGradientEndColor, value); }
        }

        /// <summary>The plot (inside the axes) in percent of the area.</summary>
        public ElementPosition InnerPlotPosition
        {
            get { return m_innerPlotPosition; }
        }

        /// <summary>The area in percent of the chart.</summary>
        public ElementPosition Position
        {
            get { return m_position; }
        }
    }

    public class Legend : ChartNamedElement
    {
        private bool m_enabled = true;
        private Font m_font = new Font("Microsoft Sans Serif", 8F);
        private readonly ElementPosition m_position;
        private StringAlignment m_alignment = StringAlignment.Near;

        public Legend()
        {
            m_position = Child(new ElementPosition());
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { Set(ref m_enabled, value); }
        }

        public Font Font
        {
            get { return m_font; }
            set { Set(ref m_font, value); }
        }

        /// <summary>Auto: a column at the chart's right; otherwise in percent of the chart (a width of 0 spans the chart).</summary>
        public ElementPosition Position
        {
            get { return m_position; }
        }

        /// <summary>Where the entries sit across the legend.</summary>
        public StringAlignment Alignment
        {
            get { return m_alignment; }
            set { Set(ref m_alignment, value); }
        }
    }

    public class Title : ChartNamedElement
    {
        private ContentAlignment m_alignment = ContentAlignment.MiddleCenter;
        private Color m_color = Color.Black;
        private bool m_dockInsideChartArea = true;
        private readonly ElementPosition m_position;
        private string m_text = "";
        private Font m_font = new Font("Microsoft Sans Serif", 8F);

        public Title()
        {
            m_position = Child(new ElementPosition());
        }

        public ContentAlignment Alignment
        {
            get { return m_alignment; }
            set { Set(ref m_alignment, value); }
        }

        public Color Color
        {
            get { return m_color; }
            set { Set(ref m_color, value); }
        }

        /// <summary>Kept; a title is drawn at its own position (Auto: a strip across the top of the chart).</summary>
        public bool DockInsideChartArea
        {
            get { return m_dockInsideChartArea; }
            set { Set(ref m_dockInsideChartArea, value); }
        }

        public ElementPosition Position
        {
            get { return m_position; }
        }

        public string Text
        {
            get { return m_text; }
            set { Set(ref m_text, value ?? ""); }
        }

        internal Font Font
        {
            get { return m_font; }
        }
    }

    public class BorderSkinAttributes : ChartElement
    {
        private BorderSkinStyle m_skinStyle = BorderSkinStyle.None;
        private Color m_frameBackColor = Color.Gray;

        /// <summary>Emboss: the chart sits on a raised frame.</summary>
        public BorderSkinStyle SkinStyle
        {
            get { return m_skinStyle; }
            set { Set(ref m_skinStyle, value); }
        }

        public Color FrameBackColor
        {
            get { return m_frameBackColor; }
            set { Set(ref m_frameBackColor, value); }
        }
    }

    /// <summary>What lies under a point of the chart.</summary>
    public class HitTestResult
    {
        private readonly ChartElementType m_chartElementType;
        private readonly Series m_series;

        internal HitTestResult(ChartElementType chartElementType, Series series)
        {
            m_chartElementType = chartElementType;
            m_series = series;
        }

        public ChartElementType ChartElementType
        {
            get { return m_chartElementType; }
        }

        public Series Series
        {
            get { return m_series; }
        }
    }
}
