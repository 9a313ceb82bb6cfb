/*
 * Stacks each visible child of the container top to bottom, starting at the display rectangle's
 * top-left and adding each child's margins. Auto-sized children take their preferred size; other
 * children are stretched to the container's client width minus the container's left and right
 * margins. Returning false tells WinForms the parent needs no further layout.
 */
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Drawing;

namespace PMAdminControls.CustomControls
{
    public class PolicyLayout  :  LayoutEngine
    {
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            Control surface = container as Control;
            Rectangle displayRect = surface.DisplayRectangle;
            
            //Initial Point whose location needs to be changed while arranging the controls
            Point currLocation = displayRect.Location ;

            foreach (Control con in surface.Controls)
            {
                if (con.Visible)
                {
                    currLocation.Offset(con.Margin.Left, con.Margin.Top);
                    con.Location = currLocation;

                    if (con.AutoSize == true)
                    {
                        con.Size = con.GetPreferredSize(displayRect.Size);
                    }
                    else
                    {
                        con.Width = surface.ClientSize.Width - surface.Margin.Right - surface.Margin.Left;
                    }
                    // The next row returns to the left edge and moves down by height plus bottom
                    // margin: from Y=0, top margin 3 gives Y=3, then a 20-pixel control with
                    // bottom margin 3 leaves Y=26.
                    currLocation.X = displayRect.X;
                    currLocation.Y = currLocation.Y + (con.Height + con.Margin.Bottom);
                }
            }

            return false;
        }
    }
}
