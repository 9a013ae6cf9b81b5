/*
 * Bridges native window and container code to managed WPF objects and delegates. Each slot pointer
 * (the ...Root types and NativeHandleSlot) addresses 8 bytes that hold the integer value of a
 * GCHandle. allocate puts a new handle with a null target into the slot, assign swaps its target,
 * Item and ItemForAccess read and cast the target, copy makes a second handle to the same target,
 * and release frees the handle and zeroes the slot. A slot therefore goes through allocate or
 * copy, then any number of assign and Item calls, then one release. The other members are thin
 * forwards: base runtime-class and message-map getters, delete helpers that call destroy routines,
 * sized allocators, a window hook and a status filter.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Rebuilds the GCHandle from the 64-bit value stored in the slot and returns its target cast
	/// to the dialog type. A target that is still null, as right after allocate, comes back as
	/// null; a target of another type throws InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.WPFDotControlSetupDialog Item(WPFDotControlSetupDialogRoot* _handle)
	{
		// Reading the slot as a long and converting through IntPtr is the decoding every slot
		// method in this class uses, so all of them depend on the same 8-byte layout.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.WPFDotControlSetupDialog)handle.Target;
	}

	/// <summary>
	/// Same body as Item: it reads the current target and leaves the handle unchanged.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.WPFDotControlSetupDialog ItemForAccess(WPFDotControlSetupDialogRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.WPFDotControlSetupDialog)handle.Target;
	}

	/// <summary>
	/// Changes only the target of the existing handle. The handle value in the slot stays the same,
	/// so native code holding the slot pointer sees the new object without any rewrite. The same
	/// pointer is returned so calls can be chained. The slot must already hold a handle from
	/// allocate or copy.
	/// </summary>
	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe WPFDotControlSetupDialogRoot* assign(WPFDotControlSetupDialogRoot* _handle, WindowsUI.WPFDotControlSetupDialog target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	/// <summary>
	/// Frees the handle so its target is no longer kept alive, then writes zero into the slot.
	/// Converting a zero value back into a GCHandle throws InvalidOperationException, so after this
	/// the slot can't be read again until allocate refills it.
	/// </summary>
	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(WPFDotControlSetupDialogRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Creates a normal handle with no target yet and stores its integer value in the slot; assign
	/// supplies the object later. Any value already in the slot is overwritten without being freed.
	/// </summary>
	[SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe WPFDotControlSetupDialogRoot* allocate(WPFDotControlSetupDialogRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Returns null, so callers get no native model for this window type.
	/// </summary>
	internal static unsafe IEARNewPasswordNativeModel* getNativeModel(EARNewPasswordWnd* _this)
	{
		return null;
	}

	/// <summary>
	/// Reports the shared base runtime class instead of one of its own.
	/// </summary>
	internal static unsafe CRuntimeClass* getEARNewPasswordRuntimeClass()
	{
		return getBaseRuntimeClass();
	}

	/// <summary>
	/// Ignores _this and returns the base message map, so no message entries are added at this
	/// level.
	/// </summary>
	internal static unsafe AFX_MSGMAP* getMessageMap(EARNewPasswordWnd* _this)
	{
		return getEARNewPasswordBaseMessageMap();
	}

	/// <summary>
	/// Same slot decoding as the setup dialog's Item, cast to the password UI type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.EARNewPasswordUI Item(EARNewPasswordUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.EARNewPasswordUI)handle.Target;
	}

	/// <summary>
	/// Swaps the target only; the handle value in the slot is unchanged.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe EARNewPasswordUIRoot* assign(EARNewPasswordUIRoot* _handle, WindowsUI.EARNewPasswordUI target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, like the other release overloads.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(EARNewPasswordUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Puts a fresh handle with a null target into the slot, overwriting whatever was there.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe EARNewPasswordUIRoot* allocate(EARNewPasswordUIRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Returns null, like the other getNativeModel overloads here.
	/// </summary>
	internal static unsafe IEAROpenNativeModel* getNativeModel(EAROpenWnd* _this)
	{
		return null;
	}

	/// <summary>
	/// Forwards to the shared base runtime class.
	/// </summary>
	internal static unsafe CRuntimeClass* getEAROpenRuntimeClass()
	{
		return getBaseRuntimeClass();
	}

	/// <summary>
	/// Ignores _this and hands back the base message map.
	/// </summary>
	internal static unsafe AFX_MSGMAP* getMessageMap(EAROpenWnd* _this)
	{
		return getEAROpenBaseMessageMap();
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.EAROpenUI Item(EAROpenUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.EAROpenUI)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe EAROpenUIRoot* assign(EAROpenUIRoot* _handle, WindowsUI.EAROpenUI target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(EAROpenUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe EAROpenUIRoot* allocate(EAROpenUIRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Forwards to destroyMenuItemVector; nothing else is cleaned up here.
	/// </summary>
	internal static unsafe void deleteMenuItemVector(std.MenuItemVector* _this)
	{
		destroyMenuItemVector(_this);
	}

	internal static unsafe IFieldPickerMixedModel.ControlStyleMenuItem* outlined_ptr_new_n_ControlStyleMenuItem(std.MenuItemAllocator* _Al, ulong _Count)
	{
		ulong size = _Count * 72ul;
		// 256204778801521550 is ulong.MaxValue divided by 72, rounded down, so any larger count
		// would wrap the multiplication; pinning size to ulong.MaxValue means an oversized request
		// is never mistaken for a small wrapped one.
		if (256204778801521550ul < _Count)
		{
			size = ulong.MaxValue;
		}
		void* ptr;
		// ulong.MaxValue is at least as large as any threshold, so an overflowed count always
		// takes this branch.
		if (size >= BigAllocationThreshold)
		{
			ptr = buffer_new(size);
		}
		else if (size != 0ul)
		{
			ptr = @new(size);
		}
		else
		{
			ptr = null;
		}
		return (IFieldPickerMixedModel.ControlStyleMenuItem*)ptr;
	}

	/// <summary>
	/// Returns null, so no native setter is available for this window.
	/// </summary>
	internal static unsafe IClearTagNativeSetter* getNativeSetter(HostedTagAlertWnd* _this)
	{
		return null;
	}

	internal static unsafe CRuntimeClass* getHostedTagAlertRuntimeClass()
	{
		return getBaseRuntimeClass();
	}

	/// <summary>
	/// Ignores _this and returns the base message map.
	/// </summary>
	internal static unsafe AFX_MSGMAP* getMessageMap(HostedTagAlertWnd* _this)
	{
		return getHostedTagAlertBaseMessageMap();
	}

	/// <summary>
	/// Returns the alert UI held by the slot; a null target gives null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.HostedTagAlertUI Item(HostedTagAlertUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.HostedTagAlertUI)handle.Target;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe HostedTagAlertUIRoot* assign(HostedTagAlertUIRoot* _handle, WindowsUI.HostedTagAlertUI target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(HostedTagAlertUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	[SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe HostedTagAlertUIRoot* allocate(HostedTagAlertUIRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Returns the interop helper held by the slot; the cast throws if the slot holds another type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe System.Windows.Interop.WindowInteropHelper Item(WindowInteropHelperRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (System.Windows.Interop.WindowInteropHelper)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe WindowInteropHelperRoot* assign(WindowInteropHelperRoot* _handle, System.Windows.Interop.WindowInteropHelper target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.FMWindow Item(FMWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.FMWindow)handle.Target;
	}

	/// <summary>
	/// Replaces the static appKeyGetter on FMWindow with a wrapper around the native pointer.
	/// Because the field is static, every FMWindow shares it and each call overwrites the previous
	/// wrapper.
	/// </summary>
	internal static unsafe void SetInteropAppServices(CAppServices* cAppServices)
	{
		WindowsUI.FMWindow.appKeyGetter = new InteropAppServices(cAppServices);
	}

	[SecuritySafeCritical]
	internal static unsafe System.Windows.Window Item(WindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (System.Windows.Window)handle.Target;
	}

	/// <summary>
	/// Intercepts message 135: it sets handled so later hooks skip it and returns 135 as the
	/// message result. For any other message it leaves handled untouched and returns zero.
	/// </summary>
	internal static IntPtr HwndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if (msg == 135)
		{
			handled = true;
			return new IntPtr(135);
		}
		return IntPtr.Zero;
	}

	/// <summary>
	/// Uses GetWndBaseRuntimeClass, a different base getter from the one the dialog-style windows
	/// above use.
	/// </summary>
	internal static unsafe CRuntimeClass* getInteropWndRuntimeClass()
	{
		return GetWndBaseRuntimeClass();
	}

	internal static unsafe AFX_MSGMAP* getMessageMap(InteropWnd* _this)
	{
		return getInteropWndBaseMessageMap();
	}

	/// <summary>
	/// Swaps the target of the HwndSource slot's handle; the slot keeps the same handle value.
	/// </summary>
	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe HwndSourceRoot* assign(HwndSourceRoot* _handle, System.Windows.Interop.HwndSource target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(HwndSourceRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	[SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe HwndSourceRoot* allocate(HwndSourceRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Treats the start of the closure as a BoolActionRoot slot and releases that handle, so the
	/// closure's first 8 bytes must hold the delegate's handle value.
	/// </summary>
	internal static unsafe void deleteBoolCallbackClosureA(BoolCallbackClosureA* _this)
	{
		release((BoolActionRoot*)_this);
	}

	/// <summary>
	/// Reinterprets the container pointer as its storage and destroys it; the cast relies on the
	/// storage sitting at the container's start.
	/// </summary>
	internal static unsafe void deleteContainerA(std.ValueContainerA* _this)
	{
		destroyStorageA((std.ValueStorageA*)_this);
	}

	/// <summary>
	/// Same as deleteBoolCallbackClosureA: releases the delegate handle at the closure's start.
	/// </summary>
	internal static unsafe void deleteBoolCallbackClosureB(BoolCallbackClosureB* _this)
	{
		release((BoolActionRoot*)_this);
	}

	/// <summary>
	/// Releases the Action&lt;uint&gt; handle stored in the closure's first 8 bytes.
	/// </summary>
	internal static unsafe void deleteUIntCallbackClosure(UIntCallbackClosure* _this)
	{
		release((UIntActionRoot*)_this);
	}

	internal static unsafe void deleteContainerB(std.ValueContainerB* _this)
	{
		destroyStorageB((std.ValueStorageB*)_this);
	}

	internal static unsafe void deleteContainerC(std.ValueContainerC* _this)
	{
		destroyStorageC((std.ValueStorageC*)_this);
	}

	/// <summary>
	/// Direct forward; deleteContainerC reaches the same routine through a pointer cast.
	/// </summary>
	internal static unsafe void deleteStorageC(std.ValueStorageC* _this)
	{
		destroyStorageC(_this);
	}

	internal static unsafe void deleteStorageB(std.ValueStorageB* _this)
	{
		destroyStorageB(_this);
	}

	/// <summary>
	/// Returns the stored callback for a uint argument; a null target yields null, and invoking
	/// that would throw.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Action<uint> Item(UIntActionRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (Action<uint>)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(UIntActionRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Reads the target of _other's handle and allocates a new, separate handle for it in _handle.
	/// Both slots then keep the same delegate alive, and each one must be released on its own;
	/// releasing one leaves the other usable. Whatever _handle held before is overwritten without
	/// being freed.
	/// </summary>
	internal static unsafe UIntActionRoot* copy(UIntActionRoot* _handle, UIntActionRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	internal static unsafe void deleteStorageA(std.ValueStorageA* _this)
	{
		destroyStorageA(_this);
	}

	/// <summary>
	/// Returns the stored Action&lt;bool&gt;; the cast throws if the slot holds another delegate
	/// type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Action<bool> Item(BoolActionRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (Action<bool>)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(BoolActionRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Same as the Action&lt;uint&gt; copy: a second, independent handle to the same delegate.
	/// </summary>
	internal static unsafe BoolActionRoot* copy(BoolActionRoot* _handle, BoolActionRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Forwards to destroySizedBlock24 with no extra work.
	/// </summary>
	internal static unsafe void deleteSizedBlock24(SizedBlock24* _this)
	{
		destroySizedBlock24(_this);
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LaunchCenterUI Item(LaunchCenterUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LaunchCenterUI)handle.Target;
	}

	/// <summary>
	/// Same body as Item for the launch center slot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LaunchCenterUI ItemForAccess(LaunchCenterUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LaunchCenterUI)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe LaunchCenterUIRoot* assign(LaunchCenterUIRoot* _handle, WindowsUI.LaunchCenterUI target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(LaunchCenterUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Gives _handle its own handle to _other's target; each slot is released separately.
	/// </summary>
	internal static unsafe LaunchCenterUIRoot* copy(LaunchCenterUIRoot* _handle, LaunchCenterUIRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	[SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe LaunchCenterUIRoot* allocate(LaunchCenterUIRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Returns null, so this window type supplies no native model.
	/// </summary>
	internal static unsafe ILayoutBuilderNativeModel* getNativeModel(LayoutBuilderWnd* _this)
	{
		return null;
	}

	internal static unsafe CRuntimeClass* getLayoutBuilderRuntimeClass()
	{
		return getBaseRuntimeClass();
	}

	internal static unsafe AFX_MSGMAP* getMessageMap(LayoutBuilderWnd* _this)
	{
		return getLayoutBuilderBaseMessageMap();
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LayoutBuilderUI Item(LayoutBuilderUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LayoutBuilderUI)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe LayoutBuilderUIRoot* assign(LayoutBuilderUIRoot* _handle, WindowsUI.LayoutBuilderUI target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(LayoutBuilderUIRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe LayoutBuilderUIRoot* allocate(LayoutBuilderUIRoot* _handle)
	{
		GCHandle handle = GCHandle.Alloc(null);
		*(long*)_handle = ((IntPtr)handle).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Destroys the holder's storage, reached by casting the holder pointer to the storage type.
	/// </summary>
	internal static unsafe void deleteListHolder(std.ListHolder* _this)
	{
		destroyListStorage((std.ListStorage*)_this);
	}

	internal static unsafe void deleteListNodeHolder(std.ListNodeHolder* _this)
	{
		destroyListNodeHolder(_this);
	}

	/// <summary>
	/// Stores only the node pointer, in the iterator's first 8 bytes; _Plist is accepted but not
	/// kept.
	/// </summary>
	internal static unsafe std.ListIterator* constructListIterator(std.ListIterator* _this, std.ListNode* _Pnode, std.ListHead* _Plist)
	{
		*(long*)_this = (long)_Pnode;
		return _this;
	}

	/// <summary>
	/// Reads the first 8 bytes of the list value as the head node pointer and frees that node. The
	/// list value pointer is passed as the allocator, which deallocateListNode does not read.
	/// </summary>
	internal static unsafe void freeListHead(std.ListValue* _this)
	{
		deallocateListNode((std.ListNodeAllocator*)_this, (std.ListNode*)*(long*)_this);
	}

	/// <summary>
	/// Same sizing logic as the menu item allocator, with 40-byte nodes. Example: 2 nodes request
	/// 80 bytes; 0 nodes return null without allocating.
	/// </summary>
	internal static unsafe std.ListNode* allocateListNodes(std.ListNodeAllocator* _Al, ulong _Count)
	{
		ulong size = _Count * 40ul;
		// 461168601842738790 is ulong.MaxValue divided by 40, rounded down; above it the product
		// would wrap, so size is pinned to ulong.MaxValue instead.
		if (461168601842738790ul < _Count)
		{
			size = ulong.MaxValue;
		}
		void* ptr;
		if (size >= BigAllocationThreshold)
		{
			ptr = buffer_new(size);
		}
		else if (size != 0ul)
		{
			ptr = @new(size);
		}
		else
		{
			ptr = null;
		}
		return (std.ListNode*)ptr;
	}

	/// <summary>
	/// Frees one node with an explicit size of 40 bytes, matching the element size
	/// allocateListNodes uses; _Al is not read.
	/// </summary>
	internal static unsafe void deallocateListNode(std.ListNodeAllocator* _Al, std.ListNode* _Ptr)
	{
		delete(_Ptr, 40ul);
	}

	/// <summary>
	/// Does nothing: a node made with this tag needs no setup.
	/// </summary>
	internal static unsafe void constructListNode(std.ListNodeBuilder* _this, std._Not_a_node_tag tag)
	{
	}

	/// <summary>
	/// Forwards to deallocateListNode, reusing the list value pointer as the allocator argument.
	/// </summary>
	internal static unsafe void freeListNode(std.ListValue* _this, std.ListNode* _Pnode)
	{
		deallocateListNode((std.ListNodeAllocator*)_this, _Pnode);
	}

	/// <summary>
	/// Reinterprets the upgrade window as an InteropWindow and returns that window's handle as a
	/// long; the cast relies on the InteropWindow part sitting at the start.
	/// </summary>
	internal static unsafe long getNativeWindowHandle(LicenseEntryUpgradeInteropWindow* _this)
	{
		return getInteropWindowHandle((InteropWindow*)_this);
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LicenseStatus.LicenseEntryUpgradeWindow Item(LicenseEntryUpgradeWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LicenseStatus.LicenseEntryUpgradeWindow)handle.Target;
	}

	/// <summary>
	/// Same body as Item for this slot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LicenseStatus.LicenseEntryUpgradeWindow ItemForAccess(LicenseEntryUpgradeWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LicenseStatus.LicenseEntryUpgradeWindow)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe LicenseEntryUpgradeWindowRoot* assign(LicenseEntryUpgradeWindowRoot* _handle, WindowsUI.LicenseStatus.LicenseEntryUpgradeWindow target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(LicenseEntryUpgradeWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	internal static unsafe LicenseEntryUpgradeWindowRoot* copy(LicenseEntryUpgradeWindowRoot* _handle, LicenseEntryUpgradeWindowRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Casts the block to its 16-byte storage type and destroys it.
	/// </summary>
	internal static unsafe void deleteSizedBlock16A(SizedBlock16A* _this)
	{
		destroySizedBlock16((std.SizedBlock16Storage*)_this);
	}

	/// <summary>
	/// Returns the license agreement window held by the slot, or null if no target has been set.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LicenseAgreement.LicenseAgreementWindow Item(LicenseAgreementWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LicenseAgreement.LicenseAgreementWindow)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe LicenseAgreementWindowRoot* assign(LicenseAgreementWindowRoot* _handle, WindowsUI.LicenseAgreement.LicenseAgreementWindow target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(LicenseAgreementWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Allocates a separate handle in _handle for _other's target.
	/// </summary>
	internal static unsafe LicenseAgreementWindowRoot* copy(LicenseAgreementWindowRoot* _handle, LicenseAgreementWindowRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LicenseStatus.LicenseEntryWindow Item(LicenseEntryWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LicenseStatus.LicenseEntryWindow)handle.Target;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe LicenseEntryWindowRoot* assign(LicenseEntryWindowRoot* _handle, WindowsUI.LicenseStatus.LicenseEntryWindow target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(LicenseEntryWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Allocates a separate handle in _handle for _other's target; both slots need their own
	/// release.
	/// </summary>
	internal static unsafe LicenseEntryWindowRoot* copy(LicenseEntryWindowRoot* _handle, LicenseEntryWindowRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.LicenseStatus.LicenseStatusWindow Item(LicenseStatusWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.LicenseStatus.LicenseStatusWindow)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe LicenseStatusWindowRoot* assign(LicenseStatusWindowRoot* _handle, WindowsUI.LicenseStatus.LicenseStatusWindow target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(LicenseStatusWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Copies by making a new handle to the same window, not by sharing the handle value.
	/// </summary>
	internal static unsafe LicenseStatusWindowRoot* copy(LicenseStatusWindowRoot* _handle, LicenseStatusWindowRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Returns the managed model held by the slot; the cast throws if the slot holds another type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe LayoutObjectTreeManagedModel Item(LayoutObjectTreeModelRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (LayoutObjectTreeManagedModel)handle.Target;
	}

	/// <summary>
	/// Frees the model's handle and zeroes the slot.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(LayoutObjectTreeModelRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Returns the field picker model held by the slot, or null if its target is null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe FieldPickerManagedModel Item(FieldPickerModelRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (FieldPickerManagedModel)handle.Target;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(FieldPickerModelRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.DocumentWorkspace.ObjectsPaneWindow Item(ObjectsPaneWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.DocumentWorkspace.ObjectsPaneWindow)handle.Target;
	}

	/// <summary>
	/// Same body as Item for the objects pane slot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.DocumentWorkspace.ObjectsPaneWindow ItemForAccess(ObjectsPaneWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.DocumentWorkspace.ObjectsPaneWindow)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ObjectsPaneWindowRoot* assign(ObjectsPaneWindowRoot* _handle, WindowsUI.DocumentWorkspace.ObjectsPaneWindow target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void release(ObjectsPaneWindowRoot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}

	/// <summary>
	/// Gives _handle its own handle to the same pane window as _other.
	/// </summary>
	internal static unsafe ObjectsPaneWindowRoot* copy(ObjectsPaneWindowRoot* _handle, ObjectsPaneWindowRoot* _other)
	{
		GCHandle source = (GCHandle)new IntPtr(*(long*)_other);
		*(long*)_handle = ((IntPtr)GCHandle.Alloc(source.Target)).ToInt64();
		return _handle;
	}

	/// <summary>
	/// Casts the container to its storage and destroys it.
	/// </summary>
	internal static unsafe void deleteObjectContainer(std.ObjectContainer* _this)
	{
		destroyObjectStorage((std.ObjectStorage*)_this);
	}

	/// <summary>
	/// Acts only when updateKind is 11, passing canInteract on to changeCanInteract; any other kind
	/// is ignored. MarshalAs U1 makes canInteract a one-byte boolean at the native boundary.
	/// </summary>
	internal static unsafe void removeLayoutWithStatus_0(ManageLayoutsWindow* _this, int updateKind, [MarshalAs(UnmanagedType.U1)] bool canInteract)
	{
		if (updateKind == 11)
		{
			changeCanInteract(_this, canInteract);
		}
	}

	/// <summary>
	/// Decodes the generic NativeHandleSlot as a ManageLayouts object; the cast throws if the slot
	/// holds any other type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe WindowsUI.ManageLayouts.ManageLayouts Item(NativeHandleSlot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.ManageLayouts.ManageLayouts)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe WindowsUI.ManageLayouts.ManageLayouts ItemForAccess(NativeHandleSlot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		return (WindowsUI.ManageLayouts.ManageLayouts)handle.Target;
	}

	/// <summary>
	/// Swaps the target; the handle value in the slot is unchanged.
	/// </summary>
	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe NativeHandleSlot* assign(NativeHandleSlot* _handle, WindowsUI.ManageLayouts.ManageLayouts target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Target = target;
		return _handle;
	}

	/// <summary>
	/// Frees the handle and writes zero, after which the slot can't be decoded until it is
	/// refilled.
	/// </summary>
	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void release(NativeHandleSlot* _handle)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)_handle);
		handle.Free();
		*(long*)_handle = 0L;
	}
}
