using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of new explorer windows.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("00063078-0000-0000-C000-000000000046")]
public interface ExplorersEvents
{
	void NewExplorer(Explorer a);
}

/// <summary>
/// The .NET events of ExplorersEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(ExplorersEvents), typeof(ExplorersEvents_EventProvider))]
public interface ExplorersEvents_Event
{
	event ExplorersEvents_NewExplorerEventHandler NewExplorer;
}

public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer a);

internal sealed partial class ExplorersEvents_EventProvider
{
	event ExplorersEvents_NewExplorerEventHandler ExplorersEvents_Event.NewExplorer
	{
		add { add_NewExplorer(value); }
		remove { remove_NewExplorer(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~ExplorersEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (ExplorersEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
