/*
 * Forwards events from a COM date control to managed delegates. COM calls the event methods on
 * this sink, and each method invokes the matching public delegate field if one has been assigned;
 * otherwise the event is dropped. The delegate fields and m_dwCookie are public so that code
 * holding the sink can assign handlers and store the cookie, which this class itself only sets to
 * 0. Parameters passed by ref carry any change a handler makes back to the caller.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach the sink
    /// only through the OlkDateControlEvents interface it implements. FHidden marks it hidden in
    /// the type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class OlkDateControlEvents_SinkHelper : OlkDateControlEvents
    {
        /// <summary>
        /// Each field holds one delegate per event and starts null. If a multicast delegate is
        /// stored here, all of its handlers run in order when the event fires.
        /// </summary>
        public OlkDateControlEvents_ClickEventHandler m_ClickDelegate;
        public OlkDateControlEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public OlkDateControlEvents_MouseDownEventHandler m_MouseDownDelegate;
        public OlkDateControlEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public OlkDateControlEvents_MouseUpEventHandler m_MouseUpDelegate;
        public OlkDateControlEvents_EnterEventHandler m_EnterDelegate;
        public OlkDateControlEvents_ExitEventHandler m_ExitDelegate;
        public OlkDateControlEvents_KeyDownEventHandler m_KeyDownDelegate;
        public OlkDateControlEvents_KeyPressEventHandler m_KeyPressDelegate;
        public OlkDateControlEvents_KeyUpEventHandler m_KeyUpDelegate;
        public OlkDateControlEvents_ChangeEventHandler m_ChangeDelegate;
        public OlkDateControlEvents_DropButtonClickEventHandler
            m_DropButtonClickDelegate;
        public OlkDateControlEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public OlkDateControlEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        public int m_dwCookie;

        public void Click()
        {
            // A null field means no handler is assigned for this event, so the call returns
            // without doing anything.
            if( m_ClickDelegate != null )
            {
                this.m_ClickDelegate();
            }
        }

        public void DoubleClick()
        {
            if( m_DoubleClickDelegate != null )
            {
                this.m_DoubleClickDelegate();
            }
        }

        public void MouseDown(Microsoft.Office.Interop.Outlook.OlMouseButton button,
                              Microsoft.Office.Interop.Outlook.OlShiftState shift,
                              float x, float y)
        {
            if( m_MouseDownDelegate != null )
            {
                this.m_MouseDownDelegate(button, shift, x, y);
            }
        }

        public void MouseMove(Microsoft.Office.Interop.Outlook.OlMouseButton button,
                              Microsoft.Office.Interop.Outlook.OlShiftState shift,
                              float x, float y)
        {
            if( m_MouseMoveDelegate != null )
            {
                this.m_MouseMoveDelegate(button, shift, x, y);
            }
        }

        public void MouseUp(Microsoft.Office.Interop.Outlook.OlMouseButton button,
                            Microsoft.Office.Interop.Outlook.OlShiftState shift,
                            float x, float y)
        {
            if( m_MouseUpDelegate != null )
            {
                this.m_MouseUpDelegate(button, shift, x, y);
            }
        }

        public void Enter()
        {
            if( m_EnterDelegate != null )
            {
                this.m_EnterDelegate();
            }
        }

        public void Exit(ref bool cancel)
        {
            if( m_ExitDelegate != null )
            {
                // Every handler of a multicast delegate gets the same cancel variable. A later
                // handler therefore sees what an earlier one set, and the final value goes back to
                // the COM caller.
                this.m_ExitDelegate(ref cancel);
            }
        }

        public void KeyDown(ref int keyCode,
                            Microsoft.Office.Interop.Outlook.OlShiftState shift)
        {
            if( m_KeyDownDelegate != null )
            {
                // keyCode is passed by ref, so a handler can replace the key code and the changed
                // value returns to the caller.
                this.m_KeyDownDelegate(ref keyCode, shift);
            }
        }

        public void KeyPress(ref int keyAscii)
        {
            if( m_KeyPressDelegate != null )
            {
                this.m_KeyPressDelegate(ref keyAscii);
            }
        }

        public void KeyUp(ref int keyCode,
                          Microsoft.Office.Interop.Outlook.OlShiftState shift)
        {
            if( m_KeyUpDelegate != null )
            {
                this.m_KeyUpDelegate(ref keyCode, shift);
            }
        }

        public void Change()
        {
            if( m_ChangeDelegate != null )
            {
                this.m_ChangeDelegate();
            }
        }

        public void DropButtonClick()
        {
            if( m_DropButtonClickDelegate != null )
            {
                this.m_DropButtonClickDelegate();
            }
        }

        public void AfterUpdate()
        {
            if( m_AfterUpdateDelegate != null )
            {
                this.m_AfterUpdateDelegate();
            }
        }

        public void BeforeUpdate(ref bool cancel)
        {
            if( m_BeforeUpdateDelegate != null )
            {
                // As with Exit, the caller reads cancel only after every handler has run.
                this.m_BeforeUpdateDelegate(ref cancel);
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the sink. The
        /// assignments repeat the default values the fields already have.
        /// </summary>
        internal OlkDateControlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DoubleClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_EnterDelegate = null;
            this.m_ExitDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_ChangeDelegate = null;
            this.m_DropButtonClickDelegate = null;
            this.m_AfterUpdateDelegate = null;
            this.m_BeforeUpdateDelegate = null;
        }
    }
}
