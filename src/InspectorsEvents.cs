using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of new item editor windows.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("00063079-0000-0000-C000-000000000046")]
public interface InspectorsEvents
{
	void NewInspector(Inspector a);
}

/// <summary>
/// The .NET events of InspectorsEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(InspectorsEvents), typeof(InspectorsEvents_EventProvider))]
public interface InspectorsEvents_Event
{
	event InspectorsEvents_NewInspectorEventHandler NewInspector;
}

public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector a);

internal sealed partial class InspectorsEvents_EventProvider
{
	event InspectorsEvents_NewInspectorEventHandler InspectorsEvents_Event.NewInspector
	{
		add { add_NewInspector(value); }
		remove { remove_NewInspector(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~InspectorsEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (InspectorsEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
