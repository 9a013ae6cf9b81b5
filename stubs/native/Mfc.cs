/*
 * Stand-in for the MFC classes that the binding names through pointers (the window base class,
 * runtime classes, message maps, the archive, dump and paint contexts and the control classes that
 * the binding's window and control wrappers derive from) and for the MFC routines it calls: the
 * static runtime-class and message-map blocks, the exception throwers, the window check and the
 * window, control and paint-context teardowns. It also holds ATL's DestroyAtlCtl and the native
 * routines of the binding's interop windows and list control: getInteropWindowHandle,
 * changeCanInteract, ConstructListCtrl, the InteropWnd runtime class and the message maps of the
 * interop windows and dialogs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The window base class: the window handle it wraps and whether the window takes input.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public unsafe struct CWnd
{
    public HWND__* m_hWnd;

    public int m_bDisabled;

    /// <summary>
    /// Enables or disables the window and answers nonzero when it was disabled before, as
    /// Win32 EnableWindow does.
    /// </summary>
    public int EnableWindow(int bEnable)
    {
        int wasDisabled = m_bDisabled;
        m_bDisabled = (bEnable == 0) ? 1 : 0;
        return wasDisabled;
    }
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CObject
{
    private long _data;
}

/// <summary>
/// What MFC knows of a class at run time: its name and its base class.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal unsafe struct CRuntimeClass
{
    public sbyte* m_lpszClassName;
    public CRuntimeClass* m_pBaseClass;
}

/// <summary>
/// A class's message map: the map of its base class and its own entries.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal unsafe struct AFX_MSGMAP
{
    public AFX_MSGMAP* pBaseMap;
    public void* lpEntries;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CDataExchange
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CDumpContext
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CArchive
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CButton
{
    public CWnd m_wnd;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CEdit
{
    public CWnd m_wnd;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CComboBox
{
    public CWnd m_wnd;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CStatic
{
    public CWnd m_wnd;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CProgressCtrl
{
    public CWnd m_wnd;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CMFCLinkCtrl
{
    public CWnd m_wnd;
}

/// <summary>
/// A paint context: the window painted and its device context.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal unsafe struct CPaintDC
{
    public HWND__* m_hWnd;
    public void* m_hDC;
}

internal partial class Module1
{
    private static unsafe CRuntimeClass* sObjectClass, sWndClass, sDialogClass, sInteropWndClass, sEditClass,
        sListCtrlClass, sListViewClass, sComboBoxClass, sButtonClass, sLinkCtrlClass;

    private static unsafe AFX_MSGMAP* sInteropWndMap, sChangeFolderMap, sCameraStillMap, sCameraVideoMap,
        sMicrophoneMap, sBarCodeMap, sSignatureMap, sDotControlMap, sServerUploadMap, sRefreshDialogMap,
        sThemePickerMap, sStyleNameMap, sEARNewPasswordMap, sEAROpenMap, sHostedTagAlertMap, sLayoutBuilderMap;

    /// <summary>
    /// A class's static runtime-class block, made on first use and answered the same afterwards.
    /// </summary>
    private static unsafe CRuntimeClass* StaticRuntimeClass(ref CRuntimeClass* block, string name, CRuntimeClass* baseClass)
    {
        if (block == null)
        {
            block = (CRuntimeClass*)Marshal.AllocHGlobal(sizeof(CRuntimeClass));
            block->m_lpszClassName = (sbyte*)Marshal.StringToHGlobalAnsi(name);
            block->m_pBaseClass = baseClass;
        }
        return block;
    }

    /// <summary>
    /// A class's static message map, made on first use and answered the same afterwards. The maps
    /// of this stand-in hold no entries.
    /// </summary>
    private static unsafe AFX_MSGMAP* StaticMessageMap(ref AFX_MSGMAP* block, AFX_MSGMAP* baseMap)
    {
        if (block == null)
        {
            block = (AFX_MSGMAP*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP));
            block->pBaseMap = baseMap;
            block->lpEntries = null;
        }
        return block;
    }

    internal static unsafe CRuntimeClass* GetWndBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sWndClass, "CWnd", StaticRuntimeClass(ref sObjectClass, "CObject", null));
    }

    internal static unsafe CRuntimeClass* GetDialogBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sDialogClass, "CDialog", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* getBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sInteropWndClass, "InteropWnd", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* GetCtrlBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sEditClass, "CEdit", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* GetListBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sListCtrlClass, "CListCtrl", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* GetViewBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sListViewClass, "CListView", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* GetComboBoxBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sComboBoxClass, "CComboBox", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* GetButtonBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sButtonClass, "CButton", GetWndBaseRuntimeClass());
    }

    internal static unsafe CRuntimeClass* GetLinkBaseRuntimeClass()
    {
        return StaticRuntimeClass(ref sLinkCtrlClass, "CMFCLinkCtrl", GetButtonBaseRuntimeClass());
    }

    internal static unsafe AFX_MSGMAP* getInteropWndBaseMessageMap()
    {
        return StaticMessageMap(ref sInteropWndMap, null);
    }

    internal static unsafe AFX_MSGMAP* getEARNewPasswordBaseMessageMap()
    {
        return StaticMessageMap(ref sEARNewPasswordMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getEAROpenBaseMessageMap()
    {
        return StaticMessageMap(ref sEAROpenMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getHostedTagAlertBaseMessageMap()
    {
        return StaticMessageMap(ref sHostedTagAlertMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getLayoutBuilderBaseMessageMap()
    {
        return StaticMessageMap(ref sLayoutBuilderMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getChangeFolderBaseMessageMap()
    {
        return StaticMessageMap(ref sChangeFolderMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getCameraStillBaseMessageMap()
    {
        return StaticMessageMap(ref sCameraStillMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getCameraVideoBaseMessageMap()
    {
        return StaticMessageMap(ref sCameraVideoMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getMicrophoneBaseMessageMap()
    {
        return StaticMessageMap(ref sMicrophoneMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getBarCodeBaseMessageMap()
    {
        return StaticMessageMap(ref sBarCodeMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getSignatureBaseMessageMap()
    {
        return StaticMessageMap(ref sSignatureMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getDotControlBaseMessageMap()
    {
        return StaticMessageMap(ref sDotControlMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getServerUploadBaseMessageMap()
    {
        return StaticMessageMap(ref sServerUploadMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getRefreshDialogBaseMessageMap()
    {
        return StaticMessageMap(ref sRefreshDialogMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getThemePickerBaseMessageMap()
    {
        return StaticMessageMap(ref sThemePickerMap, getInteropWndBaseMessageMap());
    }

    internal static unsafe AFX_MSGMAP* getStyleNameBaseMessageMap()
    {
        return StaticMessageMap(ref sStyleNameMap, getInteropWndBaseMessageMap());
    }

    internal static void AfxThrowMemoryException()
    {
        throw new OutOfMemoryException();
    }

    internal static void AfxThrowOleException(int hr)
    {
        throw new COMException(null, hr);
    }

    /// <summary>
    /// The window destructor: the window lets go of its handle.
    /// </summary>
    internal static unsafe void ReleaseWindowHandle(CWnd* wnd)
    {
        wnd->m_hWnd = null;
    }

    internal static unsafe void ReleaseWnd(CWnd* wnd)
    {
        ReleaseWindowHandle(wnd);
    }

    internal static unsafe void DestroyButton(CButton* control)
    {
        ReleaseWindowHandle((CWnd*)control);
    }

    internal static unsafe void DestroyEdit(CEdit* control)
    {
        ReleaseWindowHandle((CWnd*)control);
    }

    internal static unsafe void DestroyComboBox(CComboBox* control)
    {
        ReleaseWindowHandle((CWnd*)control);
    }

    internal static unsafe void DestroyStatic(CStatic* control)
    {
        ReleaseWindowHandle((CWnd*)control);
    }

    internal static unsafe void DestroyProgressCtrl(CProgressCtrl* control)
    {
        ReleaseWindowHandle((CWnd*)control);
    }

    internal static unsafe void DestroyLinkCtrl(CMFCLinkCtrl* control)
    {
        ReleaseWindowHandle((CWnd*)control);
    }

    /// <summary>
    /// The base part of the window destructor: the window is left as a new one.
    /// </summary>
    internal static unsafe void ResetWndBase(CWnd* wnd)
    {
        *wnd = default(CWnd);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWndBaseValid(CWnd* wnd)
    {
        return wnd->m_hWnd != null;
    }

    /// <summary>
    /// Ends painting: the context lets go of its device context and window.
    /// </summary>
    internal static unsafe void DestroyPaintDC(CPaintDC* dc)
    {
        dc->m_hDC = null;
        dc->m_hWnd = null;
    }

    /// <summary>
    /// The ATL window wrapper lets go of the window handle it holds first.
    /// </summary>
    internal static unsafe void DestroyAtlCtl(ATL.AtlCtl* control)
    {
        *(void**)control = null;
    }

    /// <summary>
    /// The list control's constructor: a new control with no window yet.
    /// </summary>
    internal static unsafe WPFCListCtrl* ConstructListCtrl(WPFCListCtrl* control)
    {
        *control = default(WPFCListCtrl);
        return control;
    }

    /// <summary>
    /// The window handle that an interop window holds.
    /// </summary>
    internal static unsafe long getInteropWindowHandle(InteropWindow* window)
    {
        return (long)((CWnd*)window)->m_hWnd;
    }

    /// <summary>
    /// Lets the user work with the manage-layouts window, or not.
    /// </summary>
    internal static unsafe void changeCanInteract(ManageLayoutsWindow* window, bool canInteract)
    {
        ((CWnd*)window)->EnableWindow(canInteract ? 1 : 0);
    }
}
