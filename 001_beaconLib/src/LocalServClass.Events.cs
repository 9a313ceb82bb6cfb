/*
 * Declares the class's four events as virtual and extern, so their add and remove bodies come from
 * outside the C# code.
 */
namespace beaconLib
{
	public partial class LocalServClass
	{
		public virtual extern event _ILocalServEvents_MessageForLogEventHandler MessageForLog;
		public virtual extern event _ILocalServEvents_SetValueEventHandler SetValue;
		public virtual extern event _ILocalServEvents_SetStringEventHandler SetString;
		public virtual extern event _ILocalServEvents_StringForLogEventHandler StringForLog;
	}
}
