/*
 * Native layouts of the binding's MFC-derived WPFC window and control classes. Managed code reaches
 * them only through pointers; each begins with its MFC base, so the hooks in Module1 can view it as
 * that base class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCBase
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCDialog
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCOwnerWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCPropertyPage
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCPropertySheet
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCButtonCtl
{
    private CButton _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCEditCtl
{
    private CEdit _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCComboBoxCtl
{
    private CComboBox _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCStaticCtl
{
    private CStatic _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCProgressBar
{
    private CProgressCtrl _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCLinkCtrl
{
    private CMFCLinkCtrl _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct WPFCPaintDC
{
    private CPaintDC _base;
}

/// <summary>
/// The 320-byte list control that Module1.CreateListCtrl allocates and constructs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 320)]
[NativeCppClass]
internal struct WPFCListCtrl
{
    private CWnd _base;

    internal enum CURSOR4LISTVIEW
    {
        DEFAULT,
        DRAG_MOUSEHOV
    }
}
