/*
 * Holds a native event-handler pointer so model events can be dispatched through
 * IManagedEventHandler. The pointer is stored as passed, with no copy or release here.
 */
using ClientUI_ButtonBar;
using Draco;
using WindowsUI;
using WindowsUI.Scripting;

/// <summary> MixedEventHandler - used for dispatching events through the model
/// </summary>
internal class MixedEventHandler : IManagedEventHandler
{
    unsafe INativeEventHandler* m_pNativeEventHandler;

    public unsafe MixedEventHandler(INativeEventHandler* nativeHandler)
    {
        m_pNativeEventHandler = nativeHandler;
    }
};
