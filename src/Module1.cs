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
    internal static unsafe void ReleaseBb(bb* a)
    {
    }

    internal static unsafe void ReleaseBxty(bc._Bxty* a)
    {
    }

    internal static unsafe ulong MaxSizeAz(az* a)
    {
        return 9223372036854775807L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInteropWindowValid(InteropWindow* a)
    {
        return false;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe cw* SetWindowHandle(cw* a, Window t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeWindowHandle(cw* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe cw* CopyWindowHandle(cw* a, cw* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        IntPtr value2;
        GCHandle handle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)value2.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe cw* AllocWindowHandle(cw* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    internal static unsafe void FreeDetailsHandle(cz* a)
    {
        FreeMemory((void*)*(long*)a);
    }

    [SecuritySafeCritical]
    internal static unsafe Window GetWindow(cw* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (Window)handle.Target;
    }

    internal static unsafe long GetCalcInteropWindowHandle(CalcInteropWindow* a)
    {
        return idk((InteropWindow*)a);
    }

    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialog(dr* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (CalcDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialogCopy(dr* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (CalcDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe dr* SetCalcDialog(dr* a, CalcDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCalcDialogHandle(dr* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe dr* CopyCalcDialogHandle(dr* a, dr* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        IntPtr value2;
        GCHandle handle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)value2.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe dr* AllocCalcDialogHandle(dr* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsScriptingWindowValid(ScriptingInteropWindow* a)
    {
        return true;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeEditWorkspaceHandle(EditWorkspaceHandleSlot* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe EditWorkspaceHandleSlot* CopyEditWorkspaceHandle(EditWorkspaceHandleSlot* a, EditWorkspaceHandleSlot* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        IntPtr value2;
        GCHandle handle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)value2.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeInteropHelperHandle(dv* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe dv* CopyInteropHelperHandle(dv* a, dv* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        IntPtr value2;
        GCHandle handle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)value2.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe dv* AllocInteropHelperHandle(dv* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFMWindowHandle(dw* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe dw* CopyFMWindowHandle(dw* a, dw* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        IntPtr value2;
        GCHandle handle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)value2.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe dw* AllocFMWindowHandle(dw* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    internal static unsafe void ReleaseDx(dx* a)
    {
        hpr(a);
    }

    internal static unsafe void ReleaseDp(dp* a)
    {
        hqc((ea*)a);
    }

    internal static unsafe void ReleaseDn(ShortList* a)
    {
        hps(a);
    }

    internal static unsafe void ReleaseDm(dm* a)
    {
        hpt(a);
    }

    internal static unsafe void ReleaseCt(ct* a)
    {
        hpu(a);
    }

    [SecuritySafeCritical]
    internal static unsafe EditWorkspace GetEditWorkspace(EditWorkspaceHandleSlot* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (EditWorkspace)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WindowInteropHelper GetInteropHelper(dv* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WindowInteropHelper)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe FMWindow GetFMWindow(dw* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (FMWindow)handle.Target;
    }

    internal static unsafe void ReleaseEa(ea* a)
    {
        hqc(a);
    }

    internal static unsafe void ClearShortRange(ShortList* a, short* _First, short* _Last)
    {
    }

    internal static unsafe void ClearIntRange(dm* a, int* _First, int* _Last)
    {
    }

    internal static unsafe void ClearUnistringRange(ct* a, unistring* _First, unistring* _Last)
    {
        hqe(_First, _Last, (ec*)a);
    }

    internal static unsafe void MoveIntRange(dm* a, int* _First, int* _Last, int* _Dest)
    {
        hqk(_First, _Last, _Dest, (dy*)a);
    }

    internal static unsafe int* AllocIntArray(dy* a, ulong _Count)
    {
        ulong size = _Count * 4;
        if (_Count > 4611686018427387903L)
        {
            size = ulong.MaxValue;
        }
        else if (size < 4096)
        {
            return size != 0L ? (int*)@new(size) : null;
        }
        return (int*)hnb(size);
    }

    internal static unsafe INativeEventHandler* GetNativeEventHandler(InteropWnd* a)
    {
        return null;
    }

    internal static unsafe void SetHudUIProperty(HUDNotificationSubjectInterop* a, int hudUIProperty)
    {
    }

    [SecuritySafeCritical]
    internal static unsafe ButtonBarSetupUI GetButtonBarSetup(ei* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (ButtonBarSetupUI)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeButtonBarSetupHandle(ei* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe ButtonSetupUI GetButtonSetup(ej* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (ButtonSetupUI)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeButtonSetupHandle(ej* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe ManagedSegmentsInteropController GetSegmentsController(ek* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (ManagedSegmentsInteropController)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSegmentsControllerHandle(ek* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetManagedHudSubject(el* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (IManagedHUDNotificationSubject)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetManagedHudSubjectCopy(el* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (IManagedHUDNotificationSubject)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe el* SetManagedHudSubject(el* a, IManagedHUDNotificationSubject t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManagedHudSubjectHandle(el* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe el* AllocManagedHudSubjectHandle(el* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe dw* SetFMWindow(dw* a, FMWindow t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    internal static unsafe void FreeEvUnistring(ev* a)
    {
        FreeUnistring((unistring*)a);
    }

    internal static unsafe void ReleaseEw(ew* a)
    {
        hse(a);
    }

    internal static unsafe void ReleaseEx(ex* a)
    {
        hsf(a);
    }

    internal static unsafe unistring* AllocUnistringArray(ec* a, ulong _Count)
    {
        ulong size = _Count * 32;
        if (_Count > 576460752303423487L)
        {
            size = ulong.MaxValue;
        }
        else if (size < 4096)
        {
            return size != 0L ? (unistring*)@new(size) : null;
        }
        return (unistring*)hnb(size);
    }

    [SecuritySafeCritical]
    internal static unsafe ManageSecurityWindow GetManageSecurityWindow(fb* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (ManageSecurityWindow)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe ManageSecurityWindow GetManageSecurityWindowCopy(fb* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (ManageSecurityWindow)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fb* SetManageSecurityWindow(fb* a, ManageSecurityWindow t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManageSecurityHandle(fb* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [SpecialName]
    internal static unsafe fb* CopyManageSecurityHandle(fb* a, fb* r)
    {
        IntPtr value = new IntPtr(*(long*)r);
        IntPtr value2;
        GCHandle handle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(handle.Target);
        *(long*)a = (long)value2.ToPointer();
        return a;
    }

    internal static unsafe IServerFolderNativeModel* GetNullServerFolderModel(ChangeFolderWnd* a)
    {
        return null;
    }

    internal static unsafe CRuntimeClass* GetChangeFolderRuntimeClass()
    {
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetChangeFolderMessageMap(ChangeFolderWnd* a)
    {
        return htg();
    }

    [SecuritySafeCritical]
    internal static unsafe ChangeFolderDlg GetChangeFolderDlg(fc* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (ChangeFolderDlg)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fc* SetChangeFolderDlg(fc* a, ChangeFolderDlg t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeChangeFolderHandle(fc* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe fc* AllocChangeFolderHandle(fc* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe HwndSource GetHwndSource(fe* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (HwndSource)handle.Target;
    }

    internal static unsafe void DoDataExchangeNoOp(CWnd* a, CDataExchange* pDX)
    {
    }

    internal static unsafe void DumpNoOp(CObject* a, CDumpContext* dc)
    {
    }

    internal static unsafe void NoOpObject(CObject* a)
    {
    }

    internal static unsafe void SerializeNoOp(CObject* a, CArchive* ar)
    {
    }

    internal static unsafe void DeleteMemory(void* p)
    {
        delete(p);
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetNullStillOptionsModel(CameraStillOptionsInteropWnd* a)
    {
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
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetCameraStillMessageMap(CameraStillOptionsInteropWnd* a)
    {
        return hvq();
    }

    internal static unsafe CRuntimeClass* GetCameraVideoRuntimeClass()
    {
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetCameraVideoMessageMap(CameraVideoOptionsInteropWnd* a)
    {
        return hvy();
    }

    internal static unsafe CRuntimeClass* GetMicrophoneRuntimeClass()
    {
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetMicrophoneMessageMap(MicrophoneOptionsInteropWnd* a)
    {
        return hwg();
    }

    internal static unsafe CRuntimeClass* GetBarCodeRuntimeClass()
    {
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetBarCodeMessageMap(BarCodeOptionsInteropWnd* a)
    {
        return hwo();
    }

    internal static unsafe CRuntimeClass* GetSignatureRuntimeClass()
    {
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetSignatureMessageMap(SignatureOptionsInteropWnd* a)
    {
        return hww();
    }

    [SecuritySafeCritical]
    internal static unsafe WPFSignatureOptionsDialog GetSignatureOptionsDialog(fl* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFSignatureOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFSignatureOptionsDialog GetSignatureOptionsDialogCopy(fl* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFSignatureOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fl* SetSignatureOptionsDialog(fl* a, WPFSignatureOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSignatureOptionsHandle(fl* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe fl* AllocSignatureOptionsHandle(fl* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsDialog(fm* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFBarCodeOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsDialogCopy(fm* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFBarCodeOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fm* SetBarCodeOptionsDialog(fm* a, WPFBarCodeOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeBarCodeOptionsHandle(fm* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe fm* AllocBarCodeOptionsHandle(fm* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsDialog(fn* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFMicrophoneOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsDialogCopy(fn* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFMicrophoneOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fn* SetMicrophoneOptionsDialog(fn* a, WPFMicrophoneOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMicrophoneOptionsHandle(fn* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe fn* AllocMicrophoneOptionsHandle(fn* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetCameraVideoOptionsDialog(fo* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFCameraVideoOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetCameraVideoOptionsDialogCopy(fo* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFCameraVideoOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fo* SetCameraVideoOptionsDialog(fo* a, WPFCameraVideoOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCameraVideoOptionsHandle(fo* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe fo* AllocCameraVideoOptionsHandle(fo* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetCameraStillOptionsDialog(fp* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFCameraStillOptionsDialog)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetCameraStillOptionsDialogCopy(fp* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        return (WPFCameraStillOptionsDialog)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe fp* SetCameraStillOptionsDialog(fp* a, WPFCameraStillOptionsDialog t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Target = (object)t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCameraStillOptionsHandle(fp* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe fp* AllocCameraStillOptionsHandle(fp* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = (long)value.ToPointer();
        return a;
    }

    internal static unsafe IDotControlSetupNativeModelWrapper* GetNullDotControlSetupModel(DotControlSetupInteropWnd* a)
    {
        return null;
    }

    internal static unsafe CRuntimeClass* GetDotControlRuntimeClass()
    {
        return idq();
    }

    internal static unsafe AFX_MSGMAP* GetDotControlMessageMap(DotControlSetupInteropWnd* a)
    {
        return hyk();
    }
}
