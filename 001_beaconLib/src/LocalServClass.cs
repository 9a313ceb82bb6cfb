/*
 * Declares the creatable COM class that gives managed callers the ILocalServ calls. Each extern
 * method forwards to the COM object by DispId. _ILocalServEvents is named as its source interface,
 * so the server's four callbacks come through that event interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComImport, Guid("79E20FEE-F91E-4C94-9035-2151B7F11B55"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("beaconLib._ILocalServEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class LocalServClass : _ILocalServEvents_Event, ILocalServ, LocalServ
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void ConnectToServer([In][MarshalAs(UnmanagedType.BStr)] string servername);
		/// <summary>
		/// These DispIds must stay equal to the ones in ILocalServ, because dispatch calls are
		/// resolved by number and not by name.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisconnectFromServer();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void ConnectToJob([In] [MarshalAs(UnmanagedType.BStr)] string jobid);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisconnectFromJob();
	}
}
