/*
 * Connects a COM connection-point event source to .NET events. Each event's add accessor registers
 * a new ItemEvents_10_SinkHelper with the source's connection point and stores it in one shared
 * list, together with its cookie and a single delegate. Each remove accessor finds the first
 * matching helper, unregisters it and drops it from the list. The connection point is looked up
 * lazily through Init on the first add, using the container given to the constructor. When the
 * last helper of any event is removed, the connection point is released, and a later add starts
 * over from Init. Every accessor holds a Monitor lock on the provider instance, and Dispose runs
 * the type's finalizer synchronously and then suppresses the GC's own call to it.
 */
namespace Microsoft.Office.Interop.Outlook
{
    
    
    internal sealed partial class 
        ItemEvents_10_EventProvider : 
        ItemEvents_10_Event, 
        System.IDisposable
    {
        
        /// <summary>
        /// Set only by the constructor. Init queries it every time the connection point has to be
        /// acquired again, so it must stay usable for as long as events can be added.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one entry per live subscription across all events together, in the order they were
        /// added. It is null before the first add and again after the last removal. The remove
        /// accessors use its Count to decide whether the connection point can be released.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means "not connected". The add accessors test this field, not the list, to
        /// decide whether to call Init. It is set only in Init and cleared only together with
        /// m_aEventSinkHelpers.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from add accessors, inside the lock, when m_ConnectionPoint is null. It asks
        /// the container for the connection point of the interface identified by the IID built
        /// below, then starts a new empty helper list. If FindConnectionPoint throws, neither field
        /// is assigned, so m_ConnectionPoint stays null and the next add tries again.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            pCP = null;
            // The interface ID is written out as its raw bytes. Guid's byte-array constructor
            // requires exactly 16 of them and throws for any other length.
            byte[] tmpStorageForIid;
            tmpStorageForIid = new byte[16];
            tmpStorageForIid[0] = 43;
            tmpStorageForIid[1] = 48;
            tmpStorageForIid[2] = 6;
            tmpStorageForIid[3] = 0;
            tmpStorageForIid[4] = 0;
            tmpStorageForIid[5] = 0;
            tmpStorageForIid[6] = 0;
            tmpStorageForIid[7] = 0;
            tmpStorageForIid[8] = 192;
            tmpStorageForIid[9] = 0;
            tmpStorageForIid[10] = 0;
            tmpStorageForIid[11] = 0;
            tmpStorageForIid[12] = 0;
            tmpStorageForIid[13] = 0;
            tmpStorageForIid[14] = 0;
            tmpStorageForIid[15] = 70;
            // The Guid is built in a local because FindConnectionPoint takes it by ref.
            System.Guid tmpStorageGuid = new System.Guid(tmpStorageForIid);
            // The returned connection point is an interop object. All later Advise and Unadvise
            // calls on it, and its release, go through m_ConnectionPoint.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpStorageGuid, out pCP);
            this.m_ConnectionPoint = pCP;
            // Every connection starts with an empty list, so the Count checks in the remove
            // accessors only ever see helpers advised on the current connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Open follows the pattern every event below repeats; only the helper field that holds the
        /// delegate changes, here m_OpenDelegate.
        /// </summary>
        public event ItemEvents_10_OpenEventHandler Open
        {
            // Each subscription gets its own helper and its own Advise call. Subscribing the same
            // delegate twice therefore gives two sink registrations, two cookies and two list
            // entries, and needs two removes to undo.
            add
            {
                bool bLockTaken = false;
                try
                {
                    // The lock is on the provider itself. The flag passed by ref lets the finally
                    // block call Exit only if Enter really acquired the lock.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // Connects lazily, either on the very first add or on the first add after the
                    // last removal released the connection point.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // Advise registers the helper as a sink with the COM source and returns the
                    // cookie that Unadvise needs later. If Advise throws, the helper is never
                    // listed, and the finally block still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only this one delegate field is set on the helper; its other delegate fields
                    // keep their default null. That is how every remove accessor tells its own
                    // helpers apart from those of other events.
                    helper.m_OpenDelegate = value;
                    // The helper is added only after Advise succeeded, so every list entry holds a
                    // cookie that is valid for the current connection point.
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Removes at most one helper: the first one in list order whose Open delegate equals
            // value. If nothing matches, or nothing was ever added, the call does nothing and
            // raises no error.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // The list is null before the first add and after a full teardown; removing in
                    // either state is a no-op.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Count is read once, before any removal. It therefore holds the number of
                        // subscriptions, across all events, as they stood when this call began.
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The null test skips helpers made for other events. Equals here is
                            // the static object.Equals, which for delegates compares target and
                            // method, so a new delegate for the same method on the same object
                            // still matches.
                            if (((helper.m_OpenDelegate != null) 
                                        && Equals(helper.m_OpenDelegate, value)))
                            {
                                // The entry leaves the list before Unadvise is called. If Unadvise
                                // throws, the entry is already gone while the connection point is
                                // still held.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise uses the cookie from this helper's own Advise call, so
                                // only this one sink registration ends.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before this removal, so a value above 1 means
                                // other subscriptions of any event remain and the connection must
                                // stay open.
                                if ((count > 1))
                                {
                                    // The loop must stop here. If it went on with the old count,
                                    // the next index could run past the end of the now shorter
                                    // list.
                                    break;
                                }
                                // Reached only when the removed helper was the last entry of any
                                // kind. Example: Open, Close and Send each subscribed once give
                                // count 3. Removing Close sees 3 and breaks, removing Open sees 2
                                // and breaks, and removing Send sees 1 and falls through to here.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                // Nulling both fields returns the provider to its initial state,
                                // so the next add calls Init and looks up the connection point
                                // again. The released interop object is never used afterwards.
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                // This break is needed too: the list field is now null, and
                                // another pass would index into it.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Subscribe and unsubscribe work as for Open, except that the handler is kept in
        /// m_CustomActionDelegate.
        /// </summary>
        public event ItemEvents_10_CustomActionEventHandler CustomAction
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // This tests the connection point, not the list, so a teardown caused by any
                    // other event's removal also makes this add reconnect.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    // A new helper for every add means one CustomAction subscription maps to
                    // exactly one cookie, and so to exactly one Unadvise later.
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // A null value is still advised and listed, but the remove accessor's null
                    // test can never match it, so that entry stays until the provider is gone.
                    helper.m_CustomActionDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // A handler that was added to a different event is not found here, because only
            // helpers with m_CustomActionDelegate set are compared.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: the list holds [Open helper, CustomAction helper] and the
                            // CustomAction handler is removed. count is 2, index 0 is skipped
                            // because its m_CustomActionDelegate is null, and index 1 matches.
                            if (((helper.m_CustomActionDelegate != null) 
                                        && Equals(helper.m_CustomActionDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // In the example above, count is 2, so the loop breaks with the
                                // Open helper still listed and the connection point still held.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same add and remove scheme, with the handler kept in m_CustomPropertyChangeDelegate.
        /// </summary>
        public event ItemEvents_10_CustomPropertyChangeEventHandler CustomPropertyChange
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Subscriptions to any event on the same provider are serialised by this one
                    // lock, so two threads adding at once cannot both run Init or interleave their
                    // list updates.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // The cookie comes out of Advise before the delegate is stored, and both are
                    // on the helper before it enters the list.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_CustomPropertyChangeDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // If the same handler was added twice, each remove takes the earliest remaining
            // helper, and the second remove is needed to end the second registration.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_CustomPropertyChangeDelegate != null) 
                                        && Equals(helper.m_CustomPropertyChangeDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Only when this was the sole remaining subscription of any kind
                                // does the code below release the connection point.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // ReleaseComObject drops the runtime wrapper's hold on the
                                // connection point. The field is cleared right after so that
                                // nothing calls into it again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Forward works like the events above; its handler lives in m_ForwardDelegate on its own
        /// helper.
        /// </summary>
        public event ItemEvents_10_ForwardEventHandler Forward
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // If an earlier Init attempt threw, the connection point is still null here,
                    // so this add simply tries the lookup again.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // Advise is called while the lock is held, so the list and the set of sink
                    // registrations change together from the view of other accessors.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ForwardDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Removal searches the shared list from the front, and only entries whose
            // m_ForwardDelegate is set can match.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_ForwardDelegate != null) 
                                        && Equals(helper.m_ForwardDelegate, value)))
                            {
                                // RemoveAt shifts the later entries down by one, which is another
                                // reason the loop cannot continue after a match.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Close follows the same pattern, using the helper's m_CloseDelegate field.
        /// </summary>
        public event ItemEvents_10_CloseEventHandler Close
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init also creates the helper list, so the Add further down always has a
                        // list to write into once the connection point exists.
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Each helper carries exactly one delegate. The same handler added to Close
                    // and Open therefore gives two helpers, and each must be removed through its
                    // own event.
                    helper.m_CloseDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Removing a Close handler never affects helpers of other events, except that it may
            // release the shared connection point when it was the last entry.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_CloseDelegate != null) 
                                        && Equals(helper.m_CloseDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // With count 1 the removed entry was the only one, so execution
                                // falls through to the teardown below instead of breaking.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // After this line both fields are null, and every remove accessor
                                // returns at its null check until some add reconnects.
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// PropertyChange uses the same scheme, with its handler in m_PropertyChangeDelegate.
        /// </summary>
        public event ItemEvents_10_PropertyChangeEventHandler PropertyChange
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // The Monitor lock is reentrant, so a thread that already holds the lock on
                    // this provider can enter again here without blocking.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The helper is created with its other delegate fields at their defaults; only
                    // m_PropertyChangeDelegate is assigned.
                    helper.m_PropertyChangeDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Matching uses value equality of delegates, so the caller does not need to keep the
            // exact instance it subscribed with.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_PropertyChangeDelegate != null) 
                                        && Equals(helper.m_PropertyChangeDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise is called on the same connection point object that
                                // issued the cookie; a teardown always clears the list before the
                                // connection point can change.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Read repeats the pattern, keeping its handler in m_ReadDelegate.
        /// </summary>
        public event ItemEvents_10_ReadEventHandler Read
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Enter is inside the try, and the flag is set only when the lock is actually
                    // taken, so Exit is never called on a lock this thread does not hold.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // If the source rejects the sink, Advise throws. The new helper is then simply
                    // dropped, and the list and connection point stay as they were.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ReadDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // On success exactly one helper with a matching m_ReadDelegate is removed and its
            // cookie is unadvised; otherwise nothing changes.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_ReadDelegate != null) 
                                        && Equals(helper.m_ReadDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other events' subscriptions count here as well, so a Read
                                // removal never releases the connection while, for example, an
                                // Open handler is still listed.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Reply uses the same add and remove scheme, with its handler in m_ReplyDelegate.
        /// </summary>
        public event ItemEvents_10_ReplyEventHandler Reply
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // After a teardown the next add takes this branch, and Init replaces the null
                    // list with a fresh one.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The delegate stored here is what the remove accessor compares against later.
                    helper.m_ReplyDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // The search runs from index 0 upward, so among equal handlers the oldest subscription
            // is removed first.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_ReplyDelegate != null) 
                                        && Equals(helper.m_ReplyDelegate, value)))
                            {
                                // Example: the list holds [Reply, Reply] for one handler added
                                // twice. The first remove sees count 2, removes index 0 and
                                // breaks; the second remove sees count 1 and also releases the
                                // connection point.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// ReplyAll follows the same scheme, storing its handler in m_ReplyAllDelegate.
        /// </summary>
        public event ItemEvents_10_ReplyAllEventHandler ReplyAll
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Because the lock object is the provider itself, outside code that locks the
                    // same instance also blocks these accessors until it lets go.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // Every Advise creates a separate registration on the source, so N
                    // subscriptions mean N sinks for the source to call.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ReplyAllDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // An unmatched value, including null, leaves the list and the connection point
            // untouched.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_ReplyAllDelegate != null) 
                                        && Equals(helper.m_ReplyAllDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The release happens after the final Unadvise, so no cookie is
                                // still registered when the connection point is let go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Send uses the same pattern, with its handler in m_SendDelegate.
        /// </summary>
        public event ItemEvents_10_SendEventHandler Send
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // Init needs the container from the constructor. If that container was null,
                    // the lookup there fails and this add throws before any helper is created.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Storing the delegate after Advise means that an Advise failure leaves no
                    // partly built subscription anywhere.
                    helper.m_SendDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Only helpers with a non-null m_SendDelegate take part in the comparison below.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_SendDelegate != null) 
                                        && Equals(helper.m_SendDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    // The Send entry is gone but other subscriptions remain, so
                                    // the connection point and the list stay for them.
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Write has the same add and remove logic, using m_WriteDelegate.
        /// </summary>
        public event ItemEvents_10_WriteEventHandler Write
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // All reads and writes of m_ConnectionPoint and m_aEventSinkHelpers happen
                    // between this Enter and the matching Exit.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_WriteDelegate = value;
                    // The list owns the helper from here on; it is the only place the cookie is
                    // kept for the later Unadvise.
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Removal returns quietly whether or not a match exists, so callers cannot tell from
            // the result whether a handler was found.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_WriteDelegate != null) 
                                        && Equals(helper.m_WriteDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Reached only when this Write helper was the single listed entry
                                // at the start of the call.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeCheckNames follows the same scheme, with its handler in
        /// m_BeforeCheckNamesDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeCheckNamesEventHandler BeforeCheckNames
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // A non-null connection point implies the list was created by the same Init
                    // call, so the Add below cannot hit a null list.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only this field is set, so the remove accessors of all other events skip
                    // this helper.
                    helper.m_BeforeCheckNamesDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // The first helper whose m_BeforeCheckNamesDelegate equals value is removed, and its
            // own cookie is unadvised.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeCheckNamesDelegate != null) 
                                        && Equals(helper.m_BeforeCheckNamesDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Breaking here keeps the connection alive for the remaining
                                // helpers, whichever events they belong to.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// AttachmentAdd uses the same scheme, storing its handler in m_AttachmentAddDelegate.
        /// </summary>
        public event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // The flag starts false on every call, so a failure inside Enter cannot lead
                    // to an unmatched Exit.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // Advise hands the COM source a reference to the helper; the source keeps it
                    // until Unadvise with this cookie.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_AttachmentAddDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // A delegate that equals one subscribed to AttachmentRead does not match here, because
            // only m_AttachmentAddDelegate is compared.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_AttachmentAddDelegate != null) 
                                        && Equals(helper.m_AttachmentAddDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Both fields are reset only on this path, so they are always null
                                // together or set together.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// AttachmentRead follows the same pattern, using m_AttachmentReadDelegate.
        /// </summary>
        public event ItemEvents_10_AttachmentReadEventHandler AttachmentRead
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // Lazy connection means a provider that never gets a subscriber never looks up
                    // the connection point.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Storing one delegate per helper keeps each subscription's cookie tied to
                    // exactly one handler.
                    helper.m_AttachmentReadDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Only one matching entry is removed per call, even if several helpers hold equal
            // AttachmentRead delegates.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_AttachmentReadDelegate != null) 
                                        && Equals(helper.m_AttachmentReadDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The check uses the count taken before RemoveAt, so 2 entries
                                // before removal means 1 remains and the connection is kept.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeAttachmentSave works the same way, with its handler in
        /// m_BeforeAttachmentSaveDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeAttachmentSaveEventHandler BeforeAttachmentSave
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Lock acquisition and lazy connection happen in the same order in every add
                    // accessor: lock first, then Init if needed.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // On success the connection point has registered this helper and returned its
                    // cookie.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_BeforeAttachmentSaveDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // The lookup walks the whole shared list and compares only helpers carrying a
            // BeforeAttachmentSave delegate.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeAttachmentSaveDelegate != null) 
                                        && Equals(helper.m_BeforeAttachmentSaveDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The final removal of any kind lands here and gives up the
                                // connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeDelete repeats the pattern, keeping its handler in m_BeforeDeleteDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeDeleteEventHandler BeforeDelete
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // Init runs under the same lock, so no other accessor can see a connection
                    // point without a list.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // A helper is never reused: an unsubscribe discards it, and a later subscribe
                    // builds a new one with a new cookie.
                    helper.m_BeforeDeleteDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // A helper listed for BeforeDelete is removed only by this accessor with an equal
            // delegate; other events' removals never touch it.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeDeleteDelegate != null) 
                                        && Equals(helper.m_BeforeDeleteDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // When other entries remain, nothing more is released and the list
                                // keeps its new, shorter length.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// AttachmentRemove has the same add and remove scheme, using m_AttachmentRemoveDelegate.
        /// </summary>
        public event ItemEvents_10_AttachmentRemoveEventHandler AttachmentRemove
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Concurrent adds and removes on other threads wait here until the current
                    // accessor finishes.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The helper's delegate slot for this event is filled after a successful
                    // Advise.
                    helper.m_AttachmentRemoveDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // If the list is null, no subscriptions exist, so the accessor returns without looking
            // at the connection point.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_AttachmentRemoveDelegate != null) 
                                        && Equals(helper.m_AttachmentRemoveDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The removed helper was the last one, so the interop object is
                                // released and its field cleared.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeAttachmentAdd follows the same pattern, with its handler in
        /// m_BeforeAttachmentAddDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeAttachmentAddEventHandler BeforeAttachmentAdd
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // A previous full teardown nulls m_ConnectionPoint, which is exactly what
                    // sends this add back through Init.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Each helper thus has one active delegate slot, plus the cookie of the
                    // registration it belongs to.
                    helper.m_BeforeAttachmentAddDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // The matching rule is the same as for the other events: non-null field first, then
            // value equality with the handler passed in.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeAttachmentAddDelegate != null) 
                                        && Equals(helper.m_BeforeAttachmentAddDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Any count above 1 keeps the connection, however many of the
                                // remaining entries belong to this event.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeAttachmentPreview works the same way, storing its handler in
        /// m_BeforeAttachmentPreviewDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeAttachmentPreviewEventHandler BeforeAttachmentPreview
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // One lock covers every event, so adding a handler here waits on removals
                    // running for other events.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // Sink registration happens once per add, never once per event type.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_BeforeAttachmentPreviewDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Duplicates are handled one at a time: each call removes the earliest remaining equal
            // handler.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeAttachmentPreviewDelegate != null) 
                                        && Equals(helper.m_BeforeAttachmentPreviewDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The connection point is released only on this last-entry path,
                                // so it stays alive while any subscription exists.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeAttachmentRead follows the same scheme, using m_BeforeAttachmentReadDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeAttachmentReadEventHandler BeforeAttachmentRead
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // The first subscription to any event, this one included, triggers the
                    // connection point lookup.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The remove accessor later finds this helper by comparing exactly this field.
                    helper.m_BeforeAttachmentReadDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // When no helper matches, the loop runs to count and ends without changing anything.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeAttachmentReadDelegate != null) 
                                        && Equals(helper.m_BeforeAttachmentReadDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The list had exactly one entry at the start of this call, so
                                // nothing else still needs the connection.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeAttachmentWriteToTempFile uses the same scheme, keeping its handler in
        /// m_BeforeAttachmentWriteToTempFileDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeAttachmentWriteToTempFileEventHandler BeforeAttachmentWriteToTempFile
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Every add takes the lock before reading m_ConnectionPoint, so the null check
                    // and Init cannot race with a concurrent teardown.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    // If this Advise throws after Init succeeded, the connection point and an
                    // empty list stay in place for later adds.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_BeforeAttachmentWriteToTempFileDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // With an empty but non-null list, count is 0, the loop body never runs, and the
            // connection point is kept.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeAttachmentWriteToTempFileDelegate != null) 
                                        && Equals(helper.m_BeforeAttachmentWriteToTempFileDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Teardown here removes the provider's only hold on the connection
                                // point; a later add fetches it again from the container.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Unload follows the same add and remove logic, with its handler in m_UnloadDelegate.
        /// </summary>
        public event ItemEvents_10_UnloadEventHandler Unload
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // The lock is held for the whole accessor, including the COM calls to Advise
                    // and Init.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // m_UnloadDelegate is the only delegate slot this helper uses.
                    helper.m_UnloadDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Removal undoes exactly one earlier add with an equal handler, and only if one is
            // still listed.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_UnloadDelegate != null) 
                                        && Equals(helper.m_UnloadDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // A count of 1 instead leads into the release below, ending the
                                // connection until the next add.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeAutoSave works the same way, storing its handler in m_BeforeAutoSaveDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeAutoSaveEventHandler BeforeAutoSave
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    // Only a null connection point leads to Init; a live one is shared by all
                    // helpers in the list.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The delegate is kept on the helper rather than on the provider, so removal
                    // needs the list search below.
                    helper.m_BeforeAutoSaveDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Only the first equal BeforeAutoSave handler in list order is taken out.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeAutoSaveDelegate != null) 
                                        && Equals(helper.m_BeforeAutoSaveDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The COM connection point is released at the same moment the list
                                // becomes null.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// BeforeRead uses the same scheme, with its handler in m_BeforeReadDelegate.
        /// </summary>
        public event ItemEvents_10_BeforeReadEventHandler BeforeRead
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // An exception anywhere in the body still reaches the finally block, which
                    // releases the lock.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Like every other add accessor, this sets one delegate field on a brand-new
                    // helper.
                    helper.m_BeforeReadDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Matching skips entries created by other events, since their m_BeforeReadDelegate is
            // null.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_BeforeReadDelegate != null) 
                                        && Equals(helper.m_BeforeReadDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other subscriptions still need the connection, so the loop ends
                                // here without releasing it.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// AfterWrite follows the same pattern, keeping its handler in m_AfterWriteDelegate.
        /// </summary>
        public event ItemEvents_10_AfterWriteEventHandler AfterWrite
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Subscribing from several threads is serialised here, so list additions keep
                    // a single consistent order.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // After this line the helper has its cookie and delegate, and only then is it
                    // added to the list.
                    helper.m_AfterWriteDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // Removing a handler that is not listed leaves every registration in place.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_AfterWriteDelegate != null) 
                                        && Equals(helper.m_AfterWriteDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Reached only when no other subscription of any event is still
                                // listed.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// ReadComplete has the same add and remove scheme, using m_ReadCompleteDelegate.
        /// </summary>
        public event ItemEvents_10_ReadCompleteEventHandler ReadComplete
        {
            add
            {
                bool bLockTaken = false;
                try
                {
                    // Enter blocks until no other accessor on this provider holds the lock.
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    ItemEvents_10_SinkHelper helper = new ItemEvents_10_SinkHelper();
                    int pdwCookie;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Storing the handler on the helper links it to this subscription's cookie for
                    // the later Unadvise.
                    helper.m_ReadCompleteDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
            // At most one helper is removed: the earliest listed one whose ReadComplete delegate
            // equals value.
            remove
            {
                bool bLockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref bLockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index = (index + 1))
                        {
                            ItemEvents_10_SinkHelper helper = ((ItemEvents_10_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_ReadCompleteDelegate != null) 
                                        && Equals(helper.m_ReadCompleteDelegate, value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count counts entries of every event, so this branch is taken
                                // whenever anything besides the removed entry remains.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // This final release ends the connection, and the next add of any
                                // event calls Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (bLockTaken) System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The constructor only stores the container; no COM call happens until the first add.
        /// Casting to the interop interface throws InvalidCastException if the object does not
        /// implement it. A null argument passes the cast and fails only later, inside Init.
        /// </summary>
        public ItemEvents_10_EventProvider(object connectionPointContainerObject)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainerObject));
        }
        
        /// <summary>
        /// Dispose takes no lock and does not itself read the helper list or the connection point.
        /// </summary>
        public void Dispose()
        {
            // Object's Finalize is fetched through reflection and invoked on this instance.
            // Because Finalize is virtual, the call dispatches to the runtime type's override if
            // there is one, and it runs right now on the calling thread.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // This stops the garbage collector from running the finalizer a second time after
            // Dispose has already run it.
            System.GC.SuppressFinalize(this);
        }
    }
}
