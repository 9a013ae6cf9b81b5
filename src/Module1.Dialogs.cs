/*
 * Bridges native structures and managed objects by storing GCHandle values as 64-bit integers in
 * native slots, and adds small helpers for native arrays, dialog glue and process setup. Most
 * managed types get a family of slot helpers. Alloc writes a handle with a null target, and Set
 * retargets that handle in place. Get and Read cast the target back. Copy allocates a second,
 * independent handle to the same object, and Free releases a handle and zeros its slot. A slot
 * therefore goes from allocated or copied, through set and read, to freed, and every allocated or
 * copied handle needs its own Free.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows;
using WindowsUI;
using WindowsUI.Scripting;
using WindowsUI.UploadtoServer;

internal partial class Module1
{
    /// <summary>
    /// Reads the handle stored in source and allocates a fresh handle to the same target, then
    /// writes it into slot. Slot and source each end up owning a separate handle, and each must be
    /// freed on its own. Returns slot so the call can be chained in the way a copy constructor is.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeHandleSlot* CloneHandle(NativeHandleSlot* slot, NativeHandleSlot* source)
    {
        // The first 8 bytes of a slot hold the handle value. Source must still hold a live handle,
        // not the zero that a Free helper leaves behind.
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // Alloc creates a new handle instead of sharing the source's, so freeing either slot later
        // leaves the other one valid.
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Gives slot a valid handle whose target is null, for a later Set to fill. Whatever slot held
    /// before is overwritten without being freed, so call this only on an uninitialized slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static NativeHandleSlot* AllocEmptyHandle(NativeHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// All teardown of the list storage is left to DestroyVector; this method does no work of its
    /// own.
    /// </summary>
    internal unsafe static void ResetLayoutList(LayoutNodeList* list)
    {
        DestroyVector(list);
    }

    internal unsafe static void ClearLayoutRange(LayoutNodeList* list, ILayoutNode** _First, ILayoutNode** _Last)
    {
    }

    internal unsafe static ILayoutNode** AllocLayoutNodes(LayoutNodeAllocator* allocator, ulong _Count)
    {
        // For very large counts this product can wrap around, and the next test catches that
        // before size is used.
        ulong size = _Count * 8;
        void* ptr;
        // 2305843009213693951 is 2^61 - 1, the largest count whose size in 8-byte elements fits in
        // 64 bits. For example, 2^61 elements would need 2^64 bytes, which wraps to 0. Such counts
        // instead force size to ulong.MaxValue and go to the large-block allocator.
        if (2305843009213693951L < _Count)
        {
            size = ulong.MaxValue;
            ptr = AllocateLargeBlock(size);
        } else if (size >= BigAllocationThreshold)
        {
            // Sizes at or above BigAllocationThreshold go to AllocateLargeBlock instead of @new.
            // For example, 4 pointers make 32 bytes, which reach @new unless the threshold is 32
            // or lower.
            ptr = AllocateLargeBlock(size);
        } else if (size != 0L)
        {
            ptr = @new(size);
        } else
        {
            // A zero count returns null, so callers must treat null here as an empty array, not a
            // failure.
            ptr = null;
        }
        return (ILayoutNode**)ptr;
    }

    /// <summary>
    /// Moves the pointers in [_First, _Last) into uninitialized storage at _Dest. The list pointer
    /// is passed as its allocator by a plain pointer cast, with no offset applied.
    /// </summary>
    internal unsafe static void CopyLayoutNodes(LayoutNodeList* list, ILayoutNode** _First, ILayoutNode** _Last, ILayoutNode** _Dest)
    {
        UninitializedMove(_First, _Last, _Dest, (LayoutNodeAllocator*)list);
    }

    /// <summary>
    /// Returns framework unchanged and never reads the second argument.
    /// </summary>
    internal unsafe static NETFramework* PassThroughFramework(NETFramework* framework, NETFramework* unused)
    {
        return framework;
    }

    /// <summary>
    /// Same behavior as PassThroughFramework: the first argument comes back untouched.
    /// </summary>
    internal unsafe static NETFramework* IdentityFramework(NETFramework* framework, NETFramework* unused)
    {
        return framework;
    }

    /// <summary>
    /// Reads Application.Current and discards the value, then registers the global event handlers;
    /// the two steps run in this order.
    /// </summary>
    internal static void InitializeApplication()
    {
        _ = Application.Current;
        WindowsUI.GlobalEventHandler.RegisterHandlers();
    }

    /// <summary>
    /// Maps a numeric language id to a culture name and applies it to the current thread only. Ids
    /// that are not listed, such as 0 or negative values, fall back to "en". For example, 17
    /// selects "ja", so later formatting and resource lookups on this thread use that culture.
    /// </summary>
    internal static void SetCultureFromLanguageId(int langID)
    {
        System.Globalization.CultureInfo cultureInfo = null;
        switch (langID)
        {
            case 18:
                cultureInfo = new System.Globalization.CultureInfo("ko");
                break;
            case 7:
                cultureInfo = new System.Globalization.CultureInfo("de");
                break;
            case 10:
                cultureInfo = new System.Globalization.CultureInfo("es");
                break;
            case 12:
                cultureInfo = new System.Globalization.CultureInfo("fr");
                break;
            case 16:
                cultureInfo = new System.Globalization.CultureInfo("it");
                break;
            case 17:
                cultureInfo = new System.Globalization.CultureInfo("ja");
                break;
            case 19:
                cultureInfo = new System.Globalization.CultureInfo("nl");
                break;
            case 29:
                cultureInfo = new System.Globalization.CultureInfo("sv");
                break;
            // The ids are matched exactly, so a value next to a listed one, such as 1045, falls to
            // the default.
            case 1046:
                cultureInfo = new System.Globalization.CultureInfo("pt");
                break;
            case 2052:
                cultureInfo = new System.Globalization.CultureInfo("zh-Hans");
                break;
            default:
                cultureInfo = new System.Globalization.CultureInfo("en");
                break;
        }
        // Both properties are set so that formatting (CurrentCulture) and UI resource lookup
        // (CurrentUICulture) agree. Other threads are not changed by this call.
        System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
        System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
    }

    /// <summary>
    /// Replaces the process-wide protocol set used by ServicePointManager connections instead of
    /// adding to it, leaving exactly TLS 1.0, 1.1 and 1.2. Any other flag set earlier, Tls13 for
    /// example, is cleared.
    /// </summary>
    internal static void EnableTls12Protocols()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                               | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
    }

    /// <summary>
    /// Reinterprets the handle as a GpHandle pointer and forwards it to DestroyGCRoot; the cast is
    /// the only conversion.
    /// </summary>
    internal unsafe static void DisposeHcHandle(HcHandle* handle)
    {
        DestroyGCRoot((GpHandle*)handle);
    }

    /// <summary>
    /// Treats the nested slot as an ActionHandleSlot so that FreeActionHandle can release it and
    /// zero it.
    /// </summary>
    internal unsafe static void FreeCallbackHandle(q.__l2.it* handle)
    {
        FreeActionHandle((ActionHandleSlot*)handle);
    }

    /// <summary>
    /// Recovers the Action&lt;int&gt; stored behind slot. If the target is null this returns null,
    /// and if the target is another type the cast throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Action<int> ReadIntAction(ActionHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Action<int>)gCHandle.Target;
    }

    /// <summary>
    /// Releases the handle in slot, then writes zero back so the slot no longer carries the stale
    /// value. Call it once for each allocated or copied handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeActionHandle(ActionHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // Free releases the handle table entry. Zeroing the slot afterwards keeps readers from
        // reusing a handle that has already been released.
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Gives slot its own new handle to the delegate behind source; the two slots are freed
    /// independently.
    /// </summary>
    [SpecialName]
    internal unsafe static ActionHandleSlot* CopyActionHandle(ActionHandleSlot* slot, ActionHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Passes the handle straight to DestroyGCRoot without any cast.
    /// </summary>
    internal unsafe static void DisposeGpHandle(GpHandle* handle)
    {
        DestroyGCRoot(handle);
    }

    /// <summary>
    /// Returns the ProgressDialog behind the slot's handle. ReadProgressDialog performs the same
    /// steps, so the two are interchangeable.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ProgressDialog GetProgressDialog(ProgressDialogHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ProgressDialog)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static ProgressDialog ReadProgressDialog(ProgressDialogHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ProgressDialog)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the handle already in slot instead of allocating a new one, so the slot value does
    /// not change and the old target needs no separate Free. Slot must already hold a live handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ProgressDialogHandleSlot* SetProgressDialog(ProgressDialogHandleSlot* slot, ProgressDialog value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // GCHandle is a struct wrapping the handle value, but setting Target changes the shared
        // handle entry, so the update is visible through the slot.
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Releases the dialog handle and zeros the slot. The dialog object itself is not touched; only
    /// the handle that keeps it reachable is released.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeProgressDialogHandle(ProgressDialogHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Copies by allocating a second handle to the same dialog, so each slot owns one handle.
    /// </summary>
    [SpecialName]
    internal unsafe static ProgressDialogHandleSlot* CopyProgressDialogHandle(ProgressDialogHandleSlot* slot, ProgressDialogHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Returns the DebugWorkspace behind the slot. A null target, left by AllocDebugWorkspaceHandle
    /// before any Set, comes back as null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DebugWorkspace GetDebugWorkspace(DebugWorkspaceHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (DebugWorkspace)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static DebugWorkspace ReadDebugWorkspace(DebugWorkspaceHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (DebugWorkspace)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the existing handle in place; AllocDebugWorkspaceHandle or the copy helper must
    /// have filled the slot first.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static DebugWorkspaceHandleSlot* SetDebugWorkspace(DebugWorkspaceHandleSlot* slot, DebugWorkspace value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Frees the workspace handle and zeros the slot so it is not read again as a live handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDebugWorkspaceHandle(DebugWorkspaceHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates an independent handle to source's workspace; freeing one slot leaves the other
    /// valid.
    /// </summary>
    [SpecialName]
    internal unsafe static DebugWorkspaceHandleSlot* CopyDebugWorkspaceHandle(DebugWorkspaceHandleSlot* slot, DebugWorkspaceHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Starts the DebugWorkspace slot lifecycle with a null-target handle for SetDebugWorkspace to
    /// fill. Any earlier value in slot is overwritten, not freed.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static DebugWorkspaceHandleSlot* AllocDebugWorkspaceHandle(DebugWorkspaceHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Reinterprets the scripting window as an InteropWindow and returns the 64-bit value that
    /// getInteropWindowHandle reports for it.
    /// </summary>
    internal unsafe static long GetInteropWindowHandle(ScriptingInteropWindow* window)
    {
        return getInteropWindowHandle((InteropWindow*)window);
    }

    /// <summary>
    /// Returns the EditWorkspace behind the slot, or null if nothing has been set since
    /// AllocEditWorkspaceHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static EditWorkspace ReadEditWorkspace(EditWorkspaceHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (EditWorkspace)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the handle created by AllocEditWorkspaceHandle in place; the slot value stays the
    /// same.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static EditWorkspaceHandleSlot* SetEditWorkspace(EditWorkspaceHandleSlot* slot, EditWorkspace value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Writes a null-target handle into slot, overwriting any earlier value without freeing it.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static EditWorkspaceHandleSlot* AllocEditWorkspaceHandle(EditWorkspaceHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Each of these list disposers hands its list to the DestroyVector overload chosen by the
    /// argument type and does no work of its own.
    /// </summary>
    internal unsafe static void DisposeViewList(ViewList* list)
    {
        DestroyVector(list);
    }

    internal unsafe static void DisposeNodeList(NodeList* list)
    {
        DestroyVector(list);
    }

    internal unsafe static void DisposeSegmentList(SegmentList* list)
    {
        DestroyVector(list);
    }

    internal unsafe static void DisposeSlotList(SlotList* list)
    {
        DestroyVector(list);
    }

    internal unsafe static void DisposeBucketList(BucketList* list)
    {
        DestroyVector(list);
    }

    internal unsafe static void ClearViewRange(ViewList* list, IScriptView** _First, IScriptView** _Last)
    {
    }

    /// <summary>
    /// Uses the same size rule as AllocLayoutNodes for 8-byte view pointers. A count of 0 returns
    /// null, and counts above 2^61 - 1 force a ulong.MaxValue request to the large-block allocator.
    /// </summary>
    internal unsafe static IScriptView** AllocViewArray(ViewAllocator* allocator, ulong _Count)
    {
        ulong size = _Count * 8;
        void* ptr;
        if (2305843009213693951L < _Count)
        {
            size = ulong.MaxValue;
            ptr = AllocateLargeBlock(size);
        } else if (size >= BigAllocationThreshold)
        {
            ptr = AllocateLargeBlock(size);
        } else if (size != 0L)
        {
            ptr = @new(size);
        } else
        {
            ptr = null;
        }
        return (IScriptView**)ptr;
    }

    internal unsafe static void ClearNodeRange(NodeList* list, IScriptNode** _First, IScriptNode** _Last)
    {
    }

    /// <summary>
    /// Moves view pointers into uninitialized storage at _Dest, passing the list itself as the
    /// allocator through a pointer cast.
    /// </summary>
    internal unsafe static void MoveViews(ViewList* list, IScriptView** _First, IScriptView** _Last, IScriptView** _Dest)
    {
        UninitializedMove(_First, _Last, _Dest, (ViewAllocator*)list);
    }

    /// <summary>
    /// Moves node pointers in the same way as MoveViews, with the list cast to NodeAllocator.
    /// </summary>
    internal unsafe static void MoveNodes(NodeList* list, IScriptNode** _First, IScriptNode** _Last, IScriptNode** _Dest)
    {
        UninitializedMove(_First, _Last, _Dest, (NodeAllocator*)list);
    }

    /// <summary>
    /// Uses the same 8-byte sizing and overflow rule as AllocViewArray, for script-node pointers.
    /// </summary>
    internal unsafe static IScriptNode** AllocNodeArray(NodeAllocator* allocator, ulong _Count)
    {
        ulong size = _Count * 8;
        void* ptr;
        if (2305843009213693951L < _Count)
        {
            size = ulong.MaxValue;
            ptr = AllocateLargeBlock(size);
        } else if (size >= BigAllocationThreshold)
        {
            ptr = AllocateLargeBlock(size);
        } else if (size != 0L)
        {
            ptr = @new(size);
        } else
        {
            ptr = null;
        }
        return (IScriptNode**)ptr;
    }

    /// <summary>
    /// Moves 16-bit values from [_First, _Last) to _Dest, with the list cast to its allocator.
    /// </summary>
    internal unsafe static void MoveShorts(ShortList* list, short* _First, short* _Last, short* _Dest)
    {
        UninitializedMove(_First, _Last, _Dest, (ShortAllocator*)list);
    }

    internal unsafe static short* AllocShortArray(ShortAllocator* allocator, ulong _Count)
    {
        ulong size = _Count * 2;
        void* ptr;
        // long.MaxValue is the largest count whose 2-byte size fits in 64 bits: (2^63 - 1) * 2 =
        // 2^64 - 2. Larger counts would wrap, so size is forced to ulong.MaxValue instead.
        if (long.MaxValue < _Count)
        {
            size = ulong.MaxValue;
            ptr = AllocateLargeBlock(size);
        } else if (size >= BigAllocationThreshold)
        {
            ptr = AllocateLargeBlock(size);
        } else if (size != 0L)
        {
            ptr = @new(size);
        } else
        {
            ptr = null;
        }
        return (short*)ptr;
    }

    /// <summary>
    /// Releases the Preferences handle and zeros the slot so it cannot be read as live again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreePreferencesHandle(PreferencesHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates a second handle to the same Preferences object; both slots must be freed.
    /// </summary>
    [SpecialName]
    internal unsafe static PreferencesHandleSlot* CopyPreferencesHandle(PreferencesHandleSlot* slot, PreferencesHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Casts the handle target back to Preferences. This throws if the handle targets another type
    /// and returns null if the target is null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Preferences GetPreferences(PreferencesHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Preferences)gCHandle.Target;
    }

    internal unsafe static void DisposeJlList(JlList* list)
    {
        DestroyVector(list);
    }

    /// <summary>
    /// Reinterprets the nested slot as an UploadCallbackHandleSlot and frees it through
    /// FreeUploadCallbackHandle, which also zeros it.
    /// </summary>
    internal unsafe static void ReleaseUploadHandle(s.__l2.jm* handle)
    {
        FreeUploadCallbackHandle((UploadCallbackHandleSlot*)handle);
    }

    /// <summary>
    /// Unlike the slot helpers, this release goes through DestroyGCRoot after casting the handle to
    /// gf*.
    /// </summary>
    internal unsafe static void ReleaseGfHandle(z.__l2.jp* handle)
    {
        DestroyGCRoot((gf*)handle);
    }

    /// <summary>
    /// Reinterprets the nested slot as a StatusCallbackHandleSlot so FreeStatusCallbackHandle can
    /// release it and zero it.
    /// </summary>
    internal unsafe static void ReleaseStatusHandle(u.__l2.jq* handle)
    {
        FreeStatusCallbackHandle((StatusCallbackHandleSlot*)handle);
    }

    /// <summary>
    /// Uses the same gf* cast and DestroyGCRoot path as ReleaseGfHandle, for a different nested
    /// slot type.
    /// </summary>
    internal unsafe static void ReleaseTrackedHandle(ac.__l2.jt* handle)
    {
        DestroyGCRoot((gf*)handle);
    }

    internal unsafe static void ReleaseJuList(JuList* list)
    {
        DestroyVector(list);
    }

    /// <summary>
    /// Returns the three-string callback stored behind slot. A null target gives null, so check the
    /// result before invoking it.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Action<string, string, string> GetStatusCallback(StatusCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Action<string, string, string>)gCHandle.Target;
    }

    /// <summary>
    /// Frees the status callback handle and zeros the slot; ReleaseStatusHandle reaches this method
    /// too.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeStatusCallbackHandle(StatusCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates an independent handle to the same status delegate, so each slot is freed
    /// separately.
    /// </summary>
    [SpecialName]
    internal unsafe static StatusCallbackHandleSlot* CopyStatusCallbackHandle(StatusCallbackHandleSlot* slot, StatusCallbackHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    internal unsafe static void ReleaseJvList(JvList* list)
    {
        DestroyVector(list);
    }

    /// <summary>
    /// Returns the six-argument upload callback (four strings, a bool and a uint), or null if the
    /// handle's target is null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Action<string, string, string, string, bool, uint> GetUploadCallback(UploadCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Action<string, string, string, string, bool, uint>)gCHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeUploadCallbackHandle(UploadCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Duplicates the upload callback reference into slot with a newly allocated handle, leaving
    /// source unchanged.
    /// </summary>
    [SpecialName]
    internal unsafe static UploadCallbackHandleSlot* CopyUploadCallbackHandle(UploadCallbackHandleSlot* slot, UploadCallbackHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Always returns null; the window argument is never read.
    /// </summary>
    internal unsafe static IUploadNativeModel* GetNullUploadNativeModel(ServerUploadWnd* window)
    {
        return null;
    }

    /// <summary>
    /// Always returns null, whatever window is passed.
    /// </summary>
    internal unsafe static IOAuthLoginModel* GetNullOAuthModel(ServerUploadWnd* window)
    {
        return null;
    }

    /// <summary>
    /// Returns the shared dialog base's runtime class, so runtime-class queries for the upload
    /// window report the base dialog's class.
    /// </summary>
    internal unsafe static CRuntimeClass* GetServerUploadRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    /// <summary>
    /// Takes the message map from getServerUploadBaseMessageMap; the window argument is unused.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetServerUploadMessageMap(ServerUploadWnd* window)
    {
        return getServerUploadBaseMessageMap();
    }

    /// <summary>
    /// Returns the ServerUploadUI behind slot. ReadServerUploadUI performs identical steps.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ServerUploadUI GetServerUploadUI(ServerUploadHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ServerUploadUI)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static ServerUploadUI ReadServerUploadUI(ServerUploadHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ServerUploadUI)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the handle that AllocServerUploadHandle placed in slot; no new handle is created.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ServerUploadHandleSlot* SetServerUploadUI(ServerUploadHandleSlot* slot, ServerUploadUI value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Frees the upload UI handle and zeros the slot; after this only AllocServerUploadHandle makes
    /// the slot usable again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeServerUploadHandle(ServerUploadHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Begins the ServerUploadUI slot lifecycle with a null-target handle, overwriting whatever
    /// slot held.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ServerUploadHandleSlot* AllocServerUploadHandle(ServerUploadHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Always returns null for the refresh dialog's native model.
    /// </summary>
    internal unsafe static ISpecifyRefreshObjectDlgNativeModelWrapper* GetNullRefreshDialogModel(SpecifyRefreshObjectDlgInteropWnd* window)
    {
        return null;
    }

    /// <summary>
    /// The refresh dialog reports the same base dialog runtime class as the upload and theme
    /// windows.
    /// </summary>
    internal unsafe static CRuntimeClass* GetRefreshDialogRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    /// <summary>
    /// Forwards to getRefreshDialogBaseMessageMap and ignores the window pointer.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetRefreshDialogMessageMap(SpecifyRefreshObjectDlgInteropWnd* window)
    {
        return getRefreshDialogBaseMessageMap();
    }

    /// <summary>
    /// Returns the refresh option dialog behind slot. ReadRefreshOptionDlg is identical.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static WPFRefreshObjectOptionDlg GetRefreshOptionDlg(RefreshOptionHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (WPFRefreshObjectOptionDlg)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static WPFRefreshObjectOptionDlg ReadRefreshOptionDlg(RefreshOptionHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (WPFRefreshObjectOptionDlg)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the refresh option handle in place; the slot must come from
    /// AllocRefreshOptionHandle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static RefreshOptionHandleSlot* SetRefreshOptionDlg(RefreshOptionHandleSlot* slot, WPFRefreshObjectOptionDlg value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Releases the refresh option handle and writes zero into the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeRefreshOptionHandle(RefreshOptionHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Fills slot with a null-target handle, ready for SetRefreshOptionDlg.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static RefreshOptionHandleSlot* AllocRefreshOptionHandle(RefreshOptionHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Turns an HRESULT into an MFC exception. It makes no success check of its own, so callers
    /// invoke it only with a failing code.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        // This one value is routed to the memory exception; every other value goes on to
        // AfxThrowOleException with hr unchanged.
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Registers DestroyNativeStatic through _atexit_m so that it runs during process exit.
    /// </summary>
    internal unsafe static void RegisterExitHandler()
    {
        _atexit_m(&DestroyNativeStatic);
    }

    internal static void EmptyCleanupHook()
    {
    }

    internal unsafe static void EmptyStringManagerHook(ATL.CAtlStringMgr* stringManager)
    {
    }

    /// <summary>
    /// Always returns null for the theme picker's native model; the window is not read.
    /// </summary>
    internal unsafe static IThemePickerNativeModelWrapper* GetNullThemePickerModel(ThemePickerInteropWnd* window)
    {
        return null;
    }

    /// <summary>
    /// Reports the shared dialog base runtime class for the theme picker window.
    /// </summary>
    internal unsafe static CRuntimeClass* GetThemePickerRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    /// <summary>
    /// Forwards to getThemePickerBaseMessageMap; the window argument is unused.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetThemePickerMessageMap(ThemePickerInteropWnd* window)
    {
        return getThemePickerBaseMessageMap();
    }

    /// <summary>
    /// Returns the ThemePickerUI behind slot, or null before SetThemePickerUI has run.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ThemePickerUI GetThemePickerUI(ThemePickerHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ThemePickerUI)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the theme picker target on the existing handle without allocating a new one.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ThemePickerHandleSlot* SetThemePickerUI(ThemePickerHandleSlot* slot, ThemePickerUI value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Frees the theme picker handle and zeros the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeThemePickerHandle(ThemePickerHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Creates the null-target handle that SetThemePickerUI later fills. Any earlier slot value is
    /// overwritten, not freed.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ThemePickerHandleSlot* AllocThemePickerHandle(ThemePickerHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Always returns null for the style name dialog's native model.
    /// </summary>
    internal unsafe static IThemeStyleNameDialogNativeModelWrapper* GetNullStyleNameDialogModel(ThemeStyleNameDialogInteropWnd* window)
    {
        return null;
    }

    /// <summary>
    /// Uses the same base dialog runtime class as the other interop windows here.
    /// </summary>
    internal unsafe static CRuntimeClass* GetStyleNameRuntimeClass()
    {
        return GetDialogBaseRuntimeClass();
    }

    /// <summary>
    /// Forwards to getStyleNameBaseMessageMap; the window pointer is ignored.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetStyleNameMessageMap(ThemeStyleNameDialogInteropWnd* window)
    {
        return getStyleNameBaseMessageMap();
    }

    /// <summary>
    /// Casts the handle target back to StyleNameDialog; a null target gives null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static StyleNameDialog GetStyleNameDialog(StyleNameHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (StyleNameDialog)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the style name handle in place; the slot must already hold a live handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static StyleNameHandleSlot* SetStyleNameDialog(StyleNameHandleSlot* slot, StyleNameDialog value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Releases the style name handle and zeros the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeStyleNameHandle(StyleNameHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Starts a StyleNameDialog slot with a null-target handle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static StyleNameHandleSlot* AllocStyleNameHandle(StyleNameHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Returns the ThemeNameDialog behind slot, or null if nothing has been set since allocation.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ThemeNameDialog GetThemeNameDialog(ThemeNameHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ThemeNameDialog)gCHandle.Target;
    }

    /// <summary>
    /// Updates the existing theme name handle's target; the slot value is unchanged.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ThemeNameHandleSlot* SetThemeNameDialog(ThemeNameHandleSlot* slot, ThemeNameDialog value)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = value;
        return slot;
    }

    /// <summary>
    /// Frees the theme name handle and writes zero into the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeThemeNameHandle(ThemeNameHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Writes a fresh null-target handle into slot for SetThemeNameDialog to fill.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ThemeNameHandleSlot* AllocThemeNameHandle(ThemeNameHandleSlot* slot)
    {
        IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)slot = (long)intPtr.ToPointer();
        return slot;
    }

    /// <summary>
    /// Casts to std.nf* so DestroyVector tears the list down through that overload.
    /// </summary>
    internal unsafe static void DisposeMuList(MuList* list)
    {
        DestroyVector((std.nf*)list);
    }

    /// <summary>
    /// Reinterprets the nested slot as a FinishCallbackHandleSlot and frees it, which also zeros
    /// it.
    /// </summary>
    internal unsafe static void ReleaseFinishCallbackSlot(j.__l2.mq* handle)
    {
        FreeFinishCallbackHandle((FinishCallbackHandleSlot*)handle);
    }

    /// <summary>
    /// Reinterprets the nested slot as a ProgressCallbackHandleSlot and releases it through
    /// FreeProgressCallbackHandle.
    /// </summary>
    internal unsafe static void ReleaseProgressCallbackSlot(h.__l2.mr* handle)
    {
        FreeProgressCallbackHandle((ProgressCallbackHandleSlot*)handle);
    }

    /// <summary>
    /// Destroys an MzList through the NcList overload of DestroyVector, so both list types share
    /// that teardown.
    /// </summary>
    internal unsafe static void DisposeMzList(MzList* list)
    {
        DestroyVector((NcList*)list);
    }

    /// <summary>
    /// Returns the HostFolder behind slot. ReadHostFolder performs the same steps.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static HostFolder GetHostFolder(HostFolderHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (HostFolder)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static HostFolder ReadHostFolder(HostFolderHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (HostFolder)gCHandle.Target;
    }

    /// <summary>
    /// Releases the HostFolder handle and zeros the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeHostFolderHandle(HostFolderHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Casts the handle target to UploadingItem; ReadUploadingItem is identical.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static UploadingItem GetUploadingItem(UploadingItemHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (UploadingItem)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static UploadingItem ReadUploadingItem(UploadingItemHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (UploadingItem)gCHandle.Target;
    }

    /// <summary>
    /// Frees the UploadingItem handle and writes zero back into the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeUploadingItemHandle(UploadingItemHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    internal unsafe static void DisposeNcList(NcList* list)
    {
        DestroyVector(list);
    }

    /// <summary>
    /// Returns the ProgressCallback delegate, or null if the handle's target is null.
    /// ReadProgressCallback is the same.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ProgressCallback GetProgressCallback(ProgressCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ProgressCallback)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static ProgressCallback ReadProgressCallback(ProgressCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ProgressCallback)gCHandle.Target;
    }

    /// <summary>
    /// Frees the progress callback handle and zeros the slot. ReleaseProgressCallbackSlot also ends
    /// here.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeProgressCallbackHandle(ProgressCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates a separate handle to the same progress delegate; source and slot are freed
    /// independently.
    /// </summary>
    [SpecialName]
    internal unsafe static ProgressCallbackHandleSlot* CopyProgressCallbackHandle(ProgressCallbackHandleSlot* slot, ProgressCallbackHandleSlot* source)
    {
        IntPtr intPtr = new IntPtr(*(long*)source);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        IntPtr copy = (nint)System.Runtime.InteropServices.GCHandle.Alloc(gCHandle.Target);
        *(long*)slot = (long)copy.ToPointer();
        return slot;
    }

    /// <summary>
    /// Returns the FinishCallback behind slot. Callers should check for null before invoking it.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static FinishCallback GetFinishCallback(FinishCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (FinishCallback)gCHandle.Target;
    }

    /// <summary>
    /// Releases the finish callback handle and zeros the slot; ReleaseFinishCallbackSlot forwards
    /// here.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeFinishCallbackHandle(FinishCallbackHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)slot = 0L;
    }
}
