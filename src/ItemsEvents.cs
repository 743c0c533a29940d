using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a collection of items.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("00063077-0000-0000-C000-000000000046")]
public interface ItemsEvents
{
	void ItemAdd(object a);
	void ItemChange(object a);
	void ItemRemove();
}

/// <summary>
/// The .NET events of ItemsEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(ItemsEvents), typeof(ItemsEvents_EventProvider))]
public interface ItemsEvents_Event
{
	event ItemsEvents_ItemAddEventHandler ItemAdd;
	event ItemsEvents_ItemChangeEventHandler ItemChange;
	event ItemsEvents_ItemRemoveEventHandler ItemRemove;
}

public delegate void ItemsEvents_ItemAddEventHandler(object a);

public delegate void ItemsEvents_ItemChangeEventHandler(object a);

public delegate void ItemsEvents_ItemRemoveEventHandler();

internal sealed partial class ItemsEvents_EventProvider
{
	event ItemsEvents_ItemAddEventHandler ItemsEvents_Event.ItemAdd
	{
		add { add_ItemAdd(value); }
		remove { remove_ItemAdd(value); }
	}

	event ItemsEvents_ItemChangeEventHandler ItemsEvents_Event.ItemChange
	{
		add { add_ItemChange(value); }
		remove { remove_ItemChange(value); }
	}

	event ItemsEvents_ItemRemoveEventHandler ItemsEvents_Event.ItemRemove
	{
		add { add_ItemRemove(value); }
		remove { remove_ItemRemove(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~ItemsEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (ItemsEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
