/*
 * Connects .NET delegates to the COM connection-point events of an inspector, and defines a
 * COM-visible sink that forwards explorer events to delegates. The provider is built around a
 * connection point container and finds the connection point lazily, when the first handler is
 * added, using a fixed interface id. Each added handler gets its own sink helper, advised
 * separately so it has its own cookie, and kept in a list. Removing a handler unadvises its
 * helper; removing the last one releases the connection point and clears the list, so the next add
 * starts over. Every add and remove locks on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Outlook
{

// Supporting classes

#pragma warning disable

// Event provider class for connecting sinks
internal sealed partial class InspectorEvents_10_EventProvider : InspectorEvents_10_Event, System.IDisposable
{
	/// <summary>
	/// Set once by the constructor; only used by Init to locate the connection point.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// One sink helper per added handler, across all event kinds; null before the first add and
	/// again after the last handler is removed.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Null doubles as the "not yet initialised" flag that each add method checks before calling
	/// Init.
	/// </summary>
	private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Looks up the connection point for the interface id built from the byte array and starts an
	/// empty helper list. It is called from the add methods while the instance lock is held.
	/// </summary>
	private void Init()
	{
		System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
		System.Guid theGUID = new System.Guid(new byte[] {
               42,48,6,0,0,0,0,0,192,0,0,0,0,0,0,70});
		// If the container does not support the requested interface id, FindConnectionPoint fails
		// here, before any field is changed.
		m_ConnectionPointContainer.FindConnectionPoint(ref theGUID, out pConnectionPoint);
		m_ConnectionPoint = pConnectionPoint;
		// A fresh list is created on each Init; after a full removal the old list was already set
		// to null.
		m_aEventSinkHelpers = new ArrayList();
	}

	/// <summary>
	/// Each call advises a new helper even when the same delegate is added twice, so adding a
	/// delegate twice yields two cookies and needs two removals.
	/// </summary>
	public void add_Activate(InspectorEvents_10_ActivateEventHandler h)
	{
		lock (this)
		{
			// First add, or first add after the last handler was removed, rebuilds the connection
			// point and list.
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			// Advise hands the helper to the COM source and returns the cookie that Unadvise later
			// needs for this exact helper.
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			// Only the field for this event is set on the helper; the other delegate fields stay
			// null, so the helper forwards just this one event.
			helper.m_ActivateDelegate = h;
			// The helper is listed only after Advise returns, so if Advise throws, no entry is
			// added.
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Finds the first helper whose Activate delegate equals h, removes and unadvises it, and
	/// stops; an unknown h is ignored.
	/// </summary>
	public void remove_Activate(InspectorEvents_10_ActivateEventHandler h)
	{
		lock (this)
		{
			// Null when nothing was ever added or after the last handler was removed, so removing
			// is then a no-op.
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			// count is the list size before removal; the checks below rely on it.
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					// Helpers registered for other events have a null field here and are skipped.
					if ((null != helper.m_ActivateDelegate) && (helper.m_ActivateDelegate.Equals(h)))
					{
						// The loop breaks right after removing, so the shifted indices never
						// matter; e.g. with 3 helpers and a match at index 1, only that one is
						// removed and 2 remain.
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// If other helpers were listed, the connection point is still needed; e.g.
						// count 3 leaves 2 helpers and keeps it.
						if (1 < count) break;
						// Reached only when the removed helper was the sole entry (count 1): the
						// connection point is released and both fields cleared, so the next add
						// calls Init again.
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same as add_Activate, but stores the delegate in the Deactivate field of the helper.
	/// </summary>
	public void add_Deactivate(InspectorEvents_10_DeactivateEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_DeactivateDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same as remove_Activate, matching on the Deactivate field.
	/// </summary>
	public void remove_Deactivate(InspectorEvents_10_DeactivateEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_DeactivateDelegate) && (helper.m_DeactivateDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for the Close event.
	/// </summary>
	public void add_Close(InspectorEvents_10_CloseEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_CloseDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the Close field.
	/// </summary>
	public void remove_Close(InspectorEvents_10_CloseEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_CloseDelegate) && (helper.m_CloseDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for BeforeMaximize.
	/// </summary>
	public void add_BeforeMaximize(InspectorEvents_10_BeforeMaximizeEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_BeforeMaximizeDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the BeforeMaximize field.
	/// </summary>
	public void remove_BeforeMaximize(InspectorEvents_10_BeforeMaximizeEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_BeforeMaximizeDelegate) && (helper.m_BeforeMaximizeDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for BeforeMinimize.
	/// </summary>
	public void add_BeforeMinimize(InspectorEvents_10_BeforeMinimizeEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_BeforeMinimizeDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the BeforeMinimize field.
	/// </summary>
	public void remove_BeforeMinimize(InspectorEvents_10_BeforeMinimizeEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_BeforeMinimizeDelegate) && (helper.m_BeforeMinimizeDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for BeforeMove.
	/// </summary>
	public void add_BeforeMove(InspectorEvents_10_BeforeMoveEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_BeforeMoveDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the BeforeMove field.
	/// </summary>
	public void remove_BeforeMove(InspectorEvents_10_BeforeMoveEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_BeforeMoveDelegate) && (helper.m_BeforeMoveDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for BeforeSize.
	/// </summary>
	public void add_BeforeSize(InspectorEvents_10_BeforeSizeEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_BeforeSizeDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the BeforeSize field.
	/// </summary>
	public void remove_BeforeSize(InspectorEvents_10_BeforeSizeEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_BeforeSizeDelegate) && (helper.m_BeforeSizeDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for PageChange.
	/// </summary>
	public void add_PageChange(InspectorEvents_10_PageChangeEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_PageChangeDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the PageChange field.
	/// </summary>
	public void remove_PageChange(InspectorEvents_10_PageChangeEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_PageChangeDelegate) && (helper.m_PageChangeDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Same pattern as add_Activate for AttachmentSelectionChange.
	/// </summary>
	public void add_AttachmentSelectionChange(InspectorEvents_10_AttachmentSelectionChangeEventHandler h)
	{
		lock (this)
		{
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
			int intcookie = 0;
			m_ConnectionPoint.Advise(helper, out intcookie);
			helper.m_dwCookie = intcookie;
			helper.m_AttachmentSelectionChangeDelegate = h;
			m_aEventSinkHelpers.Add(helper);
		}
	}

	/// <summary>
	/// Same pattern as remove_Activate, matching on the AttachmentSelectionChange field.
	/// </summary>
	public void remove_AttachmentSelectionChange(InspectorEvents_10_AttachmentSelectionChangeEventHandler h)
	{
		lock (this)
		{
			if (m_aEventSinkHelpers == null) return;
			int index = 0;
			int count = m_aEventSinkHelpers.Count;
			if (0 < count)
			{
				do
				{
					InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper)m_aEventSinkHelpers[index];
					if ((null != helper.m_AttachmentSelectionChangeDelegate) && (helper.m_AttachmentSelectionChangeDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (1 < count) break;
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
					index++;
				} while (index < count);
			}
		}
	}

	/// <summary>
	/// Only stores the container; the cast throws InvalidCastException if the object does not
	/// implement IConnectionPointContainer. No COM lookup happens until the first add.
	/// </summary>
	public InspectorEvents_10_EventProvider(Object container)
	{
		m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
	}

	public void Dispose()
	{
		// Invoking the Finalize method declared on object through reflection dispatches virtually
		// to this instance's finalizer.
		typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
		// Stops the garbage collector from finalizing the object a second time after Dispose has
		// already done so.
		System.GC.SuppressFinalize(this);
	}
}

/// <summary>
/// COM-visible sink for explorer events; it has no class interface, so COM sees only the
/// ExplorerEvents interface it implements.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class ExplorerEvents_SinkHelper : ExplorerEvents
{

	/// <summary>
	/// One delegate field per event; any left null turns that event into a no-op.
	/// </summary>
	public ExplorerEvents_ActivateEventHandler m_ActivateDelegate;
	public ExplorerEvents_FolderSwitchEventHandler m_FolderSwitchDelegate;
	public ExplorerEvents_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;
	public ExplorerEvents_ViewSwitchEventHandler m_ViewSwitchDelegate;
	public ExplorerEvents_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;
	public ExplorerEvents_DeactivateEventHandler m_DeactivateDelegate;
	public ExplorerEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
	public ExplorerEvents_CloseEventHandler m_CloseDelegate;
	/// <summary>
	/// Cookie from Advise, kept so the matching Unadvise can find this sink; 0 until it is set.
	/// </summary>
	public int m_dwCookie;
	internal ExplorerEvents_SinkHelper()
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
	}

	public void Activate()
	{
		if (null != m_ActivateDelegate) m_ActivateDelegate();
	}

	public void FolderSwitch()
	{
		if (null != m_FolderSwitchDelegate) m_FolderSwitchDelegate();
	}

	/// <summary>
	/// Cancel is passed by reference, so a value the handler sets goes back to the caller of this
	/// method; with no delegate, it is left unchanged.
	/// </summary>
	public void BeforeFolderSwitch(object NewFolder, ref bool Cancel)
	{
		if (null != m_BeforeFolderSwitchDelegate) m_BeforeFolderSwitchDelegate(NewFolder, ref Cancel);
	}

	public void ViewSwitch()
	{
		if (null != m_ViewSwitchDelegate) m_ViewSwitchDelegate();
	}

	/// <summary>
	/// As in BeforeFolderSwitch, the handler can set Cancel and the caller sees the new value.
	/// </summary>
	public void BeforeViewSwitch(object NewView, ref bool Cancel)
	{
		if (null != m_BeforeViewSwitchDelegate) m_BeforeViewSwitchDelegate(NewView, ref Cancel);
	}

	public void Deactivate()
	{
		if (null != m_DeactivateDelegate) m_DeactivateDelegate();
	}

	public void SelectionChange()
	{
		if (null != m_SelectionChangeDelegate) m_SelectionChangeDelegate();
	}

	/// <summary>
	/// Each event method checks its own delegate first, so a sink registered for one event ignores
	/// the rest.
	/// </summary>
	public void Close()
	{
		if (null != m_CloseDelegate) m_CloseDelegate();
	}
}
#pragma warning restore

}
