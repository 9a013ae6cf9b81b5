/*
 * Checks through Module1 entry points how the binding's native MFC window wrappers behave:
 * repeated runtime class and message map lookups return the same pointer, failed result codes
 * become managed exceptions, and window structs on the stack report, change or clear the fields
 * they hold. Each test casts a wrapper struct to CWnd* to set or read the base window fields
 * directly.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

// The hooks of the binding's MFC interop windows.
public class WindowHookTests
{
    [Fact]
    public unsafe void RuntimeClassesAndMessageMapsAreTheSameEachTime()
    {
        CRuntimeClass* first = Module1.GetChangeFolderRuntimeClass();

        Assert.True(first == Module1.GetChangeFolderRuntimeClass());
        Assert.True(Module1.GetChangeFolderMessageMap(null) == Module1.GetChangeFolderMessageMap(null));
        // The null-server folder model lookup given null also yields null.
        Assert.True(Module1.GetNullServerFolderModel(null) == null);
    }

    [Fact]
    public void FailedResultsThrowTheMemoryOrTheOleException()
    {
        // The first code must raise OutOfMemoryException, while the second raises a COMException
        // whose ErrorCode keeps that same code.
        Assert.Throws<OutOfMemoryException>(() => Module1.ThrowIfFailed(unchecked((int)0x8007000E)));
        COMException ole = Assert.Throws<COMException>(() => Module1.ThrowIfFailed(unchecked((int)0x80004005)));
        Assert.Equal(unchecked((int)0x80004005), ole.ErrorCode);
    }

    [Fact]
    public unsafe void OnlyTheInteractionUpdateChangesTheLayoutsWindow()
    {
        ManageLayoutsWindow window;
        // The wrapper is zeroed through its CWnd view so m_bDisabled starts at 0 before any call.
        CWnd* wnd = (CWnd*)&window;
        *wnd = default(CWnd);

        // Status 11 with false sets m_bDisabled to 1, status 3 with true leaves it at 1, and only
        // status 11 with true clears it to 0.
        Module1.removeLayoutWithStatus_0(&window, 11, false);
        Assert.Equal(1, wnd->m_bDisabled);
        Module1.removeLayoutWithStatus_0(&window, 3, true);
        Assert.Equal(1, wnd->m_bDisabled);
        Module1.removeLayoutWithStatus_0(&window, 11, true);
        Assert.Equal(0, wnd->m_bDisabled);
    }

    [Fact]
    public unsafe void InteropWindowsAnswerTheHandleTheyHold()
    {
        HWND__ hwnd;
        CalcInteropWindow calc;
        LicenseEntryUpgradeInteropWindow license;
        ((CWnd*)&calc)->m_hWnd = &hwnd;
        ((CWnd*)&license)->m_hWnd = &hwnd;

        // Each handle is compared as the address of the same HWND__ held in m_hWnd.
        Assert.Equal((long)&hwnd, Module1.GetCalcInteropWindowHandle(&calc));
        Assert.Equal((long)&hwnd, Module1.getNativeWindowHandle(&license));
    }

    [Fact]
    public unsafe void ListControlIsMadeAndControlsLetGoOfTheirWindows()
    {
        HWND__ hwnd;
        CObject* control = Module1.CreateListCtrl();
        Assert.True(control != null);
        Assert.True(((CWnd*)control)->m_hWnd == null);
        WPFCEditCtl edit;
        ((CWnd*)&edit)->m_hWnd = &hwnd;
        Assert.True(Module1.IsEditWndValid(&edit));

        // Resetting clears the held handle, so validity turns false.
        Module1.ResetEditWnd(&edit);

        Assert.False(Module1.IsEditWndValid(&edit));
        Module1.DeleteMemory(control);
    }
}
