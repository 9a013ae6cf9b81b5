using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Runtime.InteropServices;

using WPFC;
using ListView = System.Windows.Controls.ListView;
using static NativeMethods;

namespace WPFC
{
    /*
     * WPFCWindow
     */
    //A WPF window whose native side is its owner window: the controls it takes in stand for native
    //controls, and their notifications go to the owner as WM_COMMAND.
    public class WPFCWindow : Window
    {
        //Windows between Closing and Closed; read by InteropAppServices.IsClosingDialog.
        public static int nClosingCount = 0;

        private bool                  mClosing;
        private readonly List<IntPtr> mControlHwnds = new List<IntPtr>();

        public WPFCWindow()
        {
            this.mClosing = false;
            AddHandler(Keyboard.PreviewGotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(OnFocusMoving), true);
            AddHandler(Keyboard.GotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(OnFocusMoved), true);
        }

        private void OnFocusMoving(object sender, KeyboardFocusChangedEventArgs e)
        {
            NextFocusObject = e.NewFocus;
        }

        private void OnFocusMoved(object sender, KeyboardFocusChangedEventArgs e)
        {
            NextFocusObject = null;
        }

        //The element keyboard focus is moving to, until it got there.
        public object NextFocusObject
        {
            get;
            private set;
        }

        public object GetFocusedObject()
        {
            return FocusManager.GetFocusedElement(this);
        }

        //Takes in a control standing for the native control: tags and registers it, and attaches the
        //WPFC handlers that hand its changes to the native side.
        public unsafe void AddControl(FrameworkElement control, int controlID, CWnd* nativeControl)
        {
            control.Tag = new WPFCTag(controlID, nativeControl);
            WPFCHelper.SetHwndObject(nativeControl->m_hWnd, control);
            mControlHwnds.Add((IntPtr)nativeControl->m_hWnd);

            if (control is PasswordBox passbox)
            {
                passbox.PasswordChanged   += WPFCTextBox.OnPasswordChanged;
                passbox.GotKeyboardFocus  += WPFCTextBox.OnPasswordGotKeyboardFocus;
                passbox.LostKeyboardFocus += WPFCTextBox.OnPasswordLostKeyboardFocus;
            }
            else if (control is TextBox tbox)
            {
                tbox.GotKeyboardFocus  += WPFCTextBox.OnGotKeyboardFocus;
                tbox.TextChanged       += WPFCTextBox.OnTextChanged;
                tbox.PreviewTextInput  += WPFCTextBox.OnPreviewTextInput;
                tbox.SelectionChanged  += WPFCTextBox.OnSelectionChanged;
                TextCompositionManager.AddPreviewTextInputStartHandler(tbox, WPFCTextBox.OnTextCompInputStart);
                DataObject.AddPastingHandler(tbox, WPFCTextBox.CheckPastedSize);
            }
            else if (control is ListView lview)
            {
                lview.PreviewMouseDown += WPFCListView.OnPreviewMouseDown;
                lview.AddHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(WPFCListView.OnMouseDown), true);
                lview.MouseLeave       += WPFCListView.OnMouseLeave;
                lview.SizeChanged      += WPFCListView.OnSizeChanged;
                lview.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(WPFCListView.OnScrollChanged));
                WPFCListView.EnableSelectionChangedEvent(lview, true);
            }
            else if (control is ListBox lbox)
            {
                lbox.SelectionChanged  += WPFCListBox.OnSelectionChanged;
                lbox.MouseDoubleClick  += WPFCListBox.OnMouseDoubleClick;
            }
        }

        //Hands a control's message to the native side; posted when the caller is inside a WPF command
        //that the native handling must not run within.
        public unsafe void DispatchMessage(uint msg, uint wParam, HWND__* hwnd, [MarshalAs(UnmanagedType.U1)] bool post, object sender)
        {
            HWND__* owner = WPFCHelper.GetOwnerHwnd(this);
            if (post)
            {
                PostMessageW(owner, msg, wParam, (long)hwnd);
            }
            else
            {
                SendMessageW(owner, msg, wParam, (long)hwnd);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            nClosingCount++;
            base.OnClosing(e);
            if (e.Cancel)
            {
                nClosingCount--;
            }
            mClosing = !e.Cancel;
        }

        protected override unsafe void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            //A window destroyed without Closing was never counted.
            if (mClosing)
            {
                nClosingCount--;
                mClosing = false;
            }

            foreach (IntPtr hwnd in mControlHwnds)
            {
                WPFCHelper.RemoveHwndObject((HWND__*)hwnd);
            }
            mControlHwnds.Clear();
        }
    }
}
