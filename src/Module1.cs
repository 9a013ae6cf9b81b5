/*
 * Lets native structures hold managed objects: each handle slot is an eight-byte cell in native
 * memory holding the integer form of a GCHandle, and the Alloc, Set, Get, Copy and Free helpers
 * for each slot type create, retarget, read, duplicate and release that handle. For a given slot
 * the expected order is Alloc (target null), then Set, any number of Gets, and finally Free, which
 * also zeroes the slot. Copy gives a second slot its own handle to the same object, so both slots
 * need their own Free. Alongside these sit container and range release helpers that forward to
 * DestroyVector or DestroyRange, two count-to-bytes allocators with an overflow guard, and dialog
 * hooks that either return fixed values or forward to base runtime-class and message-map lookups.
 */
using System;
using std;
using msclr.interop.details;
using Draco;
using WindowsUI;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Interop;
using WindowsUI.Scripting;
using WindowsUI.UploadtoServer;
using WindowsUI.SecurityAccess;

internal partial class Module1
{
    /// <summary>
    /// Empty body: the pointer is neither read nor released.
    /// </summary>
    internal static unsafe void ReleaseBb(bb* a)
    {
    }

    /// <summary>
    /// Empty body: the pointer is neither read nor released.
    /// </summary>
    internal static unsafe void ReleaseBxty(bc._Bxty* a)
    {
    }

    internal static unsafe ulong MaxSizeAz(az* a)
    {
        // Ignores the pointer and returns long.MaxValue widened to ulong (9223372036854775807), so
        // every caller gets the same fixed cap whatever the container holds.
        return long.MaxValue;
    }

