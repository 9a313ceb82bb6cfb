/*
 * Exposes the provider's add_ and remove_ methods as the four _ILocalServEvents_Event events, and
 * ends its connection-point link in Dispose. Dispose holds a lock on the provider while it
 * unadvises each sink helper by its cookie and releases the connection point. It then clears both
 * fields, so a second call finds m_ConnectionPoint null and does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace beaconLib
{
	internal sealed partial class _ILocalServEvents_EventProvider
	{
		event _ILocalServEvents_MessageForLogEventHandler _ILocalServEvents_Event.MessageForLog { add { add_MessageForLog(value); } remove { remove_MessageForLog(value); } }
		event _ILocalServEvents_SetValueEventHandler _ILocalServEvents_Event.SetValue { add { add_SetValue(value); } remove { remove_SetValue(value); } }
		event _ILocalServEvents_SetStringEventHandler _ILocalServEvents_Event.SetString { add { add_SetString(value); } remove { remove_SetString(value); } }
		event _ILocalServEvents_StringForLogEventHandler _ILocalServEvents_Event.StringForLog { add { add_StringForLog(value); } remove { remove_StringForLog(value); } }

		public void Dispose()
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (_ILocalServEvents_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
			GC.SuppressFinalize(this);
		}
	}
}
