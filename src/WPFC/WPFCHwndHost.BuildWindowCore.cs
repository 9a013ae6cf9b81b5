/*
 * Builds the native child window that WPF hosts for a WPFCHwndHost and, for a WPFCControlHwndHost,
 * moves the hosted native control into it. The new window is registered under its handle, so
 * WPFCHelper.GetHwndObject can find the host. The control variant runs the base build first
 * because it needs the host handle that build produces.
 */
using System;
using System.Windows;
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
    public partial class WPFCHwndHost
    {
        private const uint WS_CHILD   = 0x40000000;
        private const uint WS_VISIBLE = 0x10000000;

        protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // Size and position start at zero because WPF's layout of the HwndHost sizes the
            // window afterwards.
            this.mHostHwnd = CreateWindowExW(0, "static", "", WS_CHILD | WS_VISIBLE, 0, 0, 0, 0, (HWND__*)hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            WPFCHelper.SetHwndObject(this.mHostHwnd, this);

            //Hidden until the dispatcher has laid it out; OnTimer shows it.
            Visibility = Visibility.Hidden;
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += OnTimer;
            timer.Start();

            return new HandleRef(this, (IntPtr)this.mHostHwnd);
        }
    }

    /*
     * WPFCControlHwndHost
     */
    public partial class WPFCControlHwndHost
    {
        protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // This must run first: mHostHwnd is set only by the base build, and SetParent below
            // needs it.
            HandleRef host = base.BuildWindowCore(hwndParent);

            //The hosted control's notifications go to the native side of the window (WndProc, OnClick).
            this.mControlParent = WPFCHelper.GetOwnerHwnd(this);
            // A host with no native control just keeps its empty static window.
            if (this.mControlHwnd != null)
            {
                SetParent(this.mControlHwnd, this.mHostHwnd);
            }

            return host;
        }
    }
}
