/*
 * Turns .NET handler subscriptions for eight explorer events into COM connection-point advisories
 * on the source object passed to the constructor. On the first add_ call, Init looks up the
 * connection point. Each add_ then creates its own sink helper, advises it to get a cookie, puts
 * the handler on it and appends it to one list shared by all event kinds. Each remove_ finds the
 * first helper holding an equal handler, unadvises its cookie and drops it. Removing the last
 * helper of any kind releases the connection point, so the next add_ starts over through Init.
 * Every add_ and remove_ runs inside a lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    internal sealed partial class ExplorerEvents_EventProvider : ExplorerEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object cast in the constructor. Init queries it for the connection point each
        /// time the provider goes from no subscriptions to one.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per subscription, of any event kind, in the order added. It is null
        /// before the first add_ and again after the last helper is removed, and remove_ methods
        /// treat that null as having nothing to remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs and again after the last helper is removed. The add_ methods test
        /// this null to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Replaces both the connection point and the helper list. That is why add_ methods call it
        /// only while m_ConnectionPoint is null: before the first subscription, or after the last
        /// one was removed and nothing is left to lose.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
            // Interface ID passed by reference to FindConnectionPoint. The container hands back,
            // in tmp, the connection point for that outgoing interface.
            Guid g = new Guid(0x0006304F, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46);
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every call advises a new helper, even for a handler that is already subscribed. Adding
        /// the same delegate twice therefore gives two helpers and two cookies, and each one needs
        /// its own remove_Activate.
        /// </summary>
        public void add_Activate(ExplorerEvents_ActivateEventHandler handler)
        {
            // Locking the instance makes Init, Advise and the list update one step with respect to
            // every other add_ and remove_ on this provider, for any event kind.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Runs on the first subscription, or on the first one after every helper was
                    // removed, and creates the connection point and a fresh list.
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                // Advise runs before the helper joins the list, so if Advise throws, the list is
                // left unchanged. The returned cookie is the handle Unadvise takes later for this
                // exact helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ActivateDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one subscription: the first helper, in add order, whose Activate delegate equals
        /// the handler. An unknown handler, or a call when nothing is subscribed, does nothing.
        /// </summary>
        public void remove_Activate(ExplorerEvents_ActivateEventHandler handler)
        {
            lock (this)
            {
                // Null means no subscription exists, either never added or already fully removed,
                // so there is nothing to unadvise.
                if (m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt. The loop leaves with break right after the
                    // removal, so this stale bound is never used to index the shortened list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality compares target and method, so a new delegate built
                        // from the same method and object matches the one added. The null check
                        // skips helpers that carry no Activate delegate.
                        if (helper.m_ActivateDelegate != null && helper.m_ActivateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count covers the whole list, not just Activate helpers. With one
                            // Activate and one Close subscription, removing Activate sees count 2
                            // and the connection point stays; removing Close afterwards sees count
                            // 1 and releases it.
                            if (count == 1)
                            {
                                // Releases the runtime wrapper for the connection point and clears
                                // both fields, so the next add_ of any kind calls Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after one match. A handler added twice stays subscribed once
                            // until it is removed a second time.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FolderSwitch helpers take the same path as Activate ones: lazy Init, Advise for a
        /// cookie, then the delegate is stored and the helper listed. They share the connection
        /// point and list with every other event kind.
        /// </summary>
        public void add_FolderSwitch(ExplorerEvents_FolderSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FolderSwitchDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Matches on m_FolderSwitchDelegate only. If the same delegate instance is also subscribed
        /// to another event, that other helper stays advised.
        /// </summary>
        public void remove_FolderSwitch(ExplorerEvents_FolderSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_FolderSwitchDelegate != null && helper.m_FolderSwitchDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With two FolderSwitch helpers listed, count is 2, so the first
                            // removal keeps the connection point and only the second removal
                            // releases it.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A BeforeFolderSwitch subscription gets its own helper and cookie, separate from any
        /// FolderSwitch subscription of the same handler.
        /// </summary>
        public void add_BeforeFolderSwitch(ExplorerEvents_BeforeFolderSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeFolderSwitchDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Only the first helper whose m_BeforeFolderSwitchDelegate equals the handler is unadvised
        /// and dropped.
        /// </summary>
        public void remove_BeforeFolderSwitch(ExplorerEvents_BeforeFolderSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_BeforeFolderSwitchDelegate != null && helper.m_BeforeFolderSwitchDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If an earlier last removal released the connection point, Init runs again here before
        /// the ViewSwitch helper is advised.
        /// </summary>
        public void add_ViewSwitch(ExplorerEvents_ViewSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ViewSwitchDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// After RemoveAt(i) the list is one shorter, but break ends the loop before the old count
        /// could index past its end.
        /// </summary>
        public void remove_ViewSwitch(ExplorerEvents_ViewSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_ViewSwitchDelegate != null && helper.m_ViewSwitchDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The BeforeViewSwitch helper is advised first, then given the delegate, then listed, the
        /// same order as the other add_ methods.
        /// </summary>
        public void add_BeforeViewSwitch(ExplorerEvents_BeforeViewSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeViewSwitchDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// A null list means the provider has no subscriptions, so the call returns without
        /// touching m_ConnectionPoint.
        /// </summary>
        public void remove_BeforeViewSwitch(ExplorerEvents_BeforeViewSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_BeforeViewSwitchDelegate != null && helper.m_BeforeViewSwitchDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deactivate handlers are advised through the same shared connection point as every other
        /// explorer event.
        /// </summary>
        public void add_Deactivate(ExplorerEvents_DeactivateEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DeactivateDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unadvise is given the cookie stored on this helper when add_Deactivate advised it, so
        /// only that one advisory ends.
        /// </summary>
        public void remove_Deactivate(ExplorerEvents_DeactivateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_DeactivateDelegate != null && helper.m_DeactivateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribing a SelectionChange handler may itself trigger Init, if no helper of any kind
        /// is currently listed.
        /// </summary>
        public void add_SelectionChange(ExplorerEvents_SelectionChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SelectionChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Helpers are searched in add order, so when one handler was added several times, the
        /// earliest SelectionChange helper is removed first.
        /// </summary>
        public void remove_SelectionChange(ExplorerEvents_SelectionChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_SelectionChangeDelegate != null && helper.m_SelectionChangeDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Close handlers are registered the same way, each with its own helper and cookie.
        /// </summary>
        public void add_Close(ExplorerEvents_CloseEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CloseDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removing the last Close helper releases the connection point only when no helper of
        /// another event kind remains in the list.
        /// </summary>
        public void remove_Close(ExplorerEvents_CloseEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_CloseDelegate != null && helper.m_CloseDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only casts and stores the container; no COM call happens until the first add_. The cast
        /// throws InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public ExplorerEvents_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
        }

        public void Dispose()
        {
            // The MethodInfo comes from object, but Invoke dispatches virtually, so a finalizer
            // declared for this class is what runs. GC.SuppressFinalize then keeps the runtime
            // from finalizing the instance again.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