    /// <summary>
    /// U1 marshalling sends the bool to native code as a single byte (0 or 1) rather than the
    /// four-byte Win32 BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInteropWindowValid(InteropWindow* a)
    {
        // Reports false for every argument without reading it.
        return false;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe WindowHandle* SetWindowHandle(WindowHandle* a, Window t)
    {
        // The slot's eight bytes are read as a long and turned back into the GCHandle that
        // AllocWindowHandle stored; a slot already zeroed by FreeWindowHandle makes the conversion
        // on the next line throw.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Assigning Target repoints the existing handle, so the slot value stays the same and
        // nothing new is allocated; the previous target is simply no longer kept alive by this
        // handle.
        handle.Target = t;
        // Returns the same slot pointer so the call can be chained.
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeWindowHandle(WindowHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Once freed, the handle no longer keeps the window alive. The slot is zeroed afterward,
        // so a later Get, Set or Free on it fails in the GCHandle conversion instead of using a
        // released handle.
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe WindowHandle* CopyWindowHandle(WindowHandle* a, WindowHandle* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        GCHandle handle = (GCHandle)value;
        // Allocates a second, independent handle to r's target, so a and r each own a handle and
        // each must be freed on its own. Whatever a held before is overwritten without being
        // freed, so a should not hold a live handle when this is called.
        IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)copy.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe WindowHandle* AllocWindowHandle(WindowHandle* a)
    {
        // Creates a strong handle whose target is null, giving the slot a valid value before any
        // window exists; SetWindowHandle fills in the target later, and FreeWindowHandle must
        // release it eventually.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    internal static unsafe void FreeDetailsHandle(DetailsHandle* a)
    {
        // Treats the slot's eight bytes as a raw native pointer, not as a GCHandle, and hands it
        // to FreeMemory; the slot is left unchanged afterward.
        FreeMemory((void*)*(long*)a);
    }

    [SecuritySafeCritical]
    internal static unsafe Window GetWindow(WindowHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns null while the handle still holds its initial null target, and throws
        // InvalidCastException if the target is not a Window.
        return (Window)handle.Target;
    }

    internal static unsafe long GetCalcInteropWindowHandle(CalcInteropWindow* a)
    {
        // Reinterprets the calc window pointer as an InteropWindow pointer and returns whatever
        // getInteropWindowHandle reports for it, so the call relies on the pointer being usable as
        // an InteropWindow.
        return getInteropWindowHandle((InteropWindow*)a);
    }

    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialog(CalcDialogHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns null for a slot whose target was never set; a target of another type makes the
        // cast throw.
        return (CalcDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialogCopy(CalcDialogHandle* a)
    {
        // Reads the handle exactly as GetCalcDialog does, so it returns the same CalcDialog
        // instance, not a new object or a new handle.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (CalcDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe CalcDialogHandle* SetCalcDialog(CalcDialogHandle* a, CalcDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Repoints the existing handle at the dialog; the slot keeps its value.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCalcDialogHandle(CalcDialogHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Releases the handle, then zeroes the slot so that reuse fails at the conversion rather
        // than touching a released handle.
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe CalcDialogHandle* CopyCalcDialogHandle(CalcDialogHandle* a, CalcDialogHandle* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        GCHandle handle = (GCHandle)value;
        // Gives a a handle of its own to r's target; both slots must be freed separately.
        IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)copy.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe CalcDialogHandle* AllocCalcDialogHandle(CalcDialogHandle* a)
    {
        // The handle starts with a null target until SetCalcDialog assigns one.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsScriptingWindowValid(ScriptingInteropWindow* a)
    {
        // Returns true for every argument without reading it, the opposite fixed answer to
        // IsInteropWindowValid.
        return true;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeEditWorkspaceHandle(EditWorkspaceHandleSlot* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Releases the workspace handle; the slot is zeroed next so a repeat Free or Get fails at
        // the conversion.
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe EditWorkspaceHandleSlot* CopyEditWorkspaceHandle(EditWorkspaceHandleSlot* a, EditWorkspaceHandleSlot* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        GCHandle handle = (GCHandle)value;
        // Duplicates the handle rather than the slot value, so freeing one slot leaves the other
        // valid.
        IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)copy.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeInteropHelperHandle(InteropHelperHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Same release-then-zero order as the other Free helpers, applied to the interop helper
        // slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe InteropHelperHandle* CopyInteropHelperHandle(InteropHelperHandle* a, InteropHelperHandle* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        GCHandle handle = (GCHandle)value;
        // a gets its own handle to the same WindowInteropHelper, and each slot must be freed
        // separately.
        IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)copy.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe InteropHelperHandle* AllocInteropHelperHandle(InteropHelperHandle* a)
    {
        // Starts the slot with a null-target handle; GetInteropHelper returns null until a target
        // is assigned.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFMWindowHandle(FMWindowHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Releases the FMWindow handle before zeroing the slot, so it runs only once per allocated
        // handle.
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe FMWindowHandle* CopyFMWindowHandle(FMWindowHandle* a, FMWindowHandle* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        GCHandle handle = (GCHandle)value;
        // The copy shares the target object but owns a separate handle.
        IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)copy.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe FMWindowHandle* AllocFMWindowHandle(FMWindowHandle* a)
    {
        // The null-target handle here is later filled in by SetFMWindow.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    internal static unsafe void ReleaseDx(dx* a)
    {
        // Hands the container to DestroyVector unchanged.
        DestroyVector(a);
    }

    internal static unsafe void ReleaseDp(dp* a)
    {
        // The pointer is cast to ea* before DestroyVector, so the dp container is handled through
        // ea's layout, the same call that ReleaseEa makes directly.
        DestroyVector((ea*)a);
    }

    internal static unsafe void ReleaseShortList(ShortList* a)
    {
        // Releases the short container through DestroyVector.
        DestroyVector(a);
    }

    internal static unsafe void ReleaseIntList(IntList* a)
    {
        // Releases the int container through DestroyVector.
        DestroyVector(a);
    }

    internal static unsafe void ReleaseUnistringList(UnistringList* a)
    {
        // Releases the unistring container through DestroyVector.
        DestroyVector(a);
    }

    [SecuritySafeCritical]
    internal static unsafe EditWorkspace GetEditWorkspace(EditWorkspaceHandleSlot* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // The cast throws if the handle holds something other than an EditWorkspace; a null target
        // gives null.
        return (EditWorkspace)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WindowInteropHelper GetInteropHelper(InteropHelperHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the WindowInteropHelper held by the slot, or null if none was set.
        return (WindowInteropHelper)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe FMWindow GetFMWindow(FMWindowHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the FMWindow held by the slot, or null before SetFMWindow has been called.
        return (FMWindow)handle.Target;
    }

    internal static unsafe void ReleaseEa(ea* a)
    {
        // Same DestroyVector call that the other Release helpers use.
        DestroyVector(a);
    }

    /// <summary>
    /// Empty body: the short range is not visited, and plain shorts have no destructor to run.
    /// </summary>
    internal static unsafe void ClearShortRange(ShortList* a, short* _First, short* _Last)
    {
    }

    /// <summary>
    /// Empty body: int elements have nothing to destroy, so the range is left as is.
    /// </summary>
    internal static unsafe void ClearIntRange(IntList* a, int* _First, int* _Last)
    {
    }

    internal static unsafe void ClearUnistringRange(UnistringList* a, unistring* _First, unistring* _Last)
    {
        // Unlike the short and int variants, unistring elements are passed to DestroyRange, with
        // the list pointer reinterpreted as the allocator argument.
        DestroyRange(_First, _Last, (UnistringAllocator*)a);
    }

    internal static unsafe void MoveIntRange(IntList* a, int* _First, int* _Last, int* _Dest)
    {
        // The list pointer is reused as an IntAllocator and passed, together with the source range
        // and destination, to UninitializedMove.
        UninitializedMove(_First, _Last, _Dest, (IntAllocator*)a);
    }

    internal static unsafe int* AllocIntArray(IntAllocator* a, ulong _Count)
    {
        // Turns the element count into a byte size at four bytes per int. For very large counts
        // the product wraps, which is why the check below runs before the size is used.
        ulong size = _Count * 4;
        // 4611686018427387903 is ulong.MaxValue divided by 4, rounded down, the largest count
        // whose byte size still fits in 64 bits. Above it the size is forced to ulong.MaxValue, so
        // the large-block path receives an impossible size rather than a small wrapped one.
        if (_Count > 4611686018427387903L)
        {
            size = ulong.MaxValue;
        }
        else if (size < BigAllocationThreshold)
        {
            // Small sizes go to @new, and a zero count returns null without allocating; for
            // example, _Count 10 gives 40 bytes and is served here whenever 40 is below
            // BigAllocationThreshold.
            return size != 0L ? (int*)@new(size) : null;
        }
        // Reached for sizes at or above BigAllocationThreshold and for the overflow case set
        // above.
        return (int*)AllocateLargeBlock(size);
    }

    internal static unsafe INativeEventHandler* GetNativeEventHandler(InteropWnd* a)
    {
        // Returns null for every window without reading it.
        return null;
    }

    /// <summary>
    /// Empty body: neither the subject nor hudUIProperty is used.
    /// </summary>
    internal static unsafe void SetHudUIProperty(HUDNotificationSubjectInterop* a, int hudUIProperty)
    {
    }

    [SecuritySafeCritical]
    internal static unsafe ButtonBarSetupUI GetButtonBarSetup(ButtonBarSetupHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the ButtonBarSetupUI held by the slot; any other target type makes the cast
        // throw.
        return (ButtonBarSetupUI)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeButtonBarSetupHandle(ButtonBarSetupHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Releases the handle, then zeroes the slot so stale reuse fails at the conversion.
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe ButtonSetupUI GetButtonSetup(ButtonSetupHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the ButtonSetupUI held by the slot, or null if its target was never set.
        return (ButtonSetupUI)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeButtonSetupHandle(ButtonSetupHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Same release-then-zero sequence as the other Free helpers.
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe ManagedSegmentsInteropController GetSegmentsController(SegmentsControllerHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Casts the handle target to the segments controller type; a mismatch throws
        // InvalidCastException.
        return (ManagedSegmentsInteropController)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSegmentsControllerHandle(SegmentsControllerHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // After this the slot reads as zero, and any later access to it throws during the GCHandle
        // conversion.
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetManagedHudSubject(ManagedHudSubjectHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // The target is cast to the interface, so any object implementing
        // IManagedHUDNotificationSubject is accepted.
        return (IManagedHUDNotificationSubject)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetManagedHudSubjectCopy(ManagedHudSubjectHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the same subject instance as GetManagedHudSubject, read the same way.
        return (IManagedHUDNotificationSubject)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ManagedHudSubjectHandle* SetManagedHudSubject(ManagedHudSubjectHandle* a, IManagedHUDNotificationSubject t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Retargets the existing handle; the slot's stored value is unchanged.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManagedHudSubjectHandle(ManagedHudSubjectHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the subject's handle and clears the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ManagedHudSubjectHandle* AllocManagedHudSubjectHandle(ManagedHudSubjectHandle* a)
    {
        // The slot starts with a null target, which SetManagedHudSubject replaces.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FMWindowHandle* SetFMWindow(FMWindowHandle* a, FMWindow t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Points the FMWindow slot's existing handle at the new window without allocating another.
        handle.Target = t;
        return a;
    }

    internal static unsafe void FreeEvUnistring(ev* a)
    {
        // The ev pointer is reinterpreted as a unistring and passed to FreeUnistring.
        FreeUnistring((unistring*)a);
    }

    internal static unsafe void ReleaseEw(ew* a)
    {
        // Releases the ew container through DestroyVector.
        DestroyVector(a);
    }

    internal static unsafe void ReleaseEx(ex* a)
    {
        // Releases the ex container through DestroyVector.
        DestroyVector(a);
    }

    internal static unsafe unistring* AllocUnistringArray(UnistringAllocator* a, ulong _Count)
    {
        // Each unistring element takes 32 bytes, so the byte size is the count times 32.
        ulong size = _Count * 32;
        // 576460752303423487 is ulong.MaxValue divided by 32, rounded down, the largest count
        // whose byte size fits in 64 bits; larger counts force ulong.MaxValue and go to
        // AllocateLargeBlock.
        if (_Count > 576460752303423487L)
        {
            size = ulong.MaxValue;
        }
        else if (size < BigAllocationThreshold)
        {
            // For example, _Count 3 gives 96 bytes from @new if that is below
            // BigAllocationThreshold; a zero count returns null with no allocation.
            return size != 0L ? (unistring*)@new(size) : null;
        }
        // Used both for large sizes and for the forced ulong.MaxValue case.
        return (unistring*)AllocateLargeBlock(size);
    }

    [SecuritySafeCritical]
    internal static unsafe ManageSecurityWindow GetManageSecurityWindow(ManageSecurityHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the ManageSecurityWindow held by the slot; a wrong target type makes the cast
        // throw.
        return (ManageSecurityWindow)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe ManageSecurityWindow GetManageSecurityWindowCopy(ManageSecurityHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the same window instance as GetManageSecurityWindow.
        return (ManageSecurityWindow)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ManageSecurityHandle* SetManageSecurityWindow(ManageSecurityHandle* a, ManageSecurityWindow t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Replaces the target of the handle already in the slot.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManageSecurityHandle(ManageSecurityHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the handle and then zeroes the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe ManageSecurityHandle* CopyManageSecurityHandle(ManageSecurityHandle* a, ManageSecurityHandle* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        GCHandle handle = (GCHandle)value;
        // The destination gets a separate handle to the same window, which must be freed on its
        // own.
        IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)copy.ToPointer();
        return a;
    }

    internal static unsafe IServerFolderNativeModel* GetNullServerFolderModel(ChangeFolderWnd* a)
    {
        // Returns null for every window, without reading it.
        return null;
    }

    internal static unsafe CRuntimeClass* GetChangeFolderRuntimeClass()
    {
        // Every dialog class in this file reports the runtime class returned by
        // GetDialogBaseRuntimeClass.
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetChangeFolderMessageMap(ChangeFolderWnd* a)
    {
        // Forwards to the change-folder base message map; the window pointer is not read.
        return getChangeFolderBaseMessageMap();
    }

    [SecuritySafeCritical]
    internal static unsafe ChangeFolderDlg GetChangeFolderDlg(ChangeFolderHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the ChangeFolderDlg held by the slot, or null if none was set.
        return (ChangeFolderDlg)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ChangeFolderHandle* SetChangeFolderDlg(ChangeFolderHandle* a, ChangeFolderDlg t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Retargets the existing handle to the dialog.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeChangeFolderHandle(ChangeFolderHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the dialog's handle, then zeroes the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ChangeFolderHandle* AllocChangeFolderHandle(ChangeFolderHandle* a)
    {
        // Starts the slot with a null-target handle for SetChangeFolderDlg to fill in.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe HwndSource GetHwndSource(HwndSourceHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // The cast throws if the handle's target is not an HwndSource.
        return (HwndSource)handle.Target;
    }

    /// <summary>
    /// Empty body: no data is exchanged with pDX.
    /// </summary>
    internal static unsafe void DoDataExchangeNoOp(CWnd* a, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Empty body: nothing is written to dc.
    /// </summary>
    internal static unsafe void DumpNoOp(CObject* a, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Empty body: the object is not read.
    /// </summary>
    internal static unsafe void NoOpObject(CObject* a)
    {
    }

    /// <summary>
    /// Empty body: nothing is read from or written to the archive.
    /// </summary>
    internal static unsafe void SerializeNoOp(CObject* a, CArchive* ar)
    {
    }

    internal static unsafe void DeleteMemory(void* p)
    {
        // Hands the pointer to delete and does nothing more.
        delete(p);
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetNullStillOptionsModel(CameraStillOptionsInteropWnd* a)
    {
        // Returns null for every window, without reading it; the other device-option getters below
        // do the same.
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetNullVideoOptionsModel(CameraVideoOptionsInteropWnd* a)
    {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetNullMicrophoneOptionsModel(MicrophoneOptionsInteropWnd* a)
    {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetNullBarCodeOptionsModel(BarCodeOptionsInteropWnd* a)
    {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetNullSignatureOptionsModel(SignatureOptionsInteropWnd* a)
    {
        return null;
    }

    internal static unsafe CRuntimeClass* GetCameraStillRuntimeClass()
    {
        // Same base runtime class as the other dialogs here.
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetCameraStillMessageMap(CameraStillOptionsInteropWnd* a)
    {
        // Forwards to the camera-still base message map; the window pointer is ignored.
        return getCameraStillBaseMessageMap();
    }

    internal static unsafe CRuntimeClass* GetCameraVideoRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetCameraVideoMessageMap(CameraVideoOptionsInteropWnd* a)
    {
        // Forwards to the camera-video base message map.
        return getCameraVideoBaseMessageMap();
    }

    internal static unsafe CRuntimeClass* GetMicrophoneRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetMicrophoneMessageMap(MicrophoneOptionsInteropWnd* a)
    {
        // Forwards to the microphone base message map.
        return getMicrophoneBaseMessageMap();
    }

    internal static unsafe CRuntimeClass* GetBarCodeRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetBarCodeMessageMap(BarCodeOptionsInteropWnd* a)
    {
        // Forwards to the bar-code base message map.
        return getBarCodeBaseMessageMap();
    }

    internal static unsafe CRuntimeClass* GetSignatureRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetSignatureMessageMap(SignatureOptionsInteropWnd* a)
    {
        // Forwards to the signature base message map.
        return getSignatureBaseMessageMap();
    }

    [SecuritySafeCritical]
    internal static unsafe WPFSignatureOptionsDialog GetSignatureOptionsDialog(SignatureOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the signature dialog held by the slot; any other target type makes the cast
        // throw.
        return (WPFSignatureOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFSignatureOptionsDialog GetSignatureOptionsDialogCopy(SignatureOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the same instance as GetSignatureOptionsDialog.
        return (WPFSignatureOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe SignatureOptionsHandle* SetSignatureOptionsDialog(SignatureOptionsHandle* a, WPFSignatureOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Retargets the existing handle.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSignatureOptionsHandle(SignatureOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the handle, then zeroes the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe SignatureOptionsHandle* AllocSignatureOptionsHandle(SignatureOptionsHandle* a)
    {
        // The null-target handle is filled in later by SetSignatureOptionsDialog.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsDialog(BarCodeOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the bar-code dialog from the slot, or null before it is set.
        return (WPFBarCodeOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsDialogCopy(BarCodeOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFBarCodeOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe BarCodeOptionsHandle* SetBarCodeOptionsDialog(BarCodeOptionsHandle* a, WPFBarCodeOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Repoints the handle at the bar-code dialog.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeBarCodeOptionsHandle(BarCodeOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Same release-then-zero order as the other Free helpers.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe BarCodeOptionsHandle* AllocBarCodeOptionsHandle(BarCodeOptionsHandle* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsDialog(MicrophoneOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the microphone dialog held by the slot.
        return (WPFMicrophoneOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsDialogCopy(MicrophoneOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFMicrophoneOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe MicrophoneOptionsHandle* SetMicrophoneOptionsDialog(MicrophoneOptionsHandle* a, WPFMicrophoneOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Retargets the microphone slot's handle.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMicrophoneOptionsHandle(MicrophoneOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the handle and clears the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe MicrophoneOptionsHandle* AllocMicrophoneOptionsHandle(MicrophoneOptionsHandle* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetCameraVideoOptionsDialog(CameraVideoOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the camera-video dialog held by the slot.
        return (WPFCameraVideoOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetCameraVideoOptionsDialogCopy(CameraVideoOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFCameraVideoOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe CameraVideoOptionsHandle* SetCameraVideoOptionsDialog(CameraVideoOptionsHandle* a, WPFCameraVideoOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Points the existing handle at the camera-video dialog.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCameraVideoOptionsHandle(CameraVideoOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the handle and clears the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe CameraVideoOptionsHandle* AllocCameraVideoOptionsHandle(CameraVideoOptionsHandle* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetCameraStillOptionsDialog(CameraStillOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Returns the camera-still dialog held by the slot.
        return (WPFCameraStillOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetCameraStillOptionsDialogCopy(CameraStillOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFCameraStillOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe CameraStillOptionsHandle* SetCameraStillOptionsDialog(CameraStillOptionsHandle* a, WPFCameraStillOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Points the existing handle at the camera-still dialog.
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCameraStillOptionsHandle(CameraStillOptionsHandle* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        // Frees the handle and clears the slot.
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe CameraStillOptionsHandle* AllocCameraStillOptionsHandle(CameraStillOptionsHandle* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    internal static unsafe IDotControlSetupNativeModelWrapper* GetNullDotControlSetupModel(DotControlSetupInteropWnd* a)
    {
        // Returns null for every window, without reading it.
        return null;
    }

    internal static unsafe CRuntimeClass* GetDotControlRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetDotControlMessageMap(DotControlSetupInteropWnd* a)
    {
        // Forwards to the dot-control base message map; the window pointer is not read.
        return getDotControlBaseMessageMap();
    }
}
