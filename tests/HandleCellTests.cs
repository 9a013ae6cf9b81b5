/*
 * Checks the cells that hold a GCHandle as a 64-bit value: allocating, setting, reading, copying
 * and freeing them. It also checks the exceptions raised on freed cells and on cells holding the
 * wrong type. Some tests fill a cell by hand with GCHandle.ToIntPtr to control what it holds.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using WindowsUI;
using Xunit;

// The GCHandle cells through which native code keeps managed objects alive.
public class HandleCellTests
{
    [Fact]
    public unsafe void DialogInACellIsReadBackCopiedAndFreed()
    {
        CalcDialog dialog = new CalcDialog();
        CalcDialogHandle cell, copy;
        Module1.AllocCalcDialogHandle(&cell);
        // A freshly allocated cell reads as null.
        Assert.Null(Module1.GetCalcDialog(&cell));

        Module1.SetCalcDialog(&cell, dialog);
        Module1.CopyCalcDialogHandle(&copy, &cell);
        // Freeing the original zeroes it while the copy still reads the dialog, so the copy holds
        // a handle of its own.
        Module1.FreeCalcDialogHandle(&cell);

        Assert.Equal(0L, *(long*)&cell);
        Assert.Same(dialog, Module1.GetCalcDialogCopy(&copy));
        Module1.FreeCalcDialogHandle(&copy);
    }

    [Fact]
    public unsafe void FreedCellCanNeitherBeReadNorFreedAgain()
    {
        ManageSecurityHandle* cell = stackalloc ManageSecurityHandle[1];
        *(long*)cell = (long)GCHandle.ToIntPtr(GCHandle.Alloc(new WindowsUI.SecurityAccess.ManageSecurityWindow()));
        Module1.FreeManageSecurityHandle(cell);

        // Reading or freeing a freed cell throws InvalidOperationException, so a second free is
        // refused rather than ignored.
        Assert.Throws<InvalidOperationException>(() => Module1.GetManageSecurityWindow(cell));
        Assert.Throws<InvalidOperationException>(() => Module1.FreeManageSecurityHandle(cell));
    }

    [Fact]
    public unsafe void SetRetargetsTheSameHandleAndAssignGivesAnOwnOne()
    {
        DataTable first = new DataTable("first"), second = new DataTable("second");
        DataTableHandle cell, copy;
        *(long*)&cell = (long)GCHandle.ToIntPtr(GCHandle.Alloc(first));
        long handle = *(long*)&cell;

        Module1.SetDataTable(&cell, second);
        Module1.AssignDataTableHandle(&copy, &cell);

        // SetDataTable retargets the existing handle and keeps its value; assigning makes a new
        // handle to the same table.
        Assert.Equal(handle, *(long*)&cell);
        Assert.NotEqual(handle, *(long*)&copy);
        Assert.Same(second, Module1.GetDataTable(&cell));
        Assert.Same(second, Module1.GetDataTableCached(&copy));
        Module1.FreeDataTableHandle(&cell);
        Module1.FreeDataTableHandle(&copy);
    }

    [Fact]
    public unsafe void CellOfAnotherTypeIsRefusedByTheCast()
    {
        SyncContextHandle* cell = stackalloc SyncContextHandle[1];
        *(long*)cell = (long)GCHandle.ToIntPtr(GCHandle.Alloc(new DataTable()));

        // The cell holds a DataTable, so reading it as a synchronization context fails at the
        // cast; it is freed afterwards all the same.
        Assert.Throws<InvalidCastException>(() => Module1.GetSyncContext(cell));
        Module1.FreeSyncContext(cell);
    }
}
