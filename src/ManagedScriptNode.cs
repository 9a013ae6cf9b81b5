/*
 * Holds a native script-node pointer so managed scripting code can pass the node around. GetNode
 * returns the same pointer unchanged to native callers.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedScriptNode
///  Managed wrapper for native ScriptNode object
/// </summary>
internal class ManagedScriptNode : WindowsUI.Scripting.IScriptNode
{
    unsafe IScriptNode* m_pScriptNode;

    public unsafe ManagedScriptNode(IScriptNode* pScriptNode)
    {
        m_pScriptNode = pScriptNode;
    }

    public unsafe IScriptNode* GetNode()
    {
        return m_pScriptNode;
    }
};
