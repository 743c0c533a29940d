using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a folder's collection of views.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("000630A5-0000-0000-C000-000000000046")]
public interface _ViewsEvents
{
	void ViewAdd(View a);
	void ViewRemove(View a);
}

/// <summary>
/// The .NET events of _ViewsEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(_ViewsEvents), typeof(_ViewsEvents_EventProvider))]
public interface _ViewsEvents_Event
{
	event _ViewsEvents_ViewAddEventHandler ViewAdd;
	event _ViewsEvents_ViewRemoveEventHandler ViewRemove;
}

public delegate void _ViewsEvents_ViewAddEventHandler(View a);

public delegate void _ViewsEvents_ViewRemoveEventHandler(View a);

internal sealed partial class _ViewsEvents_EventProvider
{
	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~_ViewsEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (_ViewsEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
