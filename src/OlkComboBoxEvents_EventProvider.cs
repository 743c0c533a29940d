/*
 * Connects a COM object's combo-box events to .NET delegates. The constructor stores the source's
 * connection-point container, and the first add_ call looks up one shared connection point through
 * Init. Every add_ method advises a new sink helper, records its cookie and one delegate on it,
 * and appends it to a single list shared by all fourteen event kinds. Every remove_ method
 * unadvises the first helper holding an equal delegate; when that helper was the last one, it
 * releases the connection point and clears both fields so the next add_ starts over. All add and
 * remove calls hold a lock on the instance.
 */
#pragma warning disable CS1591
#pragma warning disable CS4014

namespace Microsoft.Office.Interop.Outlook
{
    internal sealed partial class OlkComboBoxEvents_EventProvider : OlkComboBoxEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The source's connection-point container. The constructor sets it, and only Init reads
        /// it; nothing here clears or releases it, so it is kept for the provider's whole lifetime.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Currently advised sink helpers, one per add_ call, in subscription order and mixing
        /// every event kind. It is null before the first add_ and again after the last helper is
        /// removed, and each remove_ method tests for that null before scanning.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The one connection point every helper is advised on. Null means it has not been looked
        /// up yet or was already released, and each add_ method treats that null as its cue to call
        /// Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface named by the GUID below and starts
        /// an empty helper list. Callers hold the lock and call it only while m_ConnectionPoint is
        /// null. It relies on the container from the constructor, so a null container throws
        /// NullReferenceException here. A failing FindConnectionPoint surfaces as an exception
        /// before either field is assigned, which leaves the provider uninitialised for the next
        /// attempt.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // Interface ID of the outgoing event interface, built from its 16 raw bytes.
            // FindConnectionPoint matches it exactly, so it must stay byte for byte as written.
            System.Guid tmpIID = new System.Guid(new byte[] { 227, 114, 6, 0, 
            0, 0, 0, 0, 192, 0, 0, 0, 
            0, 0, 0, 70 });
            // The result goes into a local first, so m_ConnectionPoint is assigned only after the
            // lookup returns normally.
            m_ConnectionPointContainer.FindConnectionPoint(
                ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            // A fresh list replaces any earlier one. This line runs only while the connection
            // point is null, and after a full release the old list was set to null at the same
            // moment.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The lock on this serialises all add and remove calls, so Init runs once per connection
        /// point and no scan sees the list change under it. lockTaken starts false and becomes true
        /// only when Monitor.Enter actually acquires the lock, so the finally block calls Exit only
        /// for a lock that is really held, even if an exception interrupts Enter.
        /// </summary>
        public void add_Click(OlkComboBoxEvents_ClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Lazy setup: the first subscription of any event kind triggers Init, and so does
                // the first subscription after every handler has been removed.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Each call gets its own helper and its own COM connection, even for a delegate
                // added before. Adding A twice to Click creates two helpers and two cookies, and
                // remove_Click must then be called twice to drop both.
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the source and returns the cookie that names this
                // connection. If Advise throws, the helper is never recorded and the list is
                // unchanged.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                // The cookie is stored on the helper because remove_Click needs it for Unadvise,
                // and the helper is the only place it is kept.
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ClickDelegate = handler;
                // The helper is appended at the end, so a later scan finds the earliest matching
                // registration first.
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes at most one registration per call: the first helper, in list order, whose Click
        /// delegate equals the handler. Delegate equality compares target and method, so a new
        /// delegate built from the same instance method on the same object matches. An unknown or
        /// null handler changes nothing, and so does a call made before any add_.
        /// </summary>
        public void remove_Click(OlkComboBoxEvents_ClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The list is null before the first add_ and after a full release, and removal
                // then has nothing to do.
                if ((m_aEventSinkHelpers != null))
                {
                    // count is read before any removal. The loop breaks right after RemoveAt, so
                    // this bound is never used against the shortened list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // The null test skips helpers with no Click delegate, such as those added
                        // for other events, and avoids calling Equals on null.
                        if (((!(eventSinkHelper.m_ClickDelegate == null)) 
                                    && eventSinkHelper.m_ClickDelegate.Equals(handler)))
                        {
                            // The helper leaves the list before Unadvise runs, so if Unadvise
                            // throws, the list already lacks this helper.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie ends this one connection; other
                            // helpers keep theirs.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // count is the size before removal, so count > 1 means helpers of some
                            // event kind remain and still use the shared point. Example: the list
                            // is [Click A, KeyDown B] and remove_Click(A) runs; count = 2, so the
                            // loop breaks with [KeyDown B] left and the point still held.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // count was 1, so the list is now empty. The runtime-callable
                                // wrapper's reference count is decremented and both fields are
                                // nulled, which restores the initial state so the next add_ calls
                                // Init again. Continuing the example, remove_KeyDown(B) sees count
                                // = 1 and takes this branch.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Follows the add_Click steps but fills the helper's DoubleClick slot. The new connection
        /// joins the shared list, so a DoubleClick subscription keeps the point alive for the other
        /// events too.
        /// </summary>
        public void add_DoubleClick(OlkComboBoxEvents_DoubleClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only this slot is assigned here, which is what lets remove_DoubleClick find the
                // helper by its DoubleClick delegate alone.
                eventSinkHelper.m_DoubleClickDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Matches only on the DoubleClick delegate. A helper added through add_Click is never
        /// removed here, even when it wraps the same method.
        /// </summary>
        public void remove_DoubleClick(OlkComboBoxEvents_DoubleClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_DoubleClickDelegate == null)) 
                                    && eventSinkHelper.m_DoubleClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // The release test counts the whole list, not DoubleClick helpers
                            // alone, so removing the last DoubleClick handler keeps the point
                            // while helpers for other events remain.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a MouseDown handler with its own helper and connection, in the same pattern
        /// as the other add_ methods.
        /// </summary>
        public void add_MouseDown(OlkComboBoxEvents_MouseDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Init must run before Advise and Add below: on a new or released provider both
                // m_ConnectionPoint and the list are null, and either call would throw
                // NullReferenceException.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // The delegate is set after the cookie. Both are set before the lock is released,
                // so no remove_ call can see a helper without its cookie.
                eventSinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// The scan starts at index 0, so with two MouseDown registrations of one handler, the one
        /// added first is unadvised first.
        /// </summary>
        public void remove_MouseDown(OlkComboBoxEvents_MouseDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_MouseDownDelegate == null)) 
                                    && eventSinkHelper.m_MouseDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie recorded in add_MouseDown identifies exactly this
                            // helper's connection to the source.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // This branch runs only when the removed helper was the sole
                                // entry, whatever its event kind.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Each add_ call costs one Advise call to the source and one list entry; with n handlers
        /// across all events, the source holds n separate connections and n cookies.
        /// </summary>
        public void add_MouseMove(OlkComboBoxEvents_MouseMoveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the MouseMove slot is filled, and remove_MouseMove matches on exactly this
                // field.
                eventSinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Returns silently when no helper holds an equal MouseMove delegate, so an extra or
        /// mismatched removal is a no-op rather than an error.
        /// </summary>
        public void remove_MouseMove(OlkComboBoxEvents_MouseMoveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_MouseMoveDelegate == null)) 
                                    && eventSinkHelper.m_MouseMoveDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The connection point used here is the same one the helper was
                            // advised on, because m_ConnectionPoint only changes when the list is
                            // emptied and nulled together with it.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // ReleaseComObject drops this provider's hold on the connection
                                // point; the fields are cleared next so the released wrapper is
                                // never used again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// The lock is taken on the provider itself, so other code that locks the same object also
        /// blocks subscriptions until it lets go.
        /// </summary>
        public void add_MouseUp(OlkComboBoxEvents_MouseUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // The MouseUp handler lives on the helper; this class keeps no separate delegate
                // per event.
                eventSinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// The same first-match removal applies to MouseUp handlers: at most one helper per call,
        /// and only when its MouseUp delegate is non-null and equal.
        /// </summary>
        public void remove_MouseUp(OlkComboBoxEvents_MouseUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_MouseUpDelegate == null)) 
                                    && eventSinkHelper.m_MouseUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise comes after RemoveAt, so the list no longer holds this
                            // helper while the source is told to drop it.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes an Enter handler with a dedicated helper and cookie, creating the connection
        /// point first if none is held.
        /// </summary>
        public void add_Enter(OlkComboBoxEvents_EnterEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Stored after Advise succeeds, so a failed Advise leaves no helper carrying this
                // Enter handler.
                eventSinkHelper.m_EnterDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes the earliest Enter registration whose delegate equals the handler; registrations
        /// for other events at earlier positions are stepped over by the null test.
        /// </summary>
        public void remove_Enter(OlkComboBoxEvents_EnterEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_EnterDelegate == null)) 
                                    && eventSinkHelper.m_EnterDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // A count of exactly 1 is the only case that releases, since the loop
                            // body runs only when count is at least 1.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes an Exit handler in the shared pattern; the lock is released in finally even
        /// if Init or Advise throws.
        /// </summary>
        public void add_Exit(OlkComboBoxEvents_ExitEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the Exit slot is set, keeping this helper invisible to every other remove_
                // method.
                eventSinkHelper.m_ExitDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Example: the list is [Click A, Exit B, Exit B] and remove_Exit(B) runs. count = 3; index
        /// 0 is skipped because it has no Exit delegate, index 1 matches and is removed, leaving
        /// [Click A, Exit B], and the loop breaks.
        /// </summary>
        public void remove_Exit(OlkComboBoxEvents_ExitEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_ExitDelegate == null)) 
                                    && eventSinkHelper.m_ExitDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Each Unadvise uses the cookie of the helper just removed, so only
                            // that one connection is ended.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a KeyDown handler. If this is the first subscription overall, Init runs
        /// inside the same locked region, so no other thread sees the point half set up.
        /// </summary>
        public void add_KeyDown(OlkComboBoxEvents_KeyDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // The handler goes into the KeyDown slot only; a helper never serves two events
                // here.
                eventSinkHelper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Example: if a KeyDown helper is the only entry, count = 1, the match at index 0 is
        /// removed and unadvised, and the else branch then releases the point and nulls both
        /// fields.
        /// </summary>
        public void remove_KeyDown(OlkComboBoxEvents_KeyDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_KeyDownDelegate == null)) 
                                    && eventSinkHelper.m_KeyDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // After this release, m_aEventSinkHelpers is null, so further
                                // remove_ calls return at the null check until an add_ starts
                                // over.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a KeyPress handler; like every add_ method, it never checks for an existing
        /// equal delegate, so duplicates become separate registrations.
        /// </summary>
        public void add_KeyPress(OlkComboBoxEvents_KeyPressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // The KeyPress slot is the field remove_KeyPress compares against.
                eventSinkHelper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes one KeyPress registration. Equals is called on the stored delegate with the
        /// handler as its argument, so a null handler never matches.
        /// </summary>
        public void remove_KeyPress(OlkComboBoxEvents_KeyPressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_KeyPressDelegate == null)) 
                                    && eventSinkHelper.m_KeyPressDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // When other entries remain, the loop stops after the first match, so
                            // any later equal registration stays advised until another call.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a KeyUp handler with its own helper; Init runs first when no connection point
        /// is held.
        /// </summary>
        public void add_KeyUp(OlkComboBoxEvents_KeyUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Set last before Add, so the helper enters the list complete with its cookie and
                // delegate.
                eventSinkHelper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes the first KeyUp helper whose delegate equals the handler, then decides whether
        /// to release by looking at the list size before removal.
        /// </summary>
        public void remove_KeyUp(OlkComboBoxEvents_KeyUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_KeyUpDelegate == null)) 
                                    && eventSinkHelper.m_KeyUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Reached only when the list held a single helper, so no other
                                // subscription of any kind depends on the point being released
                                // here.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a Change handler in the same lazy-init, advise, record and append order as
        /// the other add_ methods.
        /// </summary>
        public void add_Change(OlkComboBoxEvents_ChangeEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the Change slot is filled, so remove_Change is the only method that can
                // find this helper.
                eventSinkHelper.m_ChangeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes at most one Change registration per call; removing a handler that was added
        /// twice takes two calls.
        /// </summary>
        public void remove_Change(OlkComboBoxEvents_ChangeEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_ChangeDelegate == null)) 
                                    && eventSinkHelper.m_ChangeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Example: the list is [Change A, Click B] and remove_Change(A) runs;
                            // count = 2, so the loop breaks and Click B keeps the point alive.
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a DropButtonClick handler. Because all kinds share one list, this entry also
        /// counts toward keeping the connection point held.
        /// </summary>
        public void add_DropButtonClick(OlkComboBoxEvents_DropButtonClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the DropButtonClick slot is assigned; this is the field
                // remove_DropButtonClick compares against.
                eventSinkHelper.m_DropButtonClickDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes the earliest DropButtonClick helper with an equal delegate; a handler that was
        /// never added leaves the list and the connection untouched.
        /// </summary>
        public void remove_DropButtonClick(OlkComboBoxEvents_DropButtonClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_DropButtonClickDelegate == null)) 
                                    && eventSinkHelper.m_DropButtonClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // The list just became empty, so the wrapper is released and both
                                // fields are nulled together, keeping the rule that they are
                                // either both set or both null.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes an AfterUpdate handler with a dedicated helper and COM connection.
        /// </summary>
        public void add_AfterUpdate(OlkComboBoxEvents_AfterUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the AfterUpdate slot is assigned, so this helper cannot be removed by any
                // other event's remove_ method.
                eventSinkHelper.m_AfterUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes one AfterUpdate registration, matched by delegate equality against the helper's
        /// AfterUpdate field.
        /// </summary>
        public void remove_AfterUpdate(OlkComboBoxEvents_AfterUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_AfterUpdateDelegate == null)) 
                                    && eventSinkHelper.m_AfterUpdateDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The stored cookie ends exactly the connection made in
                            // add_AfterUpdate.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Subscribes a BeforeUpdate handler, following the same order as every other add_ method:
        /// Init if needed, Advise, then record the cookie and delegate.
        /// </summary>
        public void add_BeforeUpdate(OlkComboBoxEvents_BeforeUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                OlkComboBoxEvents_SinkHelper eventSinkHelper = new OlkComboBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // The BeforeUpdate slot is the one remove_BeforeUpdate tests.
                eventSinkHelper.m_BeforeUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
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
        /// Removes the first BeforeUpdate helper whose delegate equals the handler and releases the
        /// shared point when that helper was the last entry of any kind.
        /// </summary>
        public void remove_BeforeUpdate(OlkComboBoxEvents_BeforeUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i++)
                    {
                        OlkComboBoxEvents_SinkHelper eventSinkHelper = ((OlkComboBoxEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((!(eventSinkHelper.m_BeforeUpdateDelegate == null)) 
                                    && eventSinkHelper.m_BeforeUpdateDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releasing here returns the provider to its post-constructor
                                // state, apart from the container, which stays set.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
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
        /// Takes the event source and stores it as a connection-point container; no connection is
        /// made until the first add_ call.
        /// </summary>
        public OlkComboBoxEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException for an object that does not provide
            // IConnectionPointContainer. A null container passes the cast and fails only later, in
            // Init.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Runs finalization for this instance on demand, then tells the garbage collector not to
        /// run it again.
        /// </summary>
        public void Dispose()
        {
            // Finalize is looked up on object, but invoking a virtual method through reflection
            // dispatches to the override for this instance's runtime type, so the most derived
            // finalizer runs now.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Comes after the finalizer has already run, so the collector does not finalize this
            // instance a second time.
            System.GC.SuppressFinalize(this);
        }
    }
}
