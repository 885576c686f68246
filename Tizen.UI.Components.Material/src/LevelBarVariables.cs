namespace Tizen.UI.Components.Material;

public partial record class LevelBarVariables
{
    /// <summary>
    /// Created on the first read of Default, then shared by every reader.
    /// </summary>
    private static LevelBarVariables s_default;

    /// <summary>
    /// Default variables. Used for primary LevelBar.
    /// </summary>
    public static LevelBarVariables Default => s_default ?? (s_default = MaterialComponentVariables.LevelBarDefault);
}
