/*
 * Holds a native script-view pointer so managed scripting code can pass the view around. GetView
 * returns the same pointer unchanged to native callers.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedScriptView
///  Managed wrapper for native ScriptView object
/// </summary>
internal class ManagedScriptView : WindowsUI.Scripting.IScriptView
{
    unsafe IScriptView* m_pScriptView;

    public unsafe ManagedScriptView(IScriptView* scriptView)
    {
        m_pScriptView = scriptView;
    }

    public unsafe IScriptView* GetView()
    {
        return m_pScriptView;
    }
};
