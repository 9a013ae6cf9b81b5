/*
 * Presents a native button model to WPF views. Each property reads or writes through a Module1
 * call on the ButtonModel pointer and falls back to a fixed default once that pointer is null. A
 * setter that writes a native value raises PropertyChanged, and a GlyphPosition notice also raises
 * the dependent names ButtonHasGlyph and ButtonHasLabel. Disconnect first detaches the nested
 * calc-properties model and then nulls the native model and controller pointers, so later reads
 * return defaults. The two list properties return their fields as stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using Draco;
using WindowsUI;

/// <summary> ManagedButtonInteropModel - used for passing interop between the shim and dotnet side
/// </summary>
internal class ManagedButtonInteropModel : IManagedButtonModel, INotifyPropertyChanged, IDisposable
{
    unsafe ButtonModel* mCppModel;

    unsafe ButtonController* mCppController;

    unsafe HUDContext* mCppContextHUD;

    /// <summary>
    /// The nested model exposed through CalcValidationModel. ReleaseResources and Dispose set it to
    /// null, and Disconnect disconnects it.
    /// </summary>
    ManagedCalcPropertiesInteropModel mManagedCalcProperties;

    List<StepActionTypeListItemModel> mManagedAvailableStepActionTypes;

    List<ScriptOptionTypeListItemModel> mMangedAvailableScriptOptionTypes;

    public unsafe ManagedButtonInteropModel(ButtonModel* cppModel, ButtonController* cppController, HUDContext* contextHUD, List<StepActionTypeListItemModel> availableStepActionTypes, List<ScriptOptionTypeListItemModel> availableScriptOptionTypes)
    {
        mCppModel = cppModel;
        mCppController = cppController;
        mCppContextHUD = contextHUD;
        // As in the popover model, the nested calc-properties model wraps the same native object.
        mManagedCalcProperties = new ManagedCalcPropertiesInteropModel((CalcPropertiesModel*)cppModel);
        mManagedAvailableStepActionTypes = availableStepActionTypes;
        mMangedAvailableScriptOptionTypes = availableScriptOptionTypes;
    }

    private void ReleaseResources()
    {
        mManagedCalcProperties = null;
    }

    public unsafe BorderType BorderStyle
    {
        get
        {
            // The default 0 is returned as a BorderType when no native model is attached.
            int result = 0;
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.GetButtonBorderStyle(ptr);
            }

            return (BorderType)result;
        }
        set
        {
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                // PropertyChanged is raised only after a native write, so setting the value on a
                // disconnected model changes nothing and sends no notification.
                Module1.SetButtonBorderStyle(ptr, (int)value);
                OnPropertyChanged("BorderStyle");
            }
        }
    }

    public unsafe GlyphPosition GlyphPosition
    {
        get
        {
            // Defaults to 1 when disconnected, cast to GlyphPosition as it stands.
            int result = 1;
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.GetButtonGlyphPosition(ptr);
            }

            return (GlyphPosition)result;
        }
    }

    public bool ButtonHasGlyph
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // False only for GLYPH_POSITION_EMBEDDED_TEXT. Every other position, including the
            // disconnected default of 1, counts as having a glyph.
            return GlyphPosition != GlyphPosition.GLYPH_POSITION_EMBEDDED_TEXT;
        }
    }

    public bool ButtonHasLabel
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // False only for GLYPH_POSITION_CENTERED; every other position reports a label.
            return GlyphPosition != GlyphPosition.GLYPH_POSITION_CENTERED;
        }
    }

    public unsafe int GlyphSize
    {
        get
        {
            // A disconnected model reports a glyph size of 8.
            int result = 8;
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.GetButtonGlyphSize(ptr);
            }

            return result;
        }
    }

    public unsafe bool IsRealButton
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Reads false when disconnected. IsPopoverButton follows the same rule.
            bool result = false;
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.IsRealButton(ptr);
            }

            return result;
        }
    }

    public unsafe bool IsPopoverButton
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool result = false;
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                result = Module1.IsPopoverButton(ptr);
            }

            return result;
        }
    }
    public unsafe bool HasHandoverCursor
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // The && short-circuits, so GetButtonHasHandoverCursor is never called with a null model.
            // Either a null model or a false native result gives false.
            ButtonModel* ptr = mCppModel;
            return ptr != null && Module1.GetButtonHasHandoverCursor(ptr);
        }
        // Unlike BorderStyle, this setter raises no PropertyChanged, so bound views are not
        // notified of the change.
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ButtonModel* ptr = mCppModel;
            if (ptr != null)
            {
                Module1.SetButtonHasHandoverCursor(ptr, value);
            }
        }
    }

    public unsafe bool HasAction
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Uses the same null-guarded pattern as HasHandoverCursor and is read-only.
            // HasPerformScript below works the same way with ButtonHasPerformScript.
            ButtonModel* ptr = mCppModel;
            return ptr != null && Module1.ButtonHasAction(ptr);
        }
    }

    public unsafe bool HasPerformScript
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ButtonModel* ptr = mCppModel;
            return ptr != null && Module1.ButtonHasPerformScript(ptr);
        }
    }

    /// <summary>
    /// Returns null once ReleaseResources or Dispose has run.
    /// </summary>
    public IButtonCalcValidationWrapper CalcValidationModel
    {
        get
        {
            return mManagedCalcProperties;
        }
    }

    public List<StepActionTypeListItemModel> AvailableStepActionTypes
    {
        get
        {
            return mManagedAvailableStepActionTypes;
        }
    }

    public List<ScriptOptionTypeListItemModel> AvailableScriptOptionTypes
    {
        get
        {
            return mMangedAvailableScriptOptionTypes;
        }
    }

    public unsafe void Disconnect()
    {
        // The nested model is disconnected before this object's pointers are cleared, so it drops
        // its own native pointer as well.
        mManagedCalcProperties?.Disconnect();

        mCppModel = null;
        // mCppContextHUD is left as it is here.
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
        // string.Compare is a case-sensitive, culture-aware match. For "GlyphPosition",
        // ButtonHasGlyph and ButtonHasLabel are raised first and GlyphPosition last, so listeners
        // see three events in that order.
        if (string.Compare(propertyName, "GlyphPosition") == 0)
        {
            OnPropertyChanged("ButtonHasGlyph");
            OnPropertyChanged("ButtonHasLabel");
        }

        raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Does nothing for button models.
    /// </summary>
    public virtual void WindowActivated()
    {
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Only explicit disposal drops the nested model. The native pointers stay set until
        // Disconnect is called.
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
