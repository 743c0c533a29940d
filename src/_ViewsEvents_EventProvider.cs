/*
 * Bridges a COM connection point to .NET events for views being added and removed. The constructor
 * stores the given object as a connection point container. The first handler added calls Init,
 * which looks up the connection point. Each handler gets its own sink helper advised on that
 * point, and the helpers for both events share one list. Removing the last helper unadvises it,
 * releases the connection point and clears the list, so a later add runs Init again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Outlook
{
  [ComVisible(false)]
  internal sealed partial class _ViewsEvents_EventProvider : _ViewsEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;

    private ArrayList m_aEventSinkHelpers;

    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint connectionPoint = null;

      // The GUID is built from a fixed 16-byte array and identifies the connection point requested
      // from the container.
      Guid eventsGuid = new Guid(new byte[] { 0xa5, 0x30, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0xc0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 });
      m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
      m_ConnectionPoint = connectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public event _ViewsEvents_ViewAddEventHandler ViewAdd
    {
      add
      {
        lock (this)
        {
          // The connection point and helper list exist only while at least one handler is
          // attached.
          if (m_ConnectionPoint == null)
            Init();
          
          _ViewsEvents_SinkHelper sinkHelper = new _ViewsEvents_SinkHelper();
          
          int cookie = 0;
          
          // Advise returns a cookie for this sink, which is stored so that remove can pass it to
          // Unadvise.
          m_ConnectionPoint.Advise(sinkHelper, out cookie);
          
          sinkHelper.m_dwCookie = cookie;
          
          sinkHelper.m_ViewAddDelegate = value;
          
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
          
          // Only the first helper whose delegate equals the given one is removed; a handler with
          // no match leaves everything unchanged.
          for (int i = 0; i < count; i++)
          {
            _ViewsEvents_SinkHelper sinkHelper = (_ViewsEvents_SinkHelper)m_aEventSinkHelpers[i];
            if (sinkHelper.m_ViewAddDelegate != null && sinkHelper.m_ViewAddDelegate.Equals((object)value))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              
              // count is read before RemoveAt and covers helpers for both events, so with one
              // ViewAdd and one ViewRemove handler attached (count 2), removing one keeps the
              // connection point.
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

    public event _ViewsEvents_ViewRemoveEventHandler ViewRemove
    {
      add
      {
        lock (this)
        {
          if (m_ConnectionPoint == null)
            Init();
          
          _ViewsEvents_SinkHelper sinkHelper = new _ViewsEvents_SinkHelper();
          
          int cookie = 0;
          
          m_ConnectionPoint.Advise(sinkHelper, out cookie);
          
          sinkHelper.m_dwCookie = cookie;
          
          sinkHelper.m_ViewRemoveDelegate = value;
          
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
            _ViewsEvents_SinkHelper sinkHelper = (_ViewsEvents_SinkHelper)m_aEventSinkHelpers[i];
            // Helpers created by ViewAdd never have this delegate set here, so they are skipped.
            if (sinkHelper.m_ViewRemoveDelegate != null && sinkHelper.m_ViewRemoveDelegate.Equals((object)value))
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

    public _ViewsEvents_EventProvider(object container)
    {
      // The cast throws InvalidCastException if the object does not implement
      // IConnectionPointContainer.
      m_ConnectionPointContainer = (IConnectionPointContainer)container;
    }

    public void Dispose()
    {
      // Calls Finalize through reflection, then GC.SuppressFinalize stops the collector from
      // calling it a second time.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
