/*
 * Connects .NET delegates to COM connection-point events for several Outlook event interfaces.
 * Each event provider wraps the source object's IConnectionPointContainer and looks up its
 * connection point only when the first handler is added. Every added handler gets its own sink
 * helper, which is advised on that connection point and kept in a list with its cookie. Removing a
 * handler unadvises its sink, and removing the last one releases the connection point so that a
 * later add starts over. Each sink helper forwards the COM callback to its stored delegate when
 * one is set.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Outlook
{
    internal sealed partial class OutlookBarShortcutsEvents_EventProvider : OutlookBarShortcutsEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object cast to the container interface; it is only used to look up the connection
        /// point in Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised, in the order they were added; null before the first add and
        /// again after the last handler is removed, which is how remove methods detect the empty
        /// state.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet initialized or already released; add methods test this field to
        /// decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for this provider's event interface and starts an empty sink
        /// list; callers run it only while holding the lock and only when the connection point is
        /// null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // These sixteen bytes form the interface ID that FindConnectionPoint is asked for.
            Guid guid = new Guid(new byte[] { 0x7c, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // The list is created here rather than in the constructor, so it exists exactly while
            // a connection point is held.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_ShortcutAdd(OutlookBarShortcutsEvents_ShortcutAddEventHandler eventHandler)
        {
            // Locking on the instance serializes every add and remove on this provider, so Init,
            // Advise and list changes are not interleaved.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // One sink per handler: adding the same delegate twice advises two sinks, and the
                // COM source then calls it twice per event.
                OutlookBarShortcutsEvents_SinkHelper obj = new OutlookBarShortcutsEvents_SinkHelper();
                // Advise comes before the sink is stored, so if it throws, nothing is added to the
                // list and no stale cookie is kept.
                this.m_ConnectionPoint.Advise(obj, out int cookie);
                obj.m_dwCookie = cookie;
                // Only this event's delegate field is set; the sink's other delegate fields stay
                // null, so it ignores callbacks for those events.
                obj.m_ShortcutAddDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(obj);
            }
        }

        public void remove_ShortcutAdd(OutlookBarShortcutsEvents_ShortcutAddEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read once; after RemoveAt it is stale, but the loop breaks right
                    // away, so no shifted index is ever read.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        OutlookBarShortcutsEvents_SinkHelper helper = (OutlookBarShortcutsEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // The null check skips sinks added for the other events of this interface,
                        // which share the sink type but leave this delegate field unset. Delegate
                        // equality matches target and method, so a newly built delegate for the
                        // same method and instance also matches.
                        if ((helper.m_ShortcutAddDelegate != null) && helper.m_ShortcutAddDelegate.Equals(eventHandler))
                        {
                            // Only the first matching sink is removed; a handler added twice needs
                            // two removes to stop both callbacks.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count is the size before RemoveAt, so a value of 1 means the list is
                            // now empty: for example, one handler added and then removed leaves
                            // zero sinks. The connection point is then released and both fields
                            // reset to null, so the next add calls Init again.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_ShortcutAdd, but stores the delegate in the
        /// BeforeShortcutAdd field of a new sink.
        /// </summary>
        public void add_BeforeShortcutAdd(OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                OutlookBarShortcutsEvents_SinkHelper obj = new OutlookBarShortcutsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(obj, out int cookie);
                obj.m_dwCookie = cookie;
                obj.m_BeforeShortcutAddDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(obj);
            }
        }

        /// <summary>
        /// Searches only sinks whose BeforeShortcutAdd delegate is set; if no sink matches, or no
        /// handler was ever added, the call does nothing.
        /// </summary>
        public void remove_BeforeShortcutAdd(OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        OutlookBarShortcutsEvents_SinkHelper helper = (OutlookBarShortcutsEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BeforeShortcutAddDelegate != null) && helper.m_BeforeShortcutAddDelegate.Equals(eventHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The third event of this interface; each add advises a new sink, so the connection
        /// point's advise count equals the total handlers across all three events.
        /// </summary>
        public void add_BeforeShortcutRemove(OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                OutlookBarShortcutsEvents_SinkHelper obj = new OutlookBarShortcutsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(obj, out int cookie);
                obj.m_dwCookie = cookie;
                obj.m_BeforeShortcutRemoveDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(obj);
            }
        }

        /// <summary>
        /// Release happens when the last sink of any event is removed, because the list is shared
        /// across all three events of this interface.
        /// </summary>
        public void remove_BeforeShortcutRemove(OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        OutlookBarShortcutsEvents_SinkHelper helper = (OutlookBarShortcutsEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BeforeShortcutRemoveDelegate != null) && helper.m_BeforeShortcutRemoveDelegate.Equals(eventHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only casts the argument. A failed cast throws here, while an object without this
        /// connection point fails later, in Init on the first add.
        /// </summary>
        public OutlookBarShortcutsEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Reflection runs finalization cleanup now rather than waiting for the garbage collector.
        /// </summary>
        public void Dispose()
        {
            // Invoking the virtual Object.Finalize through reflection dispatches to the most
            // derived override, not to Object's empty method.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Finalization has just run, so suppressing it keeps the garbage collector from
            // running the same cleanup a second time.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The sink is exposed to COM only through the event interface it implements: no class
    /// interface is generated, and the type is hidden in the type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class NavigationPaneEvents_12_SinkHelper : NavigationPaneEvents_12
    {
        /// <summary>
        /// Set by the provider right after Advise; stays null until then, so a callback arriving in
        /// between is dropped.
        /// </summary>
        public NavigationPaneEvents_12_ModuleSwitchEventHandler m_ModuleSwitchDelegate;
        /// <summary>
        /// Cookie returned by Advise; the provider passes it back to Unadvise to detach exactly
        /// this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM event source; it forwards the module argument unchanged to the stored
        /// delegate.
        /// </summary>
        public void ModuleSwitch(NavigationModule e)
        {
            if (this.m_ModuleSwitchDelegate != null)
            {
                this.m_ModuleSwitchDelegate(e);
            }
        }

        /// <summary>
        /// Internal, so only the providers in this assembly create sinks; the explicit zero and
        /// null mark the sink as not yet advised.
        /// </summary>
        internal NavigationPaneEvents_12_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ModuleSwitchDelegate = null;
        }
    }

    internal sealed partial class NavigationPaneEvents_12_EventProvider : NavigationPaneEvents_12_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the shortcuts provider, with this provider's own interface ID.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Byte array giving the interface ID requested from the container.
            Guid guid = new Guid(new byte[] { 0xf3, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// An interface with a single event, so every sink in the list holds a ModuleSwitch
        /// delegate.
        /// </summary>
        public void add_ModuleSwitch(NavigationPaneEvents_12_ModuleSwitchEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                NavigationPaneEvents_12_SinkHelper obj = new NavigationPaneEvents_12_SinkHelper();
                // Advise may fail if the container has no such connection point; the sink is then
                // not stored.
                this.m_ConnectionPoint.Advise(obj, out int cookie);
                obj.m_dwCookie = cookie;
                obj.m_ModuleSwitchDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(obj);
            }
        }

        /// <summary>
        /// With one event per interface, the null test on the delegate only matters if a sink
        /// failed before its delegate was set.
        /// </summary>
        public void remove_ModuleSwitch(NavigationPaneEvents_12_ModuleSwitchEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        NavigationPaneEvents_12_SinkHelper helper = (NavigationPaneEvents_12_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ModuleSwitchDelegate != null) && helper.m_ModuleSwitchDelegate.Equals(eventHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing the connection point here and nulling both fields returns
                            // the provider to its pre-Init state.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No COM call is made until the first handler is added.
        /// </summary>
        public NavigationPaneEvents_12_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Same reflective finalize and suppress sequence as the other providers.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for account selector events; it is called by the COM source through the
    /// AccountSelectorEvents interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class AccountSelectorEvents_SinkHelper : AccountSelectorEvents
    {
        public AccountSelectorEvents_SelectedAccountChangeEventHandler m_SelectedAccountChangeDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Passes the newly selected account object straight to the handler; a null delegate means
        /// the callback does nothing.
        /// </summary>
        public void SelectedAccountChange(Account newAccount)
        {
            if (this.m_SelectedAccountChangeDelegate != null)
            {
                this.m_SelectedAccountChangeDelegate(newAccount);
            }
        }

        /// <summary>
        /// Zero cookie and null delegate until the provider advises the sink and fills both in.
        /// </summary>
        internal AccountSelectorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_SelectedAccountChangeDelegate = null;
        }
    }

    internal sealed partial class AccountSelectorEvents_EventProvider : AccountSelectorEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Interface ID for the account selector event source.
            Guid guid = new Guid(new byte[] { 4, 0x31, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Takes the lock before touching the connection point, so Init runs at most once until the
        /// last handler is removed.
        /// </summary>
        public void add_SelectedAccountChange(AccountSelectorEvents_SelectedAccountChangeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                AccountSelectorEvents_SinkHelper obj = new AccountSelectorEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(obj, out int cookie);
                obj.m_dwCookie = cookie;
                obj.m_SelectedAccountChangeDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(obj);
            }
        }

        /// <summary>
        /// Removing a handler that was never added, or calling this after the list has been reset
        /// to null, is a no-op.
        /// </summary>
        public void remove_SelectedAccountChange(AccountSelectorEvents_SelectedAccountChangeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        AccountSelectorEvents_SinkHelper helper = (AccountSelectorEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_SelectedAccountChangeDelegate != null) && helper.m_SelectedAccountChangeDelegate.Equals(eventHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // The connection point is released here, or by Dispose and the
                                // finalizer, which first unadvise the sinks still attached.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The container is cast once; the connection point itself is fetched on demand.
        /// </summary>
        public AccountSelectorEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Dispose leaves the object finalized and removed from the finalization queue.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for account collection events; one is advised for each AutoDiscoverComplete handler.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class AccountsEvents_SinkHelper : AccountsEvents
    {
        public AccountsEvents_AutoDiscoverCompleteEventHandler m_AutoDiscoverCompleteDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Forwards the account whose discovery finished to the handler, if one is set.
        /// </summary>
        public void AutoDiscoverComplete(Account account)
        {
            if (this.m_AutoDiscoverCompleteDelegate != null)
            {
                this.m_AutoDiscoverCompleteDelegate(account);
            }
        }

        /// <summary>
        /// Fields start cleared; the provider sets the cookie before it sets the delegate.
        /// </summary>
        internal AccountsEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_AutoDiscoverCompleteDelegate = null;
        }
    }

    internal sealed partial class AccountsEvents_EventProvider : AccountsEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Interface ID for the accounts event source; it differs from the account selector one
            // only in its first byte.
            Guid guid = new Guid(new byte[] { 5, 0x31, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The connection point is created on the first add and shared by all later sinks until the
        /// last removal.
        /// </summary>
        public void add_AutoDiscoverComplete(AccountsEvents_AutoDiscoverCompleteEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                AccountsEvents_SinkHelper obj = new AccountsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(obj, out int cookie);
                obj.m_dwCookie = cookie;
                // The cookie and delegate are stored before the sink is added to the list, so
                // later removes can find and unadvise it.
                obj.m_AutoDiscoverCompleteDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(obj);
            }
        }

        /// <summary>
        /// Stops at the first matching sink; any other sinks holding the same delegate stay
        /// advised.
        /// </summary>
        public void remove_AutoDiscoverComplete(AccountsEvents_AutoDiscoverCompleteEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        AccountsEvents_SinkHelper helper = (AccountsEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_AutoDiscoverCompleteDelegate != null) && helper.m_AutoDiscoverCompleteDelegate.Equals(eventHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A count of one before removal means this was the only sink, so the
                            // connection point is released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No lookup happens here; a container without this connection point is only detected on
        /// the first add.
        /// </summary>
        public AccountsEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Runs the finalizer through reflection and then suppresses the garbage collector's
            // later call to it.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
