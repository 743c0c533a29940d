using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a send and receive group.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("00063085-0000-0000-C000-000000000046")]
public interface SyncObjectEvents
{
	void SyncStart();
	void Progress(OlSyncState a, string b, int c, int d);
	void OnError(int a, string b);
	void SyncEnd();
}

/// <summary>
/// The .NET events of SyncObjectEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(SyncObjectEvents), typeof(SyncObjectEvents_EventProvider))]
public interface SyncObjectEvents_Event
{
	event SyncObjectEvents_SyncStartEventHandler SyncStart;
	event SyncObjectEvents_ProgressEventHandler Progress;
	event SyncObjectEvents_OnErrorEventHandler OnError;
	event SyncObjectEvents_SyncEndEventHandler SyncEnd;
}

public delegate void SyncObjectEvents_SyncStartEventHandler();

public delegate void SyncObjectEvents_ProgressEventHandler(OlSyncState a, string b, int c, int d);

public delegate void SyncObjectEvents_OnErrorEventHandler(int a, string b);

public delegate void SyncObjectEvents_SyncEndEventHandler();

internal sealed partial class SyncObjectEvents_EventProvider
{
	event SyncObjectEvents_SyncStartEventHandler SyncObjectEvents_Event.SyncStart
	{
		add { add_SyncStart(value); }
		remove { remove_SyncStart(value); }
	}

	event SyncObjectEvents_ProgressEventHandler SyncObjectEvents_Event.Progress
	{
		add { add_Progress(value); }
		remove { remove_Progress(value); }
	}

	event SyncObjectEvents_OnErrorEventHandler SyncObjectEvents_Event.OnError
	{
		add { add_OnError(value); }
		remove { remove_OnError(value); }
	}

	event SyncObjectEvents_SyncEndEventHandler SyncObjectEvents_Event.SyncEnd
	{
		add { add_SyncEnd(value); }
		remove { remove_SyncEnd(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~SyncObjectEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (SyncObjectEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
