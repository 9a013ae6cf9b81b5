/*
 * Holds a native script-step-parameter pointer behind the managed IScriptStepParameter interface.
 * GetParameter returns exactly the pointer given at construction, with no copy or ownership
 * change.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedScriptStepParameter
///  Managed wrapper for native ScriptStepParameter object
/// </summary>
internal class ManagedScriptStepParameter : WindowsUI.Scripting.IScriptStepParameter
{
    unsafe IScriptStepParameter* m_pScriptStepParameter;

    public unsafe ManagedScriptStepParameter(IScriptStepParameter* scriptStepParam)
    {
        m_pScriptStepParameter = scriptStepParam;
    }

    public unsafe IScriptStepParameter* GetParameter()
    {
        return m_pScriptStepParameter;
    }
};
