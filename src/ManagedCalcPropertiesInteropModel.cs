/*
 * Exposes a native calculation-properties model to WPF bindings and raises PropertyChanged by name
 * whenever a caller reports a change. The button and popover models call Disconnect on this object
 * when they disconnect, which drops its native pointer. Disposal releases nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using Draco;
using WindowsUI;

/// <summary> ManagedCalcPropertiesInteropModel - used for passing interop between the shim and dotnet side
/// </summary>
internal class ManagedCalcPropertiesInteropModel : IButtonCalcValidationWrapper, IManagedNativeResources, INotifyPropertyChanged, IDisposable
{
    unsafe CalcPropertiesModel* mCppModel;

    public unsafe ManagedCalcPropertiesInteropModel(CalcPropertiesModel* cppModel)
    {
        mCppModel = cppModel;
    }

    private void ReleaseResources()
    {
    }

    public unsafe void Disconnect()
    {
        mCppModel = null;
    }

    public virtual event PropertyChangedEventHandler PropertyChanged;

    [SpecialName]
    protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The delegate is copied to a local first, so a handler removed between the null check and
        // the call cannot cause a null invocation.
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    public void OnPropertyChanged(string propertyName)
    {
        raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
