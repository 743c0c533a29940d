using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of the accounts collection.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("00063105-0000-0000-C000-000000000046")]
public interface AccountsEvents
{
	void AutoDiscoverComplete(Account account);
}

/// <summary>
/// The .NET events of AccountsEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(AccountsEvents), typeof(AccountsEvents_EventProvider))]
public interface AccountsEvents_Event
{
	event AccountsEvents_AutoDiscoverCompleteEventHandler AutoDiscoverComplete;
}

public delegate void AccountsEvents_AutoDiscoverCompleteEventHandler(Account account);

internal sealed partial class AccountsEvents_EventProvider
{
	event AccountsEvents_AutoDiscoverCompleteEventHandler AccountsEvents_Event.AutoDiscoverComplete
	{
		add { add_AutoDiscoverComplete(value); }
		remove { remove_AutoDiscoverComplete(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~AccountsEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (AccountsEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
