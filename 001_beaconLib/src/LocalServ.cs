/*
 * Joins ILocalServ with its events; new LocalServ() creates a LocalServClass.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComImport, Guid("5BC43A87-02F7-4716-9872-09808D2C6023"), CoClass(typeof(LocalServClass))]
	public interface LocalServ : ILocalServ, _ILocalServEvents_Event
	{
	}
}
