/*
 * Connects the server's COM connection point to managed event handlers. Each add_ method looks up
 * the connection point on first use, then creates a fresh sink helper that holds only the given
 * delegate, advises it, and keeps it with its cookie in a list. Each remove_ method finds the
 * first helper whose matching delegate equals the handler and unadvises it. When that was the last
 * helper, it releases the connection point and drops the list, so the next add starts over. Every
 * add and remove runs under a lock on the provider itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace beaconLib
{
	internal sealed partial class _ILocalServEvents_EventProvider : _ILocalServEvents_Event, IDisposable
	{
		// Fields
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one helper per subscription. It is null until the first add and null again after
		/// the last remove, which is the state the remove_ methods check.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Set by Init and cleared together with the list; the add_ methods test it to decide
		/// whether Init must run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		// Methods
		public _ILocalServEvents_EventProvider(object RCWinterfaceConnectionPoint)
		{
			// Only the container is kept here; the connection point is not looked up until the
			// first handler is added.
			this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWinterfaceConnectionPoint;
		}

		public void add_MessageForLog(_ILocalServEvents_MessageForLogEventHandler x)
		{
			// Locking on the provider keeps concurrent add and remove calls from interleaving
			// Init, Advise and list updates.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// A separate helper per handler gives each subscription its own cookie, so each
				// one can be unadvised alone.
				_ILocalServEvents_SinkHelper helper = new _ILocalServEvents_SinkHelper();
				int pdwCookie = 0;
				// If Advise throws, the helper never enters the list, and finally still releases
				// the lock.
				this.m_ConnectionPoint.Advise(helper, out pdwCookie);
				// The cookie is kept so the matching remove_ method can pass it to Unadvise.
				helper.m_dwCookie = pdwCookie;
				helper.m_MessageForLogDelegate = x;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_SetString(_ILocalServEvents_SetStringEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ILocalServEvents_SinkHelper helper = new _ILocalServEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(helper, out pdwCookie);
				helper.m_dwCookie = pdwCookie;
				// Only the SetString slot is filled, so this helper ignores the other three
				// callbacks.
				helper.m_SetStringDelegate = x;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_SetValue(_ILocalServEvents_SetValueEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ILocalServEvents_SinkHelper helper = new _ILocalServEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(helper, out pdwCookie);
				helper.m_dwCookie = pdwCookie;
				helper.m_SetValueDelegate = x;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_StringForLog(_ILocalServEvents_StringForLogEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ILocalServEvents_SinkHelper helper = new _ILocalServEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(helper, out pdwCookie);
				helper.m_dwCookie = pdwCookie;
				helper.m_StringForLogDelegate = x;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Runs only from the add_ methods while the lock is held. It finds the connection point by
		/// interface id and starts an empty helper list, so the two fields are set together.
		/// </summary>
		private void Init()
		{
			IConnectionPoint point = null;
			// Interface id of the connection point to find, passed by ref as FindConnectionPoint
			// requires.
			Guid riid = new Guid(new byte[] { 0xf8, 0x99, 0x54, 0x3d, 0xc6, 0xc, 0x9c, 0x4e, 0x87, 0xd8, 0x63, 0x8d, 0x62, 0, 0x73, 0x1d });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
			this.m_ConnectionPoint = (IConnectionPoint)point;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void remove_MessageForLog(_ILocalServEvents_MessageForLogEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means nothing was added or the last subscription was already
				// removed; in that case the call does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					// count is read before removal, so count <= 1 below means this helper was the
					// only one. With two handlers added, the first removal sees count 2 and keeps
					// the connection, and the second removal sees count 1 and releases it.
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_ILocalServEvents_SinkHelper helper = (_ILocalServEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Delegate.Equals compares target and method. A handler added twice is
						// therefore removed one subscription per call, first match first.
						if ((helper.m_MessageForLogDelegate != null) && helper.m_MessageForLogDelegate.Equals(x))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// When the last subscription is gone, the connection point is released
							// and both fields are reset, so a later add runs Init again.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// The method stops at the first match; a handler that matches nothing
							// leaves all state unchanged.
							return;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_SetString(_ILocalServEvents_SetStringEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_ILocalServEvents_SinkHelper helper = (_ILocalServEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Only helpers whose SetString slot is set can match; helpers made for
						// other events are skipped.
						if ((helper.m_SetStringDelegate != null) && helper.m_SetStringDelegate.Equals(x))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							return;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_SetValue(_ILocalServEvents_SetValueEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_ILocalServEvents_SinkHelper helper = (_ILocalServEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Only helpers whose SetValue slot is set can match; helpers made for
						// other events are skipped.
						if ((helper.m_SetValueDelegate != null) && helper.m_SetValueDelegate.Equals(x))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							return;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_StringForLog(_ILocalServEvents_StringForLogEventHandler x)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_ILocalServEvents_SinkHelper helper = (_ILocalServEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Only helpers whose StringForLog slot is set can match; helpers made for
						// other events are skipped.
						if ((helper.m_StringForLogDelegate != null) && helper.m_StringForLogDelegate.Equals(x))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							return;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
