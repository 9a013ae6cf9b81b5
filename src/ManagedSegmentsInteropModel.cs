/*
 * Presents a native segmented-bar model to WPF views. Counts and flags are read through Module1
 * calls, and 0 or false is returned once the pointer is cleared. The model and controller pointers
 * are set after construction through SetCppModel and SetCppController, so reads return defaults
 * until SetCppModel has run. OnPropertyChanged fans a change of Count or CurrentIndex out to the
 * names derived from it before raising the original name.
 */
using System;
using System.Collections.Generic;
using WindowsUI;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using WPFC;

/// <summary> ManagedSegmentsInteropModel - used for passing interop between the shim and dotnet side
/// </summary>
internal class ManagedSegmentsInteropModel : IManagedSegmentsModel, INotifyPropertyChanged, IDisposable
{
    unsafe SegmentedBarModel* mCppModel;

    unsafe SegmentsController* mCppController;

    List<SegmentTypeListItemModel> mManagedAvailableTypes;

    public ManagedSegmentsInteropModel(List<SegmentTypeListItemModel> availableTypes)
    {
        mManagedAvailableTypes = availableTypes;
    }

    private void ReleaseResources()
    {
        mManagedAvailableTypes = null;
    }

    /// <summary>
    /// Until this is called, every native read returns its default.
    /// </summary>
    public unsafe void SetCppModel(SegmentedBarModel* cppModel)
    {
        mCppModel = cppModel;
    }
    
    public unsafe void SetCppController(SegmentsController* cppController)
    {
        mCppController = cppController;
    }

    public List<SegmentTypeListItemModel> AvailableTypes
    {
        get
        {
            return mManagedAvailableTypes;
        }
    }

    public unsafe int Count
    {
        get
        {
            // Returns 0 when no native model is set.
            int result = 0;
            SegmentedBarModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.GetSegmentCount(ptr);
            }

            return result;
        }
    }


    public unsafe int CurrentIndex
    {
        get
        {
            int result = 0;
            SegmentedBarModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.GetCurrentSegmentIndex(ptr);
            }

            return result;
        }
    }

    public unsafe bool CanAddObject
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool result = false;
            SegmentedBarModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.SegmentedBarCanAddObject(ptr);
            }

            return result;
        }
    }

    /// <summary>
    /// Always true, whether or not a native model is attached.
    /// </summary>
    public bool CanRemoveObject
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    public unsafe bool HasPreviousNextObject
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool result = false;
            SegmentedBarModel* ptr = mCppModel;
            if (ptr != null)
            {
                // True only with at least two segments: a count of 2 gives true, while 1 or 0
                // gives false.
                result = (Module1.GetSegmentCount(ptr) > 1);
            }

            return result;
        }
    }

    public unsafe void Disconnect()
    {
        // The list of available types is kept; only the native pointers are cleared.
        mCppModel = null;
        mCppController = null;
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
        // A CurrentIndex change raises CurrentType and NavigatorText first. A Count change raises
        // HasPreviousNextObject, CanAddObject, CanRemoveObject and NavigatorText first. The
        // original name is raised last, so for example a Count change produces five events, ending
        // with Count.
        if (string.Compare(propertyName, "CurrentIndex") == 0)
        {
            OnPropertyChanged("CurrentType");
            OnPropertyChanged("NavigatorText");
        }
        else if (string.Compare(propertyName, "Count") == 0)
        {
            OnPropertyChanged("HasPreviousNextObject");
            OnPropertyChanged("CanAddObject");
            OnPropertyChanged("CanRemoveObject");
            OnPropertyChanged("NavigatorText");
        }
        raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Explicit disposal drops the types list, and the native pointers remain set until
            // Disconnect.
            mManagedAvailableTypes = null;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
