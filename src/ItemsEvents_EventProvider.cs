/*
 * Maps the ItemAdd, ItemChange and ItemRemove events onto one COM connection point of the
 * container passed to the constructor. Every add method creates a separate ItemsEvents_SinkHelper,
 * advises it, fills in only its event's delegate and stores it in one list shared by all three
 * events. COM sends every event to every advised sink, so each helper ignores the events it has no
 * delegate for. The connection point is released only when the last helper in the list is removed,
 * whatever its event.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook;

internal sealed partial class ItemsEvents_EventProvider : ItemsEvents_Event, IDisposable
{
	/// <summary>
	/// Cast from the constructor argument; Init queries it each time the connection point must be
	/// obtained.
	/// </summary>
	private IConnectionPointContainer m_ConnectionPointContainer;

	private ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Creates the connection point and the list together, so both stay non-null until the last
	/// remove clears them.
	/// </summary>
	private void Init()
	{
		IConnectionPoint ppCP = null;
		Guid riid = new Guid("00063077-0000-0000-C000-000000000046");
		m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
		m_ConnectionPoint = ppCP;
		m_aEventSinkHelpers = new ArrayList();
	}

	public void add_ItemAdd(ItemsEvents_ItemAddEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			// True on the first subscription and again after every full teardown.
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			ItemsEvents_SinkHelper itemsEvents_SinkHelper = new ItemsEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(itemsEvents_SinkHelper, out pdwCookie);
			itemsEvents_SinkHelper.m_dwCookie = pdwCookie;
			// Only this field is set, so this helper reacts to ItemAdd and leaves ItemChange and
			// ItemRemove to other helpers.
			itemsEvents_SinkHelper.m_ItemAddDelegate = handler;
			m_aEventSinkHelpers.Add(itemsEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_ItemAdd(ItemsEvents_ItemAddEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_aEventSinkHelpers == null)
			{
				return;
			}
			// Taken before any RemoveAt, so it is the list size including the helper about to be
			// removed.
			int count = m_aEventSinkHelpers.Count;
			int index = 0;
			if (0 < count)
			{
				while (true)
				{
					ItemsEvents_SinkHelper itemsEvents_SinkHelper = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Helpers made for other events have a null m_ItemAddDelegate and are skipped;
					// only the first equal delegate is removed, so a handler added twice needs two
					// removes.
					if (itemsEvents_SinkHelper.m_ItemAddDelegate != null && itemsEvents_SinkHelper.m_ItemAddDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(itemsEvents_SinkHelper.m_dwCookie);
						// Counts helpers of every event: after add_ItemAdd(h1) and
						// add_ItemChange(h2), count is 2 here when removing h1, so the connection
						// point stays; removing h2 afterwards sees count 1 and tears down.
						if (count > 1)
						{
							break;
						}
						// Dropping the connection point and nulling the list makes later removes
						// return at once and later adds reconnect.
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void add_ItemChange(ItemsEvents_ItemChangeEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			ItemsEvents_SinkHelper itemsEvents_SinkHelper = new ItemsEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(itemsEvents_SinkHelper, out pdwCookie);
			itemsEvents_SinkHelper.m_dwCookie = pdwCookie;
			// Sets only the ItemChange delegate; the other two stay null from the helper's
			// constructor.
			itemsEvents_SinkHelper.m_ItemChangeDelegate = handler;
			m_aEventSinkHelpers.Add(itemsEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_ItemChange(ItemsEvents_ItemChangeEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_aEventSinkHelpers == null)
			{
				return;
			}
			int count = m_aEventSinkHelpers.Count;
			int index = 0;
			if (0 < count)
			{
				while (true)
				{
					ItemsEvents_SinkHelper itemsEvents_SinkHelper = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Helpers registered for ItemAdd or ItemRemove fail the null check and are
					// passed over.
					if (itemsEvents_SinkHelper.m_ItemChangeDelegate != null && itemsEvents_SinkHelper.m_ItemChangeDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(itemsEvents_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void add_ItemRemove(ItemsEvents_ItemRemoveEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			ItemsEvents_SinkHelper itemsEvents_SinkHelper = new ItemsEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(itemsEvents_SinkHelper, out pdwCookie);
			itemsEvents_SinkHelper.m_dwCookie = pdwCookie;
			itemsEvents_SinkHelper.m_ItemRemoveDelegate = handler;
			m_aEventSinkHelpers.Add(itemsEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_ItemRemove(ItemsEvents_ItemRemoveEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_aEventSinkHelpers == null)
			{
				return;
			}
			int count = m_aEventSinkHelpers.Count;
			int index = 0;
			if (0 < count)
			{
				while (true)
				{
					ItemsEvents_SinkHelper itemsEvents_SinkHelper = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (itemsEvents_SinkHelper.m_ItemRemoveDelegate != null && itemsEvents_SinkHelper.m_ItemRemoveDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(itemsEvents_SinkHelper.m_dwCookie);
						// Other helpers, for any event, still need the shared connection point.
						if (count > 1)
						{
							break;
						}
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public ItemsEvents_EventProvider(object container)
	{
		m_ConnectionPointContainer = (IConnectionPointContainer)container;
	}

	public void Dispose()
	{
		// Runs any Finalize override through virtual dispatch, then stops the collector from
		// finalizing the object a second time.
		typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
