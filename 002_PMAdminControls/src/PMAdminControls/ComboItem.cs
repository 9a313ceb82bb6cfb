using System;
namespace PMAdminControls
{
    // Purpose: An item to be placed in a combobox
	internal class ItemWithSortOrder
	{
		public String text;
		public int sortOrder;

		public ItemWithSortOrder (String str, int order)
		{
			text = str;
			sortOrder = order;
		}
	}

	// Purpose: An item to be placed in a combobox
	internal struct ComboItem
	{
		public int value;
		public String text;
		public int sortOrder;
		public override string ToString()
		{
			return text;
		}

		public ComboItem (int enumValue, String str)
		{
			value = enumValue;
			text = str;
			sortOrder = 0;
		}

		public ComboItem (int enumValue, String str, int sOrder)
		{
			value = enumValue;
			text = str;
			sortOrder = sOrder;
		}
	}
}
