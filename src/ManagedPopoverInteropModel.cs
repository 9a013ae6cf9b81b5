/*
 * Presents a native popover model to WPF views. Every native call is guarded on a non-null
 * pointer, and PropertyChanged is raised after each write. The constructor builds a nested
 * calc-properties model over the same native address, cast to CalcPropertiesModel, and
 * CalcValidationModel exposes that model. Disconnect detaches the nested model first and then
 * clears this model's pointer; after that, reads return defaults and writes are ignored.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using Draco;
using WindowsUI;

/// <summary> ManagedPopoverInteropModel - used for passing interop between the shim and dotnet side
/// </summary>
internal class ManagedPopoverInteropModel : IManagedPopoverModel, INotifyPropertyChanged, IDisposable
{
    unsafe PopoverModel* mCppModel;

    ManagedCalcPropertiesInteropModel mManagedCalcProperties;

    public unsafe ManagedPopoverInteropModel(PopoverModel* cppModel)
    {
        mCppModel = cppModel;
        // The same pointer value is cast here, so both wrappers point at one native object.
        // Disconnecting only one of them would leave the other still reaching it.
        mManagedCalcProperties = new ManagedCalcPropertiesInteropModel((CalcPropertiesModel*)cppModel);
    }

    private void ReleaseResources()
    {
        mManagedCalcProperties = null;
    }

    public unsafe PopoverEdge EdgeDirection
    {
        get
        {
            // Edge 0 is the default returned when disconnected.
            int result = 0;
            PopoverModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.GetPopoverEdgeDirection(ptr);
            }

            return (PopoverEdge)result;
        }
        set
        {
            PopoverModel* ptr = mCppModel;
            if (ptr != null)
            {
                // The notification follows the native write and is sent only while a model is
                // attached. ShowTitleBar behaves the same way.
                Module1.SetPopoverEdgeDirection(ptr, (int)value);
                OnPropertyChanged("EdgeDirection");
            }
        }
    }

    public unsafe bool ShowTitleBar
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Reads false once disconnected.
            PopoverModel* ptr = mCppModel;
            return ptr != null && Module1.GetPopoverShowTitleBar(ptr);
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            PopoverModel* ptr = mCppModel;
            if (ptr != null)
            {
                Module1.SetPopoverShowTitleBar(ptr, value);
                OnPropertyChanged("ShowTitleBar");
            }
        }
    }

    /// <summary>
    /// Typed here as ICalcValidationWrapper, whereas the button model exposes the same class
    /// through IButtonCalcValidationWrapper.
    /// </summary>
    public ICalcValidationWrapper CalcValidationModel
    {
        get
        {
            return mManagedCalcProperties;
        }
    }

    public unsafe void Disconnect()
    {
        mManagedCalcProperties?.Disconnect();

        mCppModel = null;
    }

    public virtual event PropertyChangedEventHandler PropertyChanged;

    [SpecialName]
    protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    public void OnPropertyChanged(string propertyName)
    {
        // No dependent names are raised for popovers; each change notifies only its own name.
        raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Explicit disposal drops the nested model, and mCppModel stays set until Disconnect.
        if (disposing)
        {
            mManagedCalcProperties = null;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
