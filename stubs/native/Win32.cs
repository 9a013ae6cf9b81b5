/*
 * Stand-in for the Win32 handle and message types that the binding names through pointers, and for
 * EncodePointer and DecodePointer. The handles are opaque, as in the Windows headers; the
 * structures carry the fields of their C layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public struct HWND__
{
    public int unused;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public struct HICON__
{
    public int unused;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public struct HBITMAP__
{
    public int unused;
}

/// <summary>
/// The header of a control notification (WM_NOTIFY).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public unsafe struct tagNMHDR
{
    public HWND__* hwndFrom;
    public ulong idFrom;
    public uint code;
}

/// <summary>
/// What an image list tells of one image: its bitmaps and its rectangle.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public unsafe struct _IMAGEINFO
{
    public HBITMAP__* hbmImage;
    public HBITMAP__* hbmMask;
    public int Unused1;
    public int Unused2;
    public int rcImageLeft;
    public int rcImageTop;
    public int rcImageRight;
    public int rcImageBottom;
}

internal partial class Module1
{
    /// <summary>
    /// The process's secret for EncodePointer, fixed at start as Windows does.
    /// </summary>
    private static readonly ulong PointerCookie = (ulong)new System.Random().Next(1, int.MaxValue) << 4;

    /// <summary>
    /// Encodes a pointer with the process's secret; encoding twice gives the pointer back.
    /// </summary>
    internal static unsafe void* EncodePointer(void* ptr)
    {
        return (void*)((ulong)ptr ^ PointerCookie);
    }

    internal static unsafe void* DecodePointer(void* ptr)
    {
        return EncodePointer(ptr);
    }
}
