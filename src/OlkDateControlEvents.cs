/*
 * Declares the COM event source of a date control and its .NET event form, with one delegate per
 * event method. OlkDateControlEvents carries the Guid that identifies the source.
 * OlkDateControlEvents_Event gives each method an event, and its ComEventInterface attribute names
 * OlkDateControlEvents_EventProvider to connect subscribers. The members match the combo box
 * events one for one, but the types are distinct, so a delegate built for one control cannot be
 * assigned to the other's events.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a date control on a form.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("000672FB-0000-0000-C000-000000000046")]
public interface OlkDateControlEvents
{
	void Click();
	void DoubleClick();
	void MouseDown(OlMouseButton button, OlShiftState shift, float x, float y);
	void MouseMove(OlMouseButton button, OlShiftState shift, float x, float y);
	void MouseUp(OlMouseButton button, OlShiftState shift, float x, float y);
	void Enter();
	/// <summary>
	/// cancel is by reference, so if a subscriber sets it to true, that value goes back through the
	/// sink to the caller.
	/// </summary>
	void Exit(ref bool cancel);
	void KeyDown(ref int keyCode, OlShiftState shift);
	/// <summary>
	/// keyAscii is by reference, so a handler may change the character code the caller receives.
	/// </summary>
	void KeyPress(ref int keyAscii);
	void KeyUp(ref int keyCode, OlShiftState shift);
	void Change();
	void DropButtonClick();
	void AfterUpdate();
	void BeforeUpdate(ref bool cancel);
}

/// <summary>
/// The .NET events of OlkDateControlEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(OlkDateControlEvents), typeof(OlkDateControlEvents_EventProvider))]
public interface OlkDateControlEvents_Event
{
	/// <summary>
	/// Subscribers reach these events by casting the COM object to this interface. Each event's
	/// delegate type matches its method's parameters.
	/// </summary>
	event OlkDateControlEvents_ClickEventHandler Click;
	event OlkDateControlEvents_DoubleClickEventHandler DoubleClick;
	event OlkDateControlEvents_MouseDownEventHandler MouseDown;
	event OlkDateControlEvents_MouseMoveEventHandler MouseMove;
	event OlkDateControlEvents_MouseUpEventHandler MouseUp;
	event OlkDateControlEvents_EnterEventHandler Enter;
	event OlkDateControlEvents_ExitEventHandler Exit;
	event OlkDateControlEvents_KeyDownEventHandler KeyDown;
	event OlkDateControlEvents_KeyPressEventHandler KeyPress;
	event OlkDateControlEvents_KeyUpEventHandler KeyUp;
	event OlkDateControlEvents_ChangeEventHandler Change;
	event OlkDateControlEvents_DropButtonClickEventHandler DropButtonClick;
	event OlkDateControlEvents_AfterUpdateEventHandler AfterUpdate;
	event OlkDateControlEvents_BeforeUpdateEventHandler BeforeUpdate;
}

public delegate void OlkDateControlEvents_ClickEventHandler();

public delegate void OlkDateControlEvents_DoubleClickEventHandler();

public delegate void OlkDateControlEvents_MouseDownEventHandler(OlMouseButton button, OlShiftState shift, float x, float y);

public delegate void OlkDateControlEvents_MouseMoveEventHandler(OlMouseButton button, OlShiftState shift, float x, float y);

public delegate void OlkDateControlEvents_MouseUpEventHandler(OlMouseButton button, OlShiftState shift, float x, float y);

public delegate void OlkDateControlEvents_EnterEventHandler();

/// <summary>
/// The ref here must match the interface method's parameter, or a sink could not pass the caller's
/// variable straight through to the handler.
/// </summary>
public delegate void OlkDateControlEvents_ExitEventHandler(ref bool cancel);

public delegate void OlkDateControlEvents_KeyDownEventHandler(ref int keyCode, OlShiftState shift);

public delegate void OlkDateControlEvents_KeyPressEventHandler(ref int keyAscii);

public delegate void OlkDateControlEvents_KeyUpEventHandler(ref int keyCode, OlShiftState shift);

public delegate void OlkDateControlEvents_ChangeEventHandler();

public delegate void OlkDateControlEvents_DropButtonClickEventHandler();

public delegate void OlkDateControlEvents_AfterUpdateEventHandler();

public delegate void OlkDateControlEvents_BeforeUpdateEventHandler(ref bool cancel);
