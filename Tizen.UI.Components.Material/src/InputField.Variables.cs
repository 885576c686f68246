namespace Tizen.UI.Components.Material;

/// <summary>
/// Describes the style of the InputField component.
/// </summary>
public partial record class InputFieldVariables : InputTextVariables
{
    /// <summary>
    /// Same lazy pattern: one instance, created on the first read of Default and shared after that.
    /// </summary>
    private static InputFieldVariables s_default;

    /// <summary>
    /// Default variables. Used for primary InputField.
    /// </summary>
    public static InputFieldVariables Default => s_default ?? (s_default = MaterialComponentVariables.InputFieldDefault);
}
