/*
 * Holds a native script-step pointer together with a native script pointer, both stored as passed
 * at construction. No accessor here exposes either pointer.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedScriptStep
///  Managed wrapper for native ScriptStep object
/// </summary>
internal class ManagedScriptStep : WindowsUI.Scripting.IScriptStep
{
    unsafe IScriptStep* m_pScriptStep;
    unsafe IScript* m_pScript;

    public unsafe ManagedScriptStep(IScriptStep* scriptStep, IScript* script)
    {
        m_pScriptStep = scriptStep;
        m_pScript = script;
    }
};
