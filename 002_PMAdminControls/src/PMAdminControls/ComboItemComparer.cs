using System.Collections;
namespace PMAdminControls
{
	// Purpose: A Comparer class to compare 2 combobox items by there sort order.
	internal class ComboItemComparer : IComparer
	{
		// method to compare items
		public int Compare( object x, object y )
		{
			if (((ComboItem)x).sortOrder < ((ComboItem)y).sortOrder)
			{
				return -1;
			}
			else if (((ComboItem)x).sortOrder == ((ComboItem)y).sortOrder)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}
	}
}
