/*
 * A DataGridView column header cell that draws a three-state checkbox and reports clicks on it,
 * plus an event-argument type that carries a checked flag. Paint lays out and draws the glyph and
 * records where it went. OnMouseClick hit-tests against those recorded bounds, so the header must
 * have been painted before clicks register. The grid's owner pushes the combined row state in
 * through ChangeSelection, which chooses between checked, unchecked and mixed.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PMAdminControls
{
    /// <summary>
    /// Carries a single read-only Checked value, fixed when the object is constructed.
    /// </summary>
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {
        private bool _bChecked;

        public DataGridViewCheckBoxHeaderCellEventArgs(bool bChecked)
        {
            _bChecked = bChecked;
        }

        public bool Checked
        {
            get
            {
                return _bChecked;
            }
        }
    }

    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// The glyph position in grid coordinates and its size, both recorded in Paint and read by
        /// OnMouseClick. Until the first paint they hold default values.
        /// </summary>
        private Point checkBoxLocation;
        private Size checkBoxSize;
        private bool _checked;
        /// <summary>
        /// When painting, _mixed takes precedence over _checked.
        /// </summary>
        private bool _mixed;
        private Point _cellLocation = new Point();
        private CheckBoxState _cbState = CheckBoxState.UncheckedNormal;

        //Adding an event for the checkbox if the header cell is clicked
        public event CheckBoxClickedHandler OnCheckBoxClicked;

        //Changing the position of the check box a little bit
        private int iCheckBoxLocationX;

        /// <summary>
        /// Creates the header cell with a horizontal offset for the checkbox.
        /// </summary>
        /// <param name="correctionX">Horizontal correction of the checkbox position</param>
        public DatagridViewCheckBoxHeaderCell(int correctionX)
        {
            iCheckBoxLocationX = correctionX;
        }

        protected override void Paint(
            System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds,
            System.Drawing.Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates dataGridViewElementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                dataGridViewElementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            // Find the correct position for the checkbox
            Point point = new Point();
            Size glyphSize = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
            Point location = cellBounds.Location;
            // Centres the glyph inside a square as wide as the cell is tall at the cell's left
            // edge, then adds the correction. Example: cell at (100,0) sized 80×24, glyph 13×13,
            // correction 4 gives X = 100 + 12 − 6 + 4 = 110 and Y = 0 + 12 − 6 = 6.
            point.X = (location.X + (cellBounds.Height / 2)) - (glyphSize.Height / 2) + iCheckBoxLocationX;
            point.Y = (cellBounds.Location.Y + (cellBounds.Height / 2)) - (glyphSize.Height / 2);

            // Store cell and checkbox position
            _cellLocation = cellBounds.Location;
            checkBoxLocation = point;
            checkBoxSize = glyphSize;

            // Painting the current state of the check box
            if (_mixed)
            {
                // _cbState is recomputed on every paint, which overrides any value ChangeSelection
                // stored.
                _cbState = CheckBoxState.MixedNormal;
            }
            else
            {
                if (_checked)
                    _cbState = CheckBoxState.CheckedNormal;
                else
                    _cbState = CheckBoxState.UncheckedNormal;
            }

            CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, _cbState);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The mouse coordinates are relative to the cell. Adding the recorded cell location
            // puts them in the same coordinates as checkBoxLocation, and the bounds test below
            // includes its edges.
            Point p = new Point(e.X + _cellLocation.X, e.Y + _cellLocation.Y);

            //Check for Checkbox region and validate for the Mouse Left Click..
            if (p.X >= checkBoxLocation.X && p.X <= checkBoxLocation.X + checkBoxSize.Width && p.Y >= checkBoxLocation.Y && p.Y <= checkBoxLocation.Y + checkBoxSize.Height)
            {
                // Toggling does not clear _mixed, so a mixed header keeps drawing as mixed until
                // ChangeSelection or RemoveMixedMode changes it. From the mixed state, where
                // _checked is true, the first click reports false.
                _checked = !_checked;

                if (OnCheckBoxClicked != null)
                {
                    // The subscriber receives the new state. The cell is invalidated again after
                    // the base handler in any case.
                    OnCheckBoxClicked(_checked);
                    this.DataGridView.InvalidateCell(this);
                }
            }

            base.OnMouseClick(e);
            this.DataGridView.InvalidateCell(this);
        }

        internal void ChangeSelection(bool bAllChecked, bool bAllUnchecked)
        {
            // Both flags false gives mixed, with _checked true. All checked alone gives checked.
            // All unchecked, or both flags true, gives unchecked.
            if (!bAllChecked && !bAllUnchecked)
            {
                _cbState = CheckBoxState.MixedNormal;
                _mixed = true;
                _checked = true;
            }
            else if (bAllChecked && !bAllUnchecked)
            {
                _cbState = CheckBoxState.CheckedNormal;
                _mixed = false;
                _checked = true;
            }
            else
            {
                _cbState = CheckBoxState.UncheckedNormal;
                _mixed = false;
                _checked = false;
            }

            // The cell may not be attached to a grid yet; the state is still stored and is drawn
            // on a later paint.
            if (this.DataGridView != null)
            {
                this.DataGridView.InvalidateCell(this);
            }
        }

        internal void RemoveMixedMode()
        {
            // Clears only the flag: _checked is kept and no repaint is requested.
            _mixed = false;
        }
    }
}
