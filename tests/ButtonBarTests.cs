/*
 * Checks the managed button, popover and segmented-bar models against native structs built on the
 * test's own stack. Each model gets a pointer to its struct, and the tests compare getters and
 * setters with the struct's fields while recording the PropertyChanged notices in the order they
 * are raised. Several tests then call Disconnect. They check that reads fall back to fixed values,
 * that setters leave the struct alone and raise nothing, and that the calc-validation model loses
 * its native pointer too. Each struct is a local, so each model is used only inside the test that
 * owns its struct.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ClientUI_ButtonBar;
using WindowsUI;
using Xunit;

// The button bar's view models read and write through the native models.
public class ButtonBarTests
{
    /// <summary>
    /// Subscribes before the action under test and returns the live list, which fills with each
    /// raised property name in raising order; a name raised twice appears twice.
    /// </summary>
    private static List<string> Notices(INotifyPropertyChanged model)
    {
        List<string> names = new List<string>();
        model.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
        return names;
    }

    private static unsafe bool HoldsNativeModel(ManagedCalcPropertiesInteropModel model)
    {
        // mCppModel is private, so it is read by reflection; GetValue boxes the pointer field as a
        // Pointer, and Unbox turns it back into void* for the null check.
        object pointer = typeof(ManagedCalcPropertiesInteropModel).GetField("mCppModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
        return Pointer.Unbox(pointer) != null;
    }

    private static unsafe ManagedButtonInteropModel MakeButton(ButtonModel* native)
    {
        // The two middle arguments are null and both option lists are empty; no test here reads
        // them.
        return new ManagedButtonInteropModel(native, null, null, new List<StepActionTypeListItemModel>(), new List<ScriptOptionTypeListItemModel>());
    }

    [Fact]
    public unsafe void ButtonModelReadsWritesAndDisconnects()
    {
        ButtonModel native = new ButtonModel { m_borderStyle = 2, m_glyphSize = 12, m_isRealButton = true };
        IManagedButtonModel model = MakeButton(&native);
        List<string> names = Notices((INotifyPropertyChanged)model);
        ManagedCalcPropertiesInteropModel calc = (ManagedCalcPropertiesInteropModel)model.CalcValidationModel;

        Assert.Equal(2, (int)model.BorderStyle);
        Assert.Equal(12, model.GlyphSize);
        // The setter writes through to the native field and raises exactly one notice, as the next
        // two lines check.
        model.BorderStyle = (BorderType)3;
        Assert.Equal(3, native.m_borderStyle);
        Assert.Equal(new[] { "BorderStyle" }, names);
        Assert.True(HoldsNativeModel(calc));

        // Disconnect also clears the calc-validation model's pointer, and reads then fall back to
        // fixed values: border 0, glyph size 8, glyph position 1, not a real button, with glyph
        // and label both shown.
        model.Disconnect();

        Assert.False(HoldsNativeModel(calc));
        Assert.Equal(0, (int)model.BorderStyle);
        Assert.Equal(8, model.GlyphSize);
        Assert.Equal(1, (int)model.GlyphPosition);
        Assert.False(model.IsRealButton);
        Assert.True(model.ButtonHasGlyph && model.ButtonHasLabel);
    }

    [Fact]
    public unsafe void DisconnectedSettersWriteNothingAndNotifyNothing()
    {
        ButtonModel native = new ButtonModel { m_borderStyle = 2 };
        ManagedButtonInteropModel model = MakeButton(&native);
        List<string> names = Notices(model);
        model.Disconnect();

        // Once disconnected, setters neither reach the old struct nor raise notices, so the struct
        // keeps 2 and false.
        model.BorderStyle = (BorderType)5;
        model.HasHandoverCursor = true;

        Assert.Equal(2, native.m_borderStyle);
        Assert.False(native.m_hasHandoverCursor);
        Assert.Empty(names);
    }

    [Fact]
    public unsafe void HandoverCursorIsWrittenWithoutNotice()
    {
        ButtonModel native = new ButtonModel();
        ManagedButtonInteropModel model = MakeButton(&native);
        List<string> names = Notices(model);

        // Unlike BorderStyle, this setter writes through without raising PropertyChanged.
        model.HasHandoverCursor = true;

        Assert.True(native.m_hasHandoverCursor);
        Assert.True(model.HasHandoverCursor);
        Assert.Empty(names);
    }

    [Fact]
    public unsafe void GlyphPositionDecidesGlyphAndLabel()
    {
        ButtonModel native = new ButtonModel { m_glyphPosition = (int)GlyphPosition.GLYPH_POSITION_EMBEDDED_TEXT };
        ManagedButtonInteropModel model = MakeButton(&native);
        Assert.False(model.ButtonHasGlyph);
        Assert.True(model.ButtonHasLabel);

        // The struct is changed behind the model's back and both answers follow, so the model
        // reads the field on each call instead of caching it.
        native.m_glyphPosition = (int)GlyphPosition.GLYPH_POSITION_CENTERED;

        Assert.True(model.ButtonHasGlyph);
        Assert.False(model.ButtonHasLabel);
    }

    [Fact]
    public unsafe void ChangeNoticesFanOutToTheNamesDerivedFromThem()
    {
        ButtonModel button = new ButtonModel();
        ManagedButtonInteropModel buttonModel = MakeButton(&button);
        // No type list and no native model are given; raising notices works without them.
        ManagedSegmentsInteropModel segments = new ManagedSegmentsInteropModel(null);
        List<string> buttonNames = Notices(buttonModel);
        List<string> segmentNames = Notices(segments);

        // Raising directly shows the fan-out: derived names come before the source name, GlyphSize
        // has none, and NavigatorText is raised once for CurrentIndex and again for Count.
        buttonModel.OnPropertyChanged("GlyphPosition");
        buttonModel.OnPropertyChanged("GlyphSize");
        segments.OnPropertyChanged("CurrentIndex");
        segments.OnPropertyChanged("Count");

        Assert.Equal(new[] { "ButtonHasGlyph", "ButtonHasLabel", "GlyphPosition", "GlyphSize" }, buttonNames);
        Assert.Equal(new[] { "CurrentType", "NavigatorText", "CurrentIndex",
            "HasPreviousNextObject", "CanAddObject", "CanRemoveObject", "NavigatorText", "Count" }, segmentNames);
    }

    [Fact]
    public unsafe void PopoverModelReadsWritesAndDisconnects()
    {
        PopoverModel native = new PopoverModel { m_edgeDirection = 1 };
        ManagedPopoverInteropModel model = new ManagedPopoverInteropModel(&native);
        List<string> names = Notices(model);
        ManagedCalcPropertiesInteropModel calc = (ManagedCalcPropertiesInteropModel)model.CalcValidationModel;

        // Each setter writes through and raises its own notice, in call order.
        model.EdgeDirection = (PopoverEdge)3;
        model.ShowTitleBar = true;
        Assert.Equal(3, native.m_edgeDirection);
        Assert.True(native.m_showTitleBar);
        Assert.Equal(new[] { "EdgeDirection", "ShowTitleBar" }, names);

        model.Disconnect();

        Assert.False(HoldsNativeModel(calc));
        Assert.Equal(0, (int)model.EdgeDirection);
        Assert.False(model.ShowTitleBar);
    }

    [Fact]
    public unsafe void SegmentedBarAnswersCountCurrentIndexAndTypes()
    {
        SegmentedBarModel native = new SegmentedBarModel { m_count = 3, m_currentIndex = 1, m_canAddObject = true };
        List<SegmentTypeListItemModel> types = new List<SegmentTypeListItemModel> { new SegmentTypeListItemModel() };
        ManagedSegmentsInteropModel model = new ManagedSegmentsInteropModel(types);
        // Before SetCppModel there is no struct to read, and Count is 0.
        Assert.Equal(0, model.Count);

        model.SetCppModel(&native);

        Assert.Equal(3, model.Count);
        Assert.Equal(1, model.CurrentIndex);
        // Three segments allow previous and next; the last test shows one does not.
        Assert.True(model.HasPreviousNextObject);
        Assert.True(model.CanAddObject);
        // AvailableTypes is the very list given to the constructor, and it survives Disconnect
        // while CurrentIndex falls back to 0.
        Assert.Same(types, model.AvailableTypes);
        model.Disconnect();
        Assert.Equal(0, model.CurrentIndex);
        Assert.Same(types, model.AvailableTypes);
    }

    [Fact]
    public unsafe void PreviousAndNextNeedTwoSegments()
    {
        SegmentedBarModel native = new SegmentedBarModel { m_count = 1 };
        ManagedSegmentsInteropModel model = new ManagedSegmentsInteropModel(null);
        model.SetCppModel(&native);

        // With a count of 1 there is no other segment to step to.
        Assert.False(model.HasPreviousNextObject);
    }
}
