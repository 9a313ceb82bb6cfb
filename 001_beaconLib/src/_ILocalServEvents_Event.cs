/*
 * Managed view of the COM source interface _ILocalServEvents: ComEventInterface routes each
 * subscription on these events to _ILocalServEvents_EventProvider, which connects to the COM
 * object.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComVisible(false), ComEventInterface(typeof(_ILocalServEvents), typeof(_ILocalServEvents_EventProvider))]
	public interface _ILocalServEvents_Event
	{
		event _ILocalServEvents_MessageForLogEventHandler MessageForLog;
		event _ILocalServEvents_SetValueEventHandler SetValue;
		event _ILocalServEvents_SetStringEventHandler SetString;
		event _ILocalServEvents_StringForLogEventHandler StringForLog;
	}
}
