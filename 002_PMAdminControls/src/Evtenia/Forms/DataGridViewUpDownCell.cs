/*
 * Keeps integer grid values that are edited in a DataGridViewUpDownEditingControl, bounded by the
 * owning DataGridViewUpDownColumn's Minimum and Maximum. When editing starts,
 * InitializeEditingControl copies those limits to the control and clamps the cell value into them.
 * GetFormattedValue shows zero as blank when the column's DisplayValueZero is false, and
 * ParseFormattedValue turns blank text back into zero, so the two round-trip.
 */
using System;
using System.Windows.Forms;

namespace Evtenia.Forms
{
    /// <summary>
    /// Integer cell edited with an up-down control within its column's minimum and maximum; a zero
    /// is shown blank unless the column displays zeros.
    /// </summary>
    public class DataGridViewUpDownCell : DataGridViewTextBoxCell
    {
        public DataGridViewUpDownCell()
        {
            // "D" writes the int as plain decimal digits with no group separators.
            Style.Format = "D";
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewUpDownEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(int); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start at zero, which shows blank unless the column displays zeros.
            get { return 0; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewUpDownEditingControl ctl = DataGridView.EditingControl as DataGridViewUpDownEditingControl;
            DataGridViewUpDownColumn column = OwningColumn as DataGridViewUpDownColumn;
            if (ctl == null)
            {
                return;
            }
            // Without an up-down column, the control keeps the limits it already has.
            if (column != null)
            {
                ctl.Minimum = column.Minimum;
                ctl.Maximum = column.Maximum;
            }
            // A null or DBNull value opens the editor at zero.
            int value = 0;
            if (Value != null && Value != DBNull.Value)
            {
                value = Convert.ToInt32(Value);
            }
            // With Minimum 1 and Maximum 10, a stored 0 opens as 1 and a stored 25 opens as 10.
            ctl.Value = Math.Max(ctl.Minimum, Math.Min(ctl.Maximum, value));
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            DataGridViewUpDownColumn column = OwningColumn as DataGridViewUpDownColumn;
            if (value != null && value != DBNull.Value && Convert.ToInt32(value) == 0 && column != null && !column.DisplayValueZero)
            {
                return "";
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            string s = formattedValue as string;
            if (s != null && s.Trim().Length == 0)
            {
                // Whitespace-only text also parses to zero, matching the blank display of zero.
                return 0;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
