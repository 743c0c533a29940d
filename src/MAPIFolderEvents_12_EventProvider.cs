/*
 * Connects .NET handlers for two folder move events to a COM source.
 * MAPIFolderEvents_12_SinkHelper is the object the source calls back, and the provider advises one
 * helper per subscription. The connection point is looked up lazily on the first add_, advised
 * helpers share one list across both events, and the connection point is released when the last
 * helper of either kind is removed. Cancel travels by reference from the source through the helper
 * to the handler, so a value the handler sets goes back to the caller.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Hidden in the type library and given no generated class interface, so COM reaches it only
    /// through the MAPIFolderEvents_12 interface it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class MAPIFolderEvents_12_SinkHelper : MAPIFolderEvents_12
    {
        /// <summary>
        /// The provider sets just one of these two delegates, for the event its helper was created
        /// for; the other stays null from the constructor.
        /// </summary>
        public MAPIFolderEvents_12_BeforeFolderMoveEventHandler m_BeforeFolderMoveDelegate;
        public MAPIFolderEvents_12_BeforeItemMoveEventHandler m_BeforeItemMoveDelegate;

        /// <summary>
        /// Cookie from Advise, kept so the provider can Unadvise exactly this helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// With no delegate set, the method returns and Cancel keeps the value the source passed
        /// in.
        /// </summary>
        public void BeforeFolderMove(MAPIFolder MoveTo, ref bool Cancel)
        {
            if (m_BeforeFolderMoveDelegate != null)
            {
                m_BeforeFolderMoveDelegate(MoveTo, ref Cancel);
            }
        }

        /// <summary>
        /// Item arrives as object and is handed to the delegate without any cast or check.
        /// </summary>
        public void BeforeItemMove(object Item, MAPIFolder MoveTo, ref bool Cancel)
        {
            if (m_BeforeItemMoveDelegate != null)
            {
                m_BeforeItemMoveDelegate(Item, MoveTo, ref Cancel);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, can create helpers.
        /// </summary>
        internal MAPIFolderEvents_12_SinkHelper()
        {
            m_dwCookie = 0;
            m_BeforeFolderMoveDelegate = null;
            m_BeforeItemMoveDelegate = null;
        }
    }

    internal sealed partial class MAPIFolderEvents_12_EventProvider : MAPIFolderEvents_12_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Fetches the connection point for a fixed interface ID and resets the helper list.
        /// Callers run it only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            Guid g = new Guid(0x000630F7, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46);
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call advises a new helper, so the same handler added twice is kept as two
        /// subscriptions with two cookies.
        /// </summary>
        public void add_BeforeFolderMove(MAPIFolderEvents_12_BeforeFolderMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                MAPIFolderEvents_12_SinkHelper helper = new MAPIFolderEvents_12_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeFolderMoveDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first matching helper only. count is read before removal and equals 1 only
        /// when that helper was the last one of either event.
        /// </summary>
        public void remove_BeforeFolderMove(MAPIFolderEvents_12_BeforeFolderMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        MAPIFolderEvents_12_SinkHelper helper = (MAPIFolderEvents_12_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_BeforeFolderMoveDelegate != null && helper.m_BeforeFolderMoveDelegate.Equals(handler))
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
        /// Same sequence for BeforeItemMove: Init if needed, Advise, store cookie and delegate,
        /// then list the helper.
        /// </summary>
        public void add_BeforeItemMove(MAPIFolderEvents_12_BeforeItemMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                MAPIFolderEvents_12_SinkHelper helper = new MAPIFolderEvents_12_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeItemMoveDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Skips helpers whose m_BeforeItemMoveDelegate is null, so BeforeFolderMove subscriptions
        /// are never touched here.
        /// </summary>
        public void remove_BeforeItemMove(MAPIFolderEvents_12_BeforeItemMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        MAPIFolderEvents_12_SinkHelper helper = (MAPIFolderEvents_12_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_BeforeItemMoveDelegate != null && helper.m_BeforeItemMoveDelegate.Equals(handler))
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
        /// Stores the container without calling it; the first add_ triggers the actual lookup.
        /// </summary>
        public MAPIFolderEvents_12_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
        }

        public void Dispose()
        {
            // Runs Finalize through reflection with virtual dispatch, then suppresses later
            // finalization by the runtime.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
