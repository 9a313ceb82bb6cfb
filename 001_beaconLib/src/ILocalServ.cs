/*
 * Declares the dual COM interface for asking the server to connect to or disconnect from a named
 * server and a job. Each call is dispatched to the COM object by its DispId and is not implemented
 * in managed code.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace beaconLib
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("5BC43A87-02F7-4716-9872-09808D2C6023")]
	public interface ILocalServ
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ConnectToServer([In, MarshalAs(UnmanagedType.BStr)] string servername);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void DisconnectFromServer();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void ConnectToJob([In, MarshalAs(UnmanagedType.BStr)] string jobid);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void DisconnectFromJob();
	}
}
