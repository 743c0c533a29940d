/*
 * Declares the explorer-window event contract in three layers. ExplorerEvents is the source
 * interface of eight callbacks, ExplorerEvents_Event exposes the same eight as .NET events, and
 * each event has a delegate whose parameters match its callback. The ComEventInterface attribute
 * ties the event interface to ExplorerEvents_EventProvider, whose explicit accessors pass each
 * subscribe or unsubscribe on to an add_ or remove_ method of that class. The provider's finalizer
 * later unadvises each listed sink and releases the connection point.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of an explorer window.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("0006304F-0000-0000-C000-000000000046")]
public interface ExplorerEvents
{
	void Activate();
	void FolderSwitch();
	/// <summary>
	/// Cancel is passed by reference, so a value a handler stores in it is what the caller reads
	/// once the call returns; BeforeViewSwitch uses it the same way.
	/// </summary>
	void BeforeFolderSwitch(object NewFolder, ref bool Cancel);
	void ViewSwitch();
	void BeforeViewSwitch(object NewView, ref bool Cancel);
	void Deactivate();
	void SelectionChange();
	void Close();
}

/// <summary>
/// The .NET events of ExplorerEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(ExplorerEvents), typeof(ExplorerEvents_EventProvider))]
public interface ExplorerEvents_Event
{
	event ExplorerEvents_ActivateEventHandler Activate;
	event ExplorerEvents_FolderSwitchEventHandler FolderSwitch;
	event ExplorerEvents_BeforeFolderSwitchEventHandler BeforeFolderSwitch;
	event ExplorerEvents_ViewSwitchEventHandler ViewSwitch;
	event ExplorerEvents_BeforeViewSwitchEventHandler BeforeViewSwitch;
	event ExplorerEvents_DeactivateEventHandler Deactivate;
	event ExplorerEvents_SelectionChangeEventHandler SelectionChange;
	event ExplorerEvents_CloseEventHandler Close;
}

public delegate void ExplorerEvents_ActivateEventHandler();

public delegate void ExplorerEvents_FolderSwitchEventHandler();

/// <summary>
/// Matches BeforeFolderSwitch parameter for parameter, ref included, so a handler's write to Cancel
/// reaches back to the caller.
/// </summary>
public delegate void ExplorerEvents_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);

public delegate void ExplorerEvents_ViewSwitchEventHandler();

public delegate void ExplorerEvents_BeforeViewSwitchEventHandler(object NewView, ref bool Cancel);

public delegate void ExplorerEvents_DeactivateEventHandler();

public delegate void ExplorerEvents_SelectionChangeEventHandler();

public delegate void ExplorerEvents_CloseEventHandler();

internal sealed partial class ExplorerEvents_EventProvider
{
	/// <summary>
	/// Explicit implementation, so the event is reachable only through an ExplorerEvents_Event
	/// reference; both accessors just delegate to add_Activate and remove_Activate, and the other
	/// seven events follow the same pattern.
	/// </summary>
	event ExplorerEvents_ActivateEventHandler ExplorerEvents_Event.Activate
	{
		add { add_Activate(value); }
		remove { remove_Activate(value); }
	}

	event ExplorerEvents_FolderSwitchEventHandler ExplorerEvents_Event.FolderSwitch
	{
		add { add_FolderSwitch(value); }
		remove { remove_FolderSwitch(value); }
	}

	event ExplorerEvents_BeforeFolderSwitchEventHandler ExplorerEvents_Event.BeforeFolderSwitch
	{
		add { add_BeforeFolderSwitch(value); }
		remove { remove_BeforeFolderSwitch(value); }
	}

	event ExplorerEvents_ViewSwitchEventHandler ExplorerEvents_Event.ViewSwitch
	{
		add { add_ViewSwitch(value); }
		remove { remove_ViewSwitch(value); }
	}

	event ExplorerEvents_BeforeViewSwitchEventHandler ExplorerEvents_Event.BeforeViewSwitch
	{
		add { add_BeforeViewSwitch(value); }
		remove { remove_BeforeViewSwitch(value); }
	}

	event ExplorerEvents_DeactivateEventHandler ExplorerEvents_Event.Deactivate
	{
		add { add_Deactivate(value); }
		remove { remove_Deactivate(value); }
	}

	event ExplorerEvents_SelectionChangeEventHandler ExplorerEvents_Event.SelectionChange
	{
		add { add_SelectionChange(value); }
		remove { remove_SelectionChange(value); }
	}

	event ExplorerEvents_CloseEventHandler ExplorerEvents_Event.Close
	{
		add { add_Close(value); }
		remove { remove_Close(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~ExplorerEvents_EventProvider()
	{
		// Serializes teardown with any other code that locks on this same provider instance.
		lock (this)
		{
			try
			{
				// With no connection point, the unadvise loop and the release are both skipped.
				if (m_ConnectionPoint != null)
				{
					foreach (ExplorerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						// The cookie stored on each sink identifies that sink's connection, so
						// each call detaches exactly one sink.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					// Runs only after every sink has been unadvised, because Unadvise needs the
					// live connection point; if any Unadvise throws, control jumps to the catch
					// and this release is skipped.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
