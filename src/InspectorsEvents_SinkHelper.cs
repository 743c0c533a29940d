/*
 * Receives NewInspector calls from COM after the provider advises it and passes the Inspector to
 * the delegate that provider set; m_dwCookie keeps the advise cookie used to unadvise it.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ComVisible(true)]
public sealed class InspectorsEvents_SinkHelper : InspectorsEvents
{
	public InspectorsEvents_NewInspectorEventHandler m_NewInspectorDelegate;

	public int m_dwCookie;

	public void NewInspector(Inspector a)
	{
		if (m_NewInspectorDelegate != null)
		{
			m_NewInspectorDelegate(a);
		}
	}

	internal InspectorsEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_NewInspectorDelegate = null;
	}
}
