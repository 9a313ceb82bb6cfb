/*
 * A flat button that shows only its image.
 */
using System.Windows.Forms;

namespace PMAdminControls.CustomControls
{
    public class ImageButton : Button
    {
        public ImageButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TextImageRelation = TextImageRelation.Overlay;
        }
    }
}
