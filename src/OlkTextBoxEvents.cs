/*
 * Declares the event source interface of a text box control, the .NET event interface that mirrors
 * it, and one delegate per event whose parameters match the source method of the same name. The
 * ComEventInterface attribute ties the two interfaces to OlkTextBoxEvents_EventProvider, which the
 * runtime uses to carry out adds and removes of these events.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Source interface of the events of a text box control on a form.
/// The mail client calls these methods on every advised sink.
/// </summary>
[Guid("000672E6-0000-0000-C000-000000000046")]
public interface OlkTextBoxEvents
{
	void Click();
	void DoubleClick();
	void MouseDown(OlMouseButton Button, OlShiftState Shift, float X, float Y);
	void MouseMove(OlMouseButton Button, OlShiftState Shift, float X, float Y);
	void MouseUp(OlMouseButton Button, OlShiftState Shift, float X, float Y);
	void Enter();
	/// <summary>
	/// Cancel is passed by reference, so a value a handler writes is seen by the caller once the
	/// call returns.
	/// </summary>
	void Exit(ref bool Cancel);
	/// <summary>
	/// KeyCode is by reference, so a handler can change the code the caller sees afterwards.
	/// </summary>
	void KeyDown(ref int KeyCode, OlShiftState Shift);
	/// <summary>
	/// KeyAscii is by reference as well, so a handler's change reaches the caller.
	/// </summary>
	void KeyPress(ref int KeyAscii);
	void KeyUp(ref int KeyCode, OlShiftState Shift);
	void Change();
	void AfterUpdate();
	void BeforeUpdate(ref bool Cancel);
}

/// <summary>
/// The .NET events of OlkTextBoxEvents; the attribute names the provider that connects them.
/// </summary>
[ComEventInterface(typeof(OlkTextBoxEvents), typeof(OlkTextBoxEvents_EventProvider))]
public interface OlkTextBoxEvents_Event
{
	/// <summary>
	/// Each event's handler type takes the same parameters as the source method of the same name.
	/// </summary>
	event OlkTextBoxEvents_ClickEventHandler Click;
	event OlkTextBoxEvents_DoubleClickEventHandler DoubleClick;
	event OlkTextBoxEvents_MouseDownEventHandler MouseDown;
	event OlkTextBoxEvents_MouseMoveEventHandler MouseMove;
	event OlkTextBoxEvents_MouseUpEventHandler MouseUp;
	event OlkTextBoxEvents_EnterEventHandler Enter;
	event OlkTextBoxEvents_ExitEventHandler Exit;
	event OlkTextBoxEvents_KeyDownEventHandler KeyDown;
	event OlkTextBoxEvents_KeyPressEventHandler KeyPress;
	event OlkTextBoxEvents_KeyUpEventHandler KeyUp;
	event OlkTextBoxEvents_ChangeEventHandler Change;
	event OlkTextBoxEvents_AfterUpdateEventHandler AfterUpdate;
	event OlkTextBoxEvents_BeforeUpdateEventHandler BeforeUpdate;
}

/// <summary>
/// Each delegate keeps the parameters of its OlkTextBoxEvents method, ref included, so a handler
/// can write back through the ref ones.
/// </summary>
public delegate void OlkTextBoxEvents_ClickEventHandler();

public delegate void OlkTextBoxEvents_DoubleClickEventHandler();

public delegate void OlkTextBoxEvents_MouseDownEventHandler(OlMouseButton Button, OlShiftState Shift, float X, float Y);

public delegate void OlkTextBoxEvents_MouseMoveEventHandler(OlMouseButton Button, OlShiftState Shift, float X, float Y);

public delegate void OlkTextBoxEvents_MouseUpEventHandler(OlMouseButton Button, OlShiftState Shift, float X, float Y);

public delegate void OlkTextBoxEvents_EnterEventHandler();

public delegate void OlkTextBoxEvents_ExitEventHandler(ref bool Cancel);

public delegate void OlkTextBoxEvents_KeyDownEventHandler(ref int KeyCode, OlShiftState Shift);

public delegate void OlkTextBoxEvents_KeyPressEventHandler(ref int KeyAscii);

public delegate void OlkTextBoxEvents_KeyUpEventHandler(ref int KeyCode, OlShiftState Shift);

public delegate void OlkTextBoxEvents_ChangeEventHandler();

public delegate void OlkTextBoxEvents_AfterUpdateEventHandler();

public delegate void OlkTextBoxEvents_BeforeUpdateEventHandler(ref bool Cancel);
