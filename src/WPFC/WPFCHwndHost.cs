/*
 * Hosts a native child window inside a WPF layout and relays paint, focus, click and command
 * traffic between the WPF element and native windows. WPFCHwndHost holds the wrapped
 * FrameworkElement, the host window handle and the initial-focus flag. On WM_PAINT it invalidates
 * the host and posts a paint to the element's native window, and on teardown it unregisters and
 * destroys the host handle. WPFCControlHwndHost adds a hosted control handle and a parent window.
 * It turns keyboard focus and Button clicks on the element into SetFocus, WM_UPDATEUISTATE and
 * WM_COMMAND messages, forwards WM_COMMAND seen by the host to the parent, and resizes the control
 * when the element's size changes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using WPFC;
using static NativeMethods;

namespace WPFC
{
    /*
     * WPFCHwndHost
     */
    public partial class WPFCHwndHost : HwndHost
    {
        /// <summary>
        /// The wrapped WPF element. Its native handle is looked up through WPFCHelper to relay
        /// paints, and the subclass subscribes to its focus and click events.
        /// </summary>
        protected FrameworkElement mElement;
        /// <summary>
        /// Native host window handle, null at construction. DestroyWindowCore removes it from
        /// WPFCHelper and destroys it instead of using the handle passed in.
        /// </summary>
        protected unsafe HWND__*   mHostHwnd;
        /// <summary>
        /// Whether OnTimer moves focus to the first hosted control once the host becomes visible.
        /// It is true by default and changed only through SetNeedInitFocus.
        /// </summary>
        protected bool             mInitFocus;

        /// <summary>
        /// RedrawWindow flags that invalidate the window and erase its background on the next
        /// paint.
        /// </summary>
        private const uint RDW_INVALIDATE = 0x0001;
        private const uint RDW_ERASE      = 0x0004;

        public unsafe WPFCHwndHost(FrameworkElement element)
        {
            this.mElement   = element;
            this.mHostHwnd  = null;
            this.mInitFocus = true;
        }

        public void SetNeedInitFocus([MarshalAs(UnmanagedType.U1)] bool value)
        {
            this.mInitFocus = value;
        }

        protected override unsafe void DestroyWindowCore(System.Runtime.InteropServices.HandleRef hwnd)
        {
            // The handle is dropped from WPFCHelper's lookup before the window itself is
            // destroyed.
            WPFCHelper.RemoveHwndObject(this.mHostHwnd);
            DestroyWindow(this.mHostHwnd);
        }

        protected override unsafe IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == win_messages.WM_PAINT)
            {
                //This will cause host window being repainted, so controls hosted will be drawn showed.
                RedrawWindow(hwnd.ToInt64(), 0, 0, RDW_INVALIDATE | RDW_ERASE);
                // The paint is queued with PostMessageW rather than sent, so the element's window
                // repaints after this WndProc returns. The WM_PAINT still goes on to the base
                // WndProc.
                PostMessageW(WPFCHelper.GetObjectHwnd(mElement), win_messages.WM_PAINT, 0, 0);
            }

            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        /// <summary>
        /// Hook for subclasses. The base does nothing, so the initial-focus step in OnTimer has no
        /// effect unless this is overridden.
        /// </summary>
        protected virtual void SetControlFocus()
        {
        }

        /// <summary>
        /// One-shot tick handler. It stops the timer and unsubscribes itself so it runs once, then
        /// shows the host and, if mInitFocus is set, focuses the first control. The sender must be
        /// a DispatcherTimer, or the cast yields null.
        /// </summary>
        private void OnTimer(object sender, EventArgs e)
        {
            var timer = (sender as DispatcherTimer);
            timer.Stop();
            timer.Tick -= OnTimer;

            Visibility = Visibility.Visible;
            if (mInitFocus)
            {
                //To set focused on first control hosted.
                SetControlFocus();
            }
        }
    }

    public partial class WPFCControlHwndHost : WPFCHwndHost
    {
        /// <summary>
        /// Native handle of the hosted control, null until SetControlHwnd. It is the target of
        /// focus, enable and resize calls.
        /// </summary>
        protected unsafe HWND__* mControlHwnd;
        /// <summary>
        /// Window that receives the WM_COMMAND messages forwarded from clicks and from WndProc. It
        /// is null at construction.
        /// </summary>
        protected unsafe HWND__* mControlParent;

        /// <summary>
        /// WM_UPDATEUISTATE wParam holds the action in the low word and the UISF flags in the high
        /// word: UIS_CLEAR (2) with UISF_HIDEFOCUS (1), and UIS_SET (1) with UISF_ACTIVE (4).
        /// </summary>
        private const ulong UIS_CLEAR_HIDEFOCUS = (1UL << 16) | 2;
        private const ulong UIS_SET_ACTIVE      = (4UL << 16) | 1;
        private const uint  SWP_NOMOVE          = 0x0002;
        private const uint  SWP_NOZORDER        = 0x0004;

        public unsafe WPFCControlHwndHost(FrameworkElement element)
            : base(element)
        {
            this.mControlHwnd   = null;
            this.mControlParent = null;
            // AddHandler on Button.ClickEvent catches clicks bubbling from any Button within the
            // element, not only the element itself.
            mElement.GotKeyboardFocus += OnGotKeyboardFocus;
            mElement.AddHandler(Button.ClickEvent, new RoutedEventHandler(OnClick));
        }

        public unsafe void SetControlHwnd(HWND__* controlHWnd)
        {
            this.mControlHwnd = controlHWnd;
        }

        public unsafe HWND__* GetControlHwnd()
        {
            return mControlHwnd;
        }

        public unsafe HWND__* GetHostHwnd()
        {
            return mHostHwnd;
        }

        /// <summary>
        /// When a Button gets focus, Shift+Tab sends WPF focus to the previous element so reverse
        /// tabbing passes over the host. Otherwise native focus goes to the control, which is told
        /// to show focus cues and the active state.
        /// </summary>
        public unsafe void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is Button)
            {
                if (Keyboard.Modifiers == ModifierKeys.Shift && e.KeyboardDevice.IsKeyDown(Key.Tab))
                {
                    System.Windows.Input.TraversalRequest request = new System.Windows.Input.TraversalRequest (System.Windows.Input.FocusNavigationDirection.Previous);
                    mElement.MoveFocus(request);
                }
                else
                {
                    SetFocus(mControlHwnd);
                    SendMessageW(mControlHwnd, win_messages.WM_UPDATEUISTATE, UIS_CLEAR_HIDEFOCUS, 0);
                    SendMessageW(mControlHwnd, win_messages.WM_UPDATEUISTATE, UIS_SET_ACTIVE, 0);
                }
            }
        }

        public unsafe void OnClick(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                // wParam carries the control ID cut to 16 bits, with a zero high word. lParam
                // carries the control handle.
                SendMessageW(mControlParent,  win_messages.WM_COMMAND, (ushort)GetDlgCtrlID(mControlHwnd), (long)mControlHwnd);
            }
        }

        /// <summary>
        /// Returns 1 after passing enable to pWnd when IsHostedControl reports it as hosted.
        /// Otherwise it returns 0 and leaves the window untouched.
        /// </summary>
        public static unsafe int EnableControlHwnd(CWnd* pWnd, int enable)
        {
            if (IsHostedControl(pWnd)!=0)
            {
                pWnd->EnableWindow(enable);
                return 1;
            }

            return 0;
        }

        protected override void DestroyWindowCore(System.Runtime.InteropServices.HandleRef hwnd)
        {
            base.DestroyWindowCore(hwnd);
        }

        protected override unsafe IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // A WM_COMMAND reaching the host is re-sent unchanged to mControlParent and is still
            // passed to the base WndProc afterwards.
            if (msg == win_messages.WM_COMMAND)
            {
                SendMessageW(mControlParent, win_messages.WM_COMMAND, (ulong)wParam.ToPointer(), (long)lParam.ToPointer());
            }
            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        /// <summary>
        /// Tabbing into the host focuses the native control only when it is enabled. For a disabled
        /// control it returns false, so WPF does not treat the tab as handled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool TabIntoCore(System.Windows.Input.TraversalRequest request)
        {
            bool handled = false;
            if (IsWindowEnabled(mControlHwnd)!=0)
            {
                SetFocus(mControlHwnd);
                SendMessageW(mControlHwnd, win_messages.WM_UPDATEUISTATE, UIS_CLEAR_HIDEFOCUS, 0);
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// No accelerator is translated here, so every key message is reported as unhandled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool TranslateAcceleratorCore(ref System.Windows.Interop.MSG msg, ModifierKeys modifiers)
        {
            return false;
        }

        protected override unsafe void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            if (mControlHwnd != null)
            {
                //Handle DPI.
                float current_ratio = GetDeviceDependentRatio();
                // Sets the control to the element's actual size in device pixels and keeps its
                // position and Z order. For example, an ActualWidth of 200 at a ratio of 1.5 gives
                // 300. The int cast drops fractions.
                SetWindowPos(mControlHwnd, 0, 0, 0, (int)(mElement.ActualWidth * current_ratio), (int)(mElement.ActualHeight * current_ratio), SWP_NOZORDER | SWP_NOMOVE);
            }
        }
    }
}
