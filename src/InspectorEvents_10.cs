/*
 * Declares the item-editor window contract. InspectorEvents_10 is the source interface of nine
 * callbacks, InspectorEvents_10_Event exposes them as .NET events, and each event has a delegate
 * that matches its callback's parameters. InspectorEvents_10_EventProvider, named by the
 * ComEventInterface attribute, implements the events explicitly and passes each subscription to
 * its add_ or remove_ method. InspectorEvents_10_SinkHelper implements the source interface and
 * relays its calls to handlers. The provider's finalizer unadvises the listed sinks by cookie
 * before releasing the connection point.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of an item editor window.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("0006302A-0000-0000-C000-000000000046")]
public interface InspectorEvents_10
{
	void Activate();
	void Deactivate();
	void Close();
	/// <summary>
	/// The four window Before callbacks report back only through the ref Cancel flag.
	/// </summary>
	void BeforeMaximize(ref bool Cancel);
	void BeforeMinimize(ref bool Cancel);
	void BeforeMove(ref bool Cancel);
	void BeforeSize(ref bool Cancel);
	/// <summary>
	/// ActivePageName is by reference, so a handler can read the page name and also replace it with
	/// another string that the caller then sees.
	/// </summary>
	void PageChange(ref string ActivePageName);
	void AttachmentSelectionChange();
}

/// <summary>
/// The .NET events of InspectorEvents_10; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(InspectorEvents_10), typeof(InspectorEvents_10_EventProvider))]
public interface InspectorEvents_10_Event
{
	/// <summary>
	/// One event per source method, with the same names.
	/// </summary>
	event InspectorEvents_10_ActivateEventHandler Activate;
	event InspectorEvents_10_DeactivateEventHandler Deactivate;
	event InspectorEvents_10_CloseEventHandler Close;
	event InspectorEvents_10_BeforeMaximizeEventHandler BeforeMaximize;
	event InspectorEvents_10_BeforeMinimizeEventHandler BeforeMinimize;
	event InspectorEvents_10_BeforeMoveEventHandler BeforeMove;
	event InspectorEvents_10_BeforeSizeEventHandler BeforeSize;
	event InspectorEvents_10_PageChangeEventHandler PageChange;
	event InspectorEvents_10_AttachmentSelectionChangeEventHandler AttachmentSelectionChange;
}

public delegate void InspectorEvents_10_ActivateEventHandler();

public delegate void InspectorEvents_10_DeactivateEventHandler();

public delegate void InspectorEvents_10_CloseEventHandler();

public delegate void InspectorEvents_10_BeforeMaximizeEventHandler(ref bool Cancel);

public delegate void InspectorEvents_10_BeforeMinimizeEventHandler(ref bool Cancel);

public delegate void InspectorEvents_10_BeforeMoveEventHandler(ref bool Cancel);

public delegate void InspectorEvents_10_BeforeSizeEventHandler(ref bool Cancel);

/// <summary>
/// Keeps the ref on ActivePageName so a replacement string set by the handler flows back through
/// the sink.
/// </summary>
public delegate void InspectorEvents_10_PageChangeEventHandler(ref string ActivePageName);

public delegate void InspectorEvents_10_AttachmentSelectionChangeEventHandler();

internal sealed partial class InspectorEvents_10_EventProvider
{
	/// <summary>
	/// Explicit implementation, reachable only through InspectorEvents_10_Event; the accessors only
	/// forward, and the other eight events are wired the same way.
	/// </summary>
	event InspectorEvents_10_ActivateEventHandler InspectorEvents_10_Event.Activate
	{
		add { add_Activate(value); }
		remove { remove_Activate(value); }
	}

	event InspectorEvents_10_DeactivateEventHandler InspectorEvents_10_Event.Deactivate
	{
		add { add_Deactivate(value); }
		remove { remove_Deactivate(value); }
	}

	event InspectorEvents_10_CloseEventHandler InspectorEvents_10_Event.Close
	{
		add { add_Close(value); }
		remove { remove_Close(value); }
	}

	event InspectorEvents_10_BeforeMaximizeEventHandler InspectorEvents_10_Event.BeforeMaximize
	{
		add { add_BeforeMaximize(value); }
		remove { remove_BeforeMaximize(value); }
	}

	event InspectorEvents_10_BeforeMinimizeEventHandler InspectorEvents_10_Event.BeforeMinimize
	{
		add { add_BeforeMinimize(value); }
		remove { remove_BeforeMinimize(value); }
	}

	event InspectorEvents_10_BeforeMoveEventHandler InspectorEvents_10_Event.BeforeMove
	{
		add { add_BeforeMove(value); }
		remove { remove_BeforeMove(value); }
	}

	event InspectorEvents_10_BeforeSizeEventHandler InspectorEvents_10_Event.BeforeSize
	{
		add { add_BeforeSize(value); }
		remove { remove_BeforeSize(value); }
	}

	event InspectorEvents_10_PageChangeEventHandler InspectorEvents_10_Event.PageChange
	{
		add { add_PageChange(value); }
		remove { remove_PageChange(value); }
	}

	event InspectorEvents_10_AttachmentSelectionChangeEventHandler InspectorEvents_10_Event.AttachmentSelectionChange
	{
		add { add_AttachmentSelectionChange(value); }
		remove { remove_AttachmentSelectionChange(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~InspectorEvents_10_EventProvider()
	{
		// Serializes teardown with any other code that locks on this provider instance.
		lock (this)
		{
			try
			{
				// A null connection point skips both the unadvise loop and the release.
				if (m_ConnectionPoint != null)
				{
					foreach (InspectorEvents_10_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						// The cookie on each sink identifies that sink's connection, so each call
						// detaches one sink.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					// Released after every sink is unadvised; an exception from Unadvise skips
					// this line.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
