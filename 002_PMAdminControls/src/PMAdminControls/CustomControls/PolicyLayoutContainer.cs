/*
 * Panel that stacks its visible children top to bottom in the order of its Controls collection,
 * each as wide as the panel's display area, so that moving a row's child index moves the row.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PMAdminControls.CustomControls
{
    public class PolicyLayoutContainer : Panel
    {
        private bool m_bLayingOut;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_bLayingOut)
            {
                return;
            }

            m_bLayingOut = true;
            try
            {
                Rectangle area = DisplayRectangle;
                int y = area.Top;
                foreach (Control child in Controls)
                {
                    // before the panel is shown every child reads as hidden: lay them all out then
                    if (Visible && !child.Visible)
                    {
                        continue;
                    }
                    child.SetBounds(area.Left, y, area.Width, child.Height);
                    y += child.Height;
                }
            }
            finally
            {
                m_bLayingOut = false;
            }
        }
    }
}
