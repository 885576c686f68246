namespace Tizen.UI.Components.Material;

/// <summary>
/// Describes the style of the InputEditor component.
/// </summary>
public partial record class InputEditorVariables : InputTextVariables
{
    /// <summary>
    /// Built from MaterialComponentVariables on the first read, then the same instance is returned
    /// each time.
    /// </summary>
    private static InputEditorVariables s_default;

    /// <summary>
    /// Default variables. Used for primary InputEditor.
    /// </summary>
    public static InputEditorVariables Default => s_default ?? (s_default = MaterialComponentVariables.InputEditorDefault);
}
