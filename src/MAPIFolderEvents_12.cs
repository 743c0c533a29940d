using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of moves out of a folder.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("000630F7-0000-0000-C000-000000000046")]
public interface MAPIFolderEvents_12
{
	void BeforeFolderMove(MAPIFolder MoveTo, ref bool Cancel);
	void BeforeItemMove(object Item, MAPIFolder MoveTo, ref bool Cancel);
}

/// <summary>
/// The .NET events of MAPIFolderEvents_12; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(MAPIFolderEvents_12), typeof(MAPIFolderEvents_12_EventProvider))]
public interface MAPIFolderEvents_12_Event
{
	event MAPIFolderEvents_12_BeforeFolderMoveEventHandler BeforeFolderMove;
	event MAPIFolderEvents_12_BeforeItemMoveEventHandler BeforeItemMove;
}

public delegate void MAPIFolderEvents_12_BeforeFolderMoveEventHandler(MAPIFolder MoveTo, ref bool Cancel);

public delegate void MAPIFolderEvents_12_BeforeItemMoveEventHandler(object Item, MAPIFolder MoveTo, ref bool Cancel);

internal sealed partial class MAPIFolderEvents_12_EventProvider
{
	event MAPIFolderEvents_12_BeforeFolderMoveEventHandler MAPIFolderEvents_12_Event.BeforeFolderMove
	{
		add { add_BeforeFolderMove(value); }
		remove { remove_BeforeFolderMove(value); }
	}

	event MAPIFolderEvents_12_BeforeItemMoveEventHandler MAPIFolderEvents_12_Event.BeforeItemMove
	{
		add { add_BeforeItemMove(value); }
		remove { remove_BeforeItemMove(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~MAPIFolderEvents_12_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (MAPIFolderEvents_12_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
