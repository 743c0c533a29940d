/*
 * Declares a larger explorer-window contract. ExplorerEvents_10 does not inherit ExplorerEvents:
 * it redeclares that interface's eight methods with the same signatures and adds eleven more.
 * ExplorerEvents_10_Event mirrors all nineteen as .NET events, each with a delegate that matches
 * its method's parameters. ExplorerEvents_10_SinkHelper implements the source interface and relays
 * each call to these delegates. ExplorerEvents_10_EventProvider, named by the ComEventInterface
 * attribute, routes each subscribe and unsubscribe through explicit accessors to add_ and remove_
 * methods, and its finalizer unadvises every listed sink by cookie before releasing the connection
 * point.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of an explorer window.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("0006300F-0000-0000-C000-000000000046")]
public interface ExplorerEvents_10
{
	/// <summary>
	/// The first eight methods repeat ExplorerEvents in the same order, while the interface carries
	/// a Guid of its own.
	/// </summary>
	void Activate();
	void FolderSwitch();
	void BeforeFolderSwitch(object NewFolder, ref bool Cancel);
	void ViewSwitch();
	void BeforeViewSwitch(object NewView, ref bool Cancel);
	void Deactivate();
	void SelectionChange();
	void Close();
	/// <summary>
	/// Only the ref Cancel flag flows back from a handler here; BeforeMinimize, BeforeMove,
	/// BeforeSize, BeforeItemCopy and BeforeItemCut have the same shape.
	/// </summary>
	void BeforeMaximize(ref bool Cancel);
	void BeforeMinimize(ref bool Cancel);
	void BeforeMove(ref bool Cancel);
	void BeforeSize(ref bool Cancel);
	void BeforeItemCopy(ref bool Cancel);
	void BeforeItemCut(ref bool Cancel);
	/// <summary>
	/// ClipboardContent and Cancel are both by reference, so a handler can replace the clipboard
	/// object as well as set Cancel, while Target is passed in only.
	/// </summary>
	void BeforeItemPaste(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel);
	void AttachmentSelectionChange();
	/// <summary>
	/// Item is typed as object, so a handler must cast it to whatever item type it expects.
	/// </summary>
	void InlineResponse(object Item);
	void InlineResponseClose();
	void DisplayModeChange();
}

/// <summary>
/// The .NET events of ExplorerEvents_10; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(ExplorerEvents_10), typeof(ExplorerEvents_10_EventProvider))]
public interface ExplorerEvents_10_Event
{
	/// <summary>
	/// Event names match the source methods one for one, and the sink helper keeps one delegate
	/// field per name.
	/// </summary>
	event ExplorerEvents_10_ActivateEventHandler Activate;
	event ExplorerEvents_10_FolderSwitchEventHandler FolderSwitch;
	event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;
	event ExplorerEvents_10_ViewSwitchEventHandler ViewSwitch;
	event ExplorerEvents_10_BeforeViewSwitchEventHandler BeforeViewSwitch;
	event ExplorerEvents_10_DeactivateEventHandler Deactivate;
	event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
	event ExplorerEvents_10_CloseEventHandler Close;
	event ExplorerEvents_10_BeforeMaximizeEventHandler BeforeMaximize;
	event ExplorerEvents_10_BeforeMinimizeEventHandler BeforeMinimize;
	event ExplorerEvents_10_BeforeMoveEventHandler BeforeMove;
	event ExplorerEvents_10_BeforeSizeEventHandler BeforeSize;
	event ExplorerEvents_10_BeforeItemCopyEventHandler BeforeItemCopy;
	event ExplorerEvents_10_BeforeItemCutEventHandler BeforeItemCut;
	event ExplorerEvents_10_BeforeItemPasteEventHandler BeforeItemPaste;
	event ExplorerEvents_10_AttachmentSelectionChangeEventHandler AttachmentSelectionChange;
	event ExplorerEvents_10_InlineResponseEventHandler InlineResponse;
	event ExplorerEvents_10_InlineResponseCloseEventHandler InlineResponseClose;
	event ExplorerEvents_10_DisplayModeChangeEventHandler DisplayModeChange;
}

public delegate void ExplorerEvents_10_ActivateEventHandler();

public delegate void ExplorerEvents_10_FolderSwitchEventHandler();

/// <summary>
/// Keeps the ref on Cancel so the sink can forward the caller's variable rather than a copy.
/// </summary>
public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);

public delegate void ExplorerEvents_10_ViewSwitchEventHandler();

public delegate void ExplorerEvents_10_BeforeViewSwitchEventHandler(object NewView, ref bool Cancel);

public delegate void ExplorerEvents_10_DeactivateEventHandler();

public delegate void ExplorerEvents_10_SelectionChangeEventHandler();

public delegate void ExplorerEvents_10_CloseEventHandler();

public delegate void ExplorerEvents_10_BeforeMaximizeEventHandler(ref bool Cancel);

public delegate void ExplorerEvents_10_BeforeMinimizeEventHandler(ref bool Cancel);

public delegate void ExplorerEvents_10_BeforeMoveEventHandler(ref bool Cancel);

public delegate void ExplorerEvents_10_BeforeSizeEventHandler(ref bool Cancel);

public delegate void ExplorerEvents_10_BeforeItemCopyEventHandler(ref bool Cancel);

public delegate void ExplorerEvents_10_BeforeItemCutEventHandler(ref bool Cancel);

/// <summary>
/// Keeps both ref modifiers of BeforeItemPaste so the sink can pass the caller's ClipboardContent
/// and Cancel straight through to the handler.
/// </summary>
public delegate void ExplorerEvents_10_BeforeItemPasteEventHandler(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel);

public delegate void ExplorerEvents_10_AttachmentSelectionChangeEventHandler();

public delegate void ExplorerEvents_10_InlineResponseEventHandler(object Item);

public delegate void ExplorerEvents_10_InlineResponseCloseEventHandler();

public delegate void ExplorerEvents_10_DisplayModeChangeEventHandler();

internal sealed partial class ExplorerEvents_10_EventProvider
{
	/// <summary>
	/// Explicit implementation, reachable only through ExplorerEvents_10_Event; each accessor only
	/// forwards to the add_ or remove_ method of the same name, as do the eighteen that follow.
	/// </summary>
	event ExplorerEvents_10_ActivateEventHandler ExplorerEvents_10_Event.Activate
	{
		add { add_Activate(value); }
		remove { remove_Activate(value); }
	}

	event ExplorerEvents_10_FolderSwitchEventHandler ExplorerEvents_10_Event.FolderSwitch
	{
		add { add_FolderSwitch(value); }
		remove { remove_FolderSwitch(value); }
	}

	event ExplorerEvents_10_BeforeFolderSwitchEventHandler ExplorerEvents_10_Event.BeforeFolderSwitch
	{
		add { add_BeforeFolderSwitch(value); }
		remove { remove_BeforeFolderSwitch(value); }
	}

	event ExplorerEvents_10_ViewSwitchEventHandler ExplorerEvents_10_Event.ViewSwitch
	{
		add { add_ViewSwitch(value); }
		remove { remove_ViewSwitch(value); }
	}

	event ExplorerEvents_10_BeforeViewSwitchEventHandler ExplorerEvents_10_Event.BeforeViewSwitch
	{
		add { add_BeforeViewSwitch(value); }
		remove { remove_BeforeViewSwitch(value); }
	}

	event ExplorerEvents_10_DeactivateEventHandler ExplorerEvents_10_Event.Deactivate
	{
		add { add_Deactivate(value); }
		remove { remove_Deactivate(value); }
	}

	event ExplorerEvents_10_SelectionChangeEventHandler ExplorerEvents_10_Event.SelectionChange
	{
		add { add_SelectionChange(value); }
		remove { remove_SelectionChange(value); }
	}

	event ExplorerEvents_10_CloseEventHandler ExplorerEvents_10_Event.Close
	{
		add { add_Close(value); }
		remove { remove_Close(value); }
	}

	event ExplorerEvents_10_BeforeMaximizeEventHandler ExplorerEvents_10_Event.BeforeMaximize
	{
		add { add_BeforeMaximize(value); }
		remove { remove_BeforeMaximize(value); }
	}

	event ExplorerEvents_10_BeforeMinimizeEventHandler ExplorerEvents_10_Event.BeforeMinimize
	{
		add { add_BeforeMinimize(value); }
		remove { remove_BeforeMinimize(value); }
	}

	event ExplorerEvents_10_BeforeMoveEventHandler ExplorerEvents_10_Event.BeforeMove
	{
		add { add_BeforeMove(value); }
		remove { remove_BeforeMove(value); }
	}

	event ExplorerEvents_10_BeforeSizeEventHandler ExplorerEvents_10_Event.BeforeSize
	{
		add { add_BeforeSize(value); }
		remove { remove_BeforeSize(value); }
	}

	event ExplorerEvents_10_BeforeItemCopyEventHandler ExplorerEvents_10_Event.BeforeItemCopy
	{
		add { add_BeforeItemCopy(value); }
		remove { remove_BeforeItemCopy(value); }
	}

	event ExplorerEvents_10_BeforeItemCutEventHandler ExplorerEvents_10_Event.BeforeItemCut
	{
		add { add_BeforeItemCut(value); }
		remove { remove_BeforeItemCut(value); }
	}

	/// <summary>
	/// The paste event is wired like every other one: the accessors do no work of their own beyond
	/// the forwarding call.
	/// </summary>
	event ExplorerEvents_10_BeforeItemPasteEventHandler ExplorerEvents_10_Event.BeforeItemPaste
	{
		add { add_BeforeItemPaste(value); }
		remove { remove_BeforeItemPaste(value); }
	}

	event ExplorerEvents_10_AttachmentSelectionChangeEventHandler ExplorerEvents_10_Event.AttachmentSelectionChange
	{
		add { add_AttachmentSelectionChange(value); }
		remove { remove_AttachmentSelectionChange(value); }
	}

	event ExplorerEvents_10_InlineResponseEventHandler ExplorerEvents_10_Event.InlineResponse
	{
		add { add_InlineResponse(value); }
		remove { remove_InlineResponse(value); }
	}

	event ExplorerEvents_10_InlineResponseCloseEventHandler ExplorerEvents_10_Event.InlineResponseClose
	{
		add { add_InlineResponseClose(value); }
		remove { remove_InlineResponseClose(value); }
	}

	event ExplorerEvents_10_DisplayModeChangeEventHandler ExplorerEvents_10_Event.DisplayModeChange
	{
		add { add_DisplayModeChange(value); }
		remove { remove_DisplayModeChange(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~ExplorerEvents_10_EventProvider()
	{
		// Serializes teardown with any other code that locks on this provider instance.
		lock (this)
		{
			try
			{
				// A null connection point skips both the unadvise loop and the release.
				if (m_ConnectionPoint != null)
				{
					foreach (ExplorerEvents_10_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						// The cookie stored on each sink identifies its connection, so each call
						// detaches one sink.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					// Released only after the loop finishes; an exception from any Unadvise lands
					// in the catch and skips this release.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
