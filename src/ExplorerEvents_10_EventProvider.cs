/*
 * Connects .NET delegates to a COM object's event source through a connection point. The
 * constructor stores the object as a connection-point container. The first handler added for any
 * event calls Init, which looks up one connection point and creates the helper list. Each add call
 * creates its own sink helper, advises it, and records the returned cookie and the one delegate
 * the helper carries. Each remove call finds the first helper holding an equal delegate, unadvises
 * its cookie and drops it. When the last helper goes, the connection point is released and both
 * fields are cleared, so the next add starts over with Init.
 */
using System;


namespace Microsoft.Office.Interop.Outlook
{
	internal sealed partial class ExplorerEvents_10_EventProvider : ExplorerEvents_10_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and never cleared; Init queries it again each time the
		/// connection point has been released and must be found anew.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per added handler, in add order, across all events together. It is
		/// null before the first add and again after the last helper is removed, and every remove
		/// call returns early in those states.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add, and set back to null after the last remove releases it. The
		/// add methods test this field, not the list, to decide whether Init must run.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only by the add methods, while the instance lock is held and only when no
		/// connection point is held. It asks the container for the connection point of the fixed
		/// interface id below, then replaces the helper list with a fresh, empty one.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pp = null;
			// The interface id is built from a fixed 16-byte array, and FindConnectionPoint looks
			// up the connection point for exactly this id.
			Guid riid = new Guid(new byte[16]
			{
				15, 48, 6, 0, 0, 0, 0, 0, 192, 0,
				0, 0, 0, 0, 0, 70
			});
			// If the container throws here, m_ConnectionPoint stays null and no list is created.
			// The calling add then fails before anything is advised, and the next add retries the
			// lookup.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pp);
			m_ConnectionPoint = pp;
			// The list is replaced only here, after the lookup has returned.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Registers one Activate handler as its own COM subscription. Each call, even with a
		/// delegate that was already added, creates a separate helper and gets a separate Advise
		/// cookie, so adding the same delegate twice needs two remove calls to drop both.
		/// </summary>
		public void add_Activate(ExplorerEvents_10_ActivateEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				// Monitor.Enter sets lockTaken only once the lock is held, so the finally block
				// exits the monitor only when this call really entered it.
				System.Threading.Monitor.Enter(this, ref lockTaken);
				// A null connection point means nothing has been added yet or the last handler was
				// removed, so the connection point and the list are set up lazily here.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				// Advise hands the new helper to the COM source and returns a cookie for this one
				// subscription. If Advise throws, the helper is never added to the list.
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				// The cookie is kept on the helper because remove needs it for Unadvise. This
				// method sets only the Activate delegate on the helper.
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_ActivateDelegate = value;
				// Appending puts the helper where the remove methods search for it.
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Removes at most one Activate subscription per call: the first helper, in add order,
		/// whose Activate delegate Equals the given value. A value that was never added, or null,
		/// matches nothing, and the call returns with no change.
		/// </summary>
		public void remove_Activate(ExplorerEvents_10_ActivateEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				// A null list means no handler is registered, either before the first add or after
				// the last remove, so there is nothing to search.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// count is read once before the loop. This works because every path that removes
				// an entry also leaves the loop at once.
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					// Only helpers with a non-null Activate delegate are compared. Delegate
					// equality compares target and method, so a separately created delegate for
					// the same method on the same object also matches.
					if (explorerEvents_10_SinkHelper.m_ActivateDelegate != null && explorerEvents_10_SinkHelper.m_ActivateDelegate.Equals(value))
					{
						// The entry leaves the list before Unadvise runs. If Unadvise throws, the
						// helper is already gone from the list and its cookie is not tried again.
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						// count is the size before this removal, so count > 1 means other helpers
						// remain and the shared connection point is kept. For example, with three
						// handlers count is 3; after this removal two remain and the connection
						// stays.
						if (count > 1)
						{
							break;
						}
						// The last helper is gone, so the connection point is released and both
						// fields are nulled. The next add of any event runs Init again, and remove
						// calls return early until then.
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same steps as add_Activate but fills the FolderSwitch field. The list is
		/// shared by all events, so its count is the total number of handlers across every event,
		/// not the count for one event.
		/// </summary>
		public void add_FolderSwitch(ExplorerEvents_10_FolderSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_FolderSwitchDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Searches the shared list for FolderSwitch delegates only. For example, with one Activate
		/// and one FolderSwitch handler, removing the FolderSwitch handler sees count 2, so the
		/// connection point stays for the Activate helper.
		/// </summary>
		public void remove_FolderSwitch(ExplorerEvents_10_FolderSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_FolderSwitchDelegate != null && explorerEvents_10_SinkHelper.m_FolderSwitchDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Lazy setup is shared across events: if a handler for another event already set up the
		/// connection point, this call skips Init and advises a new helper on that same connection
		/// point.
		/// </summary>
		public void add_BeforeFolderSwitch(ExplorerEvents_10_BeforeFolderSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeFolderSwitchDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// If this BeforeFolderSwitch handler is the only one, count is 1, so after Unadvise the
		/// connection point is released whether or not other events ever had handlers.
		/// </summary>
		public void remove_BeforeFolderSwitch(ExplorerEvents_10_BeforeFolderSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeFolderSwitchDelegate != null && explorerEvents_10_SinkHelper.m_BeforeFolderSwitchDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The lock object is the provider instance itself, so any other code that locks this
		/// object also blocks adds and removes here.
		/// </summary>
		public void add_ViewSwitch(ExplorerEvents_10_ViewSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_ViewSwitchDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// If a ViewSwitch delegate was added once and is removed twice, the first call removes its
		/// helper. The second call finds no match and changes nothing, or returns early if the list
		/// was cleared.
		/// </summary>
		public void remove_ViewSwitch(ExplorerEvents_10_ViewSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_ViewSwitchDelegate != null && explorerEvents_10_SinkHelper.m_ViewSwitchDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Each helper carries one event's delegate, so a caller adding handlers for several events
		/// makes one Advise call and gets one cookie per handler.
		/// </summary>
		public void add_BeforeViewSwitch(ExplorerEvents_10_BeforeViewSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeViewSwitchDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Matches are found in add order. If the same BeforeViewSwitch delegate sits at list
		/// positions 1 and 4, this call removes position 1 and leaves the other entry for a later
		/// remove.
		/// </summary>
		public void remove_BeforeViewSwitch(ExplorerEvents_10_BeforeViewSwitchEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeViewSwitchDelegate != null && explorerEvents_10_SinkHelper.m_BeforeViewSwitchDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Init runs under the lock, so two threads adding their first handlers at the same time
		/// cannot both look up a connection point; the second thread sees the field the first one
		/// set.
		/// </summary>
		public void add_Deactivate(ExplorerEvents_10_DeactivateEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_DeactivateDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// RemoveAt shifts later entries down by one. Because the loop stops right after it, no
		/// index is skipped and none is read past the end.
		/// </summary>
		public void remove_Deactivate(ExplorerEvents_10_DeactivateEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_DeactivateDelegate != null && explorerEvents_10_SinkHelper.m_DeactivateDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The handler is stored as given. A null value is still advised and appended, giving a
		/// helper whose SelectionChange field is null, which no remove call matches.
		/// </summary>
		public void add_SelectionChange(ExplorerEvents_10_SelectionChangeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_SelectionChangeDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cookie on the helper is the one Advise returned when this handler was added.
		/// Unadvise with it ends only that helper's subscription and leaves the other helpers
		/// advised.
		/// </summary>
		public void remove_SelectionChange(ExplorerEvents_10_SelectionChangeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_SelectionChangeDelegate != null && explorerEvents_10_SinkHelper.m_SelectionChangeDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// If Init or Advise throws, the finally block still releases the lock. If Init was the
		/// call that failed, the provider stays unconnected and a later add tries Init again.
		/// </summary>
		public void add_Close(ExplorerEvents_10_CloseEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_CloseDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Example with Close as the last handler: the list holds one helper and count is 1. The
		/// match is at index 0, so RemoveAt empties the list and Unadvise ends the subscription.
		/// The count &gt; 1 test then fails and the connection point is released.
		/// </summary>
		public void remove_Close(ExplorerEvents_10_CloseEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_CloseDelegate != null && explorerEvents_10_SinkHelper.m_CloseDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeMaximize field. The helper stays in the list, with its COM subscription,
		/// until a remove call with an equal delegate takes it out.
		/// </summary>
		public void add_BeforeMaximize(ExplorerEvents_10_BeforeMaximizeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeMaximizeDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Returning early from inside the try still runs the finally block, so the monitor taken
		/// at the start is also released on the null-list path.
		/// </summary>
		public void remove_BeforeMaximize(ExplorerEvents_10_BeforeMaximizeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeMaximizeDelegate != null && explorerEvents_10_SinkHelper.m_BeforeMaximizeDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeMinimize field, in the same order as the other adds: lock, lazy Init,
		/// new helper, Advise, record cookie and delegate, then append.
		/// </summary>
		public void add_BeforeMinimize(ExplorerEvents_10_BeforeMinimizeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeMinimizeDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Entries are stored as object. The cast expects each entry to be a sink helper, which is
		/// what every add method appends.
		/// </summary>
		public void remove_BeforeMinimize(ExplorerEvents_10_BeforeMinimizeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeMinimizeDelegate != null && explorerEvents_10_SinkHelper.m_BeforeMinimizeDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeMove field. Adding while another thread removes the last handler waits
		/// for the lock, then finds a null connection point and runs Init again.
		/// </summary>
		public void add_BeforeMove(ExplorerEvents_10_BeforeMoveEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeMoveDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The loop ends at the first match, so a BeforeMove delegate added n times needs n remove
		/// calls before its last helper leaves the list.
		/// </summary>
		public void remove_BeforeMove(ExplorerEvents_10_BeforeMoveEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeMoveDelegate != null && explorerEvents_10_SinkHelper.m_BeforeMoveDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeSize field. Each added handler makes the list one entry longer; the list
		/// never shrinks except through a matching remove.
		/// </summary>
		public void add_BeforeSize(ExplorerEvents_10_BeforeSizeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeSizeDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// When count is 1 but the only helper belongs to another event, no match is found and the
		/// loop ends with the connection point still held.
		/// </summary>
		public void remove_BeforeSize(ExplorerEvents_10_BeforeSizeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeSizeDelegate != null && explorerEvents_10_SinkHelper.m_BeforeSizeDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeItemCopy field on a new helper and advises it like every other add.
		/// </summary>
		public void add_BeforeItemCopy(ExplorerEvents_10_BeforeItemCopyEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeItemCopyDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Compares only the BeforeItemCopy field, so a helper holding an equal delegate under
		/// another event is not touched.
		/// </summary>
		public void remove_BeforeItemCopy(ExplorerEvents_10_BeforeItemCopyEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeItemCopyDelegate != null && explorerEvents_10_SinkHelper.m_BeforeItemCopyDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeItemCut field; the cookie is stored before the delegate, and both are
		/// set before the helper joins the list.
		/// </summary>
		public void add_BeforeItemCut(ExplorerEvents_10_BeforeItemCutEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeItemCutDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only the matched helper's cookie is passed to Unadvise; helpers for other events keep
		/// their cookies and stay advised.
		/// </summary>
		public void remove_BeforeItemCut(ExplorerEvents_10_BeforeItemCutEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeItemCutDelegate != null && explorerEvents_10_SinkHelper.m_BeforeItemCutDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the BeforeItemPaste field, with the same lock, lazy Init and Advise sequence as
		/// add_Activate.
		/// </summary>
		public void add_BeforeItemPaste(ExplorerEvents_10_BeforeItemPasteEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_BeforeItemPasteDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// After the last BeforeItemPaste helper is removed with count 1, both fields become null,
		/// and later removes of any event return at the null-list check.
		/// </summary>
		public void remove_BeforeItemPaste(ExplorerEvents_10_BeforeItemPasteEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_BeforeItemPasteDelegate != null && explorerEvents_10_SinkHelper.m_BeforeItemPasteDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the AttachmentSelectionChange field on a new helper and advises it.
		/// </summary>
		public void add_AttachmentSelectionChange(ExplorerEvents_10_AttachmentSelectionChangeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_AttachmentSelectionChangeDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Searches only AttachmentSelectionChange delegates and, like the other removes, drops at
		/// most one helper per call.
		/// </summary>
		public void remove_AttachmentSelectionChange(ExplorerEvents_10_AttachmentSelectionChangeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_AttachmentSelectionChangeDelegate != null && explorerEvents_10_SinkHelper.m_AttachmentSelectionChangeDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the InlineResponse field, giving one more helper and cookie on the shared
		/// connection point.
		/// </summary>
		public void add_InlineResponse(ExplorerEvents_10_InlineResponseEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_InlineResponseDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Removes the first matching InlineResponse helper, and releases the connection point only
		/// if it was the last entry in the list.
		/// </summary>
		public void remove_InlineResponse(ExplorerEvents_10_InlineResponseEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_InlineResponseDelegate != null && explorerEvents_10_SinkHelper.m_InlineResponseDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the InlineResponseClose field, with the same sequence as the other adds.
		/// </summary>
		public void add_InlineResponseClose(ExplorerEvents_10_InlineResponseCloseEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_InlineResponseCloseDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Removes one InlineResponseClose subscription per call, and does nothing when no helper
		/// holds an equal delegate.
		/// </summary>
		public void remove_InlineResponseClose(ExplorerEvents_10_InlineResponseCloseEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_InlineResponseCloseDelegate != null && explorerEvents_10_SinkHelper.m_InlineResponseCloseDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Fills the DisplayModeChange field. This is the last of the add methods, all of which
		/// share one list and one connection point.
		/// </summary>
		public void add_DisplayModeChange(ExplorerEvents_10_DisplayModeChangeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = new ExplorerEvents_10_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(explorerEvents_10_SinkHelper, out pdwCookie);
				explorerEvents_10_SinkHelper.m_dwCookie = pdwCookie;
				explorerEvents_10_SinkHelper.m_DisplayModeChangeDelegate = value;
				m_aEventSinkHelpers.Add(explorerEvents_10_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Removes one DisplayModeChange subscription, with the same release rule when the list
		/// held only that helper.
		/// </summary>
		public void remove_DisplayModeChange(ExplorerEvents_10_DisplayModeChangeEventHandler value)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ExplorerEvents_10_SinkHelper explorerEvents_10_SinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
					if (explorerEvents_10_SinkHelper.m_DisplayModeChangeDelegate != null && explorerEvents_10_SinkHelper.m_DisplayModeChangeDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(explorerEvents_10_SinkHelper.m_dwCookie);
						if (count > 1)
						{
							break;
						}
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if the object does not implement the
		/// connection-point container interface. No connection point is looked up until the first
		/// add.
		/// </summary>
		public ExplorerEvents_10_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Invokes the instance's Finalize through reflection, which dispatches to the most derived
		/// override, then tells the garbage collector not to finalize this object later so that
		/// step does not run a second time.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
