/*
 * Exercises the native allocation helpers directly: arrays of ints, strings and list nodes, a move
 * into a hand-built vector, a range clear, and the releases that follow. Blocks that took the
 * large path are told apart by IsLargeBlock. Each test frees what it allocated, passing the same
 * byte size it asked for.
 */
using System;
using Draco;
using Xunit;

// The memory of native containers: arrays, list nodes, moves, range clears and releases.
public class ContainerMemoryTests
{
    // A block of the large path is 32-byte aligned with the allocator's sentinel before it.
    private static unsafe bool IsLargeBlock(void* block)
    {
        // The block address must be a multiple of the alignment, and the 8-byte word 16 bytes
        // before it must hold the sentinel.
        return (ulong)block % Module1.BigAllocationAlignment == 0 && ((ulong*)block)[-2] == Module1.BigAllocationSentinel;
    }

    [Fact]
    public unsafe void IntArraysTakeTheirPathsAndAVectorReleasesItsBuffer()
    {
        int* small = Module1.AllocIntArray(null, 3);
        // 3 ints are 12 bytes and stay on the small path; 2000 ints are 8000 bytes and take the
        // large one.
        int* large = Module1.AllocIntArray(null, 2000);
        Assert.False(IsLargeBlock(small));
        Assert.True(IsLargeBlock(large));
        small[0] = 7;
        small[1] = 8;
        small[2] = 9;
        IntList vector;
        // The vector is filled by hand as three pointers: the start of large, the end of 3 used
        // ints, and the end of all 2000.
        int** fields = (int**)&vector;
        fields[0] = large;
        fields[1] = large + 3;
        fields[2] = large + 2000;

        Module1.MoveIntRange(&vector, small, small + 3, large);
        Assert.Equal(new[] { 7, 8, 9 }, new[] { large[0], large[1], large[2] });
        // ReleaseIntList must null all three pointers; large is left to it, so only small is
        // deleted afterwards, with its 12 bytes.
        Module1.ReleaseIntList(&vector);

        Assert.True(fields[0] == null && fields[1] == null && fields[2] == null);
        Module1.DeleteMemory(small, 12);
    }

    [Fact]
    public unsafe void SizesPastTheLimitSaturateAndFailInsteadOfWrapping()
    {
        // Each count's byte size wraps around 64 bits to 0 or to a few bytes.
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.AllocIntArray(null, 1uL << 62));
        // Strings here take 32 bytes each (96 for 3), so 2^59 of them is 2^64 bytes; 2^62 ints of
        // 4 bytes and 2^59 list nodes of 32 bytes likewise wrap to exactly 0.
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.AllocUnistringArray(null, 1uL << 59));
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.AllocShortArray(null, 1uL << 63));
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.AllocLayoutNodes(null, 1uL << 61));
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.AllocateListNodes(null, 1uL << 59));
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.allocateListNodes(null, 461168601842738791uL));
        Assert.Throws<OutOfMemoryException>(() => (IntPtr)Module1.outlined_ptr_new_n_ControlStyleMenuItem(null, 256204778801521551uL));
    }

    [Fact]
    public unsafe void NoCountGivesNoBlockAnd4096BytesTakeTheLargePath()
    {
        // A zero count returns null rather than an empty block.
        Assert.True(Module1.AllocIntArray(null, 0) == null);
        Assert.True(Module1.AllocateListNodes(null, 0) == null);

        std.ListNodePtr* under = Module1.AllocateListNodes(null, 127);
        // 127 nodes of 32 bytes make 4064 bytes, below the large path; 128 make 4096 and take it.
        std.ListNodePtr* at = Module1.AllocateListNodes(null, 128);

        Assert.False(IsLargeBlock(under));
        Assert.True(IsLargeBlock(at));
        Module1.DeleteMemory(under, 127 * 32);
        Module1.DeleteMemory(at, 128 * 32);
    }

    [Fact]
    public unsafe void RangeClearDestroysOnlyTheStringsInTheRange()
    {
        unistring* items = Module1.AllocUnistringArray(null, 3);
        Module1.ConstructUnistring(items, "keep");
        Module1.ConstructUnistring(items + 1, "drop");
        Module1.ConstructUnistring(items + 2, "drop too");

        // Only the strings in the half-open range items+1 to items+3 are destroyed; a destroyed
        // string reads back as null.
        Module1.ClearUnistringRange(null, items + 1, items + 3);

        Assert.Equal("keep", TypeConverter.ConvertFromUnistring(items));
        Assert.Null(TypeConverter.ConvertFromUnistring(items + 1));
        Assert.Null(TypeConverter.ConvertFromUnistring(items + 2));
        // The kept string still owns its text, so it is freed before the 96-byte array is deleted.
        Module1.FreeUnistring(items);
        Module1.DeleteMemory(items, 96);
    }
}
