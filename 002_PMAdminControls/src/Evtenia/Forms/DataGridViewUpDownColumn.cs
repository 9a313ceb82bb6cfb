using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Evtenia.Forms
{
    /// <summary>
    /// Column using a <see cref="DataGridViewUpDownCell"/> cell type.
    /// </summary>
    public class DataGridViewUpDownColumn : DataGridViewColumn
    {
        /// <summary>
        /// Sets/gets whether or not the column's cells will display the value zero.
        /// </summary>
        /// 
        [Description("Whether or not the column's cells will display the value zero.")]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool DisplayValueZero
        {
            get;
            set;
        }

        private int minimum;
        /// <summary>
        /// Sets/gets the minimum value allowed in the column's cells.
        /// </summary>
        [Description("The minimum value allowed in the column's cells.")]
        [DefaultValue(0)]
        [Category("Data")]
        public int Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                minimum = value;
                if (value > maximum)
                    Maximum = value;
            }
        }

        private int maximum;
        /// <summary>
        /// Sets/gets the maximum value allowed in the column's cells.
        /// </summary>
        [Description("The maximum value allowed in the column's cells.")]
        [DefaultValue(100)]
        [Category("Data")]
        public int Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
                if (value < minimum)
                    Minimum = value;
            }
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        public DataGridViewUpDownColumn()
            : base(new DataGridViewUpDownCell())
        {
            DisplayValueZero = false;
            Minimum = 0;
            Maximum = 100;
        }

        /// <summary>
        /// Makes a copy of this column.
        /// </summary>
        /// <returns>A copy of this column.</returns>
        public override object Clone()
        {
            DataGridViewUpDownColumn c = (DataGridViewUpDownColumn)base.Clone();
            c.DisplayValueZero = DisplayValueZero;
            c.Minimum = Minimum;
            c.Maximum = Maximum;
            return c;
        }

        /// <summary>
        /// Sets/gets the cell template.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewUpDownCell. 
                if (value != null &&
                    !typeof(DataGridViewUpDownCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("DataGridViewUpDownCell is required.");
                }
                base.CellTemplate = value;
            }
        }
    }
}
