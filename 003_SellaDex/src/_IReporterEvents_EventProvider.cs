/*
 * Lets .NET code subscribe to the reporter's ReceiveCollect and ReceiveRuntimeInfoRequired events
 * through a COM connection point, using the same scheme as the log sink provider. The first add
 * looks up the connection point through Init. Each add then advises a new helper holding the
 * handler and records the helper in a shared list. Each remove unadvises the first helper with an
 * equal delegate, and it releases the connection point once the list held only that helper. A lock
 * on this instance guards every add and remove.
 */
namespace SellaDex
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Event provider for _IReporterEvents
    /// </summary>
    internal sealed partial class _IReporterEvents_EventProvider : _IReporterEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one advised helper per added handler. It is null before the first add and after
        /// the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means Init must run before the next Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for the interface named by the GUID below and starts a fresh
        /// helper list, so both fields are ready before an add uses them.
        /// </summary>
        private void Init()
        {
            Guid tmp_Guid = new Guid(new byte[] {
                        46,
                        132,
                        157,
                        12,
                        161,
                        167,
                        178,
                        72,
                        145,
                        85,
                        146,
                        7,
                        232,
                        234,
                        196,
                        122});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_Guid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_ReceiveCollect(_IReporterEvents_ReceiveCollectEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IReporterEvents_SinkHelper _IReporterEvents_SinkHelper = new _IReporterEvents_SinkHelper();
                int cookie = 0;
                // The helper is advised before its delegate is stored. An event in that gap
                // reaches a null delegate and is ignored.
                m_ConnectionPoint.Advise(_IReporterEvents_SinkHelper, out cookie);
                _IReporterEvents_SinkHelper.m_dwCookie = cookie;
                _IReporterEvents_SinkHelper.m_ReceiveCollectDelegate = value;
                m_aEventSinkHelpers.Add(_IReporterEvents_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_ReceiveCollect(_IReporterEvents_ReceiveCollectEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Returns at once when no handler was ever added or all were removed.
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
                    _IReporterEvents_SinkHelper _IReporterEvents_SinkHelper = ((_IReporterEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Helpers created by add_ReceiveRuntimeInfoRequired have this delegate null
                    // and never match here.
                    if (((_IReporterEvents_SinkHelper.m_ReceiveCollectDelegate != null) 
                                && _IReporterEvents_SinkHelper.m_ReceiveCollectDelegate.Equals(value)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(_IReporterEvents_SinkHelper.m_dwCookie);
                        // count was read before RemoveAt, so 1 means the last helper is gone. The
                        // connection point is released and both fields reset, and a later add
                        // calls Init again.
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
        /// Same steps as add_ReceiveCollect, but the helper stores the runtime-info delegate.
        /// </summary>
        public void add_ReceiveRuntimeInfoRequired(_IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IReporterEvents_SinkHelper _IReporterEvents_SinkHelper = new _IReporterEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_IReporterEvents_SinkHelper, out cookie);
                _IReporterEvents_SinkHelper.m_dwCookie = cookie;
                _IReporterEvents_SinkHelper.m_ReceiveRuntimeInfoRequiredDelegate = value;
                m_aEventSinkHelpers.Add(_IReporterEvents_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same search and teardown as remove_ReceiveCollect, matching on the runtime-info
        /// delegate. Only the first match is removed.
        /// </summary>
        public void remove_ReceiveRuntimeInfoRequired(_IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler value)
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
                    _IReporterEvents_SinkHelper _IReporterEvents_SinkHelper = ((_IReporterEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if (((_IReporterEvents_SinkHelper.m_ReceiveRuntimeInfoRequiredDelegate != null) 
                                && _IReporterEvents_SinkHelper.m_ReceiveRuntimeInfoRequiredDelegate.Equals(value)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(_IReporterEvents_SinkHelper.m_dwCookie);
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
        /// Throws InvalidCastException when the container lacks IConnectionPointContainer. Nothing
        /// is advised until an add runs.
        /// </summary>
        public _IReporterEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization of this object.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }
}
