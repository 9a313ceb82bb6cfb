/*
 * Draws a drop-down-list combo box whose items appear in bold or regular weight, chosen per item
 * index by the PredIsItemBold delegate. The constructor fixes the list style and switches to owner
 * drawing. It also hooks font and right-to-left changes so the cached bold font and string format
 * stay in step with the control. Each DrawItem event picks a font and text colour, then draws the
 * item text with those cached objects, which Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evtenia.Utils;

namespace Evtenia.Forms
{
    public class BoldComboBox : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Receives the item index; returning false draws that item in the control's regular Font.
        /// </summary>
        public delegate bool IsItemBold (int i);

        private Font boldFont;
        private StringFormat stringFormat;
        
        /*
         * Fields shadowed by component designer. Needs to be kept 
         * synchronized with actual type declaration in auto generated code.
        */

        [Browsable(false)]
        new public ComboBoxStyle DropDownStyle
        {
            get{ return base.DropDownStyle; }
            // Assignments are ignored, so the style set in the constructor stays DropDownList even
            // when designer code sets this property.
            set{}
        }

        [Browsable(false)]
        public IsItemBold PredIsItemBold { get; set; }

        // ctor

        public BoldComboBox()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            PredIsItemBold = null;

            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += new DrawItemEventHandler(BoldComboBox_DrawItem);

            // Rebuild the bold font whenever Font changes, and build it once now, because DrawItem
            // uses boldFont directly and needs it before the first paint.
            FontChanged += (o, e) => { UpdateBoldFont(); };
            UpdateBoldFont();

            RightToLeftChanged += (o, e) => { UpdateRightToLeft(); };
            UpdateRightToLeft();
        }

        // helpers

        private void UpdateRightToLeft()
        {            
            // swap
            Lifetime.Dispose(ref stringFormat);
            // A fresh copy of the generic format on each call, so a right-to-left flag from an
            // earlier call never carries over when RightToLeft is turned off.
            stringFormat = new StringFormat(StringFormat.GenericDefault);
            if (RightToLeft == RightToLeft.Yes)
            {
                stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
        }

        private void UpdateBoldFont()
        {
            // free existing font
            Lifetime.Dispose(ref boldFont);
            // The previous bold font is released first, so repeated font changes do not pile up
            // undisposed fonts.
            boldFont = new Font(Font, FontStyle.Bold); 
        }

        protected override void Dispose(bool disposing)
        {
            // free unmanaged resources

            Lifetime.Dispose(ref boldFont);
            Lifetime.Dispose(ref stringFormat);
            base.Dispose(disposing); 
        }

        // draw item

        private void BoldComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
        
            // An index of -1 means no list item is given, so the current selection is drawn
            // instead. If nothing is selected either, only the background and focus rectangle are
            // drawn.
            int i = (e.Index != -1) 
                      ? e.Index 
                      : SelectedIndex;
            if (i != -1)
            {
                // With no predicate set, every item is bold.
                Font font = (PredIsItemBold == null || PredIsItemBold(i)) 
                            ? boldFont : Font;

                // Selected items use BackColor as the text colour, so they contrast with the
                // highlight that DrawBackground painted.
                Color color = (IsSameState(e.State, DrawItemState.Selected))
                              ? BackColor
                              : ForeColor; 
                
                String text = GetItemText(Items[i]);

                using (Brush brush = new SolidBrush(color)) {
                    e.Graphics.DrawString(text, font, brush, e.Bounds, stringFormat);
                }
            }

            e.DrawFocusRectangle();
        }

        static bool IsSameState(DrawItemState lhs, DrawItemState rhs)
        {
            // True only when every flag of rhs is also set in lhs; for example, Selected|Focus
            // tested against Selected gives true.
            return (lhs & rhs) == rhs;
        }
    }
}
