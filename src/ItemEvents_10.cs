/*
 * Declares the per-item event contract. ItemEvents_10 lists twenty-six callbacks,
 * ItemEvents_10_Event exposes each as a .NET event through a matching delegate, and
 * ItemEvents_10_EventProvider, named by the ComEventInterface attribute, is the type that connects
 * them. Most callbacks take a ref bool Cancel that a handler may set before returning; the others
 * pass an attachment, a property name, or nothing. The provider's finalizer unadvises each listed
 * ItemEvents_10_SinkHelper by its cookie, then releases the connection point.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a single item.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("0006302B-0000-0000-C000-000000000046")]
public interface ItemEvents_10
{
	/// <summary>
	/// For example, raised with a false variable, a handler that sets Cancel to true leaves that
	/// variable true once the call returns.
	/// </summary>
	void Open(ref bool Cancel);
	/// <summary>
	/// Action and Response arrive as objects by value; only Cancel flows back.
	/// </summary>
	void CustomAction(object Action, object Response, ref bool Cancel);
	/// <summary>
	/// Only the property name is passed; no Cancel, so a handler cannot report back.
	/// </summary>
	void CustomPropertyChange(string Name);
	void Forward(object Forward, ref bool Cancel);
	void Close(ref bool Cancel);
	void PropertyChange(string Name);
	void Read();
	/// <summary>
	/// Response is typed object; handlers cast it to the item type they expect.
	/// </summary>
	void Reply(object Response, ref bool Cancel);
	void ReplyAll(object Response, ref bool Cancel);
	void Send(ref bool Cancel);
	void Write(ref bool Cancel);
	void BeforeCheckNames(ref bool Cancel);
	void AttachmentAdd(Attachment Attachment);
	void AttachmentRead(Attachment Attachment);
	void BeforeAttachmentSave(Attachment Attachment, ref bool Cancel);
	/// <summary>
	/// Item is typed object as well, and Cancel is the only output.
	/// </summary>
	void BeforeDelete(object Item, ref bool Cancel);
	void AttachmentRemove(Attachment Attachment);
	void BeforeAttachmentAdd(Attachment Attachment, ref bool Cancel);
	void BeforeAttachmentPreview(Attachment Attachment, ref bool Cancel);
	void BeforeAttachmentRead(Attachment Attachment, ref bool Cancel);
	void BeforeAttachmentWriteToTempFile(Attachment Attachment, ref bool Cancel);
	void Unload();
	void BeforeAutoSave(ref bool Cancel);
	void BeforeRead();
	void AfterWrite();
	/// <summary>
	/// Unlike BeforeRead, Read and AfterWrite, this completion callback still carries a ref Cancel.
	/// </summary>
	void ReadComplete(ref bool Cancel);
}

/// <summary>
/// The .NET events of ItemEvents_10; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(ItemEvents_10), typeof(ItemEvents_10_EventProvider))]
public interface ItemEvents_10_Event
{
	/// <summary>
	/// Event names match the source methods one for one.
	/// </summary>
	event ItemEvents_10_OpenEventHandler Open;
	event ItemEvents_10_CustomActionEventHandler CustomAction;
	event ItemEvents_10_CustomPropertyChangeEventHandler CustomPropertyChange;
	event ItemEvents_10_ForwardEventHandler Forward;
	event ItemEvents_10_CloseEventHandler Close;
	event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
	event ItemEvents_10_ReadEventHandler Read;
	event ItemEvents_10_ReplyEventHandler Reply;
	event ItemEvents_10_ReplyAllEventHandler ReplyAll;
	event ItemEvents_10_SendEventHandler Send;
	event ItemEvents_10_WriteEventHandler Write;
	event ItemEvents_10_BeforeCheckNamesEventHandler BeforeCheckNames;
	event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd;
	event ItemEvents_10_AttachmentReadEventHandler AttachmentRead;
	event ItemEvents_10_BeforeAttachmentSaveEventHandler BeforeAttachmentSave;
	event ItemEvents_10_BeforeDeleteEventHandler BeforeDelete;
	event ItemEvents_10_AttachmentRemoveEventHandler AttachmentRemove;
	event ItemEvents_10_BeforeAttachmentAddEventHandler BeforeAttachmentAdd;
	event ItemEvents_10_BeforeAttachmentPreviewEventHandler BeforeAttachmentPreview;
	event ItemEvents_10_BeforeAttachmentReadEventHandler BeforeAttachmentRead;
	event ItemEvents_10_BeforeAttachmentWriteToTempFileEventHandler BeforeAttachmentWriteToTempFile;
	event ItemEvents_10_UnloadEventHandler Unload;
	event ItemEvents_10_BeforeAutoSaveEventHandler BeforeAutoSave;
	event ItemEvents_10_BeforeReadEventHandler BeforeRead;
	event ItemEvents_10_AfterWriteEventHandler AfterWrite;
	event ItemEvents_10_ReadCompleteEventHandler ReadComplete;
}

public delegate void ItemEvents_10_OpenEventHandler(ref bool Cancel);

/// <summary>
/// Keeps ref only on Cancel, matching CustomAction, so the Action and Response references cannot be
/// swapped by a handler.
/// </summary>
public delegate void ItemEvents_10_CustomActionEventHandler(object Action, object Response, ref bool Cancel);

public delegate void ItemEvents_10_CustomPropertyChangeEventHandler(string Name);

public delegate void ItemEvents_10_ForwardEventHandler(object Forward, ref bool Cancel);

public delegate void ItemEvents_10_CloseEventHandler(ref bool Cancel);

public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);

public delegate void ItemEvents_10_ReadEventHandler();

/// <summary>
/// A handler must take Cancel by ref to match this delegate; assigning it changes the caller's
/// variable.
/// </summary>
public delegate void ItemEvents_10_ReplyEventHandler(object Response, ref bool Cancel);

public delegate void ItemEvents_10_ReplyAllEventHandler(object Response, ref bool Cancel);

public delegate void ItemEvents_10_SendEventHandler(ref bool Cancel);

public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);

public delegate void ItemEvents_10_BeforeCheckNamesEventHandler(ref bool Cancel);

public delegate void ItemEvents_10_AttachmentAddEventHandler(Attachment Attachment);

public delegate void ItemEvents_10_AttachmentReadEventHandler(Attachment Attachment);

public delegate void ItemEvents_10_BeforeAttachmentSaveEventHandler(Attachment Attachment, ref bool Cancel);

public delegate void ItemEvents_10_BeforeDeleteEventHandler(object Item, ref bool Cancel);

public delegate void ItemEvents_10_AttachmentRemoveEventHandler(Attachment Attachment);

public delegate void ItemEvents_10_BeforeAttachmentAddEventHandler(Attachment Attachment, ref bool Cancel);

public delegate void ItemEvents_10_BeforeAttachmentPreviewEventHandler(Attachment Attachment, ref bool Cancel);

public delegate void ItemEvents_10_BeforeAttachmentReadEventHandler(Attachment Attachment, ref bool Cancel);

public delegate void ItemEvents_10_BeforeAttachmentWriteToTempFileEventHandler(Attachment Attachment, ref bool Cancel);

public delegate void ItemEvents_10_UnloadEventHandler();

public delegate void ItemEvents_10_BeforeAutoSaveEventHandler(ref bool Cancel);

public delegate void ItemEvents_10_BeforeReadEventHandler();

public delegate void ItemEvents_10_AfterWriteEventHandler();

public delegate void ItemEvents_10_ReadCompleteEventHandler(ref bool Cancel);

internal sealed partial class ItemEvents_10_EventProvider
{
	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~ItemEvents_10_EventProvider()
	{
		// Serializes teardown with any other code that locks on this provider instance.
		lock (this)
		{
			try
			{
				// With no connection point, nothing is unadvised or released.
				if (m_ConnectionPoint != null)
				{
					foreach (ItemEvents_10_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						// The cookie on each sink identifies its connection, so each call detaches
						// that one sink.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					// Reached only after every sink is unadvised; an exception from Unadvise goes
					// to the catch and skips this release.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
