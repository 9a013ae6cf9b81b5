/*
 * The binding's managed models and controllers that native code keeps in handle cells and reads
 * back by cast (Module1's GetSegmentsController, GetUploadingModel, GetPickerModel and the Item
 * getters of the layout-object-tree and field-picker roots). No member of theirs is called here.
 */

/// <summary> ManagedSegmentsInteropController - the managed controller of a segmented bar
/// </summary>
internal class ManagedSegmentsInteropController
{
}

/// <summary> UploadingModelInterop - the managed model of an upload to a server
/// </summary>
internal class UploadingModelInterop
{
}

/// <summary> ServerPickerManagedModelWrapper - the managed model of the server picker
/// </summary>
internal class ServerPickerManagedModelWrapper
{
}

/// <summary> LayoutObjectTreeManagedModel - the managed model of the layout object tree
/// </summary>
internal class LayoutObjectTreeManagedModel
{
}

/// <summary> FieldPickerManagedModel - the managed model of the field picker
/// </summary>
internal class FieldPickerManagedModel
{
}
