/*
 * Handler type for string values the server sends, keyed by an integer id.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComVisible(false)]
	public delegate void _ILocalServEvents_SetStringEventHandler([In] int lEvteniaLogSinkID, [MarshalAs(UnmanagedType.BStr), In] string strNewVal);
}
