/*
 * Exposes SyncStart, Progress, OnError and SyncEnd as .NET events backed by one COM connection
 * point found on the container given to the constructor. Each add method advises a fresh
 * SyncObjectEvents_SinkHelper carrying only that event's delegate and appends it to a list shared
 * by the four events. COM calls every advised sink for every event, and helpers without the
 * matching delegate do nothing. Each remove method unadvises the first helper with an equal
 * delegate, and the connection point is released once no helper of any event remains.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook;

internal sealed partial class SyncObjectEvents_EventProvider : SyncObjectEvents_Event, IDisposable
{
	/// <summary>
	/// Kept for the object's lifetime so Init can look the connection point up again after a
	/// teardown.
	/// </summary>
	private IConnectionPointContainer m_ConnectionPointContainer;

	/// <summary>
	/// Shared by all four events; its Count decides when the connection point is released.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	private void Init()
	{
		IConnectionPoint ppCP = null;
		Guid riid = new Guid("00063085-0000-0000-C000-000000000046");
		m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
		m_ConnectionPoint = ppCP;
		m_aEventSinkHelpers = new ArrayList();
	}

	public void add_SyncStart(SyncObjectEvents_SyncStartEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			// lockTaken records whether the lock was acquired, so the finally block exits the
			// monitor only in that case.
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
			int pdwCookie = default(int);
			// The returned cookie identifies this advise; it is stored on the helper because
			// Unadvise needs it later.
			m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
			syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
			syncObjectEvents_SinkHelper.m_SyncStartDelegate = handler;
			m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_SyncStart(SyncObjectEvents_SyncStartEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			// Nothing has been subscribed since the last teardown, so there is nothing to remove.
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
					SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Delegate equality compares target and method, so a separately created
					// delegate for the same method on the same object also matches.
					if (syncObjectEvents_SinkHelper.m_SyncStartDelegate != null && syncObjectEvents_SinkHelper.m_SyncStartDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
						// Example: one SyncStart and one SyncEnd helper give count 2 here, so
						// removing the SyncStart handler keeps the connection point for SyncEnd.
						if (count > 1)
						{
							break;
						}
						// Removing the only helper releases the COM connection point; nulling the
						// fields lets a later add start over through Init.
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

	public void add_Progress(SyncObjectEvents_ProgressEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
			syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
			// Progress is the only delegate set, so this helper passes on only Progress calls with
			// their four arguments.
			syncObjectEvents_SinkHelper.m_ProgressDelegate = handler;
			m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_Progress(SyncObjectEvents_ProgressEventHandler handler)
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
			// The list can be empty only if Advise threw right after Init created it; the loop is
			// then skipped.
			if (0 < count)
			{
				while (true)
				{
					SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Helpers created for SyncStart, OnError or SyncEnd have no Progress delegate
					// and are skipped.
					if (syncObjectEvents_SinkHelper.m_ProgressDelegate != null && syncObjectEvents_SinkHelper.m_ProgressDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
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

	public void add_OnError(SyncObjectEvents_OnErrorEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
			syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
			// Only the OnError delegate is set; the helper's other three stay null.
			syncObjectEvents_SinkHelper.m_OnErrorDelegate = handler;
			m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_OnError(SyncObjectEvents_OnErrorEventHandler handler)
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
					SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Stops at the first equal OnError delegate; duplicates added earlier each
					// need their own remove.
					if (syncObjectEvents_SinkHelper.m_OnErrorDelegate != null && syncObjectEvents_SinkHelper.m_OnErrorDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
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

	public void add_SyncEnd(SyncObjectEvents_SyncEndEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
			syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
			syncObjectEvents_SinkHelper.m_SyncEndDelegate = handler;
			m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_SyncEnd(SyncObjectEvents_SyncEndEventHandler handler)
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
					SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Matches by delegate equality, not by reference, and skips helpers of the
					// other three events.
					if (syncObjectEvents_SinkHelper.m_SyncEndDelegate != null && syncObjectEvents_SinkHelper.m_SyncEndDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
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

	public SyncObjectEvents_EventProvider(object container)
	{
		// Throws InvalidCastException when the container does not implement
		// IConnectionPointContainer; no connection point is looked up until the first add.
		m_ConnectionPointContainer = (IConnectionPointContainer)container;
	}

	public void Dispose()
	{
		// Calls Finalize through reflection with virtual dispatch, so the instance's own override
		// runs if it has one; SuppressFinalize follows so the collector does not run it again.
		typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
