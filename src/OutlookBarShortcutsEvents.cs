using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a group's shortcuts.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("0006307C-0000-0000-C000-000000000046")]
public interface OutlookBarShortcutsEvents
{
	void ShortcutAdd(OutlookBarShortcut NewShortcut);
	void BeforeShortcutAdd(ref bool Cancel);
	void BeforeShortcutRemove(OutlookBarShortcut Shortcut, ref bool Cancel);
}

/// <summary>
/// The .NET events of OutlookBarShortcutsEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(OutlookBarShortcutsEvents), typeof(OutlookBarShortcutsEvents_EventProvider))]
public interface OutlookBarShortcutsEvents_Event
{
	event OutlookBarShortcutsEvents_ShortcutAddEventHandler ShortcutAdd;
	event OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler BeforeShortcutAdd;
	event OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler BeforeShortcutRemove;
}

public delegate void OutlookBarShortcutsEvents_ShortcutAddEventHandler(OutlookBarShortcut NewShortcut);

public delegate void OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler(ref bool Cancel);

public delegate void OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler(OutlookBarShortcut Shortcut, ref bool Cancel);

internal sealed partial class OutlookBarShortcutsEvents_EventProvider
{
	event OutlookBarShortcutsEvents_ShortcutAddEventHandler OutlookBarShortcutsEvents_Event.ShortcutAdd
	{
		add { add_ShortcutAdd(value); }
		remove { remove_ShortcutAdd(value); }
	}

	event OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler OutlookBarShortcutsEvents_Event.BeforeShortcutAdd
	{
		add { add_BeforeShortcutAdd(value); }
		remove { remove_BeforeShortcutAdd(value); }
	}

	event OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler OutlookBarShortcutsEvents_Event.BeforeShortcutRemove
	{
		add { add_BeforeShortcutRemove(value); }
		remove { remove_BeforeShortcutRemove(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~OutlookBarShortcutsEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (OutlookBarShortcutsEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
