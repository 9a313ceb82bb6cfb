// Stand-in for XPExplorerBar's Expando: a panel with a title bar that collapses/expands to show its Items.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
    /// <summary>Colours of an Expando's body.</summary>
    public class ExpandoInfo
    {
        private readonly Control m_owner;
        /// <summary>
        /// These fixed body colours are this stub's own defaults; the library's ExpandoInfo starts
        /// with empty colours, and the Expando then paints with colours taken from the current
        /// theme unless custom ones are set.
        /// </summary>
        private Color m_normalBackColor = Color.FromArgb(214, 223, 247);
        private Color m_normalBorderColor = Color.White;
        private Color m_specialBackColor = Color.FromArgb(214, 223, 247);

        internal ExpandoInfo(Control owner)
        {
            m_owner = owner;
        }

        public Color NormalBackColor
        {
            get { return m_normalBackColor; }
            set { m_normalBackColor = value; m_owner.Invalidate(); }
        }

        public Color NormalBorderColor
        {
            get { return m_normalBorderColor; }
            set { m_normalBorderColor = value; m_owner.Invalidate(); }
        }

        /// <summary>Body colour of a "special" group; kept, as every Expando here is a normal one.</summary>
        public Color SpecialBackColor
        {
            get { return m_specialBackColor; }
            set { m_specialBackColor = value; m_owner.Invalidate(); }
        }
    }

    /// <summary>Colours of an Expando's title bar.</summary>
    public class HeaderInfo
    {
        private readonly Control m_owner;
        private float m_gradientOffset = 0.5F;
        /// <summary>
        /// Fixed title-bar colours here; in the library, HeaderInfo's custom colours start empty
        /// and the theme's colours are used until they are set.
        /// </summary>
        private Color m_normalBackColor = Color.FromArgb(198, 211, 247);
        private Color m_normalBorderColor = Color.White;
        private Color m_normalGradientStartColor = Color.White;
        private Color m_normalGradientEndColor = Color.FromArgb(198, 211, 247);
        private Color m_normalTitleColor = Color.FromArgb(33, 93, 198);
        private bool m_titleGradient;

        internal HeaderInfo(Control owner)
        {
            m_owner = owner;
        }

        /// <summary>Where (0..1 across the bar) the title gradient reaches its end colour.</summary>
        public float GradientOffset
        {
            get { return m_gradientOffset; }
            set { m_gradientOffset = value; m_owner.Invalidate(); }
        }

        public Color NormalBackColor
        {
            get { return m_normalBackColor; }
            set { m_normalBackColor = value; m_owner.Invalidate(); }
        }

        public Color NormalBorderColor
        {
            get { return m_normalBorderColor; }
            set { m_normalBorderColor = value; m_owner.Invalidate(); }
        }

        public Color NormalGradientStartColor
        {
            get { return m_normalGradientStartColor; }
            set { m_normalGradientStartColor = value; m_owner.Invalidate(); }
        }

        public Color NormalGradientEndColor
        {
            get { return m_normalGradientEndColor; }
            set { m_normalGradientEndColor = value; m_owner.Invalidate(); }
        }

        public Color NormalTitleColor
        {
            get { return m_normalTitleColor; }
            set { m_normalTitleColor = value; m_owner.Invalidate(); }
        }

        /// <summary>true: the title bar is a gradient from NormalGradientStartColor to NormalGradientEndColor; false: NormalBackColor.</summary>
        public bool TitleGradient
        {
            get { return m_titleGradient; }
            set { m_titleGradient = value; m_owner.Invalidate(); }
        }
    }

    /// <summary>The controls (usually TaskItems) shown in an Expando's body; each is also one of the Expando's controls.</summary>
    public class ItemCollection : OwnedControlCollection<Control>
    {
        internal ItemCollection(Expando owner) : base(owner) { }
    }

    /// <summary>A list of controls each also in its owner's Controls; the owner is laid out again on each change.</summary>
    public abstract class OwnedControlCollection<T> : Collection<T> where T : Control
    {
        private readonly Control m_owner;

        internal OwnedControlCollection(Control owner)
        {
            m_owner = owner;
        }

        public void AddRange(T[] controls)
        {
            foreach (T control in controls)
                Add(control);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            m_owner.Controls.Add(item);
            m_owner.PerformLayout();
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            m_owner.Controls.Remove(item);
            m_owner.PerformLayout();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                m_owner.Controls.Remove(item);
            base.ClearItems();
            m_owner.PerformLayout();
        }

        protected override void SetItem(int index, T item)
        {
            m_owner.Controls.Remove(this[index]);
            base.SetItem(index, item);
            m_owner.Controls.Add(item);
            m_owner.PerformLayout();
        }
    }

    /// <summary>
    /// Unlike the library's Expando, which has a public Collapsed property that code can set, this
    /// one can be opened or closed only by a left click on its title bar, since the collapsed state
    /// is held in a private field.
    /// </summary>
    public class Expando : Control, ISupportInitialize
    {
        private const int HeaderHeight = 25;
        private const int Padding_ = 12;
        private const int ItemSpacing = 4;

        private readonly ExpandoInfo m_customSettings;
        private readonly HeaderInfo m_customHeaderSettings;
        private readonly ItemCollection m_items;
        private bool m_animate;
        private bool m_autoLayout;
        private bool m_collapsed;
        private int m_expandedHeight = 100;
        private bool m_initialising;
        private bool m_headerHot;
        private Font m_titleFont;

        public Expando()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            m_customSettings = new ExpandoInfo(this);
            m_customHeaderSettings = new HeaderInfo(this);
            m_items = new ItemCollection(this);
            Size = new Size(185, m_expandedHeight);
        }

        /// <summary>Kept for the designer's settings; the Expando opens and closes at once.</summary>
        public bool Animate
        {
            get { return m_animate; }
            set { m_animate = value; }
        }

        /// <summary>true: the Items are placed one under the other and ExpandedHeight follows them.</summary>
        public bool AutoLayout
        {
            get { return m_autoLayout; }
            set { m_autoLayout = value; PerformLayout(); }
        }

        public HeaderInfo CustomHeaderSettings
        {
            get { return m_customHeaderSettings; }
        }

        public ExpandoInfo CustomSettings
        {
            get { return m_customSettings; }
        }

        /// <summary>The Expando's height when it is open.</summary>
        public int ExpandedHeight
        {
            get { return m_expandedHeight; }
            set
            {
                m_expandedHeight = value;
                if (!m_collapsed)
                    Height = value;
            }
        }

        public ItemCollection Items
        {
            get { return m_items; }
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

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Parent != null)
                Parent.PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_initialising)
                return;

            int y = HeaderHeight + Padding_;
            foreach (Control item in m_items)
            {
                if (m_autoLayout)
                {
                    int width = Math.Max(Width - 2 * Padding_, 0), height = item.Height;
                    TaskItem taskItem = item as TaskItem;
                    if (taskItem != null)
                        height = taskItem.GetPreferredHeight(width);
                    item.SetBounds(Padding_, y, width, height);
                    y += height + ItemSpacing;
                }
            }
            if (m_autoLayout && m_items.Count > 0)
                m_expandedHeight = y - ItemSpacing + Padding_;

            int wanted = m_collapsed ? HeaderHeight : m_expandedHeight;
            if (Height != wanted)
                Height = wanted;
        }

        private Rectangle HeaderRectangle
        {
            get { return new Rectangle(0, 0, Width, HeaderHeight); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && HeaderRectangle.Contains(e.Location))
            {
                m_collapsed = !m_collapsed;
                PerformLayout();
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool hot = HeaderRectangle.Contains(e.Location);
            if (hot != m_headerHot)
            {
                m_headerHot = hot;
                Cursor = hot ? Cursors.Hand : Cursors.Default;
                Invalidate(HeaderRectangle);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (m_headerHot)
            {
                m_headerHot = false;
                Cursor = Cursors.Default;
                Invalidate(HeaderRectangle);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // parent's background shows round the body
            if (Parent != null)
            {
                GraphicsState state = e.Graphics.Save();
                e.Graphics.TranslateTransform(-Left, -Top);
                using (PaintEventArgs pe = new PaintEventArgs(e.Graphics, new Rectangle(Left, Top, Width, Height)))
                {
                    InvokePaintBackground(Parent, pe);
                }
                e.Graphics.Restore(state);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle header = HeaderRectangle;

            // body
            if (!m_collapsed && Height > HeaderHeight)
            {
                Rectangle body = new Rectangle(0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
                using (SolidBrush brush = new SolidBrush(m_customSettings.NormalBackColor))
                    g.FillRectangle(brush, body);
                using (Pen pen = new Pen(m_customSettings.NormalBorderColor))
                    g.DrawRectangle(pen, body);
            }

            // title bar
            if (m_customHeaderSettings.TitleGradient && header.Width > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(header, m_customHeaderSettings.NormalGradientStartColor,
                                                                           m_customHeaderSettings.NormalGradientEndColor, LinearGradientMode.Horizontal))
                {
                    float offset = Math.Max(0F, Math.Min(1F, m_customHeaderSettings.GradientOffset));
                    if (offset > 0F && offset < 1F)
                        brush.SetBlendTriangularShape(offset, 1F);
                    g.FillRectangle(brush, header);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(m_customHeaderSettings.NormalBackColor))
                    g.FillRectangle(brush, header);
            }
            using (Pen pen = new Pen(m_customHeaderSettings.NormalBorderColor))
                g.DrawRectangle(pen, 0, 0, Width - 1, HeaderHeight - 1);

            // title and the open/close arrow
            Rectangle titleRect = new Rectangle(8, 0, Math.Max(Width - 8 - HeaderHeight, 0), HeaderHeight);
            if (m_titleFont == null || !m_titleFont.FontFamily.Equals(Font.FontFamily) || m_titleFont.Size != Font.Size)
                m_titleFont = new Font(Font, FontStyle.Bold);
            TextRenderer.DrawText(g, Text, m_titleFont, titleRect, m_customHeaderSettings.NormalTitleColor,
                                  TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);

            int cx = Width - HeaderHeight / 2 - 4;
            int cy = HeaderHeight / 2;
            Point[] arrow = m_collapsed
                ? new Point[] { new Point(cx - 4, cy - 2), new Point(cx, cy + 2), new Point(cx + 4, cy - 2) }
                : new Point[] { new Point(cx - 4, cy + 2), new Point(cx, cy - 2), new Point(cx + 4, cy + 2) };
            using (Pen pen = new Pen(m_headerHot ? ControlPaint.Light(m_customHeaderSettings.NormalTitleColor) : m_customHeaderSettings.NormalTitleColor, 2F))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLines(pen, arrow);
                g.SmoothingMode = SmoothingMode.Default;
            }
        }
    }
}
