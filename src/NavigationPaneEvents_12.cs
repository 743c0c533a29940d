using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of the navigation pane.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("000630F3-0000-0000-C000-000000000046")]
public interface NavigationPaneEvents_12
{
	void ModuleSwitch(NavigationModule e);
}

/// <summary>
/// The .NET events of NavigationPaneEvents_12; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(NavigationPaneEvents_12), typeof(NavigationPaneEvents_12_EventProvider))]
public interface NavigationPaneEvents_12_Event
{
	event NavigationPaneEvents_12_ModuleSwitchEventHandler ModuleSwitch;
}

public delegate void NavigationPaneEvents_12_ModuleSwitchEventHandler(NavigationModule e);

internal sealed partial class NavigationPaneEvents_12_EventProvider
{
	event NavigationPaneEvents_12_ModuleSwitchEventHandler NavigationPaneEvents_12_Event.ModuleSwitch
	{
		add { add_ModuleSwitch(value); }
		remove { remove_ModuleSwitch(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~NavigationPaneEvents_12_EventProvider()
	{
		lock (this)
		{
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (NavigationPaneEvents_12_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
