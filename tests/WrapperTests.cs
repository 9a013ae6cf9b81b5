/*
 * Exercises the managed wrappers around native host models: disposing releases a reference-counted
 * native error, accessors hand back the pointer given to the constructor, and the edit workspace
 * model forwards a closing window to the native side.
 */
using System;
using WindowsUI.Scripting;
using Xunit;

// The wrappers of the host's native models.
public class WrapperTests
{
    [Fact]
    public unsafe void ManagedErrorReleasesTheNativeErrorOnce()
    {
        IError native = new IError { m_refCount = 1 };
        ManagedError error = new ManagedError(&native);

        // The second Dispose must not release again, so a count starting at 1 ends at 0, not -1.
        error.Dispose();
        error.Dispose();

        Assert.Equal(0, native.m_refCount);
    }

    [Fact]
    public unsafe void ScriptingWrappersHandBackTheirNativePointersAndAcceptEveryPin()
    {
        IScriptNode node;
        IScriptView view;
        IScriptStepParameter parameter;
        ISearchResult result;
        ITextRun run;
        IScriptingModel scripting;

        Assert.True(new ManagedScriptNode(&node).GetNode() == &node);
        Assert.True(new ManagedScriptView(&view).GetView() == &view);
        Assert.True(new ManagedScriptStepParameter(&parameter).GetParameter() == &parameter);
        Assert.True(new ManagedSearchResult(&result).GetResult() == &result);
        Assert.True(new ManagedTextRun(&run).GetRun() == &run);
        IScripting model = new ScriptingManagedModel(&scripting);
        // Even a negative pin such as -1 is accepted.
        Assert.True(model.ValidatePin(-1));
    }

    [Fact]
    public unsafe void ClosingWindowHandsTheFocusOnToTheNativeSide()
    {
        HWND__ closing, next;
        IEditWorkspaceModel native;
        IEditWorkspaceManagedModel model = new EditWorkspaceManagedModel(&native);

        // Both windows pass as IntPtr, and afterwards the native focus pointer must name the next
        // window.
        model.ClosingWindow((IntPtr)(&closing), (IntPtr)(&next));

        Assert.True(Module1.sFocusedWindow == &next);
    }
}
