/*
 * Stands in for the host's WPF UI library (WindowsUI): the root namespace. It holds the interfaces
 * through which the UI sees the binding's models, the button-bar enums, the list-item models, the
 * windows and dialogs the binding keeps in GCHandle cells (plain classes here, no WPF), the global
 * event-handler registration and the default-browser helper.
 */
using System.Collections.Generic;

namespace WindowsUI
{
    // Interfaces the binding's interop classes implement.

    public interface IManagedEventHandler
    {
    }

    public interface AppServices
    {
        bool IsClosingDialog();
    }

    public interface IAddAccountManagedModelWrapper
    {
    }

    public interface IAutoImportManagedModelWrapper
    {
    }

    public interface IError
    {
    }

    public interface IManagedHUDContext
    {
        void Disconnect();
    }

    public interface IManagedNativeResources
    {
        void Disconnect();
    }

    public interface ICalcValidationWrapper
    {
    }

    public interface IButtonCalcValidationWrapper : ICalcValidationWrapper
    {
    }

    public interface IManagedButtonModel
    {
        BorderType BorderStyle { get; set; }

        GlyphPosition GlyphPosition { get; }

        bool ButtonHasGlyph { get; }

        bool ButtonHasLabel { get; }

        int GlyphSize { get; }

        bool IsRealButton { get; }

        bool IsPopoverButton { get; }

        bool HasHandoverCursor { get; set; }

        bool HasAction { get; }

        bool HasPerformScript { get; }

        IButtonCalcValidationWrapper CalcValidationModel { get; }

        List<StepActionTypeListItemModel> AvailableStepActionTypes { get; }

        List<ScriptOptionTypeListItemModel> AvailableScriptOptionTypes { get; }

        void Disconnect();

        void WindowActivated();
    }

    public interface IManagedPopoverModel
    {
        PopoverEdge EdgeDirection { get; set; }

        bool ShowTitleBar { get; set; }

        ICalcValidationWrapper CalcValidationModel { get; }

        void Disconnect();
    }

    public interface IManagedSegmentsModel
    {
        List<SegmentTypeListItemModel> AvailableTypes { get; }

        int Count { get; }

        int CurrentIndex { get; }

        bool CanAddObject { get; }

        bool CanRemoveObject { get; }

        bool HasPreviousNextObject { get; }

        void Disconnect();
    }

    public interface IManagedHUDNotificationSubject
    {
    }

    // Button-bar enums. The binding casts native ints to them and names no BorderType or
    // PopoverEdge member.

    public enum BorderType
    {
    }

    public enum PopoverEdge
    {
    }

    public enum GlyphPosition
    {
        GLYPH_POSITION_EMBEDDED_TEXT = 0,
        GLYPH_POSITION_CENTERED = 2
    }

    // List-item models held in the button and segment models' lists.

    public class StepActionTypeListItemModel
    {
    }

    public class ScriptOptionTypeListItemModel
    {
    }

    public class SegmentTypeListItemModel
    {
    }

    // Windows and dialogs kept alive for native code in GCHandle cells.

    public class FMWindow
    {
        // Set by the binding at start-up so the UI can ask the host about its state.
        public static AppServices appKeyGetter;
    }

    public class CalcDialog
    {
    }

    public class ButtonBarSetupUI
    {
    }

    public class ButtonSetupUI
    {
    }

    public class ProgressDialog
    {
    }

    public class Preferences
    {
    }

    public class WPFSignatureOptionsDialog
    {
    }

    public class WPFBarCodeOptionsDialog
    {
    }

    public class WPFMicrophoneOptionsDialog
    {
    }

    public class WPFCameraVideoOptionsDialog
    {
    }

    public class WPFCameraStillOptionsDialog
    {
    }

    public class WPFDotControlSetupDialog
    {
    }

    public class WPFRefreshObjectOptionDlg
    {
    }

    public class EARNewPasswordUI
    {
    }

    public class EAROpenUI
    {
    }

    public class HostedTagAlertUI
    {
    }

    public class LaunchCenterUI
    {
    }

    public class LayoutBuilderUI
    {
    }

    public class ThemePickerUI
    {
    }

    public class StyleNameDialog
    {
    }

    public class ThemeNameDialog
    {
    }

    /// <summary>
    /// The host library registers its global WPF event handlers here; the stand-in has none to
    /// register.
    /// </summary>
    public static class GlobalEventHandler
    {
        public static void RegisterHandlers()
        {
        }
    }

    /// <summary>
    /// Default-browser helper: the stand-in keeps whether a default browser is open in a static
    /// flag, which closing clears.
    /// </summary>
    public class WPFAssists
    {
        private static bool defaultBrowserOpen;

        public static bool IsDefaultBrowserOpen()
        {
            return defaultBrowserOpen;
        }

        public static void CloseDefaultBrowser()
        {
            defaultBrowserOpen = false;
        }
    }
}
