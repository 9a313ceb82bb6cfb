/*
 * Receives the reporter's event calls from the connection point and passes each one to the
 * delegate stored for it. A helper holds only one delegate, set by the event provider together
 * with the cookie, so calls for the other event are ignored.
 */
namespace SellaDex
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A connection point helper object for _IReporterEvents sinks
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IReporterEvents_SinkHelper : _IReporterEvents
    {
        
        public _IReporterEvents_ReceiveCollectEventHandler m_ReceiveCollectDelegate;
        
        public _IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler m_ReceiveRuntimeInfoRequiredDelegate;
        
        /// <summary>
        /// The cookie value obtained when the event sink is hooked up.
        /// </summary>
        public int m_dwCookie;
        
        public void ReceiveCollect(object a)
        {
            if ((m_ReceiveCollectDelegate != null))
            {
                m_ReceiveCollectDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Returns false when no handler is set on this helper. The caller then sees the same
        /// result as from a handler that returned false.
        /// </summary>
        public bool ReceiveRuntimeInfoRequired(string a)
        {
            if ((m_ReceiveRuntimeInfoRequiredDelegate != null))
            {
                return m_ReceiveRuntimeInfoRequiredDelegate(a);
            }
            return false;
        }
        
        /// <summary>
        /// Starts with a zero cookie and no delegates. The provider fills these in after Advise.
        /// </summary>
        internal _IReporterEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ReceiveCollectDelegate = null;
            m_ReceiveRuntimeInfoRequiredDelegate = null;
        }
    }
}
