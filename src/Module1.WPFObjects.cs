/*
 * Finds the WPF object that stands for a native control. The binding's WPF windows register each
 * control they take in (WPFCWindow.AddControl) under the window handle of its native control, in
 * the registry WPFCHelper keeps; GetWPFObject looks the control's m_hWnd up there. A null pointer,
 * a control that was never taken in (or whose window has closed) or an object of another type
 * gives null.
 */
using WPFC;

internal partial class Module1
{
    /// <summary>
    /// The WPF object of type T registered for the native control's window handle, or null.
    /// </summary>
    internal unsafe static T GetWPFObject<T>(CWnd* pWnd) where T : class
    {
        if (pWnd == null)
        {
            return null;
        }

        return WPFCHelper.GetHwndObject(pWnd->m_hWnd) as T;
    }
}
