/*
 * COM-visible sink for the items events. The provider sets one of its three delegates, and each
 * callback passes its argument to that delegate or does nothing when it is null. This is how a
 * helper advised for one event ignores the other two.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ComVisible(true)]
public sealed class ItemsEvents_SinkHelper : ItemsEvents
{
	public ItemsEvents_ItemAddEventHandler m_ItemAddDelegate;

	public ItemsEvents_ItemChangeEventHandler m_ItemChangeDelegate;

	public ItemsEvents_ItemRemoveEventHandler m_ItemRemoveDelegate;

	public int m_dwCookie;

	public void ItemAdd(object a)
	{
		if (m_ItemAddDelegate != null)
		{
			m_ItemAddDelegate(a);
		}
	}

	public void ItemChange(object a)
	{
		if (m_ItemChangeDelegate != null)
		{
			m_ItemChangeDelegate(a);
		}
	}

	public void ItemRemove()
	{
		if (m_ItemRemoveDelegate != null)
		{
			m_ItemRemoveDelegate();
		}
	}

	internal ItemsEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_ItemAddDelegate = null;
		m_ItemChangeDelegate = null;
		m_ItemRemoveDelegate = null;
	}
}
