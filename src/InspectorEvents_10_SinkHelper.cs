/*
 * Implements InspectorEvents_10 as a sink that relays each of its nine callbacks to the matching
 * public delegate field and does nothing when that field is null. ClassInterface None leaves COM
 * only the InspectorEvents_10 interface, and m_dwCookie holds the value the provider passes to
 * Unadvise.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Sink for the events of an item editor window; forwards each event only when its delegate is set.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class InspectorEvents_10_SinkHelper : InspectorEvents_10
{
	public InspectorEvents_10_ActivateEventHandler m_ActivateDelegate;

	public InspectorEvents_10_DeactivateEventHandler m_DeactivateDelegate;

	public InspectorEvents_10_CloseEventHandler m_CloseDelegate;

	public InspectorEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;

	public InspectorEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;

	public InspectorEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;

	public InspectorEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;

	public InspectorEvents_10_PageChangeEventHandler m_PageChangeDelegate;

	public InspectorEvents_10_AttachmentSelectionChangeEventHandler m_AttachmentSelectionChangeDelegate;

	/// <summary>
	/// 0 until assigned; identifies this sink's connection.
	/// </summary>
	public int m_dwCookie;

	public void Activate()
	{
		// An unsubscribed event returns without effect.
		if (m_ActivateDelegate != null)
		{
			m_ActivateDelegate();
		}
	}

	public void Deactivate()
	{
		if (m_DeactivateDelegate != null)
		{
			m_DeactivateDelegate();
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

	public void PageChange(ref string ActivePageName)
	{
		if (m_PageChangeDelegate != null)
		{
			// The string is passed by reference, so a handler's replacement page name reaches the
			// caller.
			m_PageChangeDelegate(ref ActivePageName);
		}
	}

	public void AttachmentSelectionChange()
	{
		if (m_AttachmentSelectionChangeDelegate != null)
		{
			m_AttachmentSelectionChangeDelegate();
		}
	}

	/// <summary>
	/// Internal, so only code in this assembly creates sinks; the assignments restate the defaults
	/// the fields already have.
	/// </summary>
	internal InspectorEvents_10_SinkHelper()
	{
		m_dwCookie = 0;
		m_ActivateDelegate = null;
		m_DeactivateDelegate = null;
		m_CloseDelegate = null;
		m_BeforeMaximizeDelegate = null;
		m_BeforeMinimizeDelegate = null;
		m_BeforeMoveDelegate = null;
		m_BeforeSizeDelegate = null;
		m_PageChangeDelegate = null;
		m_AttachmentSelectionChangeDelegate = null;
	}
}
