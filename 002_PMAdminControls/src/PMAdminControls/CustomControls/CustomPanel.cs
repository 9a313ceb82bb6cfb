/*
 * Panel whose background is a horizontal gradient, blue when Status is true and orange to cream
 * when false. Setting Status repaints the panel. OnPaintBackground first fills the whole client
 * rectangle with a transparent brush, then fills a slightly rounded outline from DrawRoundRect
 * with the chosen gradient.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PMAdminControls.CustomControls
{
    class CustomPanel : Panel
    {
        private bool status = true;
        public bool Status
        {
            get { return status; }
            set 
            { 
                status = value;
                // Forces a repaint so the new gradient shows at once rather than on the next
                // unrelated paint.
                Invalidate();
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Graphics g = e.Graphics;

            Pen pen = new Pen(Color.Transparent);
            Brush b = pen.Brush;

            // A radius of 1 makes each corner a 2-pixel arc, so the path almost matches the full
            // rectangle.
            GraphicsPath p = DrawRoundRect(e.Graphics, pen, 0, 0, this.Width, this.Height, 1);

            Rectangle rec = new Rectangle(0, 0, this.Width, this.Height);

            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.FillRectangle(b, rec);
            System.Drawing.Drawing2D.LinearGradientBrush br;
            if(status)
                br = new System.Drawing.Drawing2D.LinearGradientBrush(rec, Color.FromArgb(16, 18, 131), Color.FromArgb(134, 137, 240), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            else
                br = new System.Drawing.Drawing2D.LinearGradientBrush(rec, Color.FromArgb(204, 55, 3), Color.FromArgb(253, 239, 224), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            g.FillPath(br, p);
            br.Dispose();
            b.Dispose();
            pen.Dispose();
            p.Dispose();
        }
        /// <summary>
        /// Traces the outline clockwise, starting on the top edge: an edge line, then a 90° arc in
        /// a 2*radius square at each corner. For example, with X=0, width=100 and radius=1, the top
        /// line runs from x=1 to x=98 and the top-right arc's box starts at x=98.
        /// </summary>
        public GraphicsPath DrawRoundRect(Graphics g, Pen p,
            float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            // Joins the last arc back to the starting point, so FillPath fills one closed shape.
            gp.CloseFigure();
            return gp;
        }
    }
}
