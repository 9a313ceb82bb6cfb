// Stand-in for the Dundas Chart for Windows Forms control: the Chart control. It keeps its series, chart areas,
// legends and titles, draws them plainly in OnPaint (ChartRenderer), saves that drawing as an image and tells
// which series a point on the screen belongs to.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    public class Chart : Control, ISupportInitialize
    {
        private readonly SeriesCollection m_series;
        private readonly ChartAreaCollection m_chartAreas;
        private readonly LegendCollection m_legends;
        private readonly TitleCollection m_titles;
        private readonly BorderSkinAttributes m_borderSkin;
        private AntiAliasing m_antiAliasing = AntiAliasing.All;
        private Color m_backGradientEndColor = Color.Empty;
        private GradientType m_backGradientType = GradientType.None;
        private Color m_borderLineColor = Color.Black;
        private ChartDashStyle m_borderLineStyle = ChartDashStyle.NotSet;
        private int m_borderLineWidth = 1;
        private bool m_initialising;
        private volatile bool m_invalidatePending;
        private ChartRenderer m_lastDrawing;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            m_series = new SeriesCollection(this);
            m_chartAreas = new ChartAreaCollection(this);
            m_legends = new LegendCollection(this);
            m_titles = new TitleCollection(this);
            m_borderSkin = new BorderSkinAttributes();
            m_borderSkin.m_chart = this;
            BackColor = Color.White;
            Size = new Size(300, 300);
        }

        public AntiAliasing AntiAliasing
        {
            get { return m_antiAliasing; }
            set { m_antiAliasing = value; InvalidateChart(); }
        }

        /// <summary>With BackGradientType TopBottom, the background runs from BackColor into this colour.</summary>
        public Color BackGradientEndColor
        {
            get { return m_backGradientEndColor; }
            set { m_backGradientEndColor = value; InvalidateChart(); }
        }

        public GradientType BackGradientType
        {
            get { return m_backGradientType; }
            set { m_backGradientType = value; InvalidateChart(); }
        }

        public Color BorderLineColor
        {
            get { return m_borderLineColor; }
            set { m_borderLineColor = value; InvalidateChart(); }
        }

        /// <summary>NotSet: no border round the chart.</summary>
        public ChartDashStyle BorderLineStyle
        {
            get { return m_borderLineStyle; }
            set { m_borderLineStyle = value; InvalidateChart(); }
        }

        public int BorderLineWidth
        {
            get { return m_borderLineWidth; }
            set { m_borderLineWidth = value; InvalidateChart(); }
        }

        public BorderSkinAttributes BorderSkin
        {
            get { return m_borderSkin; }
        }

        public ChartAreaCollection ChartAreas
        {
            get { return m_chartAreas; }
        }

        public SeriesCollection Series
        {
            get { return m_series; }
        }

        /// <summary>The default legend: the one named "Default" (made when there is none), else the first.</summary>
        public Legend Legend
        {
            get
            {
                Legend legend = m_legends.Find("Default");
                if (legend == null && m_legends.Count > 0)
                    legend = m_legends[0];
                if (legend == null)
                {
                    legend = new Legend();
                    legend.Name = "Default";
                    m_legends.Add(legend);
                }
                return legend;
            }
        }

        public LegendCollection Legends
        {
            get { return m_legends; }
        }

        public TitleCollection Titles
        {
            get { return m_titles; }
        }

        /// <summary>What was drawn at (x, y) in the last drawing: a data point (column, marker, line, slice) and its series, or nothing.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            ChartRenderer drawing = m_lastDrawing;
            if (drawing == null)
            {
                drawing = new ChartRenderer(this);
                using (Bitmap bmp = new Bitmap(Math.Max(ClientSize.Width, 1), Math.Max(ClientSize.Height, 1)))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    drawing.Draw(g, new Rectangle(Point.Empty, ClientSize));
                }
                m_lastDrawing = drawing;
            }
            Series series = drawing.HitTest(new Point(x, y));
            return new HitTestResult(series != null ? ChartElementType.DataPoint : ChartElementType.Nothing, series);
        }

        /// <summary>Writes the chart, drawn at its present size, to fileName in the given format.</summary>
        public void SaveAsImage(string fileName, ChartImageFormat format)
        {
            Size size = ClientSize.Width > 0 && ClientSize.Height > 0 ? ClientSize : Size;
            if (size.Width <= 0 || size.Height <= 0)
                size = new Size(300, 300);

            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // an image has no parent to show through
                    g.Clear(BackColor.A == 255 ? BackColor : Color.White);
                    new ChartRenderer(this).Draw(g, new Rectangle(Point.Empty, size));
                }
                bmp.Save(fileName, ToImageFormat(format));
            }
        }

        private static ImageFormat ToImageFormat(ChartImageFormat format)
        {
            switch (format)
            {
                case ChartImageFormat.Bmp:
                default:
                    return ImageFormat.Bmp;
            }
        }

        public void BeginInit()
        {
            m_initialising = true;
        }

        public void EndInit()
        {
            m_initialising = false;
            InvalidateChart();
        }

        /// <summary>Asks for the chart to be drawn again (on the control's thread).</summary>
        internal void InvalidateChart()
        {
            m_lastDrawing = null;
            if (m_initialising || !IsHandleCreated || IsDisposed)
                return;
            if (!InvokeRequired)
            {
                Invalidate();
            }
            else if (!m_invalidatePending)
            {
                // many changes from another thread make one redraw
                m_invalidatePending = true;
                BeginInvoke(new MethodInvoker(delegate { m_invalidatePending = false; Invalidate(); }));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ChartRenderer drawing = new ChartRenderer(this);
            drawing.Draw(e.Graphics, ClientRectangle);
            m_lastDrawing = drawing;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            m_lastDrawing = null;
            base.OnSizeChanged(e);
        }
    }
}
