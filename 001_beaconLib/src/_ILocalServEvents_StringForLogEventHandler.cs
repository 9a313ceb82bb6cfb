/*
 * Handler type for log messages that the server sends as plain strings.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComVisible(false)]
	public delegate void _ILocalServEvents_StringForLogEventHandler([MarshalAs(UnmanagedType.BStr), In] string str);
}
