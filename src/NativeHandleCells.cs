/*
 * Native handle cells: each holds the IntPtr of a GCHandle in its first 8 bytes, through which native
 * code keeps a managed object alive. Module1's Alloc, Set, Get, Copy and Free helpers read and write
 * that value; a freed cell holds 0. The closures hold the handle of their delegate first, and the
 * nested cells are the handles that native lambdas capture.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with an explicit 8-byte size pins the cell to exactly the native width. A
/// pointer to it can then be read or written as one 64-bit value, and arrays of cells step by 8
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WindowHandle
{
    /// <summary>
    /// The field is a long rather than an IntPtr so it is 8 bytes in both 32- and 64-bit processes.
    /// Being private, it cannot be named from C#, so the value is reached by reinterpreting the
    /// cell's address.
    /// </summary>
    private long _data;
}

/// <summary>
/// This has the same 8-byte layout as WindowHandle. Keeping it a separate type means C# will not
/// convert a pointer to one kind of cell into a pointer to another without an explicit cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CalcDialogHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct InteropHelperHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FMWindowHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ButtonBarSetupHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ButtonSetupHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SegmentsControllerHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ManagedHudSubjectHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ManageSecurityHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ChangeFolderHandle
{
    private long _data;
}

/// <summary>
/// HwndSourceHandle and HwndSourceRoot further down have identical layouts. Nothing but the type
/// name separates them, so the right one has to be chosen by name.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HwndSourceHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SignatureOptionsHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BarCodeOptionsHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MicrophoneOptionsHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CameraVideoOptionsHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CameraStillOptionsHandle
{
    private long _data;
}

/// <summary>
/// gf has the same single-long, 8-byte layout as the cells around it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct gf
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GpHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HcHandle
{
    private long _data;
}

/// <summary>
/// Root cells repeat the single-long layout of the Handle cells above. The two groups are
/// interchangeable in size and differ only as types.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BoolActionRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UIntActionRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EARNewPasswordUIRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EAROpenUIRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FieldPickerModelRoot
{
    private long _data;
}

/// <summary>
/// This pairs with FMWindowHandle above in the same layout-identical way that HwndSourceRoot pairs
/// with HwndSourceHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FMWindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HostedTagAlertUIRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HwndSourceRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LaunchCenterUIRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LayoutBuilderUIRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LayoutObjectTreeModelRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LicenseAgreementWindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LicenseEntryUpgradeWindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LicenseEntryWindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LicenseStatusWindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ObjectsPaneWindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WindowInteropHelperRoot
{
    private long _data;
}

/// <summary>
/// WindowRoot and WindowHandle are another pair with identical layouts.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WindowRoot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WPFDotControlSetupDialogRoot
{
    private long _data;
}

/// <summary>
/// BoolCallbackClosureA and BoolCallbackClosureB are identical in layout. Code that writes one
/// through a pointer typed as the other compiles only with an explicit cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BoolCallbackClosureA
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BoolCallbackClosureB
{
    private long _data;
}

/// <summary>
/// UIntCallbackClosure has the same width as the two Bool closures, and only its name sets it
/// apart.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UIntCallbackClosure
{
    private long _data;
}

/// <summary>
/// A zero value marks an empty slot, so code that reads a slot has to test for 0 before turning the
/// value back into a GCHandle. GCHandle.FromIntPtr throws on a zero pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ActionHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct DebugWorkspaceHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EditWorkspaceHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FinishCallbackHandleSlot
{
    private long _data;
}

/// <summary>
/// Copying a slot by value copies the handle's number, not the handle. Two cells would then refer
/// to one GCHandle, and only one of them may be freed; freeing it through the second cell would
/// release an already released handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HostFolderHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PreferencesHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ProgressCallbackHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ProgressDialogHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RefreshOptionHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ServerUploadHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct StatusCallbackHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct StyleNameHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ThemeNameHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ThemePickerHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UploadCallbackHandleSlot
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UploadingItemHandleSlot
{
    private long _data;
}

/// <summary>
/// From here through WPFCWindowHandle the cells follow the same 8-byte shape. The type name says
/// which managed object the handle should reach, but the cell records no type, so nothing in it
/// rejects a handle to some other object.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ButtonHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ComboBoxHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct DataTableHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct DisposableHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HostFolderHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ImageHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ListViewHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PasswordBoxHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PickerModelHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ProgressBarHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SyncContextHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TextBoxHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UIElementHandle
{
    private long _data;
}

/// <summary>
/// UploadingItemHandleSlot and UploadingItemHandle share this layout, as do HostFolderHandleSlot
/// and HostFolderHandle. The Slot suffix marks a separate type, not a different width.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UploadingItemHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UploadingModelHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UploadWindowHandle
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WPFCWindowHandle
{
    private long _data;
}

/// <summary>
/// q declares no fields or layout of its own; it only scopes the nested __l2 type.
/// </summary>
internal struct q
{
    internal struct __l2
    {
        /// <summary>
        /// This is an 8-byte cell nested two levels deep. Its full name, q.__l2.it, keeps it apart
        /// from the identically shaped cells under j, h, s, z, u and ac.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct it
        {
            private long _data;
        }
    }
}

/// <summary>
/// Like q, j holds only its nested __l2 scope.
/// </summary>
internal struct j
{
    internal struct __l2
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct mq
        {
            private long _data;
        }
    }
}

internal struct h
{
    internal struct __l2
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct mr
        {
            private long _data;
        }
    }
}

internal struct s
{
    internal struct __l2
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct jm
        {
            private long _data;
        }
    }
}

internal struct z
{
    internal struct __l2
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct jp
        {
            private long _data;
        }
    }
}

internal struct u
{
    internal struct __l2
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct jq
        {
            private long _data;
        }
    }
}

/// <summary>
/// ac follows the same pattern, and its nested jt is the last of these two-level cells in the file.
/// </summary>
internal struct ac
{
    internal struct __l2
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct jt
        {
            private long _data;
        }
    }
}

namespace msclr.interop.details
{
    /// <summary>
    /// Holds the address of a native buffer of the marshalling library, released with Module1.FreeMemory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct DetailsHandle
    {
        /// <summary>
        /// The value is a native buffer address rather than a GCHandle, so it must be passed to
        /// FreeMemory exactly once. After that the cell no longer points at live memory.
        /// </summary>
        private long _data;
    }
}
