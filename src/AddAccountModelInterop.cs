/*
 * Wraps a native add-account model pointer behind IAddAccountManagedModelWrapper. The pointer is
 * stored as passed, and nothing here dereferences it.
 */
using WindowsUI;

/// <summary> AddAccountModelInterop - used for passing interop between the shim and dotnet side
/// </summary>
internal class AddAccountModelInterop : IAddAccountManagedModelWrapper
{
    unsafe IAddAccountModelWrapper* mNativeModel;

    public unsafe AddAccountModelInterop(IAddAccountModelWrapper* model)
    {
        mNativeModel = model;
    }

};
