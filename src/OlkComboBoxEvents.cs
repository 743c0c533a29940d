/*
 * Declares the COM event source of a combo box control and maps it onto .NET events.
 * OlkComboBoxEvents lists the methods the mail client calls. OlkComboBoxEvents_Event exposes one
 * event per method, each with a delegate of the same signature, and its ComEventInterface
 * attribute links it to OlkComboBoxEvents_EventProvider. The provider implements each event
 * explicitly and routes subscribing and unsubscribing to its add_ and remove_ methods. Its
 * finalizer unadvises every sink listed in m_aEventSinkHelpers and then releases the connection
 * point.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a combo box control on a form.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("000672E3-0000-0000-C000-000000000046")]
public interface OlkComboBoxEvents
{
	/// <summary>
	/// OlkComboBoxEvents_SinkHelper implements this interface. A method added here therefore needs
	/// a matching sink method, delegate, event and pair of provider accessors.
	/// </summary>
	void Click();
	void DoubleClick();
	/// <summary>
	/// MouseDown, MouseMove and MouseUp share one signature but each has its own delegate type. One
	/// method can be subscribed to all three, but a delegate instance of one type cannot be
	/// assigned where another is expected.
	/// </summary>
	void MouseDown(OlMouseButton button, OlShiftState shift, float x, float y);
	void MouseMove(OlMouseButton button, OlShiftState shift, float x, float y);
	void MouseUp(OlMouseButton button, OlShiftState shift, float x, float y);
	void Enter();
	/// <summary>
	/// Exit and BeforeUpdate take cancel by reference, so whatever value a handler leaves in it
	/// travels back to the caller.
	/// </summary>
	void Exit(ref bool cancel);
	/// <summary>
	/// keyCode is by reference, so a handler may replace the key value the caller gets back. shift
	/// is passed by value.
	/// </summary>
	void KeyDown(ref int keyCode, OlShiftState shift);
	void KeyPress(ref int keyAscii);
	void KeyUp(ref int keyCode, OlShiftState shift);
	void Change();
	void DropButtonClick();
	void AfterUpdate();
	void BeforeUpdate(ref bool cancel);
}

/// <summary>
/// The .NET events of OlkComboBoxEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(OlkComboBoxEvents), typeof(OlkComboBoxEvents_EventProvider))]
public interface OlkComboBoxEvents_Event
{
	/// <summary>
	/// These events are reached by casting the COM object to OlkComboBoxEvents_Event. The runtime
	/// then uses the provider named in the attribute to implement them.
	/// </summary>
	event OlkComboBoxEvents_ClickEventHandler Click;
	event OlkComboBoxEvents_DoubleClickEventHandler DoubleClick;
	event OlkComboBoxEvents_MouseDownEventHandler MouseDown;
	event OlkComboBoxEvents_MouseMoveEventHandler MouseMove;
	event OlkComboBoxEvents_MouseUpEventHandler MouseUp;
	event OlkComboBoxEvents_EnterEventHandler Enter;
	event OlkComboBoxEvents_ExitEventHandler Exit;
	event OlkComboBoxEvents_KeyDownEventHandler KeyDown;
	event OlkComboBoxEvents_KeyPressEventHandler KeyPress;
	event OlkComboBoxEvents_KeyUpEventHandler KeyUp;
	event OlkComboBoxEvents_ChangeEventHandler Change;
	event OlkComboBoxEvents_DropButtonClickEventHandler DropButtonClick;
	event OlkComboBoxEvents_AfterUpdateEventHandler AfterUpdate;
	event OlkComboBoxEvents_BeforeUpdateEventHandler BeforeUpdate;
}

/// <summary>
/// Each delegate repeats the signature of its interface method, including ref parameters, so the
/// sink can pass arguments straight through.
/// </summary>
public delegate void OlkComboBoxEvents_ClickEventHandler();

public delegate void OlkComboBoxEvents_DoubleClickEventHandler();

public delegate void OlkComboBoxEvents_MouseDownEventHandler(OlMouseButton button, OlShiftState shift, float x, float y);

public delegate void OlkComboBoxEvents_MouseMoveEventHandler(OlMouseButton button, OlShiftState shift, float x, float y);

public delegate void OlkComboBoxEvents_MouseUpEventHandler(OlMouseButton button, OlShiftState shift, float x, float y);

public delegate void OlkComboBoxEvents_EnterEventHandler();

public delegate void OlkComboBoxEvents_ExitEventHandler(ref bool cancel);

public delegate void OlkComboBoxEvents_KeyDownEventHandler(ref int keyCode, OlShiftState shift);

public delegate void OlkComboBoxEvents_KeyPressEventHandler(ref int keyAscii);

public delegate void OlkComboBoxEvents_KeyUpEventHandler(ref int keyCode, OlShiftState shift);

public delegate void OlkComboBoxEvents_ChangeEventHandler();

public delegate void OlkComboBoxEvents_DropButtonClickEventHandler();

public delegate void OlkComboBoxEvents_AfterUpdateEventHandler();

public delegate void OlkComboBoxEvents_BeforeUpdateEventHandler(ref bool cancel);

internal sealed partial class OlkComboBoxEvents_EventProvider
{
	/// <summary>
	/// Explicit implementation, so the event is visible only through an OlkComboBoxEvents_Event
	/// reference. Both accessors hand the delegate on to add_Click and remove_Click.
	/// </summary>
	event OlkComboBoxEvents_ClickEventHandler OlkComboBoxEvents_Event.Click
	{
		add { add_Click(value); }
		remove { remove_Click(value); }
	}

	event OlkComboBoxEvents_DoubleClickEventHandler OlkComboBoxEvents_Event.DoubleClick
	{
		add { add_DoubleClick(value); }
		remove { remove_DoubleClick(value); }
	}

	event OlkComboBoxEvents_MouseDownEventHandler OlkComboBoxEvents_Event.MouseDown
	{
		add { add_MouseDown(value); }
		remove { remove_MouseDown(value); }
	}

	event OlkComboBoxEvents_MouseMoveEventHandler OlkComboBoxEvents_Event.MouseMove
	{
		add { add_MouseMove(value); }
		remove { remove_MouseMove(value); }
	}

	event OlkComboBoxEvents_MouseUpEventHandler OlkComboBoxEvents_Event.MouseUp
	{
		add { add_MouseUp(value); }
		remove { remove_MouseUp(value); }
	}

	event OlkComboBoxEvents_EnterEventHandler OlkComboBoxEvents_Event.Enter
	{
		add { add_Enter(value); }
		remove { remove_Enter(value); }
	}

	event OlkComboBoxEvents_ExitEventHandler OlkComboBoxEvents_Event.Exit
	{
		add { add_Exit(value); }
		remove { remove_Exit(value); }
	}

	event OlkComboBoxEvents_KeyDownEventHandler OlkComboBoxEvents_Event.KeyDown
	{
		add { add_KeyDown(value); }
		remove { remove_KeyDown(value); }
	}

	event OlkComboBoxEvents_KeyPressEventHandler OlkComboBoxEvents_Event.KeyPress
	{
		add { add_KeyPress(value); }
		remove { remove_KeyPress(value); }
	}

	event OlkComboBoxEvents_KeyUpEventHandler OlkComboBoxEvents_Event.KeyUp
	{
		add { add_KeyUp(value); }
		remove { remove_KeyUp(value); }
	}

	event OlkComboBoxEvents_ChangeEventHandler OlkComboBoxEvents_Event.Change
	{
		add { add_Change(value); }
		remove { remove_Change(value); }
	}

	event OlkComboBoxEvents_DropButtonClickEventHandler OlkComboBoxEvents_Event.DropButtonClick
	{
		add { add_DropButtonClick(value); }
		remove { remove_DropButtonClick(value); }
	}

	event OlkComboBoxEvents_AfterUpdateEventHandler OlkComboBoxEvents_Event.AfterUpdate
	{
		add { add_AfterUpdate(value); }
		remove { remove_AfterUpdate(value); }
	}

	event OlkComboBoxEvents_BeforeUpdateEventHandler OlkComboBoxEvents_Event.BeforeUpdate
	{
		add { add_BeforeUpdate(value); }
		remove { remove_BeforeUpdate(value); }
	}

	/// <summary>
	/// Unadvises every sink still listed and releases the connection point; Dispose runs it too. A
	/// finalizer must not throw, so any exception is swallowed.
	/// </summary>
	~OlkComboBoxEvents_EventProvider()
	{
		// Locks the provider instance, so cleanup waits for any other code holding that same lock.
		lock (this)
		{
			try
			{
				// When m_ConnectionPoint is null, both the loop and the release are skipped.
				if (m_ConnectionPoint != null)
				{
					// If one Unadvise throws, control leaves the loop: later sinks stay advised,
					// the release below is not reached, and the catch hides the exception.
					foreach (OlkComboBoxEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					// Released only after the loop, because every Unadvise call goes through this
					// connection point.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
