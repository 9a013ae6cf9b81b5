/*
 * Stand-in for the host's native models that the binding reads and writes: the button bar's
 * button, popover, calc-properties and segmented-bar models with their controllers and HUD context,
 * the application services, the native error object, and the host's window-closing notice. The
 * models' getters and setters (GetButtonBorderStyle, SetPopoverEdgeDirection, GetSegmentCount, ...)
 * read and write their fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;

namespace ClientUI_ButtonBar
{
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct ButtonModel
    {
        public int m_borderStyle;
        public int m_glyphPosition;
        public int m_glyphSize;
        public bool m_isRealButton;
        public bool m_isPopoverButton;
        public bool m_hasHandoverCursor;
        public bool m_hasAction;
        public bool m_hasPerformScript;
    }

    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct PopoverModel
    {
        public int m_edgeDirection;
        public bool m_showTitleBar;
    }

    /// <summary>
    /// The calculation properties of a button or popover; the popover model is viewed as one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct CalcPropertiesModel
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct SegmentedBarModel
    {
        public int m_count;
        public int m_currentIndex;
        public bool m_canAddObject;
    }

    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct ButtonController
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct SegmentsController
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct HUDContext
    {
        private long _data;
    }
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CAppServices
{
    private long _data;
}

/// <summary>
/// A native error, counted by the references held to it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct IError
{
    public int m_refCount;
}

internal partial class Module1
{
    /// <summary>
    /// The window that has the keyboard focus on the host's side.
    /// </summary>
    internal static unsafe HWND__* sFocusedWindow;

    internal static unsafe int GetButtonBorderStyle(ButtonModel* model)
    {
        return model->m_borderStyle;
    }

    internal static unsafe void SetButtonBorderStyle(ButtonModel* model, int value)
    {
        model->m_borderStyle = value;
    }

    internal static unsafe int GetButtonGlyphPosition(ButtonModel* model)
    {
        return model->m_glyphPosition;
    }

    internal static unsafe int GetButtonGlyphSize(ButtonModel* model)
    {
        return model->m_glyphSize;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRealButton(ButtonModel* model)
    {
        return model->m_isRealButton;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPopoverButton(ButtonModel* model)
    {
        return model->m_isPopoverButton;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetButtonHasHandoverCursor(ButtonModel* model)
    {
        return model->m_hasHandoverCursor;
    }

    internal static unsafe void SetButtonHasHandoverCursor(ButtonModel* model, bool value)
    {
        model->m_hasHandoverCursor = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ButtonHasAction(ButtonModel* model)
    {
        return model->m_hasAction;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ButtonHasPerformScript(ButtonModel* model)
    {
        return model->m_hasPerformScript;
    }

    internal static unsafe int GetPopoverEdgeDirection(PopoverModel* model)
    {
        return model->m_edgeDirection;
    }

    internal static unsafe void SetPopoverEdgeDirection(PopoverModel* model, int value)
    {
        model->m_edgeDirection = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPopoverShowTitleBar(PopoverModel* model)
    {
        return model->m_showTitleBar;
    }

    internal static unsafe void SetPopoverShowTitleBar(PopoverModel* model, bool value)
    {
        model->m_showTitleBar = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SegmentedBarCanAddObject(SegmentedBarModel* model)
    {
        return model->m_canAddObject;
    }

    internal static unsafe int GetSegmentCount(SegmentedBarModel* model)
    {
        return model->m_count;
    }

    internal static unsafe int GetCurrentSegmentIndex(SegmentedBarModel* model)
    {
        return model->m_currentIndex;
    }

    /// <summary>
    /// Drops one reference to the native error.
    /// </summary>
    internal static unsafe void ReleaseError(IError* error)
    {
        error->m_refCount--;
    }

    /// <summary>
    /// A window is closing: the keyboard focus goes to the window named for it.
    /// </summary>
    internal static unsafe void ClosingWindow(HWND__* hwnd, HWND__* hwndToFocus)
    {
        sFocusedWindow = hwndToFocus;
    }
}
