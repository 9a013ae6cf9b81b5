/*
 * Stores a native scripting-model pointer for the managed IScripting interface. ValidatePin
 * accepts every value, for example 0 or -1, because it returns true without reading either the pin
 * or the model.
 */
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using Draco;
using WindowsUI;
using WindowsUI.Scripting;

/// <summary> ScriptingManagedModel - used for passing interop between the shim and dotnet side. Blank implementation.
/// </summary>
internal class ScriptingManagedModel : IScripting
{
    unsafe IScriptingModel* m_pScriptingMixedModel;

    public unsafe ScriptingManagedModel(IScriptingModel* model)
    {
        m_pScriptingMixedModel = model;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool ValidatePin(int pin)
    {
        return true;
    }
};
