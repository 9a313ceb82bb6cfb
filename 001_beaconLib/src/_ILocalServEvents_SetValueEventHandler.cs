/*
 * Handler type for integer values the server sends, keyed by an integer id.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComVisible(false)]
	public delegate void _ILocalServEvents_SetValueEventHandler([In] int lValueID, [In] int newVal);
}
