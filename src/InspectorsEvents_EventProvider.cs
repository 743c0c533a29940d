/*
 * Routes the NewInspector event from a COM connection point on the constructor's container object
 * to .NET handlers. Every subscription gets a separate InspectorsEvents_SinkHelper with its own
 * advise cookie, stored in a list. Unsubscribing removes only the first helper whose delegate is
 * equal and unadvises it by that cookie. Init creates the connection point and the list on demand,
 * and both are released together when the last helper is removed.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook;

internal sealed partial class InspectorsEvents_EventProvider : InspectorsEvents_Event, IDisposable
{
	private IConnectionPointContainer m_ConnectionPointContainer;

	private ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	private void Init()
	{
		IConnectionPoint ppCP = null;
		// FindConnectionPoint looks up, on the container, the connection point for the source
		// interface with this IID.
		Guid riid = new Guid("00063079-0000-0000-C000-000000000046");
		m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
		m_ConnectionPoint = ppCP;
		m_aEventSinkHelpers = new ArrayList();
	}

	public void add_NewInspector(InspectorsEvents_NewInspectorEventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorsEvents_SinkHelper inspectorsEvents_SinkHelper = new InspectorsEvents_SinkHelper();
			int pdwCookie = default(int);
			// If Advise throws, the helper is never added to the list and the finally block still
			// releases the lock.
			m_ConnectionPoint.Advise(inspectorsEvents_SinkHelper, out pdwCookie);
			inspectorsEvents_SinkHelper.m_dwCookie = pdwCookie;
			inspectorsEvents_SinkHelper.m_NewInspectorDelegate = handler;
			m_aEventSinkHelpers.Add(inspectorsEvents_SinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_NewInspector(InspectorsEvents_NewInspectorEventHandler handler)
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
					InspectorsEvents_SinkHelper inspectorsEvents_SinkHelper = (InspectorsEvents_SinkHelper)m_aEventSinkHelpers[index];
					// A handler that was never added matches nothing, so the loop reaches count
					// and returns without change.
					if (inspectorsEvents_SinkHelper.m_NewInspectorDelegate != null && inspectorsEvents_SinkHelper.m_NewInspectorDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(inspectorsEvents_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						// The only helper has just been removed: release the COM connection point
						// and null both fields so Init runs on the next add.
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

	public InspectorsEvents_EventProvider(object container)
	{
		m_ConnectionPointContainer = (IConnectionPointContainer)container;
	}

	public void Dispose()
	{
		typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
