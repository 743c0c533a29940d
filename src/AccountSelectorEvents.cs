using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of the account selector.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("00063104-0000-0000-C000-000000000046")]
public interface AccountSelectorEvents
{
	void SelectedAccountChange(Account newAccount);
}

/// <summary>
/// The .NET events of AccountSelectorEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(AccountSelectorEvents), typeof(AccountSelectorEvents_EventProvider))]
public interface AccountSelectorEvents_Event
{
	event AccountSelectorEvents_SelectedAccountChangeEventHandler SelectedAccountChange;
}

public delegate void AccountSelectorEvents_SelectedAccountChangeEventHandler(Account newAccount);

internal sealed partial class AccountSelectorEvents_EventProvider
{
	event AccountSelectorEvents_SelectedAccountChangeEventHandler AccountSelectorEvents_Event.SelectedAccountChange
	{
		add { add_SelectedAccountChange(value); }
		remove { remove_SelectedAccountChange(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~AccountSelectorEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (AccountSelectorEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
