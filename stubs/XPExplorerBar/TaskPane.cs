// Stand-in for XPExplorerBar's TaskPane: a scrollable vertical stack of Expandos on a gradient background.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
    /// <summary>Colours of a TaskPane's background.</summary>
    public class TaskPaneInfo
    {
        private readonly Control m_owner;
        private Color m_gradientStartColor = Color.FromArgb(123, 162, 231);
        private Color m_gradientEndColor = Color.FromArgb(99, 117, 214);

        internal TaskPaneInfo(Control owner)
        {
            m_owner = owner;
        }

        public Color GradientStartColor
        {
            get { return m_gradientStartColor; }
            set { m_gradientStartColor = value; m_owner.Invalidate(); }
        }

        public Color GradientEndColor
        {
            get { return m_gradientEndColor; }
            set { m_gradientEndColor = value; m_owner.Invalidate(); }
        }
    }

    /// <summary>The Expandos of a TaskPane, top to bottom; each is also one of the pane's controls.</summary>
    public class ExpandoCollection : OwnedControlCollection<Expando>
    {
        internal ExpandoCollection(TaskPane owner) : base(owner) { }
    }

    public class TaskPane : ScrollableControl, ISupportInitialize
    {
        private const int Margin_ = 12;
        private const int Spacing = 15;

        private readonly TaskPaneInfo m_customSettings;
        private readonly ExpandoCollection m_expandos;
        private bool m_allowExpandoDragging;
        private bool m_initialising;

        public TaskPane()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            m_customSettings = new TaskPaneInfo(this);
            m_expandos = new ExpandoCollection(this);
            AutoScroll = true;
        }

        /// <summary>Kept for the designer's settings; the Expandos stay in the order of the collection.</summary>
        public bool AllowExpandoDragging
        {
            get { return m_allowExpandoDragging; }
            // Setting this true makes no Expando draggable in this stub, unlike XPExplorerBar's
            // TaskPane, where it lets the user drag Expandos to reorder them.
            set { m_allowExpandoDragging = value; }
        }

        public TaskPaneInfo CustomSettings
        {
            get { return m_customSettings; }
        }

        public ExpandoCollection Expandos
        {
            get { return m_expandos; }
        }

        public void BeginInit()
        {
            m_initialising = true;
        }

        public void EndInit()
        {
            m_initialising = false;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_initialising)
                return;

            // the expandos one under the other, as wide as the pane (less the scroll bar when there is one)
            int y = Margin_ + AutoScrollPosition.Y;
            int width = Math.Max(ClientSize.Width - 2 * Margin_, 0);
            foreach (Expando expando in m_expandos)
            {
                expando.SetBounds(Margin_ + AutoScrollPosition.X, y, width, expando.Height);
                y += expando.Height + Spacing;
            }
            Size minSize = new Size(0, y - AutoScrollPosition.Y - Spacing + Margin_);
            if (AutoScrollMinSize != minSize)
                AutoScrollMinSize = minSize;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, m_customSettings.GradientStartColor, m_customSettings.GradientEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
    }
}
