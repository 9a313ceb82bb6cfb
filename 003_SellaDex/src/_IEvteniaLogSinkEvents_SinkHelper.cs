/*
 * Receives the log sink's event calls from the connection point and forwards each one to the
 * delegate set for it, doing nothing when that delegate is null. The event provider creates one
 * helper per added handler and sets just one delegate and the cookie on it.
 */
namespace SellaDex
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A connection point helper object for _IEvteniaLogSinkEvents sinks
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IEvteniaLogSinkEvents_SinkHelper : _IEvteniaLogSinkEvents
    {
        
        public _IEvteniaLogSinkEvents_MessageForLogEventHandler m_MessageForLogDelegate;
        
        public _IEvteniaLogSinkEvents_SetValueEventHandler m_SetValueDelegate;
        
        public _IEvteniaLogSinkEvents_SetStringEventHandler m_SetStringDelegate;
        
        /// <summary>
        /// The cookie value obtained when the event sink is hooked up.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The connection point calls every method of the interface on each helper. Methods without
        /// a delegate on this helper therefore return without effect.
        /// </summary>
        public void MessageForLog(object a)
        {
            if ((m_MessageForLogDelegate != null))
            {
                m_MessageForLogDelegate(a);
                return;
            }
        }
        
        public void SetValue(int a, int b)
        {
            if ((m_SetValueDelegate != null))
            {
                m_SetValueDelegate(a, b);
                return;
            }
        }
        
        public void SetString(int a, string b)
        {
            if ((m_SetStringDelegate != null))
            {
                m_SetStringDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Starts with no delegates and a zero cookie. The provider sets the cookie and one
        /// delegate after Advise.
        /// </summary>
        internal _IEvteniaLogSinkEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_MessageForLogDelegate = null;
            m_SetValueDelegate = null;
            m_SetStringDelegate = null;
        }
    }
}
