/*
 * Declares the outgoing interface that the server calls back on. Log messages arrive as a dispatch
 * object or as a string, and integer or string values arrive keyed by an integer id.
 * _ILocalServEvents_SinkHelper implements it so these calls reach managed delegates.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace beaconLib
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("3D5499F8-0CC6-4E9C-87D8-638D6200731D")]
	public interface _ILocalServEvents {
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void MessageForLog([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void SetValue([In] int lValueID, [In] int newVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void SetString([In] int lEvteniaLogSinkID, [MarshalAs(UnmanagedType.BStr), In] string strNewVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void StringForLog([In, MarshalAs(UnmanagedType.BStr)] string str);
	}
}
