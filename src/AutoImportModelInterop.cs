/*
 * Wraps a native auto-import model pointer behind IAutoImportManagedModelWrapper. The pointer is
 * stored unchanged and not read here.
 */
using ClientUI_ButtonBar;
using WindowsUI;

/// <summary> AutoImportModelInterop - used for passing interop between the shim and dotnet side
/// </summary>
internal class AutoImportModelInterop : IAutoImportManagedModelWrapper
{
    unsafe IAutoImportModelWrapper* mNativeModel;

    public unsafe AutoImportModelInterop(IAutoImportModelWrapper* model)
    {
        mNativeModel = model;
    }

};
