/*
 * Receives thirteen text box events from a COM source and forwards each to its matching delegate
 * field, doing nothing when that field is null. Handlers get the source's arguments unchanged.
 * Cancel, KeyCode and KeyAscii are passed by reference, so a handler can change the value the
 * source sees after the call. Every field starts out null or 0 in the internal constructor.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Hidden in the type library and given no generated class interface, so COM sees it only as
    /// OlkTextBoxEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class OlkTextBoxEvents_SinkHelper : OlkTextBoxEvents
    {
        /// <summary>
        /// The thirteen delegate fields are public and independent; each event method checks only
        /// its own field.
        /// </summary>
        public OlkTextBoxEvents_ClickEventHandler m_ClickDelegate;
        public OlkTextBoxEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public OlkTextBoxEvents_MouseDownEventHandler m_MouseDownDelegate;
        public OlkTextBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public OlkTextBoxEvents_MouseUpEventHandler m_MouseUpDelegate;
        public OlkTextBoxEvents_EnterEventHandler m_EnterDelegate;
        public OlkTextBoxEvents_ExitEventHandler m_ExitDelegate;
        public OlkTextBoxEvents_KeyDownEventHandler m_KeyDownDelegate;
        public OlkTextBoxEvents_KeyPressEventHandler m_KeyPressDelegate;
        public OlkTextBoxEvents_KeyUpEventHandler m_KeyUpDelegate;
        public OlkTextBoxEvents_ChangeEventHandler m_ChangeDelegate;
        public OlkTextBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public OlkTextBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;

        /// <summary>
        /// Starts at 0; nothing in this class reads it.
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
        /// Button, Shift and the float coordinates go to the handler unchanged, as they do for
        /// MouseMove and MouseUp.
        /// </summary>
        public void MouseDown(OlMouseButton Button, OlShiftState Shift, float X, float Y)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(Button, Shift, X, Y);
            }
        }

        public void MouseMove(OlMouseButton Button, OlShiftState Shift, float X, float Y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(Button, Shift, X, Y);
            }
        }

        public void MouseUp(OlMouseButton Button, OlShiftState Shift, float X, float Y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(Button, Shift, X, Y);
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
        /// If a handler sets Cancel to true, that value returns to the source. With no handler,
        /// Cancel comes back exactly as it was passed.
        /// </summary>
        public void Exit(ref bool Cancel)
        {
            if (m_ExitDelegate != null)
            {
                m_ExitDelegate(ref Cancel);
            }
        }

        /// <summary>
        /// KeyCode is by reference, so a handler may replace the key code the source gets back.
        /// </summary>
        public void KeyDown(ref int KeyCode, OlShiftState Shift)
        {
            if (m_KeyDownDelegate != null)
            {
                m_KeyDownDelegate(ref KeyCode, Shift);
            }
        }

        /// <summary>
        /// A handler can overwrite KeyAscii; with no handler, the source's value is returned
        /// untouched.
        /// </summary>
        public void KeyPress(ref int KeyAscii)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref KeyAscii);
            }
        }

        public void KeyUp(ref int KeyCode, OlShiftState Shift)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref KeyCode, Shift);
            }
        }

        public void Change()
        {
            if (m_ChangeDelegate != null)
            {
                m_ChangeDelegate();
            }
        }

        public void AfterUpdate()
        {
            if (m_AfterUpdateDelegate != null)
            {
                m_AfterUpdateDelegate();
            }
        }

        /// <summary>
        /// Same by-reference Cancel as Exit, so a BeforeUpdate handler can veto the update by
        /// setting it.
        /// </summary>
        public void BeforeUpdate(ref bool Cancel)
        {
            if (m_BeforeUpdateDelegate != null)
            {
                m_BeforeUpdateDelegate(ref Cancel);
            }
        }

        /// <summary>
        /// Internal, so instances are made only inside this assembly. It sets the cookie and every
        /// delegate to its default explicitly.
        /// </summary>
        internal OlkTextBoxEvents_SinkHelper()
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
            m_AfterUpdateDelegate = null;
            m_BeforeUpdateDelegate = null;
        }
    }
}
