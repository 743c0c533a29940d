/*
 * COM-visible sink for view events. ViewAdd and ViewRemove pass the View to their delegate when
 * one is set and ignore the call otherwise. m_dwCookie starts at zero and is not read here.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class _ViewsEvents_SinkHelper : _ViewsEvents
{
	public _ViewsEvents_ViewAddEventHandler m_ViewAddDelegate;

	public _ViewsEvents_ViewRemoveEventHandler m_ViewRemoveDelegate;

	public int m_dwCookie;

	public void ViewAdd(View a)
	{
		if (m_ViewAddDelegate != null)
		{
			m_ViewAddDelegate(a);
		}
	}

	public void ViewRemove(View a)
	{
		if (m_ViewRemoveDelegate != null)
		{
			m_ViewRemoveDelegate(a);
		}
	}

	internal _ViewsEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_ViewAddDelegate = null;
		m_ViewRemoveDelegate = null;
	}
}
