/*
 * Connects .NET handlers for the NewExplorer event to a COM connection point on the object given
 * to the constructor. Each add call creates its own ExplorersEvents_SinkHelper, advises it on the
 * connection point and records it. Remove unadvises the first helper whose delegate equals the
 * handler. The connection point and the helper list are created on first use and dropped when the
 * last helper goes, all under a lock on this instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook;

internal sealed partial class ExplorersEvents_EventProvider : ExplorersEvents_Event, IDisposable
{
	private IConnectionPointContainer m_ConnectionPointContainer;

	/// <summary>
	/// Null until the first add and again after the last helper is removed; remove returns at once
	/// while it is null.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	private void Init()
	{
		IConnectionPoint ppCP = null;
		Guid riid = new Guid("00063078-0000-0000-C000-000000000046");
		m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
		m_ConnectionPoint = ppCP;
		m_aEventSinkHelpers = new ArrayList();
	}

	public void add_NewExplorer(ExplorersEvents_NewExplorerEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			// Also null after the last remove has released it, so a later add looks the connection
			// point up again.
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			ExplorersEvents_SinkHelper explorersEvents_SinkHelper = new ExplorersEvents_SinkHelper();
			int pdwCookie = default(int);
			m_ConnectionPoint.Advise(explorersEvents_SinkHelper, out pdwCookie);
			explorersEvents_SinkHelper.m_dwCookie = pdwCookie;
			explorersEvents_SinkHelper.m_NewExplorerDelegate = handler;
			m_aEventSinkHelpers.Add(explorersEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_NewExplorer(ExplorersEvents_NewExplorerEventHandler handler)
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
					ExplorersEvents_SinkHelper explorersEvents_SinkHelper = (ExplorersEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (explorersEvents_SinkHelper.m_NewExplorerDelegate != null && explorersEvents_SinkHelper.m_NewExplorerDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(explorersEvents_SinkHelper.m_dwCookie);
						// count was read before RemoveAt, so a value above one means other helpers
						// remain advised and the connection point is kept.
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

	public ExplorersEvents_EventProvider(object container)
	{
		m_ConnectionPointContainer = (IConnectionPointContainer)container;
	}

	public void Dispose()
	{
		// Invoke dispatches virtually, so any Finalize override on this instance runs here;
		// SuppressFinalize then keeps the collector from running it again.
		typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
