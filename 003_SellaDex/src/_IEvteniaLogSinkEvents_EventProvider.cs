/*
 * Lets .NET code subscribe to the log sink's MessageForLog, SetValue and SetString events through
 * a COM connection point on the wrapped container. Each add method finds the connection point on
 * first use, wraps the handler in its own sink helper, advises that helper and keeps it, with its
 * cookie, in a shared list. Each remove method finds the first helper holding an equal delegate
 * and unadvises it. When the list held only that helper, the remove method also releases the
 * connection point and clears both fields, so the next add starts over through Init. All add and
 * remove methods lock on this instance, so they never interleave.
 */
namespace SellaDex
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Event provider for _IEvteniaLogSinkEvents
    /// </summary>
    internal sealed partial class _IEvteniaLogSinkEvents_EventProvider : _IEvteniaLogSinkEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, to look up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the helpers that are currently advised, one for each added handler. It is null
        /// until the first add and becomes null again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is active. Add methods test this field to decide whether Init
        /// must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface named by the GUID below and starts
        /// an empty helper list, so the two fields become usable together. Add methods call it only
        /// while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            Guid tmp_Guid = new Guid(new byte[] {
                        124,
                        36,
                        0,
                        181,
                        130,
                        136,
                        61,
                        73,
                        144,
                        98,
                        174,
                        236,
                        149,
                        64,
                        17,
                        62});
            // If the lookup throws, the exception leaves the calling add method and its finally
            // block still releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_Guid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_MessageForLog(_IEvteniaLogSinkEvents_MessageForLogEventHandler value)
        {
            // Locking on this instance serialises all add and remove methods, which share the
            // helper list and the connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Each add gets its own helper and cookie. Adding the same handler twice therefore
                // advises two helpers, and two removes are needed to detach both.
                _IEvteniaLogSinkEvents_SinkHelper _IEvteniaLogSinkEvents_SinkHelper = new _IEvteniaLogSinkEvents_SinkHelper();
                int cookie = 0;
                // The helper is advised before its delegate is set. A call that arrives in between
                // finds a null delegate, and the helper ignores it.
                m_ConnectionPoint.Advise(_IEvteniaLogSinkEvents_SinkHelper, out cookie);
                _IEvteniaLogSinkEvents_SinkHelper.m_dwCookie = cookie;
                _IEvteniaLogSinkEvents_SinkHelper.m_MessageForLogDelegate = value;
                m_aEventSinkHelpers.Add(_IEvteniaLogSinkEvents_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_MessageForLog(_IEvteniaLogSinkEvents_MessageForLogEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Nothing has been added, or the last handler was already removed, so there is
                // nothing to unadvise.
                if ((m_aEventSinkHelpers == null))
                {
                    return;
                }
                int index = 0;
                // The count is taken before removal. The loop breaks right after RemoveAt, so it
                // never indexes the shortened list.
                int count = m_aEventSinkHelpers.Count;
                for (
                ; (index < count); 
                index = (index + 1))
                {
                    _IEvteniaLogSinkEvents_SinkHelper _IEvteniaLogSinkEvents_SinkHelper = ((_IEvteniaLogSinkEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Only helpers created by add_MessageForLog hold this delegate. Helpers for
                    // the other two events have it null and are skipped.
                    if (((_IEvteniaLogSinkEvents_SinkHelper.m_MessageForLogDelegate != null) 
                                && _IEvteniaLogSinkEvents_SinkHelper.m_MessageForLogDelegate.Equals(value)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(_IEvteniaLogSinkEvents_SinkHelper.m_dwCookie);
                        // count is the size before RemoveAt, so 1 means the list is now empty.
                        // With one handler, count is 1, the connection point is released and the
                        // next add runs Init again. With three handlers, count is 3 and the
                        // connection point stays.
                        if ((count <= 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // At most one matching helper is removed per call.
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_MessageForLog, but the helper stores a SetValue delegate.
        /// </summary>
        public void add_SetValue(_IEvteniaLogSinkEvents_SetValueEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IEvteniaLogSinkEvents_SinkHelper _IEvteniaLogSinkEvents_SinkHelper = new _IEvteniaLogSinkEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_IEvteniaLogSinkEvents_SinkHelper, out cookie);
                _IEvteniaLogSinkEvents_SinkHelper.m_dwCookie = cookie;
                _IEvteniaLogSinkEvents_SinkHelper.m_SetValueDelegate = value;
                m_aEventSinkHelpers.Add(_IEvteniaLogSinkEvents_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same search and teardown as remove_MessageForLog, matching on the SetValue delegate
        /// instead.
        /// </summary>
        public void remove_SetValue(_IEvteniaLogSinkEvents_SetValueEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers == null))
                {
                    return;
                }
                int index = 0;
                int count = m_aEventSinkHelpers.Count;
                for (
                ; (index < count); 
                index = (index + 1))
                {
                    _IEvteniaLogSinkEvents_SinkHelper _IEvteniaLogSinkEvents_SinkHelper = ((_IEvteniaLogSinkEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if (((_IEvteniaLogSinkEvents_SinkHelper.m_SetValueDelegate != null) 
                                && _IEvteniaLogSinkEvents_SinkHelper.m_SetValueDelegate.Equals(value)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(_IEvteniaLogSinkEvents_SinkHelper.m_dwCookie);
                        if ((count <= 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_MessageForLog, but the helper stores a SetString delegate.
        /// </summary>
        public void add_SetString(_IEvteniaLogSinkEvents_SetStringEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IEvteniaLogSinkEvents_SinkHelper _IEvteniaLogSinkEvents_SinkHelper = new _IEvteniaLogSinkEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_IEvteniaLogSinkEvents_SinkHelper, out cookie);
                _IEvteniaLogSinkEvents_SinkHelper.m_dwCookie = cookie;
                _IEvteniaLogSinkEvents_SinkHelper.m_SetStringDelegate = value;
                m_aEventSinkHelpers.Add(_IEvteniaLogSinkEvents_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same search and teardown as remove_MessageForLog, matching on the SetString delegate
        /// instead.
        /// </summary>
        public void remove_SetString(_IEvteniaLogSinkEvents_SetStringEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers == null))
                {
                    return;
                }
                int index = 0;
                int count = m_aEventSinkHelpers.Count;
                for (
                ; (index < count); 
                index = (index + 1))
                {
                    _IEvteniaLogSinkEvents_SinkHelper _IEvteniaLogSinkEvents_SinkHelper = ((_IEvteniaLogSinkEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if (((_IEvteniaLogSinkEvents_SinkHelper.m_SetStringDelegate != null) 
                                && _IEvteniaLogSinkEvents_SinkHelper.m_SetStringDelegate.Equals(value)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(_IEvteniaLogSinkEvents_SinkHelper.m_dwCookie);
                        if ((count <= 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when the container is not a connection point
        /// container. No connection point is looked up until the first add.
        /// </summary>
        public _IEvteniaLogSinkEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only tells the garbage collector to skip finalization of this object.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }
}
