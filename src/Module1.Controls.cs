/*
 * Bridges native MFC-style code and managed WPF objects: native structures hold 64-bit GCHandle
 * values in their first field, and the Get, Set, Assign and Free helpers turn those values back
 * into managed objects, point them at new objects, copy them or release them. Each handle cell
 * must be freed exactly once with its Free helper, and a cell is unusable after that until it is
 * reassigned. The control and window hooks return fixed values or forward teardown to native
 * destroy routines, and the combo box helpers search and edit the items of the WPF combo box found
 * for a native control. TrackListMovingRow keeps the row-move state that is shared through static
 * fields on WPFCListView. DEBUG is defined so that the Debug.Assert calls in this file are
 * compiled in and fire.
 */
#define DEBUG

using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using WindowsUI;
using WindowsUI.UploadtoServer;

using WPFC;

internal partial class Module1
{
    /// <summary>
    /// Copies a handle cell. A new GCHandle is allocated for the object the source cell refers to,
    /// so afterwards both cells keep that object alive on their own and each must be freed
    /// separately. The destination pointer is returned so calls can be chained like an assignment.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static FinishCallbackHandleSlot* AssignHandleCell(FinishCallbackHandleSlot* handle, FinishCallbackHandleSlot* other)
    {
        // The cell's first 8 bytes hold the IntPtr from GCHandle.ToIntPtr. Converting it back
        // throws InvalidOperationException if the cell was zeroed by a Free helper.
        IntPtr value = new IntPtr(*(long*)other);
        GCHandle gcHandle = (GCHandle)value;
        *(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle.Target));
        return handle;
    }

    /// <summary>
    /// Returns whatever the handle currently targets, cast to the array type. A null target gives
    /// null, and a target of another type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IHostFolder[] GetHostFolders(HostFolderHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (IHostFolder[])gcHandle.Target;
    }

    /// <summary>
    /// Frees the GCHandle so the folder array can be collected, then zeroes the cell. A later Get
    /// or Free on the same cell then throws instead of reading a released handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeHostFolders(HostFolderHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Same lookup as GetHostFolders, but for the uploading item array. The handle stays allocated,
    /// so the caller must still free the cell.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static IUploadingItem[] GetUploadingItems(UploadingItemHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (IUploadingItem[])gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeUploadingItems(UploadingItemHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Forwards to ReleaseListIterator with the same pointer and adds no logic of its own.
    /// </summary>
    internal unsafe static void DestroyListIterator(std.ListIteratorHandle* iterator)
    {
        ReleaseListIterator(iterator);
    }

    /// <summary>
    /// Returns the SynchronizationContext that is kept alive through the cell, or null if the
    /// handle's target was never set.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static SynchronizationContext GetSyncContext(SyncContextHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (SynchronizationContext)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeSyncContext(SyncContextHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Same copy rule as AssignHandleCell. The destination gets its own handle to the same
    /// SynchronizationContext.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static SyncContextHandle* AssignSyncContextHandle(SyncContextHandle* handle, SyncContextHandle* other)
    {
        IntPtr value = new IntPtr(*(long*)other);
        GCHandle gcHandle = (GCHandle)value;
        *(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle.Target));
        return handle;
    }

    /// <summary>
    /// Releases the 16-byte buffer block only when _Dealloc is true. With false, the memory is left
    /// to the caller.
    /// </summary>
    internal unsafe static void DeallocateBuffer(std.BufferHandle* buffer, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            DeleteMemory(buffer, 16uL);
        }
    }

    internal unsafe static void ResetBuffer(std.BufferHandle* buffer, bool* flag)
    {
    }

    /// <summary>
    /// Recovers the managed uploading model from its handle. The cast throws if the cell holds any
    /// other type.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static UploadingModelInterop GetUploadingModel(UploadingModelHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (UploadingModelInterop)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeUploadingModel(UploadingModelHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Picker model lookup. The object stays alive until FreePickerModel runs on this cell.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ServerPickerManagedModelWrapper GetPickerModel(PickerModelHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (ServerPickerManagedModelWrapper)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreePickerModel(PickerModelHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// GetUploadWindow and GetUploadWindowView read the same cell in the same way and always return
    /// the same window.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static UploadtoServerWindow GetUploadWindow(UploadWindowHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (UploadtoServerWindow)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static UploadtoServerWindow GetUploadWindowView(UploadWindowHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (UploadtoServerWindow)gcHandle.Target;
    }

    /// <summary>
    /// Points the existing handle at a new window without allocating, so the cell needs no extra
    /// Free. The previous window is no longer kept alive by this handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static UploadWindowHandle* SetUploadWindow(UploadWindowHandle* handle, UploadtoServerWindow target)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = target;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeUploadWindow(UploadWindowHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Copies the window handle into a new GCHandle. Freeing either cell does not affect the other.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static UploadWindowHandle* AssignUploadWindowHandle(UploadWindowHandle* handle, UploadWindowHandle* other)
    {
        IntPtr value = new IntPtr(*(long*)other);
        GCHandle gcHandle = (GCHandle)value;
        *(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle.Target));
        return handle;
    }

    /// <summary>
    /// The result comes from the static WPFAssists call. The WPFAssists instance made on the line
    /// before it is not kept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDefaultBrowserOpen()
    {
        new WPFAssists();
        return WPFAssists.IsDefaultBrowserOpen();
    }

    /// <summary>
    /// Works like IsDefaultBrowserOpen: an instance is created and dropped, then the static close
    /// routine runs.
    /// </summary>
    internal static void CloseDefaultBrowser()
    {
        new WPFAssists();
        WPFAssists.CloseDefaultBrowser();
    }

    /// <summary>
    /// These dialog and base-state hooks do nothing, so native callers can invoke them with any
    /// state or result value.
    /// </summary>
    internal unsafe static void OnBaseStateChanged(WPFCBase* self, uint nState)
    {
    }

    internal unsafe static void OnDialogResult(WPFCDialog* self, uint nResult)
    {
    }

    internal unsafe static void OnDialogInit(WPFCDialog* self)
    {
    }

    /// <summary>
    /// Always reports zero resolved controls, and the ID list is not touched.
    /// </summary>
    internal unsafe static int ResolvePageControls(WPFCPropertyPage* self, std.ControlIdList* ctrlIDs)
    {
        return 0;
    }

    internal unsafe static void OnPageActivate(WPFCPropertyPage* self)
    {
    }

    /// <summary>
    /// Pages can always close, and the property sheet hooks below always report a clean, ready
    /// sheet, whatever object is passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanPageClose(WPFCPropertyPage* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSheetDirty(WPFCPropertySheet* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSheetReady(WPFCPropertySheet* self)
    {
        return true;
    }

    internal unsafe static void OnSheetInit(WPFCPropertySheet* self)
    {
    }

    /// <summary>
    /// Same free-and-zero pattern: one Free per allocated handle, and the zeroed cell marks it
    /// released.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDisposableHandle(DisposableHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static UIElement GetUIElement(UIElementHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (UIElement)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static UIElementHandle* SetUIElement(UIElementHandle* handle, UIElement target)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = target;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeUIElement(UIElementHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static UIElementHandle* AssignUIElementHandle(UIElementHandle* handle, UIElementHandle* other)
    {
        IntPtr value = new IntPtr(*(long*)other);
        GCHandle gcHandle = (GCHandle)value;
        *(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle.Target));
        return handle;
    }

    /// <summary>
    /// Allocates a handle whose target is null and stores it, so the cell is valid before any
    /// element exists. SetUIElement can later fill it without a new allocation.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static UIElementHandle* CreateNullUIElementHandle(UIElementHandle* handle)
    {
        *(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Releases a generic handle cell. Like the other Free helpers, it throws if the cell is
    /// already zero.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeHandleSlot(HandleSlot* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static WPFCWindow GetWPFCWindow(WPFCWindowHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (WPFCWindow)gcHandle.Target;
    }

    /// <summary>
    /// Reads the same cell with the same cast as GetWPFCWindow and gives the same result.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static WPFCWindow GetWPFCWindowCached(WPFCWindowHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (WPFCWindow)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeWPFCWindow(WPFCWindowHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Button state and style are always reported as 0, and SetButtonHighlight ignores its value.
    /// </summary>
    internal unsafe static int GetButtonState(WPFCButtonCtl* self)
    {
        return 0;
    }

    internal unsafe static int GetButtonStyle(WPFCButtonCtl* self)
    {
        return 0;
    }

    internal unsafe static void SetButtonHighlight(WPFCButtonCtl* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
    }

    /// <summary>
    /// Reinterprets the wrapper as a CButton pointer, which relies on the wrapper starting with the
    /// CButton layout. Teardown is then left entirely to DestroyButton.
    /// </summary>
    internal unsafe static void ResetButtonControl(WPFCButtonCtl* self)
    {
        DestroyButton((CButton*)self);
    }

    /// <summary>
    /// Returns 1 for every character and does not look at it.
    /// </summary>
    internal unsafe static int OnEditChar(WPFCEditCtl* self, ushort ch)
    {
        return 1;
    }

    internal unsafe static void ResetEditControl(WPFCEditCtl* self)
    {
        DestroyEdit((CEdit*)self);
    }

    /// <summary>
    /// Always reports the drop-down as closed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsComboBoxDropped(WPFCComboBoxCtl* self)
    {
        return false;
    }

    internal unsafe static void ResetComboBoxControl(WPFCComboBoxCtl* self)
    {
        DestroyComboBox((CComboBox*)self);
    }

    internal unsafe static void ResetStaticControl(WPFCStaticCtl* self)
    {
        DestroyStatic((CStatic*)self);
    }

    internal unsafe static void ResetProgressBar(WPFCProgressBar* self)
    {
        DestroyProgressCtrl((CProgressCtrl*)self);
    }

    /// <summary>
    /// These list hooks return fixed answers (0, null or false) for any item or subitem index.
    /// Callers get no per-row data from them.
    /// </summary>
    internal unsafe static int GetListSubItemState(WPFCListCtrl* self, int nSubItem)
    {
        return 0;
    }

    internal unsafe static int GetListItemState(WPFCListCtrl* self, int nItem)
    {
        return 0;
    }

    internal unsafe static void SetListItemClicked(WPFCListCtrl* self, [MarshalAs(UnmanagedType.U1)] bool clicked)
    {
    }

    /// <summary>
    /// -1 means no item was found, for any start index.
    /// </summary>
    internal unsafe static int FindListItem(WPFCListCtrl* self, int startFrom)
    {
        return -1;
    }

    internal unsafe static HICON__* GetListItemIcon(WPFCListCtrl* self, int nItem, int nSubItem)
    {
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetListItemImageInfo(WPFCListCtrl* self, int nItem, int nSubItem, _IMAGEINFO* imgInfo)
    {
        return false;
    }

    /// <summary>
    /// Returns -2 for every item. Unlike GetListItemImageInfo, which returns false, this gives the
    /// native caller an integer status.
    /// </summary>
    internal unsafe static int GetListImageInfoStatus(WPFCListCtrl* self, int nItem, int nSubItem, _IMAGEINFO* imgInfo)
    {
        return -2;
    }

    internal unsafe static HBITMAP__* GetListItemBitmap(WPFCListCtrl* self, int nItem, int nSubItem, int type)
    {
        return null;
    }

    internal unsafe static int GetListItemFont(WPFCListCtrl* self, int nItem, int nSubItem, uint* fontFace)
    {
        return 0;
    }

    internal unsafe static int GetListColumnCount(WPFCListCtrl* self)
    {
        return 0;
    }

    internal unsafe static int GetListItemFlags(WPFCListCtrl* self, int item)
    {
        return 0;
    }

    internal unsafe static void SetListHitDragIcon(WPFCListCtrl* self, [MarshalAs(UnmanagedType.U1)] bool hitDragIcon)
    {
    }

    internal unsafe static HICON__* GetListCursorIcon(WPFCListCtrl* self, WPFCListCtrl.CURSOR4LISTVIEW type)
    {
        return null;
    }

    internal unsafe static int GetListItemOverlay(WPFCListCtrl* self, int nItem, int nSubItem)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsListMultiSelect(WPFCListCtrl* self)
    {
        return false;
    }

    internal unsafe static void OnLinkInit(WPFCLinkCtrl* self)
    {
    }

    internal unsafe static void ResetLinkControl(WPFCLinkCtrl* self)
    {
        DestroyLinkCtrl((CMFCLinkCtrl*)self);
    }

    /// <summary>
    /// Frees the DataTable handle. The table itself can be collected once no other handle or
    /// reference holds it.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDataTableHandle(DataTableHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// The storage's first 8 bytes are taken as the node pointer, and that node is released as a
    /// 32-byte block.
    /// </summary>
    internal unsafe static void DestroyListNodeStorage(std.ListNodeStorage* storage)
    {
        DeallocateListNode((std.ListAllocator*)storage, (std.ListNodePtr*)(*(long*)storage));
    }

    /// <summary>
    /// Same as DestroyListNodeStorage, but the head block is 40 bytes. The size passed here must
    /// match the size it was allocated with.
    /// </summary>
    internal unsafe static void DestroyListStorage(std.ListStorage* storage)
    {
        DeallocateListHead((std.ListHeadAllocator*)storage, (std.ListHeadPtr*)(*(long*)storage));
    }

    /// <summary>
    /// Stores the node pointer in the cursor's only field. The list argument is not stored and does
    /// not affect the result.
    /// </summary>
    internal unsafe static std.ListCursor* ConstructListCursor(std.ListCursor* cursor, std.ListNodePtr* _Pnode, std.ListHandle* _Plist)
    {
        *(long*)cursor = (long)_Pnode;
        return cursor;
    }

    internal unsafe static std.ListCursorAlt* ConstructListCursorAlt(std.ListCursorAlt* cursor, std.ListHeadPtr* _Pnode, std.ListContainer* _Plist)
    {
        *(long*)cursor = (long)_Pnode;
        return cursor;
    }

    /// <summary>
    /// Sized release of one 32-byte list node. The allocator argument is not used.
    /// </summary>
    internal unsafe static void DeallocateListNode(std.ListAllocator* _Al, std.ListNodePtr* _Ptr)
    {
        DeleteMemory(_Ptr, 32uL);
    }

    internal unsafe static void DeallocateListHead(std.ListHeadAllocator* _Al, std.ListHeadPtr* _Ptr)
    {
        DeleteMemory(_Ptr, 40uL);
    }

    /// <summary>
    /// Window teardown goes through the CWnd base view of the wrapper, as with the control resets
    /// above.
    /// </summary>
    internal unsafe static void ResetWndControl(WPFCWnd* self)
    {
        ReleaseWindowHandle((CWnd*)self);
    }

    internal unsafe static void ResetPaintContext(WPFCPaintDC* self)
    {
        DestroyPaintDC((CPaintDC*)self);
    }

    internal unsafe static void ResetOwnerWnd(WPFCOwnerWnd* self)
    {
        ReleaseWindowHandle((CWnd*)self);
    }

    /// <summary>
    /// These runtime-class getters forward to the base class's getter unchanged, so type queries on
    /// the wrappers report the base class.
    /// </summary>
    internal unsafe static CRuntimeClass* GetWndRuntimeClass()
    {
        return GetWndBaseRuntimeClass();
    }

    internal unsafe static CRuntimeClass* GetCtrlRuntimeClass()
    {
        return GetCtrlBaseRuntimeClass();
    }

    /// <summary>
    /// Runs ReleaseWnd first and then ResetWndBase, both on the same object viewed as a CWnd.
    /// </summary>
    internal unsafe static void ResetEditWnd(WPFCEditCtl* self)
    {
        ReleaseWnd((CWnd*)self);
        ResetWndBase((CWnd*)self);
    }

    /// <summary>
    /// Validity is whatever the CWnd base check reports. The edit wrapper adds nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEditWndValid(WPFCEditCtl* self)
    {
        return IsWndBaseValid((CWnd*)self);
    }

    internal unsafe static CRuntimeClass* GetListRuntimeClass()
    {
        return GetListBaseRuntimeClass();
    }

    /// <summary>
    /// Binary search over the WPF combo box items, ordered by string.Compare, returning the index
    /// of an exact match, else the low bound.
    /// With items apple, cherry, plum and "banana", middle starts at 1 (cherry &gt; banana,
    /// so high = 0), then middle 0 (apple &lt; banana, so low = 1), then low &gt; high and 1 is
    /// returned, the slot where banana would go.
    /// </summary>
    internal unsafe static int FindComboBoxItemIndex(WPFCComboBoxCtl* self, ushort* lpszString)
    {
        // Turns the null-terminated UTF-16 native string into a managed string for the
        // comparisons.
        string find = new string((char*)lpszString);
        WPFCComboBox comboBox = GetWPFObject<WPFCComboBox>((CWnd*)self);
        int low = 0;
        // high starts at Count, not Count - 1. The loop guard against middle >= Count keeps the
        // index in range. An empty list returns 0 without entering the loop.
        int high = comboBox.Items.Count;
        int middle = high >> 1;
        if (0 <= high)
        {
            while (middle < comboBox.Items.Count)
            {
                System.Windows.Controls.ComboBoxItem comboBoxItem = comboBox.Items[middle] as System.Windows.Controls.ComboBoxItem;
                if (comboBoxItem != null)
                {
                    object content = comboBoxItem.Content;
                    // Only ComboBoxItem entries whose Content is exactly a string are compared.
                    if (content != null && object.ReferenceEquals(content.GetType(), typeof(string)))
                    {
                        // string.Compare uses the current culture, so the order depends on the
                        // thread's culture settings.
                        int comparison = string.Compare((string)comboBoxItem.Content, find);
                        if (comparison >= 0)
                        {
                            if (comparison <= 0)
                            {
                                // An exact match stops the search and returns its index.
                                return middle;
                            }

                            high = middle - 1;
                        } else
                        {
                            low = middle + 1;
                        }
                    } else
                    {
                        // An entry that cannot be compared ends the search.
                        break;
                    }

                    // Middle is recomputed only after a ComboBoxItem has been seen, from the
                    // bounds narrowed above.
                    middle = (high + low) >> 1;
                } else
                {
                    break;
                }

                if (low > high)
                {
                    break;
                }
            }
        }

        // Low is the result when the search ends without a match.
        return low;
    }

    /// <summary>
    /// Binary search for an exact match from nIndexStart, returning its index or -1. With items
    /// apple, cherry, plum, start -1 and "plum": low 0 and high 3 give middle 1 (cherry &lt; plum,
    /// so low = 2), then middle (3+2)&gt;&gt;1 = 2, which matches, so 2 is returned.
    /// </summary>
    internal unsafe static int FindComboBoxItemFrom(WPFCComboBoxCtl* self, int nIndexStart, ushort* lpszFind)
    {
        int result = -1;
        string find = new string((char*)lpszFind);
        WPFCComboBox comboBox = GetWPFObject<WPFCComboBox>((CWnd*)self);
        // A start of -1 means search from the first item.
        int start = ((nIndexStart != -1) ? nIndexStart : 0);
        int low = start;
        int high = comboBox.Items.Count;
        // The first probe is midway between the start and Count. Items before the start are never
        // examined.
        int middle = (high + start) >> 1;
        if (start <= high)
        {
            do
            {
                // Leaves the loop once the probe reaches past the end. For "zebra" above, low
                // climbs to 3, middle becomes 3, and -1 is returned.
                if (middle >= comboBox.Items.Count)
                {
                    break;
                }

                System.Windows.Controls.ComboBoxItem comboBoxItem = comboBox.Items[middle] as System.Windows.Controls.ComboBoxItem;
                if (comboBoxItem != null)
                {
                    object content = comboBoxItem.Content;
                    if (content != null && object.ReferenceEquals(content.GetType(), typeof(string)))
                    {
                        int comparison = string.Compare((string)comboBoxItem.Content, find);
                        if (comparison >= 0)
                        {
                            if (comparison <= 0)
                            {
                                // Only an exact comparison of 0 sets the result. Every other exit
                                // keeps -1.
                                result = middle;
                                break;
                            }

                            high = middle - 1;
                        } else
                        {
                            low = middle + 1;
                        }

                        middle = (high + low) >> 1;
                    } else
                    {
                        // An entry that cannot be compared ends the search, keeping -1.
                        break;
                    }
                } else
                {
                    break;
                }
            } while (low <= high);
        }

        return result;
    }

    /// <summary>
    /// Returns the item's previous enabled state as 1 or 0, then applies the new one, where any
    /// nonzero value means enabled. An index at or beyond Count, or an entry that is not a
    /// ComboBoxItem, returns 0 and changes nothing.
    /// </summary>
    internal unsafe static int SetComboItemEnabled(WPFCComboBoxCtl* self, int position, int enabled)
    {
        int result = 0;
        WPFCComboBox comboBox = GetWPFObject<WPFCComboBox>((CWnd*)self);
        if (position < comboBox.Items.Count)
        {
            System.Windows.Controls.ComboBoxItem comboBoxItem = comboBox.Items[position] as System.Windows.Controls.ComboBoxItem;
            if (comboBoxItem != null)
            {
                // The old state is read before the assignment below so the caller can restore it.
                result = (comboBoxItem.IsEnabled ? 1 : 0);
                comboBoxItem.IsEnabled = enabled != 0;
            }
        }

        return result;
    }

    /// <summary>
    /// Reports 1 if the item at the position is an enabled ComboBoxItem, and 0 otherwise, including
    /// when the index is at or beyond Count.
    /// </summary>
    internal unsafe static int IsComboItemEnabled(WPFCComboBoxCtl* self, int position)
    {
        int result = 0;
        WPFCComboBox comboBox = GetWPFObject<WPFCComboBox>((CWnd*)self);
        if (position < comboBox.Items.Count)
        {
            System.Windows.Controls.ComboBoxItem comboBoxItem = comboBox.Items[position] as System.Windows.Controls.ComboBoxItem;
            if (comboBoxItem != null)
            {
                result = (comboBoxItem.IsEnabled ? 1 : 0);
            }
        }

        return result;
    }

    /// <summary>
    /// Replaces an item's text in place. Out-of-range indexes and non-ComboBoxItem entries are
    /// ignored.
    /// </summary>
    internal unsafe static void SetComboItemText(WPFCComboBoxCtl* self, int nIndex, ushort* lpszText)
    {
        WPFCComboBox comboBox = GetWPFObject<WPFCComboBox>((CWnd*)self);
        if (nIndex >= comboBox.Items.Count)
        {
            return;
        }

        System.Windows.Controls.ComboBoxItem comboBoxItem = comboBox.Items[nIndex] as System.Windows.Controls.ComboBoxItem;
        if (comboBoxItem == null)
        {
            return;
        }

        object content = comboBoxItem.Content;
        // Only string content is replaced. Items whose content is another kind of object keep it
        // unchanged.
        if (content == null || !object.ReferenceEquals(content.GetType(), typeof(string)))
        {
            return;
        }

        comboBoxItem.Content = new string((char*)lpszText);
    }

    internal unsafe static CRuntimeClass* GetComboBoxRuntimeClass()
    {
        return GetComboBoxBaseRuntimeClass();
    }

    internal unsafe static CRuntimeClass* GetButtonRuntimeClass()
    {
        return GetButtonBaseRuntimeClass();
    }

    /// <summary>
    /// Native-style new of a 320-byte list control: allocate raw memory, construct it in place, and
    /// return it as CObject.
    /// </summary>
    internal unsafe static CObject* CreateListCtrl()
    {
        WPFCListCtrl* listCtrl = (WPFCListCtrl*)AllocateMemory(320uL);
        try
        {
            // A failed allocation returns null without running the constructor.
            return (CObject*)((listCtrl == null) ? null : ConstructListCtrl(listCtrl));
        }
        catch
        {
            // If construction throws, the raw block is released before the exception is rethrown,
            // so nothing leaks.
            DeleteMemory(listCtrl);
            throw;
        }
    }

    internal unsafe static CRuntimeClass* GetLinkRuntimeClass()
    {
        return GetLinkBaseRuntimeClass();
    }

    /// <summary>
    /// Any call fails the debug assertion, because DEBUG is defined at the top of this file.
    /// </summary>
    internal unsafe static void AssertListUnreachable(WPFCListCtrl* self)
    {
        Debug.Assert(false);
    }

    /// <summary>
    /// Notifications reaching this hook trip the assertion. pResult is not written.
    /// </summary>
    internal unsafe static void OnListNotify(WPFCListCtrl* self, tagNMHDR* pNMHDR, long* pResult)
    {
        Debug.Assert(false);
    }

    /// <summary>
    /// Records a keyboard-driven row move in the static fields shared through WPFCListView. Moves
    /// made with the mouse are ignored entirely.
    /// </summary>
    internal unsafe static void TrackListMovingRow(WPFCListCtrl* self, int nSrcItem, int nDstItem, [MarshalAs(UnmanagedType.U1)] bool byMouse)
    {
        if (byMouse)
        {
            return;
        }

        // While a move is in progress, each new call must name the same source row. A mismatch
        // only asserts and leaves the stored source as it is.
        if (WPFCListView.MovingSrcRow != -1 && nSrcItem != -1)
        {
            Debug.Assert(WPFCListView.MovingSrcRow == nSrcItem, "Something wrong!");
        } else
        {
            // Starts a move when none is recorded, or clears the source when nSrcItem is -1. For
            // example, calls (3,4) then (3,5) leave source 3 and destination 5.
            WPFCListView.MovingSrcRow = nSrcItem;
        }

        // The destination always takes the latest value, even after a mismatched source.
        WPFCListView.MovingDstRow = nDstItem;
    }

    internal unsafe static CRuntimeClass* GetViewRuntimeClass()
    {
        return GetViewBaseRuntimeClass();
    }

    /// <summary>
    /// GetDataTable and GetDataTableCached read the cell identically. Neither one allocates or
    /// frees.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DataTable GetDataTable(DataTableHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (DataTable)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static DataTable GetDataTableCached(DataTableHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (DataTable)gcHandle.Target;
    }

    /// <summary>
    /// Retargets the existing handle to another table. The old table is no longer held by this
    /// cell.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static DataTableHandle* SetDataTable(DataTableHandle* handle, DataTable target)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Gives the destination cell its own handle to the same DataTable, and both cells must be
    /// freed.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static DataTableHandle* AssignDataTableHandle(DataTableHandle* handle, DataTableHandle* other)
    {
        IntPtr value = new IntPtr(*(long*)other);
        GCHandle gcHandle = (GCHandle)value;
        *(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle.Target));
        return handle;
    }

    /// <summary>
    /// The getters below follow the same read-and-cast rule for each WPF control type. Each control
    /// stays alive until its matching Free helper zeroes the cell.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Image GetImageControl(ImageHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (Image)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeImageControl(ImageHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static ListView GetListViewControl(ListViewHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (ListView)gcHandle.Target;
    }

    /// <summary>
    /// Same result as GetListViewControl. No separate cached copy is kept.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ListView GetListViewControlCached(ListViewHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (ListView)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeListViewControl(ListViewHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static ProgressBar GetProgressBarControl(ProgressBarHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (ProgressBar)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeProgressBarControl(ProgressBarHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static ComboBox GetComboBoxControl(ComboBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (ComboBox)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static ComboBox GetComboBoxControlCached(ComboBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (ComboBox)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeComboBoxControl(ComboBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static PasswordBox GetPasswordBoxControl(PasswordBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (PasswordBox)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreePasswordBoxControl(PasswordBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static TextBox GetTextBoxControl(TextBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (TextBox)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static TextBox GetTextBoxControlCached(TextBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (TextBox)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeTextBoxControl(TextBoxHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static Button GetButtonControl(ButtonHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        return (Button)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeButtonControl(ButtonHandle* handle)
    {
        IntPtr value = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Cleans up the cell by reinterpreting it as the ATL control and destroying that.
    /// </summary>
    internal unsafe static void ResetAtlCtl(ATL.AtlCtlCell* cell)
    {
        DestroyAtlCtl((ATL.AtlCtl*)cell);
    }

    /// <summary>
    /// Allocates room for _Count list nodes of 32 bytes each. For example, 3 nodes need 96 bytes
    /// and take the small path, while 200 nodes need 6400 bytes and take the large-block path.
    /// </summary>
    internal unsafe static std.ListNodePtr* AllocateListNodes(std.ListAllocator* allocator, ulong _Count)
    {
        ulong size = _Count * 32;
        // That constant is the largest count whose product with 32 still fits in 64 bits. A larger
        // count saturates the size to ulong.MaxValue instead of wrapping to a small value.
        if (576460752303423487ul < _Count)
        {
            size = ulong.MaxValue;
        }

        // Requests under 4096 bytes use the plain allocator, and a count of 0 returns null without
        // allocating.
        if (size < BigAllocationThreshold)
        {
            return (std.ListNodePtr*)((size != 0L) ? AllocateMemory(size) : null);
        } else
        {
            // Requests of 4096 bytes or more, including the saturated size, go to
            // AllocateLargeBlock.
            return (std.ListNodePtr*)AllocateLargeBlock(size);
        }
    }
}
