/*
 * COM-visible sink for the sync events; the provider fills one of the four delegates per helper.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class SyncObjectEvents_SinkHelper : SyncObjectEvents
{
	public SyncObjectEvents_SyncStartEventHandler m_SyncStartDelegate;

	public SyncObjectEvents_ProgressEventHandler m_ProgressDelegate;

	public SyncObjectEvents_OnErrorEventHandler m_OnErrorDelegate;

	public SyncObjectEvents_SyncEndEventHandler m_SyncEndDelegate;

	public int m_dwCookie;

	public void SyncStart()
	{
		if (m_SyncStartDelegate != null)
		{
			m_SyncStartDelegate();
		}
	}

	/// <summary>
	/// Passes the sync state, the string and the two integers on unchanged and in the same order;
	/// nothing happens while m_ProgressDelegate is null.
	/// </summary>
	public void Progress(OlSyncState a, string b, int c, int d)
	{
		if (m_ProgressDelegate != null)
		{
			m_ProgressDelegate(a, b, c, d);
		}
	}

	public void OnError(int a, string b)
	{
		if (m_OnErrorDelegate != null)
		{
			m_OnErrorDelegate(a, b);
		}
	}

	public void SyncEnd()
	{
		if (m_SyncEndDelegate != null)
		{
			m_SyncEndDelegate();
		}
	}

	/// <summary>
	/// All delegates start null and the cookie at zero; the provider sets the cookie and one
	/// delegate right after Advise.
	/// </summary>
	internal SyncObjectEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_SyncStartDelegate = null;
		m_ProgressDelegate = null;
		m_OnErrorDelegate = null;
		m_SyncEndDelegate = null;
	}
}
