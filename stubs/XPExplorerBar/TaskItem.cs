// Stand-in for XPExplorerBar's TaskItem: a button drawn as a link with its image, placed in an Expando.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class TaskItem : Button
    {
        private const int ImageSize = 16;
        private const int Gap = 4;
        private bool m_hot;

        public TaskItem()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            ForeColor = Color.FromArgb(33, 93, 198);
            Cursor = Cursors.Hand;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        /// <summary>The height an Expando of the given item width gives the item: its text wrapped to that width, or the image, whichever is taller.</summary>
        internal int GetPreferredHeight(int width)
        {
            int textWidth = Math.Max(width - (Image != null ? ImageSize + Gap : 0), 1);
            int textHeight = TextRenderer.MeasureText(Text, Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak).Height;
            return Math.Max(Math.Max(textHeight, Font.Height), ImageSize) + 2;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_hot = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_hot = false;
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (Parent != null && BackColor.A < 255)
            {
                // the Expando's body colour shows through
                Expando expando = Parent as Expando;
                Color back = expando != null ? expando.CustomSettings.NormalBackColor : Parent.BackColor;
                using (SolidBrush brush = new SolidBrush(back))
                    pevent.Graphics.FillRectangle(brush, ClientRectangle);
            }
            if (BackColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(BackColor))
                    pevent.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            int x = 0;
            if (Image != null)
            {
                int y = (Height - ImageSize) / 2;
                if (Enabled)
                    g.DrawImage(Image, new Rectangle(x, y, ImageSize, ImageSize));
                else
                    ControlPaint.DrawImageDisabled(g, new Bitmap(Image, ImageSize, ImageSize), x, y, Color.Transparent);
                x += ImageSize + Gap;
            }

            Color color = Enabled ? (m_hot ? ControlPaint.Light(ForeColor) : ForeColor) : SystemColors.GrayText;
            using (Font font = m_hot && Enabled ? new Font(Font, Font.Style | FontStyle.Underline) : null)
            {
                TextRenderer.DrawText(g, Text, font ?? Font, new Rectangle(x, 0, Math.Max(Width - x, 0), Height), color,
                                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.WordBreak);
            }
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(g, ClientRectangle);
        }
    }
}
