/*
 * Receives the server's four callbacks as a COM sink and passes each to its delegate when one is
 * set. The event provider creates one helper per subscription and fills a single delegate plus the
 * cookie from Advise. Each helper therefore forwards one kind of event and silently drops the
 * other three.
 */
using System.Runtime.InteropServices;

namespace beaconLib
{
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _ILocalServEvents_SinkHelper : _ILocalServEvents
	{
		// Fields
		public _ILocalServEvents_MessageForLogEventHandler m_MessageForLogDelegate;
		public _ILocalServEvents_SetValueEventHandler m_SetValueDelegate;
		public _ILocalServEvents_SetStringEventHandler m_SetStringDelegate;
		public _ILocalServEvents_StringForLogEventHandler m_StringForLogDelegate;
		/// <summary>
		/// Cookie returned by Advise; the provider passes it to Unadvise when this helper's handler
		/// is removed.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in this assembly, such as the event provider, can create helpers.
		/// </summary>
		internal _ILocalServEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_MessageForLogDelegate = null;
			this.m_SetValueDelegate = null;
			this.m_SetStringDelegate = null;
			this.m_StringForLogDelegate = null;
		}

		// Methods
		public void MessageForLog(object a)
		{
			// The null check turns callbacks for unset slots into no-ops instead of null delegate
			// calls.
			if (this.m_MessageForLogDelegate != null)
			{
				this.m_MessageForLogDelegate(a);
			}
		}

		public void SetString(int a, string b)
		{
			if (this.m_SetStringDelegate != null)
			{
				this.m_SetStringDelegate(a, b);
			}
		}

		public void SetValue(int a, int b)
		{
			if (this.m_SetValueDelegate != null)
			{
				this.m_SetValueDelegate(a, b);
			}
		}

		public void StringForLog(string a)
		{
			if (this.m_StringForLogDelegate != null)
			{
				this.m_StringForLogDelegate(a);
			}
		}
	}
}
