/*
 * Stand-in for the C++ runtime and standard library routines of the native image: operator new and
 * delete, the vector allocator's large aligned blocks, the app domain's exit list, the 32-byte wide
 * string, the destructors, moves and range clears of vectors, lists and owned blocks, and the release
 * of the native handle cells (FreeGCRoot, DestroyGCRoot). Memory comes from Marshal.AllocHGlobal and
 * goes back to Marshal.FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;
using std;
using Draco;

internal partial class Module1
{
    /// <summary>
    /// Blocks of this many bytes or more are allocated aligned, with a header before them.
    /// </summary>
    internal const ulong BigAllocationThreshold = 4096;

    internal const ulong BigAllocationAlignment = 32;

    /// <summary>
    /// Stands just before the raw block's address in front of every large block.
    /// </summary>
    internal const ulong BigAllocationSentinel = 0xFAFAFAFAFAFAFAFAul;

    private const ulong NonUserSize = 2 * sizeof(ulong) + BigAllocationAlignment - 1;

    internal static unsafe void* __onexitbegin_app_domain;

    internal static unsafe void* __onexitend_app_domain;

    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// operator new: a block of the size asked for; a size past what memory can hold throws.
    /// </summary>
    internal static unsafe void* @new(ulong size)
    {
        if (size > long.MaxValue)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
    }

    internal static unsafe void* AllocateMemory(ulong size)
    {
        return @new(size);
    }

    /// <summary>
    /// The large-block path: the block is aligned to 32 bytes and carries the raw address and a
    /// sentinel in the 16 bytes before it. A size that can't take the header (the saturated
    /// ulong.MaxValue) throws, as bad_array_new_length does.
    /// </summary>
    internal static unsafe void* AllocateLargeBlock(ulong size)
    {
        ulong blockSize = size + NonUserSize;
        if (blockSize <= size)
        {
            throw new OutOfMemoryException("bad array new length");
        }
        void* raw = @new(blockSize);
        ulong* user = (ulong*)(((ulong)raw + NonUserSize) & ~(BigAllocationAlignment - 1));
        user[-1] = (ulong)raw;
        user[-2] = BigAllocationSentinel;
        return user;
    }

    internal static unsafe void* buffer_new(ulong size)
    {
        return AllocateLargeBlock(size);
    }

    /// <summary>
    /// The allocator's path choice: nothing for 0 bytes, operator new below 4096, else a large
    /// block.
    /// </summary>
    private static unsafe void* Allocate(ulong size)
    {
        if (size == 0)
        {
            return null;
        }
        return (size < BigAllocationThreshold) ? @new(size) : AllocateLargeBlock(size);
    }

    internal static unsafe void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Sized release: a block of 4096 bytes or more is a large block and goes back through its raw
    /// address.
    /// </summary>
    internal static unsafe void DeleteMemory(void* p, ulong size)
    {
        if (p != null && size >= BigAllocationThreshold)
        {
            p = (void*)((ulong*)p)[-1];
        }
        delete(p);
    }

    internal static unsafe void delete(void* p, ulong size)
    {
        DeleteMemory(p, size);
    }

    /// <summary>
    /// True while the app domain has no exit list yet.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NeedsExitList()
    {
        return __onexitbegin_app_domain == null;
    }

    /// <summary>
    /// Appends an exit handler to the app domain's exit list, doubling the list when it is full.
    /// Answers -1 when no list was made.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> handler)
    {
        if (__onexitbegin_app_domain == null)
        {
            return -1;
        }
        void** begin = (void**)DecodePointer(__onexitbegin_app_domain);
        void** end = (void**)DecodePointer(__onexitend_app_domain);
        ulong count = (ulong)(end - begin);
        if (count == __exit_list_size_app_domain)
        {
            __exit_list_size_app_domain = count * 2;
            begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(count * 2 * (ulong)sizeof(void*))).ToPointer();
            end = begin + count;
            __onexitbegin_app_domain = EncodePointer(begin);
        }
        *end = EncodePointer(handler);
        __onexitend_app_domain = EncodePointer(end + 1);
        return 0;
    }

    /// <summary>
    /// The exit handler that RegisterExitHandler puts on the list: the destructor of a native static
    /// of the host, which holds nothing in this stand-in.
    /// </summary>
    internal static void DestroyNativeStatic()
    {
    }

    /// <summary>
    /// Makes a native string holding the text (the host's string constructor).
    /// </summary>
    internal static unsafe void ConstructUnistring(unistring* target, string text)
    {
        fixed (char* chars = text)
        {
            ConstructString((NativeStringBuffer*)target, (ushort*)chars, (ulong)text.Length);
        }
    }

    /// <summary>
    /// The 32-byte string holds the address of its characters first, then at byte 16 their count
    /// and at byte 24 its capacity; the characters end with a zero. An empty string holds no
    /// address.
    /// </summary>
    private static unsafe void ConstructString(NativeStringBuffer* target, ushort* chars, ulong size)
    {
        ulong* fields = (ulong*)target;
        fields[0] = fields[1] = fields[2] = fields[3] = 0;
        if (chars == null)
        {
            return;
        }
        ushort* copy = (ushort*)Allocate((size + 1) * sizeof(ushort));
        Buffer.MemoryCopy(chars, copy, size * sizeof(ushort), size * sizeof(ushort));
        copy[size] = 0;
        fields[0] = (ulong)copy;
        fields[2] = size;
        fields[3] = size;
    }

    internal static unsafe ushort* GetStringChars(NativeStringBuffer* source)
    {
        return *(ushort**)source;
    }

    internal static unsafe void CopyString(NativeStringBuffer* target, NativeStringBuffer* source)
    {
        ConstructString(target, GetStringChars(source), ((ulong*)source)[2]);
    }

    internal static unsafe void CopyUnistring(unistring* target, unistring* source)
    {
        CopyString((NativeStringBuffer*)target, (NativeStringBuffer*)source);
    }

    internal static unsafe void DestroyString(NativeStringBuffer* target)
    {
        ulong* fields = (ulong*)target;
        if (fields[0] != 0)
        {
            DeleteMemory((void*)fields[0], (fields[3] + 1) * sizeof(ushort));
        }
        fields[0] = fields[1] = fields[2] = fields[3] = 0;
    }

    internal static unsafe void FreeUnistring(unistring* target)
    {
        DestroyString((NativeStringBuffer*)target);
    }

    /// <summary>
    /// Destroys the strings from first up to last (a range clear of a string vector).
    /// </summary>
    internal static unsafe void DestroyRange(unistring* first, unistring* last, UnistringAllocator* allocator)
    {
        for (unistring* item = first; item < last; item++)
        {
            FreeUnistring(item);
        }
    }

    /// <summary>
    /// The vector destructor: a 24-byte vector holds the first, last and end addresses of its
    /// buffer; the buffer goes back with its size and the vector is left empty.
    /// </summary>
    private static unsafe void ReleaseVector(void* vector)
    {
        byte** fields = (byte**)vector;
        if (fields[0] != null)
        {
            DeleteMemory(fields[0], (ulong)(fields[2] - fields[0]));
        }
        fields[0] = fields[1] = fields[2] = null;
    }

    /// <summary>
    /// Copies a vector of strings: a buffer of the same count, each string copied into it.
    /// </summary>
    internal static unsafe void CopyVector(NativeVectorBuffer* target, NativeVectorBuffer* source)
    {
        unistring** from = (unistring**)source;
        unistring** to = (unistring**)target;
        ulong count = (ulong)(from[1] - from[0]);
        to[0] = (unistring*)Allocate(count * (ulong)sizeof(unistring));
        for (ulong i = 0; i < count; i++)
        {
            CopyUnistring(to[0] + i, from[0] + i);
        }
        to[1] = to[2] = to[0] + count;
    }

    /// <summary>
    /// Destroys a vector of strings: its strings, then its buffer.
    /// </summary>
    internal static unsafe void DestroyVector(NativeVectorBuffer* target)
    {
        unistring** fields = (unistring**)target;
        DestroyRange(fields[0], fields[1], null);
        ReleaseVector(target);
    }

    internal static unsafe void DestroyVector(UnistringList* target)
    {
        DestroyVector((NativeVectorBuffer*)target);
    }

    /// <summary>
    /// The destructor of a vector whose elements own nothing.
    /// </summary>
    internal static unsafe void DestroyVector<T>(T* vector) where T : unmanaged
    {
        ReleaseVector(vector);
    }

    internal static unsafe void destroyMenuItemVector(MenuItemVector* vector)
    {
        ReleaseVector(vector);
    }

    /// <summary>
    /// Moves the elements from first up to last to dest; the ranges may overlap.
    /// </summary>
    private static unsafe void MoveRange(void* first, void* last, void* dest)
    {
        long size = (byte*)last - (byte*)first;
        Buffer.MemoryCopy(first, dest, size, size);
    }

    internal static unsafe void UninitializedMove(int* first, int* last, int* dest, IntAllocator* allocator)
    {
        MoveRange(first, last, dest);
    }

    internal static unsafe void UninitializedMove(short* first, short* last, short* dest, ShortAllocator* allocator)
    {
        MoveRange(first, last, dest);
    }

    internal static unsafe void UninitializedMove(IScriptView** first, IScriptView** last, IScriptView** dest, ViewAllocator* allocator)
    {
        MoveRange(first, last, dest);
    }

    internal static unsafe void UninitializedMove(IScriptNode** first, IScriptNode** last, IScriptNode** dest, NodeAllocator* allocator)
    {
        MoveRange(first, last, dest);
    }

    internal static unsafe void UninitializedMove(ILayoutNode** first, ILayoutNode** last, ILayoutNode** dest, LayoutNodeAllocator* allocator)
    {
        MoveRange(first, last, dest);
    }

    /// <summary>
    /// Releases the block whose address the owner holds first, with its size (0 when the owner
    /// doesn't know it), and empties the owner.
    /// </summary>
    private static unsafe void FreeOwnedBlock(void* owner, ulong size)
    {
        DeleteMemory(*(void**)owner, size);
        *(void**)owner = null;
    }

    internal static unsafe void destroyStorageA(ValueStorageA* storage)
    {
        FreeOwnedBlock(storage, 0);
    }

    internal static unsafe void destroyStorageB(ValueStorageB* storage)
    {
        FreeOwnedBlock(storage, 0);
    }

    internal static unsafe void destroyStorageC(ValueStorageC* storage)
    {
        FreeOwnedBlock(storage, 0);
    }

    internal static unsafe void destroyObjectStorage(ObjectStorage* storage)
    {
        FreeOwnedBlock(storage, 0);
    }

    internal static unsafe void destroySizedBlock16(SizedBlock16Storage* storage)
    {
        FreeOwnedBlock(storage, 16);
    }

    internal static unsafe void destroySizedBlock24(SizedBlock24* storage)
    {
        FreeOwnedBlock(storage, 24);
    }

    /// <summary>
    /// A node holder releases the 40-byte node it still holds.
    /// </summary>
    internal static unsafe void destroyListNodeHolder(ListNodeHolder* holder)
    {
        FreeOwnedBlock(holder, 40);
    }

    /// <summary>
    /// The list destructor: a list holds its 40-byte head node and its size; each node begins with
    /// the address of the next, and the last one leads back to the head. Every node and the head go
    /// back, and the list is left empty.
    /// </summary>
    internal static unsafe void destroyListStorage(ListStorage* list)
    {
        void** head = *(void***)list;
        if (head != null)
        {
            void** node = (void**)*head;
            while (node != head)
            {
                void** next = (void**)*node;
                DeleteMemory(node, 40);
                node = next;
            }
            DeleteMemory(head, 40);
        }
        ((ulong*)list)[0] = ((ulong*)list)[1] = 0;
    }

    /// <summary>
    /// An iterator owns nothing: releasing it forgets its node.
    /// </summary>
    internal static unsafe void ReleaseListIterator(ListIteratorHandle* iterator)
    {
        *(void**)iterator = null;
    }

    /// <summary>
    /// The gcroot destructor: frees the GCHandle that the cell holds, if any, and empties the cell.
    /// </summary>
    private static unsafe void FreeGCRoot(void* cell)
    {
        IntPtr value = new IntPtr(*(long*)cell);
        if (value != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(value).Free();
        }
        *(long*)cell = 0L;
    }

    internal static unsafe void DestroyGCRoot(gf* cell)
    {
        FreeGCRoot(cell);
    }

    internal static unsafe void DestroyGCRoot(GpHandle* cell)
    {
        FreeGCRoot(cell);
    }
}
