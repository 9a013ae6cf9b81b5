/*
 * The start: does the host's part. It makes the native objects through the stand-ins, hands them to
 * the binding as the host does, and prints one line a job with what it gave and what came back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using ClientUI_ButtonBar;
using Draco;
using msclr.interop;
using WindowsUI;

internal static unsafe class Program
{
    /// <summary>
    /// Each job keeps its state in its own locals and prints one line. They share only the static
    /// state on Module1 and the current thread's culture.
    /// </summary>
    private static void Main()
    {
        StartUp();
        Convert();
        Marshal();
        KeepInCells();
        AllocateContainers();
        ButtonBar();
        Wrappers();
        WindowHooks();
    }

    private static void StartUp()
    {
        // The exit list is allocated only when Module1.NeedsExitList is true. It then holds 32
        // eight-byte slots, with begin and end stored encoded and equal.
        Module1._initatexit_app_domain();
        Module1.RegisterExitHandler();
        // Both ends are stored encoded, so they are decoded before end - first counts the void*
        // slots between them.
        void** first = (void**)Module1.DecodePointer(Module1.__onexitbegin_app_domain);
        void** end = (void**)Module1.DecodePointer(Module1.__onexitend_app_domain);
        Module1.SetCultureFromLanguageId(7);
        // Each culture name is read right after its SetCultureFromLanguageId call, so it reflects
        // that call alone.
        string german = Thread.CurrentThread.CurrentCulture.Name;
        Module1.SetCultureFromLanguageId(17);
        string japanese = Thread.CurrentThread.CurrentCulture.Name;
        CAppServices services = new CAppServices();
        Module1.SetInteropAppServices(&services);
        Console.WriteLine($"Start-up: exit list {end - first} of {Module1.__exit_list_size_app_domain}; language 7 -> {german}, 17 -> {japanese}; app services {FMWindow.appKeyGetter.GetType().Name}");
    }

    private static void Convert()
    {
        unistring text;
        Module1.ConstructUnistring(&text, "Grüße, world");
        string back = TypeConverter.ConvertFromUnistring(&text);
        unistring.Destroy(&text);
        // The count of 3 passed to ConvertFromByte must match the three bytes on the stack.
        byte* bytes = stackalloc byte[] { 1, 2, 3 };
        Console.WriteLine($"Conversion: native \"Grüße, world\" -> \"{back}\"; 3 native bytes -> [{string.Join(", ", TypeConverter.ConvertFromByte(bytes, 3))}]; destroyed -> {TypeConverter.ConvertFromUnistring(&text) ?? "null"}");
    }

    private static void Marshal()
    {
        ushort* wide;
        sbyte* narrow;
        string both;
        marshal_context context = new marshal_context();
        // MarshaledString writes the address of a Unicode global-memory copy into wide, and
        // NativeBufferHolder writes a zero-ended Encoding.Default copy into narrow.
        context._clean_up_list.AddLast(new MarshaledString(&wide, "wide text"));
        context._clean_up_list.AddLast(new NativeBufferHolder(&narrow, "narrow text"));
        // Both native strings are copied into managed strings before Dispose, because disposal
        // frees the memory that wide and narrow point at.
        both = new string((char*)wide) + "\" and \"" + new string(narrow);
        context.Dispose();
        // The count is still 2 after Dispose, since disposal only enumerates _clean_up_list and
        // never removes its entries.
        Console.WriteLine($"Marshalling: \"{both}\" held by a context of {context._clean_up_list.Count} until its Dispose");
    }

    private static void KeepInCells()
    {
        CalcDialog dialog = new CalcDialog();
        CalcDialogHandle cell, copy;
        Module1.AllocCalcDialogHandle(&cell);
        Module1.SetCalcDialog(&cell, dialog);
        Module1.CopyCalcDialogHandle(&copy, &cell);
        bool same = Module1.GetCalcDialog(&cell) == dialog && Module1.GetCalcDialogCopy(&copy) == dialog;
        Module1.FreeCalcDialogHandle(&cell);
        Module1.FreeCalcDialogHandle(&copy);
        // The first eight bytes of each freed cell are reinterpreted as a long to show what
        // freeing left there.
        Console.WriteLine($"Handle cells: a dialog set in a cell reads back {(same ? "the same" : "another")} from it and its copy; freed cells hold {*(long*)&cell} and {*(long*)&copy}");
    }

    private static string PathOf(void* block)
    {
        // A block counts as large only when its address is a multiple of BigAllocationAlignment
        // and the eight-byte word two slots before it equals the sentinel. The && skips that read
        // for misaligned blocks.
        bool large = (ulong)block % Module1.BigAllocationAlignment == 0 && ((ulong*)block)[-2] == Module1.BigAllocationSentinel;
        return large ? "large" : "small";
    }

    private static void AllocateContainers()
    {
        // With four-byte ints, 3 and 2000 elements take 12 and 8000 bytes, the sizes later passed
        // to DeleteMemory.
        int* three = Module1.AllocIntArray(null, 3);
        int* many = Module1.AllocIntArray(null, 2000);
        string saturated;
        try
        {
            // 2^62 four-byte ints need 2^64 bytes, which does not fit in 64 bits. Only
            // OutOfMemoryException is caught as refused, and any other exception propagates.
            Module1.AllocIntArray(null, 1uL << 62);
            saturated = "allocated";
        }
        catch (OutOfMemoryException)
        {
            saturated = "refused";
        }
        Console.WriteLine($"Container memory: int array of 3 -> {PathOf(three)} path, of 2000 -> {PathOf(many)} path, of 2^62 -> {saturated}");
        Module1.DeleteMemory(three, 12);
        Module1.DeleteMemory(many, 8000);
    }

    private static void ButtonBar()
    {
        ButtonModel button = new ButtonModel { m_borderStyle = 1, m_glyphSize = 12 };
        ManagedButtonInteropModel buttonModel = new ManagedButtonInteropModel(&button, null, null, new List<StepActionTypeListItemModel>(), new List<ScriptOptionTypeListItemModel>());
        List<string> notices = new List<string>();
        buttonModel.PropertyChanged += (sender, e) => notices.Add(e.PropertyName);
        // The setter writes natively and then raises BorderStyle.
        buttonModel.BorderStyle = (BorderType)2;
        // This raises ButtonHasGlyph, ButtonHasLabel and then GlyphPosition, so notices ends with
        // four names.
        buttonModel.OnPropertyChanged("GlyphPosition");
        // The values are read before Disconnect, because afterwards BorderStyle and GlyphSize fall
        // back to 0 and 8.
        int border = (int)buttonModel.BorderStyle, glyphSize = buttonModel.GlyphSize;
        buttonModel.Disconnect();
        SegmentedBarModel bar = new SegmentedBarModel { m_count = 3, m_currentIndex = 1 };
        ManagedSegmentsInteropModel segments = new ManagedSegmentsInteropModel(new List<SegmentTypeListItemModel>());
        // Until SetCppModel runs, Count, CurrentIndex and HasPreviousNextObject return 0 or false.
        segments.SetCppModel(&bar);
        Console.WriteLine($"Button bar: BorderStyle set to 2 reads {border}, glyph size {glyphSize}, notices {string.Join(", ", notices)}; " +
            $"disconnected: BorderStyle {(int)buttonModel.BorderStyle}, GlyphSize {buttonModel.GlyphSize}; " +
            $"3 segments, second current: Count {segments.Count}, CurrentIndex {segments.CurrentIndex}, HasPreviousNextObject {segments.HasPreviousNextObject}");
    }

    private static void Wrappers()
    {
        IError native = new IError { m_refCount = 1 };
        ManagedError error = new ManagedError(&native);
        error.Dispose();
        // The second Dispose reaches ReleaseError no more, because the first call nulled m_pError
        // before releasing it.
        error.Dispose();
        HWND__ closing, next;
        IEditWorkspaceModel workspace;
        // ClosingWindow ignores the workspace pointer and forwards only the two window handles to
        // Module1.ClosingWindow.
        new EditWorkspaceManagedModel(&workspace).ClosingWindow((IntPtr)(&closing), (IntPtr)(&next));
        Console.WriteLine($"Model wrappers: a native error of 1 reference disposed twice holds {native.m_refCount}; closing window hands the focus on: {Module1.sFocusedWindow == &next}");
    }

    private static void WindowHooks()
    {
        CRuntimeClass* first = Module1.GetChangeFolderRuntimeClass();
        // The two results are compared as pointers to tell whether the same runtime class came
        // back.
        CRuntimeClass* second = Module1.GetChangeFolderRuntimeClass();
        string thrown;
        try
        {
            // unchecked is needed because the hex literal exceeds int.MaxValue. Only
            // OutOfMemoryException is caught, and if no exception is thrown, "nothing" is printed.
            Module1.ThrowIfFailed(unchecked((int)0x8007000E));
            thrown = "nothing";
        }
        catch (OutOfMemoryException e)
        {
            thrown = e.GetType().Name;
        }
        Console.WriteLine($"Window hooks: runtime class {new string(first->m_lpszClassName)} answered {(first == second ? "the same" : "another")} twice; E_OUTOFMEMORY throws {thrown}");
    }
}
