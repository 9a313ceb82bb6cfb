using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Evtenia.Utils
{
	public static class ObjectPicker
	{
		/// <summary>
		/// Displays the browse for computer dialog and returns the computer name
		/// </summary>
		/// <returns>The computer name or an empty string</returns>
		static public string BrowseForComputerDialog( IntPtr hWndParent )
		{
			IDataObject iData = ShowObjectPickerDialog( hWndParent );
			ComAPI.DS_SELECTION_LIST selections = ProcessObjectPickerResults( iData );			
			if( selections.cItems != 0 )
			{
				return selections.aDsSelection[ 0 ].pwzName;
			}
			
			return "";
		}
		
		/// <summary>
		/// Displayes the ObjectPicker dialog that lets the user pick a computer.		
		/// </summary>
		static private IDataObject ShowObjectPickerDialog( IntPtr hWndParent )
		{						
			if ( !WinAPI.IsWindow( hWndParent ) )
				throw new ArgumentOutOfRangeException( "hWndParent", hWndParent, "Window handle must be valid." );
						
			//Initialize ScopeInfo structure
			ComAPI.DSOP_SCOPE_INIT_INFO[] scopeInfo = new ComAPI.DSOP_SCOPE_INIT_INFO[1];
			scopeInfo[ 0 ].cbSize       = (uint)Marshal.SizeOf( typeof( ComAPI.DSOP_SCOPE_INIT_INFO ) );
			scopeInfo[ 0 ].flType       = 240;
			scopeInfo[ 0 ].flScope      = 256;
			scopeInfo[ 0 ].FilterFlags.Uplevel.flBothModes  = (uint)( ComAPI.DSOP_FILTER.COMPUTERS );
			scopeInfo[ 0 ].FilterFlags.flDownlevel = (uint)( ComAPI.DSOP_DOWNLEVEL_FILTER.COMPUTERS );
			scopeInfo[ 0 ].pwzDcName    = null;
			scopeInfo[ 0 ].pwzADsPath   = null;
			scopeInfo[ 0 ].hr           = 1;
			
			//Initialize the InitInfo structure, which is used to initialize the instance of
			//the Object Picker
			ComAPI.DSOP_INIT_INFO initInfo;
			initInfo.cbSize             = (uint)Marshal.SizeOf( typeof( ComAPI.DSOP_INIT_INFO ) );
			initInfo.pwzTargetComputer  = null; // Target is the local computer
			initInfo.cDsScopeInfos      = 1;
			IDataObject dataObject = null;
					
			IntPtr ptrScopeInfos = Marshal.AllocHGlobal( Marshal.SizeOf( typeof( ComAPI.DSOP_SCOPE_INIT_INFO ) ) );
			try
			{
				Marshal.StructureToPtr( scopeInfo[ 0 ], ptrScopeInfos, false );
				initInfo.aDsScopeInfos = ptrScopeInfos;
				initInfo.flOptions = 0;
				initInfo.cAttributesToFetch = 0;
				initInfo.apwzAttributeNames = IntPtr.Zero;         
             
				// Create and initialize an instance of the Object Picker dialog
				ComAPI.IDsObjectPicker dsObjectPicker = (ComAPI.IDsObjectPicker) new ComAPI.DsObjectPickerClass();

				dsObjectPicker.Initialize( ref initInfo );

				// Invoke the dialog and receive a pointer to the IDataObject for the data selected by the user.
				dsObjectPicker.InvokeDialog(hWndParent, out dataObject);
			}
			finally
			{
				Marshal.FreeHGlobal( ptrScopeInfos );
			}
			
			return dataObject;
		}
		
		/// <summary>
		/// Processes the results of the ObjectPicker		
		/// </summary>
		static public ComAPI.DS_SELECTION_LIST ProcessObjectPickerResults( IDataObject iDoResults )
		{
			ComAPI.DS_SELECTION_LIST selection_list;
			selection_list.cItems              = 0;
			selection_list.cFetchedAttributes  = 0;
			selection_list.aDsSelection        = new ComAPI.DS_SELECTION[ 0 ];

			if ( iDoResults != null )
			{				
				// Enumerate the data, processing each element sequentially, rather than with GetData. This ensures
				// that the IDataObject implementation is not required to be thread-safe.
				FORMATETC formatetc;
				formatetc.cfFormat	= (short)WinAPI.RegisterClipboardFormat( "CFSTR_DSOP_DS_SELECTION_LIST" );
				formatetc.ptd       = IntPtr.Zero;
				formatetc.dwAspect	= DVASPECT.DVASPECT_CONTENT;
				formatetc.lindex	= -1;
				formatetc.tymed		= TYMED.TYMED_HGLOBAL;
				
				STGMEDIUM stgMedium;
				iDoResults.GetData( ref formatetc, out stgMedium );
				
				IntPtr pStgMedium = WinAPI.GlobalLock( stgMedium.unionmember );
				if ( pStgMedium != IntPtr.Zero )
				{
					selection_list = MarshalDsSelectionList( pStgMedium );
					WinAPI.GlobalUnlock( stgMedium.unionmember );
				}
				
				WinAPI.ReleaseStgMedium( ref stgMedium );
			}
		
			return selection_list;
		}
		
		/// <summary>
		/// Converts a pointer to a DS_SELECTION structure and marshals it into a C#
		/// DS_SELECTION structure.
		/// </summary>
		/// <param name="pDSL">Pointer to the Object Picker Dialogs result data</param>
		/// <returns>A marshaled DS_SELECTION_LIST structure</returns>
		static private ComAPI.DS_SELECTION_LIST MarshalDsSelectionList( IntPtr pDSL )
		{
			ComAPI.DS_SELECTION_LIST selectionList = new ComAPI.DS_SELECTION_LIST();
			selectionList.cItems              = (uint)Marshal.ReadInt32( pDSL ); // First element is a ULONG
			selectionList.cFetchedAttributes  = (uint)Marshal.ReadInt32( pDSL, (int)Marshal.OffsetOf( typeof( ComAPI.DS_SELECTION_LIST ), "cFetchedAttributes" ) ); 
			
			selectionList.aDsSelection = new ComAPI.DS_SELECTION[ selectionList.cItems ];
			
			// Initialize the workig pointer to the start of DS_SELECTION array.
			IntPtr pStart = (IntPtr)( (long)pDSL + (long)Marshal.OffsetOf( typeof( ComAPI.DS_SELECTION_LIST ), "aDsSelection" ) );
			for ( uint i = 0; i < selectionList.cItems; i++ )
			{
				selectionList.aDsSelection[ i ] = (ComAPI.DS_SELECTION) Marshal.PtrToStructure( pStart, typeof( ComAPI.DS_SELECTION ) );
				pStart = (IntPtr)( (long)pStart + Marshal.SizeOf( typeof( ComAPI.DS_SELECTION ) ) );
			}
			
			return selectionList;
		}
		
	}
}
