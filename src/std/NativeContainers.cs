/*
 * Native layouts of the C++ standard library, ATL and MFC containers that the binding names through
 * pointers. Vectors are 24 bytes (first, last and end of their buffer), lists 16 bytes (their head
 * node and size) and strings 32 bytes; the list nodes are 40 bytes, or 32 bytes in the lists of
 * Module1.Controls.cs. Allocators and tags are empty classes, one byte long. Holders and storages keep the
 * address of the block they own in their first 8 bytes. The routines that work on them are
 * Module1's native functions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace std
{
    /// <summary>
    /// NativeCppClass marks the struct as an unmanaged C++ type, and Size 24 sets its footprint:
    /// sizeof gives 24 and a MenuItemVector* steps 24 bytes per element, while _data names only the
    /// first 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct MenuItemVector
    {
        /// <summary>
        /// The field is private and nothing reads it, so the struct is opaque; it exists to fix a
        /// size for pointers and by-value copies.
        /// </summary>
        private long _data;
    }

    /// <summary>
    /// Size 1 matches the lone byte field exactly, so a value of this type takes one byte wherever
    /// it is laid out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MenuItemAllocator
    {
        private byte _data;
    }

    /// <summary>
    /// Size 8 equals the long field, so the declared size adds nothing and _data spans the whole
    /// value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ValueContainerA
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ValueContainerB
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ValueContainerC
    {
        private long _data;
    }

    /// <summary>
    /// The ValueStorage types have the same 8-byte shape as the ValueContainer types, but they are
    /// distinct types, so a pointer to one converts to another only by an explicit cast.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ValueStorageA
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ValueStorageB
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ValueStorageC
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ObjectContainer
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ObjectStorage
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SizedBlock16Storage
    {
        private long _data;
    }

    /// <summary>
    /// Size 16 with an 8-byte field leaves bytes 8 to 15 unnamed, yet copying the struct by value
    /// still copies all 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListHolder
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListStorage
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListValue
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListHead
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListHandle
    {
        private long _data;
    }

    /// <summary>
    /// Each type from ListHolder to ListContainer declares its own Size 16, so changing one changes
    /// that type alone, and each must stay in step with its native class.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListContainer
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListNodeHolder
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListNodeStorage
    {
        private long _data;
    }

    /// <summary>
    /// This type is 16 bytes, twice the size of the neighbouring node holder and storage, so a
    /// pointer to it strides 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ListNodeBuilder
    {
        private long _data;
    }

    /// <summary>
    /// The iterator, handle and cursor types are each 8 bytes, exactly the long field, so none has
    /// unnamed bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListIterator
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListIteratorHandle
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListCursor
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListCursorAlt
    {
        private long _data;
    }

    /// <summary>
    /// ListNode* + 1 moves 40 bytes, so with a node at 0x1000 the next one is at 0x1028; only the
    /// first 8 of the 40 bytes are named.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct ListNode
    {
        private long _data;
    }

    /// <summary>
    /// This type is 40 bytes like ListNode, so the two match in size but remain distinct pointer
    /// types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct ListHeadPtr
    {
        private long _data;
    }

    /// <summary>
    /// This type is 32 bytes, 8 fewer than ListNode; indexing a ListNodePtr* steps by 32, so
    /// element 3 lies at byte offset 96.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct ListNodePtr
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListNodeAllocator
    {
        private byte _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListAllocator
    {
        private byte _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListHeadAllocator
    {
        private byte _data;
    }

    /// <summary>
    /// Like the allocators, this tag is one byte held entirely by its byte field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Not_a_node_tag
    {
        private byte _data;
    }

    /// <summary>
    /// 16 bytes, with the last 8 unnamed, as in the list holder types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct BufferHandle
    {
        private long _data;
    }

    /// <summary>
    /// 24 bytes, so an array of n of them spans 24 × n bytes; three take 72.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct ControlIdList
    {
        private long _data;
    }

    /// <summary>
    /// Size 24 with one long field, the same shape as the other 24-byte types here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct nf
    {
        private long _data;
    }
}

/// <summary>
/// This type is declared outside any namespace, so it and the types after it up to the ATL block
/// live in the global namespace.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SizedBlock16A
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SizedBlock24
{
    private long _data;
}

/// <summary>
/// Every type from ShortList to ex declares Size 24 with one long field, leaving bytes 8 to 23
/// unnamed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ShortList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ViewList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NodeList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct LayoutNodeList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct SegmentList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct SlotList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct BucketList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct JlList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct JuList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct JvList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NcList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct MuList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct MzList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct UnistringList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct IntList
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct dp
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct dx
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ea
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ew
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ex
{
    private long _data;
}

/// <summary>
/// In the types from ShortAllocator to UnistringAllocator, Size 1 equals the byte field, so each
/// value is exactly one byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ShortAllocator
{
    private byte _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ViewAllocator
{
    private byte _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct NodeAllocator
{
    private byte _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct LayoutNodeAllocator
{
    private byte _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct az
{
    private byte _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct IntAllocator
{
    private byte _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct UnistringAllocator
{
    private byte _data;
}

/// <summary>
/// 8 bytes, exactly the long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct bb
{
    private long _data;
}

/// <summary>
/// 32 bytes, of which only the first 8 are named; a pointer to it strides 32 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct ev
{
    private long _data;
}

/// <summary>
/// 32 bytes set by Size alone; the nested type below is not a field and adds nothing to this
/// layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct bc
{
    private long _data;

    /// <summary>
    /// This nested type is reached as bc._Bxty and has its own size of 16 bytes, independent of
    /// bc's 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct _Bxty
    {
        private long _data;
    }
}

namespace ATL
{
    /// <summary>
    /// Unlike the types above, the ATL types sit in their own namespace; this one is 8 bytes,
    /// exactly its long field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AtlCtl
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AtlCtlCell
    {
        private long _data;
    }

    /// <summary>
    /// With no Size given, the size comes from the long field alone, giving 8 bytes; a field added
    /// here would grow it, whereas a declared Size that already covers the new field would not.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    internal struct CAtlStringMgr
    {
        private long _data;
    }
}
