/*
 * Handler type for log messages that the server sends as dispatch objects.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComVisible(false)]
	public delegate void _ILocalServEvents_MessageForLogEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object pDisp);
}
