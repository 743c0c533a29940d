/*
 * Receives the shortcut-group events that the mail client calls on this sink and passes each one
 * to the delegate stored for it, unchanged. When that delegate is unset, the call does nothing.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Sink for the events of a group's shortcuts; forwards each event only when its delegate is set.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class OutlookBarShortcutsEvents_SinkHelper : OutlookBarShortcutsEvents
{
	public OutlookBarShortcutsEvents_ShortcutAddEventHandler m_ShortcutAddDelegate;

	public OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler m_BeforeShortcutAddDelegate;

	public OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler m_BeforeShortcutRemoveDelegate;

	/// <summary>
	/// Holds the cookie that Advise returned for this sink; the provider's finalizer passes it to
	/// Unadvise.
	/// </summary>
	public int m_dwCookie;

	public void ShortcutAdd(OutlookBarShortcut NewShortcut)
	{
		if (m_ShortcutAddDelegate != null)
		{
			m_ShortcutAddDelegate(NewShortcut);
		}
	}

	public void BeforeShortcutAdd(ref bool Cancel)
	{
		if (m_BeforeShortcutAddDelegate != null)
		{
			// Cancel is passed by reference, so a handler that sets it to true reaches the caller
			// that raised the event.
			m_BeforeShortcutAddDelegate(ref Cancel);
		}
	}

	public void BeforeShortcutRemove(OutlookBarShortcut Shortcut, ref bool Cancel)
	{
		if (m_BeforeShortcutRemoveDelegate != null)
		{
			m_BeforeShortcutRemoveDelegate(Shortcut, ref Cancel);
		}
	}

	internal OutlookBarShortcutsEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_ShortcutAddDelegate = null;
		m_BeforeShortcutAddDelegate = null;
		m_BeforeShortcutRemoveDelegate = null;
	}
}
