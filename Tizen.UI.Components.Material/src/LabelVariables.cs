namespace Tizen.UI.Components.Material;

public partial record class LabelVariables
{
    /// <summary>
    /// Created on the first read of Default, then shared.
    /// </summary>
    private static LabelVariables s_default;

    /// <summary>
    /// Default variables. Used for primary Label.
    /// </summary>
    public static LabelVariables Default => s_default ?? (s_default = MaterialComponentVariables.LabelDefault);
}
