/*
 * Receives the nineteen ExplorerEvents_10 callbacks on one sink object and forwards each one to a
 * single public delegate field. When that field is null, the call returns without doing anything,
 * so an event with no handler costs nothing. ClassInterface None together with ComVisible true
 * means COM sees the object only through ExplorerEvents_10. The provider's finalizer reads
 * m_dwCookie to unadvise this sink. A new sink starts with cookie 0 and every delegate null.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Sink for the events of an explorer window; forwards each event only when its delegate is set.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class ExplorerEvents_10_SinkHelper : ExplorerEvents_10
{
	/// <summary>
	/// One field per event; if several handlers are combined into a field, invoking it runs them in
	/// the order they were combined.
	/// </summary>
	public ExplorerEvents_10_ActivateEventHandler m_ActivateDelegate;

	public ExplorerEvents_10_FolderSwitchEventHandler m_FolderSwitchDelegate;

	public ExplorerEvents_10_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;

	public ExplorerEvents_10_ViewSwitchEventHandler m_ViewSwitchDelegate;

	public ExplorerEvents_10_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;

	public ExplorerEvents_10_DeactivateEventHandler m_DeactivateDelegate;

	public ExplorerEvents_10_SelectionChangeEventHandler m_SelectionChangeDelegate;

	public ExplorerEvents_10_CloseEventHandler m_CloseDelegate;

	public ExplorerEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;

	public ExplorerEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;

	public ExplorerEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;

	public ExplorerEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;

	public ExplorerEvents_10_BeforeItemCopyEventHandler m_BeforeItemCopyDelegate;

	public ExplorerEvents_10_BeforeItemCutEventHandler m_BeforeItemCutDelegate;

	public ExplorerEvents_10_BeforeItemPasteEventHandler m_BeforeItemPasteDelegate;

	public ExplorerEvents_10_AttachmentSelectionChangeEventHandler m_AttachmentSelectionChangeDelegate;

	public ExplorerEvents_10_InlineResponseEventHandler m_InlineResponseDelegate;

	public ExplorerEvents_10_InlineResponseCloseEventHandler m_InlineResponseCloseDelegate;

	public ExplorerEvents_10_DisplayModeChangeEventHandler m_DisplayModeChangeDelegate;

	/// <summary>
	/// Identifies this sink's connection; it is 0 until assigned and is what the provider passes to
	/// Unadvise.
	/// </summary>
	public int m_dwCookie;

	public void Activate()
	{
		// A callback for an event that has no subscriber returns without effect.
		if (m_ActivateDelegate != null)
		{
			m_ActivateDelegate();
		}
	}

	public void FolderSwitch()
	{
		if (m_FolderSwitchDelegate != null)
		{
			m_FolderSwitchDelegate();
		}
	}

	public void BeforeFolderSwitch(object NewFolder, ref bool Cancel)
	{
		if (m_BeforeFolderSwitchDelegate != null)
		{
			// Cancel is forwarded by reference, so the caller sees whatever the handler leaves in
			// it; with combined handlers, each one sees the value the previous one left, so false
			// set to true by the first stays true unless a later handler resets it.
			m_BeforeFolderSwitchDelegate(NewFolder, ref Cancel);
		}
	}

	public void ViewSwitch()
	{
		if (m_ViewSwitchDelegate != null)
		{
			m_ViewSwitchDelegate();
		}
	}

	public void BeforeViewSwitch(object NewView, ref bool Cancel)
	{
		if (m_BeforeViewSwitchDelegate != null)
		{
			m_BeforeViewSwitchDelegate(NewView, ref Cancel);
		}
	}

	public void Deactivate()
	{
		if (m_DeactivateDelegate != null)
		{
			m_DeactivateDelegate();
		}
	}

	public void SelectionChange()
	{
		if (m_SelectionChangeDelegate != null)
		{
			m_SelectionChangeDelegate();
		}
	}

	public void Close()
	{
		if (m_CloseDelegate != null)
		{
			m_CloseDelegate();
		}
	}

	public void BeforeMaximize(ref bool Cancel)
	{
		if (m_BeforeMaximizeDelegate != null)
		{
			// Same pass-through of the caller's Cancel variable as the other Before callbacks.
			m_BeforeMaximizeDelegate(ref Cancel);
		}
	}

	public void BeforeMinimize(ref bool Cancel)
	{
		if (m_BeforeMinimizeDelegate != null)
		{
			m_BeforeMinimizeDelegate(ref Cancel);
		}
	}

	public void BeforeMove(ref bool Cancel)
	{
		if (m_BeforeMoveDelegate != null)
		{
			m_BeforeMoveDelegate(ref Cancel);
		}
	}

	public void BeforeSize(ref bool Cancel)
	{
		if (m_BeforeSizeDelegate != null)
		{
			m_BeforeSizeDelegate(ref Cancel);
		}
	}

	public void BeforeItemCopy(ref bool Cancel)
	{
		if (m_BeforeItemCopyDelegate != null)
		{
			m_BeforeItemCopyDelegate(ref Cancel);
		}
	}

	public void BeforeItemCut(ref bool Cancel)
	{
		if (m_BeforeItemCutDelegate != null)
		{
			m_BeforeItemCutDelegate(ref Cancel);
		}
	}

	public void BeforeItemPaste(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel)
	{
		if (m_BeforeItemPasteDelegate != null)
		{
			// Both ref arguments pass through, so a ClipboardContent replaced by the handler
			// reaches the caller, as Cancel does.
			m_BeforeItemPasteDelegate(ref ClipboardContent, Target, ref Cancel);
		}
	}

	public void AttachmentSelectionChange()
	{
		if (m_AttachmentSelectionChangeDelegate != null)
		{
			m_AttachmentSelectionChangeDelegate();
		}
	}

	public void InlineResponse(object Item)
	{
		if (m_InlineResponseDelegate != null)
		{
			// Item is handed on unchanged and uncast.
			m_InlineResponseDelegate(Item);
		}
	}

	public void InlineResponseClose()
	{
		if (m_InlineResponseCloseDelegate != null)
		{
			m_InlineResponseCloseDelegate();
		}
	}

	public void DisplayModeChange()
	{
		if (m_DisplayModeChangeDelegate != null)
		{
			m_DisplayModeChangeDelegate();
		}
	}

	/// <summary>
	/// Internal, so only code in this assembly creates sinks; these assignments restate the
	/// defaults the fields already have.
	/// </summary>
	internal ExplorerEvents_10_SinkHelper()
	{
		m_dwCookie = 0;
		m_ActivateDelegate = null;
		m_FolderSwitchDelegate = null;
		m_BeforeFolderSwitchDelegate = null;
		m_ViewSwitchDelegate = null;
		m_BeforeViewSwitchDelegate = null;
		m_DeactivateDelegate = null;
		m_SelectionChangeDelegate = null;
		m_CloseDelegate = null;
		m_BeforeMaximizeDelegate = null;
		m_BeforeMinimizeDelegate = null;
		m_BeforeMoveDelegate = null;
		m_BeforeSizeDelegate = null;
		m_BeforeItemCopyDelegate = null;
		m_BeforeItemCutDelegate = null;
		m_BeforeItemPasteDelegate = null;
		m_AttachmentSelectionChangeDelegate = null;
		m_InlineResponseDelegate = null;
		m_InlineResponseCloseDelegate = null;
		m_DisplayModeChangeDelegate = null;
	}
}
