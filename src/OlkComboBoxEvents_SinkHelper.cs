/*
 * Receives combo box events from COM and forwards each one to the matching public delegate field,
 * ignoring any event whose field is null. The event provider lists these sinks in
 * m_aEventSinkHelpers, and its finalizer unadvises each one using its m_dwCookie.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Sink for the events of a combo box control on a form; forwards each event only when its delegate is set.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public sealed class OlkComboBoxEvents_SinkHelper : OlkComboBoxEvents
{
	public OlkComboBoxEvents_ClickEventHandler m_ClickDelegate;

	public OlkComboBoxEvents_DoubleClickEventHandler m_DoubleClickDelegate;

	public OlkComboBoxEvents_MouseDownEventHandler m_MouseDownDelegate;

	public OlkComboBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;

	public OlkComboBoxEvents_MouseUpEventHandler m_MouseUpDelegate;

	public OlkComboBoxEvents_EnterEventHandler m_EnterDelegate;

	public OlkComboBoxEvents_ExitEventHandler m_ExitDelegate;

	public OlkComboBoxEvents_KeyDownEventHandler m_KeyDownDelegate;

	public OlkComboBoxEvents_KeyPressEventHandler m_KeyPressDelegate;

	public OlkComboBoxEvents_KeyUpEventHandler m_KeyUpDelegate;

	public OlkComboBoxEvents_ChangeEventHandler m_ChangeDelegate;

	public OlkComboBoxEvents_DropButtonClickEventHandler m_DropButtonClickDelegate;

	public OlkComboBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;

	public OlkComboBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;

	/// <summary>
	/// Zero until it is set. The provider's finalizer passes this value to Unadvise, so it must be
	/// this sink's own cookie.
	/// </summary>
	public int m_dwCookie;

	public void Click()
	{
		if (m_ClickDelegate != null)
		{
			m_ClickDelegate();
		}
	}

	public void DoubleClick()
	{
		if (m_DoubleClickDelegate != null)
		{
			m_DoubleClickDelegate();
		}
	}

	/// <summary>
	/// Button, shift and coordinates are forwarded by value, so nothing flows back from the mouse
	/// events.
	/// </summary>
	public void MouseDown(OlMouseButton button, OlShiftState shift, float x, float y)
	{
		if (m_MouseDownDelegate != null)
		{
			m_MouseDownDelegate(button, shift, x, y);
		}
	}

	public void MouseMove(OlMouseButton button, OlShiftState shift, float x, float y)
	{
		if (m_MouseMoveDelegate != null)
		{
			m_MouseMoveDelegate(button, shift, x, y);
		}
	}

	public void MouseUp(OlMouseButton button, OlShiftState shift, float x, float y)
	{
		if (m_MouseUpDelegate != null)
		{
			m_MouseUpDelegate(button, shift, x, y);
		}
	}

	public void Enter()
	{
		if (m_EnterDelegate != null)
		{
			m_EnterDelegate();
		}
	}

	/// <summary>
	/// Because cancel is by reference, a handler's true reaches the caller. Several handlers in one
	/// delegate share the same cancel, so the last assignment decides.
	/// </summary>
	public void Exit(ref bool cancel)
	{
		if (m_ExitDelegate != null)
		{
			m_ExitDelegate(ref cancel);
		}
	}

	/// <summary>
	/// A handler may rewrite keyCode. For example, if it changes 65 to 0, the caller sees 0 after
	/// the call returns. Without a handler the code comes back unchanged.
	/// </summary>
	public void KeyDown(ref int keyCode, OlShiftState shift)
	{
		if (m_KeyDownDelegate != null)
		{
			m_KeyDownDelegate(ref keyCode, shift);
		}
	}

	public void KeyPress(ref int keyAscii)
	{
		if (m_KeyPressDelegate != null)
		{
			m_KeyPressDelegate(ref keyAscii);
		}
	}

	public void KeyUp(ref int keyCode, OlShiftState shift)
	{
		if (m_KeyUpDelegate != null)
		{
			m_KeyUpDelegate(ref keyCode, shift);
		}
	}

	public void Change()
	{
		if (m_ChangeDelegate != null)
		{
			m_ChangeDelegate();
		}
	}

	public void DropButtonClick()
	{
		if (m_DropButtonClickDelegate != null)
		{
			m_DropButtonClickDelegate();
		}
	}

	public void AfterUpdate()
	{
		if (m_AfterUpdateDelegate != null)
		{
			m_AfterUpdateDelegate();
		}
	}

	public void BeforeUpdate(ref bool cancel)
	{
		if (m_BeforeUpdateDelegate != null)
		{
			m_BeforeUpdateDelegate(ref cancel);
		}
	}

	/// <summary>
	/// Internal, so only this library creates sinks. Each new sink starts with no handlers and a
	/// zero cookie.
	/// </summary>
	internal OlkComboBoxEvents_SinkHelper()
	{
		m_dwCookie = 0;
		m_ClickDelegate = null;
		m_DoubleClickDelegate = null;
		m_MouseDownDelegate = null;
		m_MouseMoveDelegate = null;
		m_MouseUpDelegate = null;
		m_EnterDelegate = null;
		m_ExitDelegate = null;
		m_KeyDownDelegate = null;
		m_KeyPressDelegate = null;
		m_KeyUpDelegate = null;
		m_ChangeDelegate = null;
		m_DropButtonClickDelegate = null;
		m_AfterUpdateDelegate = null;
		m_BeforeUpdateDelegate = null;
	}
}
