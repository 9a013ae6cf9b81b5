/*
 * Keeps the native window-model pointer for the managed IWindow interface. No member here reads
 * the pointer after construction.
 */
using ClientUI_ButtonBar;
using Draco;
using WindowsUI.Scripting;

/// <summary> ManagedWindowModel - used for passing between the shim and dotnet side. Currently a blank implementation.
/// </summary>
internal class ManagedWindowModel : IWindow
{
    unsafe IWindowModel* m_pWindowModel;

    public unsafe ManagedWindowModel(IWindowModel* model)
    {
        m_pWindowModel = model;
    }

};
