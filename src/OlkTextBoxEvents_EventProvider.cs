/*
 * Turns adds and removes of the text box's .NET events into COM connection-point calls; it is the
 * provider that the ComEventInterface attribute on OlkTextBoxEvents_Event names. The first add of
 * any event asks the container given to the constructor for the events connection point, and every
 * add advises its own sink holding only that handler. Sinks and their cookies sit in one list
 * shared by all events. A remove unadvises the first sink whose delegate for that event equals the
 * handler and, if it was the last sink, releases the connection point and drops the list. Dispose
 * and the finalizer unadvise whatever remains, under the same instance lock.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Outlook
{
  /// <summary>
  /// Connects handlers of the OlkTextBoxEvents_Event events to the control's connection point:
  /// one sink and one Advise per added handler, on one connection point found on the first add.
  /// </summary>
  [ComVisible(false)]
  internal sealed class OlkTextBoxEvents_EventProvider : OlkTextBoxEvents_Event, IDisposable
  {
    /// <summary>
    /// Set by the constructor and used only inside Init, whenever a first handler needs the
    /// connection point looked up.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;

    /// <summary>
    /// Sinks of every event in adding order, each holding one delegate and its cookie. It is null
    /// until the first add and again after the last remove, always changing together with
    /// m_ConnectionPoint.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// The one connection point all sinks are advised on. A null value is what makes an add call
    /// Init.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Runs only from the add accessors, inside their lock. If FindConnectionPoint throws, both
    /// fields stay as they were and the add fails before any sink exists.
    /// </summary>
    private void Init()
    {
      IConnectionPoint connectionPoint = null;

      // The ID of the events interface comes from these bytes. It goes into a local because
      // FindConnectionPoint takes it by reference.
      Guid eventsGuid = new Guid(new byte[] { 0xe6, 0x72, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0xc0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 });
      m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
      m_ConnectionPoint = connectionPoint;
      // A new empty list, so sinks from before a last remove are never seen again.
      m_aEventSinkHelpers = new ArrayList();
    }

    public event OlkTextBoxEvents_ClickEventHandler Click
    {
      add
      {
        // The lock ties the lookup, the Advise and the list update into one step with respect to
        // other accessors and the finalizer of this provider.
        lock (this)
        {
          // The connection point is found on the first add, and again after the last remove.
          if (m_ConnectionPoint == null)
            Init();

          // Each handler gets a fresh sink, so adding the same handler twice advises twice and
          // yields two cookies.
          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          // The cookie is the only handle that Unadvise accepts later.
          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          // Nothing is stored until Advise returns. If it throws, the sink is not listed and the
          // list is unchanged.
          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_ClickDelegate = value;

          // Sinks are appended, so a remove meets older sinks first.
          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          // Null means no handler is connected, so there is no connection point to unadvise from.
          if (m_aEventSinkHelpers == null)
            return;

          // Read once before the loop; the single RemoveAt is always followed by a return, so the
          // old bound is never used on the shorter list.
          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            // Sinks of other events have a null Click field and are skipped. Delegate Equals
            // compares target and method, so an equivalent delegate matches, and a null value
            // never matches.
            if (sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals((object)value))
            {
              // Only the first matching sink is removed: a handler added twice needs two removes.
              m_aEventSinkHelpers.RemoveAt(i);
              // Example: with [Click sink A, Change sink B], removing A's handler matches at i =
              // 0. A is removed and unadvised, and because count was 2 the connection point stays.
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              // The list is shared by every event, so a count of one means the last handler.
              if (count == 1)
              {
                // With both fields cleared, the next add calls Init again and the next remove
                // returns early.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_DoubleClickEventHandler DoubleClick
    {
      add
      {
        lock (this)
        {
          // Any event's first add may be the one that runs Init. DoubleClick reuses whatever
          // connection point is already held.
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          // Only this sink's DoubleClick field is set, so the remove loops of the other events
          // skip it.
          sinkHelper.m_DoubleClickDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            // The same handler listed under Click is not matched here, because only the
            // DoubleClick field is compared.
            if (sinkHelper.m_DoubleClickDelegate != null && sinkHelper.m_DoubleClickDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              // Holds only if this DoubleClick sink was the sole sink of any event in the shared
              // list.
              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_MouseDownEventHandler MouseDown
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          // Advise hands the connection point a reference to the sink, kept until Unadvise is
          // called with this cookie.
          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_MouseDownDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals((object)value))
            {
              // The sink leaves the list before Unadvise runs, so if Unadvise throws, the list
              // already no longer names it.
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_MouseMoveEventHandler MouseMove
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          // A handler subscribed to MouseDown and to MouseMove occupies two sinks, one per event.
          sinkHelper.m_MouseMoveDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            // Without an equal MouseMove delegate in the list, the loop runs out and nothing is
            // changed.
            if (sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_MouseUpEventHandler MouseUp
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          // The cookie lives on the sink, where the remove accessors and the finalizer read it.
          sinkHelper.m_MouseUpDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              // Example: one MouseUp sink alone gives count 1, so after its Unadvise the
              // connection point is released and both fields are cleared.
              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_EnterEventHandler Enter
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_EnterDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          // Removing before the first add, or after the last remove, returns here without touching
          // the connection point.
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_EnterDelegate != null && sinkHelper.m_EnterDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_ExitEventHandler Exit
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_ExitDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            // Example: Exit handler h listed at indexes 0 and 1 needs two removes; the first takes
            // index 0, and the second finds the other sink, now at index 0.
            if (sinkHelper.m_ExitDelegate != null && sinkHelper.m_ExitDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_KeyDownEventHandler KeyDown
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_KeyDownDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_KeyDownDelegate != null && sinkHelper.m_KeyDownDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              // The cookie saved on this sink disconnects just this sink and leaves the others
              // advised.
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_KeyPressEventHandler KeyPress
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          // A repeated KeyPress add is not refused, and each one lists a further sink.
          sinkHelper.m_KeyPressDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_KeyPressDelegate != null && sinkHelper.m_KeyPressDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              // With other sinks still listed, the connection point stays held even when no
              // KeyPress handler remains.
              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_KeyUpEventHandler KeyUp
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          // Advise runs inside the lock, so an add on another thread waits until this sink is in
          // the list.
          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_KeyUpDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_KeyUpDelegate != null && sinkHelper.m_KeyUpDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_ChangeEventHandler Change
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          // The Change field is the only delegate set on this sink, and the Change remove matches
          // on it alone.
          sinkHelper.m_ChangeDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_ChangeDelegate != null && sinkHelper.m_ChangeDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_AfterUpdateEventHandler AfterUpdate
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          // AfterUpdate sinks share the list too, so they count toward the count == 1 test of
          // every event's remove.
          sinkHelper.m_AfterUpdateDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            // Equals rather than reference comparison, so an equivalent delegate removes the
            // stored one.
            if (sinkHelper.m_AfterUpdateDelegate != null && sinkHelper.m_AfterUpdateDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    public event OlkTextBoxEvents_BeforeUpdateEventHandler BeforeUpdate
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();

          OlkTextBoxEvents_SinkHelper sinkHelper = new OlkTextBoxEvents_SinkHelper();

          int cookie = 0;

          m_ConnectionPoint.Advise(sinkHelper, out cookie);

          sinkHelper.m_dwCookie = cookie;

          sinkHelper.m_BeforeUpdateDelegate = value;

          m_aEventSinkHelpers.Add(sinkHelper);
        }
      }

      remove
      {
        lock (this)
        {
          if (m_aEventSinkHelpers == null)
            return;

          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            OlkTextBoxEvents_SinkHelper sinkHelper = (OlkTextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_BeforeUpdateDelegate != null && sinkHelper.m_BeforeUpdateDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

              if (count == 1)
              {
                // ReleaseComObject drops the runtime's reference to the connection point, and Init
                // fetches it again on the next add.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Only stores the container, with no COM call until a handler is added. The cast throws
    /// InvalidCastException if the object does not implement IConnectionPointContainer.
    /// </summary>
    public OlkTextBoxEvents_EventProvider(object container)
    {
      m_ConnectionPointContainer = (IConnectionPointContainer)container;
    }

    public void Dispose()
    {
      // Object.Finalize is protected and reached by reflection. Invoke dispatches virtually, so
      // the finalizer below runs at once, on the calling thread.
      typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      // Stops the GC from running the finalizer again later over the same cookies, since the
      // finalizer leaves the fields set.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
    /// finalizer must not throw, so any exception is swallowed.
    /// </summary>
    ~OlkTextBoxEvents_EventProvider()
    {
      // Same lock as the accessors, so when Dispose runs this body it waits for any add or remove
      // in progress.
      lock (this)
      {
        try
        {
          // The list is set with the connection point, so it is non-null whenever this test
          // passes.
          if (m_ConnectionPoint != null)
          {
            // Unadvises in list order. An exception from one cookie ends the loop and skips the
            // release below, and the catch hides it.
            foreach (OlkTextBoxEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
            {
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            }
            // The fields are not changed here, because only the remove accessors clear them.
            Marshal.ReleaseComObject(m_ConnectionPoint);
          }
        }
        catch (Exception)
        {
        }
      }
    }
  }
}
