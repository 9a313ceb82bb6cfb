using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evtenia.Forms
{
	/// <summary>
	/// Editing control that selects its value when the cell is first put into edit mode.
	/// </summary>
	class DataGridViewUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private bool valueChanged = false;
		private int rowIndex;

		/// <summary>
		/// Changes the control's user interface (UI) to be consistent with the specified cell style.
		/// </summary>
		/// <param name="dataGridViewCellStyle">The cell style to be used for the editing control.</param>
		void IDataGridViewEditingControl.ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
			this.ForeColor = dataGridViewCellStyle.ForeColor;
			this.BackColor = dataGridViewCellStyle.BackColor;
		}

		/// <summary>
		/// Gets or sets the hosting DataGridView
		/// </summary>
		DataGridView IDataGridViewEditingControl.EditingControlDataGridView
		{
			get
			{
				return dataGridView;
			}
			set
			{
				dataGridView = value;
			}
		}

		/// <summary>
		/// Gets or sets the formatted value of the cell being edited.
		/// </summary>
		object IDataGridViewEditingControl.EditingControlFormattedValue
		{
			get
			{
				return Value.ToString();
			}
			set
			{
				if (value is string)
				{
					Value = int.Parse(value.ToString().Trim());
				}
			}
		}

		/// <summary>
		/// Gets or sets the row index of the cell being edited.
		/// </summary>
		int IDataGridViewEditingControl.EditingControlRowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the cell's value has changed.
		/// </summary>
		bool IDataGridViewEditingControl.EditingControlValueChanged
		{
			get
			{
				return valueChanged;
			}
			set
			{
				valueChanged = value;
			}
		}

		/// <summary>
		/// Determines whether the specified key should be processed in the editing control or 
		/// in the <see cref="DataGridView"/>.
		/// </summary>
		/// <param name="keyData">A <see cref="Keys"/> that represents the key that was pressed.</param>
		/// <param name="dataGridViewWantsInputKey">True to let the <see cref="DataGridView"/> process the 
		/// specified key; otherwise false.</param>
		/// <returns>True to let the editing control process the specified key; otherwise false.</returns>
		bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			return true;
		}

		/// <summary>
		/// Gets the cursor used when the mouse pointer is over the EditingPanel but not over the editing control.
		/// </summary>
		/// <returns>The cursor used when the mouse is over the editing panel but not the control.</returns>
		Cursor IDataGridViewEditingControl.EditingPanelCursor
		{
			get
			{
				return base.Cursor;
			}
		}

		/// <summary>
		/// Gets the formatted value of the editing control.
		/// </summary>
		/// <param name="context">A bitwise combination of <see cref="DataGridViewDataErrorContexts"/> values 
		/// indicating the context for which the data is needed.</param>
		/// <returns>A formatted version of the edited data.</returns>
		object IDataGridViewEditingControl.GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return ((IDataGridViewEditingControl)this).EditingControlFormattedValue;
		}

		/// <summary>
		/// Prepares the control for editing by selecting its text.
		/// </summary>
		void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll)
		{
			this.Select(0, Value.ToString().Length);
		}

		/// <summary>
		/// Determines whether the control should handle being repositioned (typically due to its containing control being resized).
		/// </summary>
		Boolean IDataGridViewEditingControl.RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Subclassed to invoke edit control value set when it changes.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnValueChanged(EventArgs e)
		{
			valueChanged = true;
			((IDataGridViewEditingControl)this).EditingControlDataGridView.NotifyCurrentCellDirty(true);
			base.OnValueChanged(e);
		}
	}
}
