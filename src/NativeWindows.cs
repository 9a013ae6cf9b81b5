/*
 * Native layouts of the binding's interop windows and of the native interfaces its wrappers hold.
 * The windows derive from MFC's CWnd and begin with it, so Module1 views them as that base; the
 * interfaces are reached only through pointers and hold their virtual table first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// No Size is given, so the managed size is exactly that of CWnd. Anything the native class stores
/// after its base is not described here and cannot be reached through this type.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct InteropWnd
{
    /// <summary>
    /// The base is held by value, not by pointer, so m_hWnd and the other CWnd members sit inside
    /// this struct's own memory. Reading pWnd-&gt;m_hWnd through a cast pointer therefore reads the
    /// window's own field.
    /// </summary>
    private CWnd _base;
}

/// <summary>
/// Each window type below repeats this one-field shape. The distinct types let signatures say which
/// window they expect, even though each converts to CWnd* in the same way.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct InteropWindow
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CalcInteropWindow
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ScriptingInteropWindow
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct LicenseEntryUpgradeInteropWindow
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct BarCodeOptionsInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CameraStillOptionsInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CameraVideoOptionsInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct DotControlSetupInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct MicrophoneOptionsInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct SignatureOptionsInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct SpecifyRefreshObjectDlgInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ThemePickerInteropWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ThemeStyleNameDialogInteropWnd
{
    private CWnd _base;
}

/// <summary>
/// The Wnd-suffixed and Window-suffixed types share one layout, and the suffix carries no layout
/// difference.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ChangeFolderWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ServerUploadWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct EARNewPasswordWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct EAROpenWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct HostedTagAlertWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct LayoutBuilderWnd
{
    private CWnd _base;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ManageLayoutsWindow
{
    private CWnd _base;
}

/// <summary>
/// From here on the types are not CWnd-based. Each declares a single long, giving an 8-byte struct
/// that stands for the object's leading pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct HUDNotificationSubjectInterop
{
    /// <summary>
    /// Only the first 8 bytes are described, so these structs must not be created or copied by
    /// value. A copy would lose everything the native object holds after that first pointer.
    /// </summary>
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct NETFramework
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct INativeEventHandler
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IAddAccountModelWrapper
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IAutoImportModelWrapper
{
    private long _data;
}

/// <summary>
/// Because the layout hides the object's real extent, sizeof(ICalculationModel) is 8 here whatever
/// the native object's size is.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ICalculationModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IScriptNode
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IScriptView
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IScriptStepParameter
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IScriptStep
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IScript
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IScriptingModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IWindowModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IEditWorkspaceModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ISearchResult
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ITextRun
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ILayoutNode
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IClearTagNativeSetter
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IDeviceOptionsNativeModelWrapper
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IDotControlSetupNativeModelWrapper
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IEARNewPasswordNativeModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IEAROpenNativeModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ILayoutBuilderNativeModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IOAuthLoginModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IServerFolderNativeModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ISpecifyRefreshObjectDlgNativeModelWrapper
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IThemePickerNativeModelWrapper
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IThemeStyleNameDialogNativeModelWrapper
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IUploadNativeModel
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IFieldPickerMixedModel
{
    /// <summary>
    /// _data occupies the first 8 bytes. The nested menu item type is declared inside this struct
    /// only for naming and adds nothing to its size.
    /// </summary>
    private long _data;

    /// <summary>
    /// One 72-byte entry of the control-style menu, allocated in arrays by
    /// Module1.outlined_ptr_new_n_ControlStyleMenuItem.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct ControlStyleMenuItem
    {
        /// <summary>
        /// Size = 72 pads the struct past this 8-byte field, so in an array from
        /// outlined_ptr_new_n_ControlStyleMenuItem element i starts at 72 × i bytes. For example,
        /// index 0 is at 0 and index 2 at 144. The other 64 bytes of each entry are opaque here.
        /// </summary>
        private long _data;
    }
}
