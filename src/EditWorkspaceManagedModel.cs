/*
 * Stores a native edit-workspace model pointer and forwards window-closing notices to native code.
 * ClosingWindow converts both window handles to HWND pointers and passes them to Module1.ClosingWindow
 * without using the stored model pointer.
 */
using System;
using WindowsUI.Scripting;

/// <summary> EditWorkspaceManagedModel - used for passing between the shim and dotnet side.
/// </summary>
internal class EditWorkspaceManagedModel : IEditWorkspaceManagedModel
{
    unsafe IEditWorkspaceModel* m_pEditWorkspaceMixedModel;

    public unsafe EditWorkspaceManagedModel(IEditWorkspaceModel* model)
    {
        m_pEditWorkspaceMixedModel = model;
    }

    public virtual unsafe void ClosingWindow(IntPtr hwnd, IntPtr hwndToFocus)
    {
        Module1.ClosingWindow((HWND__*)(hwnd.ToPointer()), (HWND__*)(hwndToFocus.ToPointer()));
    }
};
