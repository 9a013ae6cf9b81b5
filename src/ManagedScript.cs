/*
 * Holds the native script pointer behind the managed IScript interface, stored unchanged at
 * construction.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedScript
///  Managed wrapper for native Script object
/// </summary>
internal class ManagedScript : WindowsUI.Scripting.IScript
{
    unsafe IScript* m_pScript;

    public unsafe ManagedScript(IScript* script)
    {
        m_pScript = script;
    }
};
