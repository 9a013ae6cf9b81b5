/*
 * Declares the user32 and gdi32 entry points the binding calls on native windows, plus two helpers
 * built on them and a set of window-message numbers. IsHostedControl asks WPFCHelper's handle
 * registry which object owns a control's parent window. GetDeviceDependentRatio turns the screen
 * DPI into a scale against 96 DPI.
 */
using System;
using System.Runtime.InteropServices;

using WPFC;

/*
 * NativeMethods
 */
internal static class NativeMethods
{
    /// <summary>
    /// The GetDeviceCaps index that returns horizontal pixels per logical inch.
    /// </summary>
    private const int LOGPIXELSX = 88;

    /// <summary>
    /// SendMessageW blocks until the target window has handled the message and returns its result.
    /// PostMessageW only queues the message and returns nonzero on success.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern unsafe long SendMessageW(HWND__* hWnd, uint Msg, ulong wParam, long lParam);

    [DllImport("user32.dll")]
    internal static extern unsafe int PostMessageW(HWND__* hWnd, uint Msg, ulong wParam, long lParam);

    [DllImport("user32.dll")]
    internal static extern int RedrawWindow(long hWnd, long lprcUpdate, long hrgnUpdate, uint flags);

    /// <summary>
    /// CharSet.Unicode marshals the class and window names as UTF-16, which the W entry point
    /// expects.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe HWND__* CreateWindowExW(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__* hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

    [DllImport("user32.dll")]
    internal static extern unsafe int DestroyWindow(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern unsafe HWND__* SetFocus(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern unsafe int GetDlgCtrlID(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern unsafe int IsWindowEnabled(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern unsafe int SetWindowPos(HWND__* hWnd, long hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll")]
    internal static extern unsafe HWND__* GetParent(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern unsafe HWND__* SetParent(HWND__* hWndChild, HWND__* hWndNewParent);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll")]
    internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("user32.dll")]
    internal static extern IntPtr LoadImageW(IntPtr hInst, IntPtr name, uint type, int cx, int cy, uint fuLoad);

    [DllImport("gdi32.dll")]
    internal static extern int GetDeviceCaps(IntPtr hdc, int index);

    [DllImport("gdi32.dll")]
    internal static extern int DeleteObject(IntPtr ho);

    //A hosted control is a native control whose parent is the host window of a WPFCControlHwndHost.
    internal static unsafe int IsHostedControl(CWnd* pWnd)
    {
        if (pWnd == null)
        {
            return 0;
        }

        // Only the direct parent is checked, so a control nested one level deeper inside a host
        // window reports 0.
        return (WPFCHelper.GetHwndObject(GetParent(pWnd->m_hWnd)) is WPFCControlHwndHost) ? 1 : 0;
    }

    //Device pixels per WPF unit (1/96 inch), from the screen's DPI.
    internal static float GetDeviceDependentRatio()
    {
        // A zero window handle gives the DC of the whole screen. It is released right away because
        // device contexts are a limited system resource.
        IntPtr hdc = GetDC(IntPtr.Zero);
        int    dpi = GetDeviceCaps(hdc, LOGPIXELSX);
        ReleaseDC(IntPtr.Zero, hdc);

        // For example, 144 DPI gives 1.5 and 96 DPI gives 1.0. A result of 0 or less falls back to
        // 1.0, so callers never divide by zero.
        return (dpi > 0) ? dpi / 96.0f : 1.0f;
    }
}

/*
 * win_messages
 */
internal static class win_messages
{
    public const uint WM_SIZE           = 0x0005;
    public const uint WM_SETFOCUS       = 0x0007;
    public const uint WM_PAINT          = 0x000F;
    public const uint WM_COMMAND        = 0x0111;
    public const uint WM_UPDATEUISTATE  = 0x0128;
    public const uint WM_LBUTTONDOWN    = 0x0201;
    /// <summary>
    /// Double-click messages arrive only for window classes registered with CS_DBLCLKS.
    /// </summary>
    public const uint WM_LBUTTONDBLCLK  = 0x0203;
    public const uint WM_RBUTTONDOWN    = 0x0204;
    public const uint WM_RBUTTONDBLCLK  = 0x0206;
    public const uint WM_MBUTTONDOWN    = 0x0207;
    public const uint WM_MBUTTONDBLCLK  = 0x0209;
}
