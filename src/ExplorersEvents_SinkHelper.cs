/*
 * COM-visible sink that the event provider advises on a connection point; each NewExplorer call
 * from COM goes to the stored delegate, or is dropped while none is set.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class ExplorersEvents_SinkHelper : ExplorersEvents
{
	public ExplorersEvents_NewExplorerEventHandler m_NewExplorerDelegate;

	public int m_dwCookie;

	public void NewExplorer(Explorer a)
	{
		if (m_NewExplorerDelegate != null)
		{
			m_NewExplorerDelegate(a);
		}
	}

	internal ExplorersEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_NewExplorerDelegate = null;
	}
}
