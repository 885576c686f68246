namespace Tizen.UI.Components.Material;

public partial record class IconButtonVariables
{
    /// <summary>
    /// Each preset field is filled on the first read of its property and reused after that. A null
    /// result from MaterialComponentVariables is not cached, so it is fetched again on the next
    /// read.
    /// </summary>
    private static IconButtonVariables s_default;

    private static IconButtonVariables s_backButton;

    private static IconButtonVariables s_moreButton;

    private static IconButtonVariables s_actionButton;
    
    private static IconButtonVariables s_floatingActionButton;
    
    private static IconButtonVariables s_goToTopButton;

    /// <summary>
    /// Default variables. Used for primary IconButton.
    /// </summary>
    public static IconButtonVariables Default => s_default ?? (s_default = MaterialComponentVariables.IconButtonDefault);

    /// <summary>
    /// BackButton IconButton variables.
    /// </summary>
    public static IconButtonVariables BackButton => s_backButton ?? (s_backButton = MaterialComponentVariables.BackButton);

    /// <summary>
    /// MoreButton IconButton variables.
    /// </summary>
    public static IconButtonVariables MoreButton => s_moreButton ?? (s_moreButton = MaterialComponentVariables.MoreButton);

    /// <summary>
    /// ActionButton IconButton variables.
    /// </summary>
    public static IconButtonVariables ActionButton => s_actionButton ?? (s_actionButton = MaterialComponentVariables.ActionButton);

    /// <summary>
    /// FloatingActionButton IconButton variables.
    /// </summary>
    public static IconButtonVariables FAB => s_floatingActionButton ?? (s_floatingActionButton = MaterialComponentVariables.FAB);

    /// <summary>
    /// GoToTop IconButton variables.
    /// </summary>
    public static IconButtonVariables GoToTop => s_goToTopButton ?? (s_goToTopButton = MaterialComponentVariables.GoToTOp);

    /// <summary>
    /// Constructs an IconButtonVariables.
    /// </summary>
    public IconButtonVariables()
    {
        // Object initializers run after this constructor, so an init value replaces White. Copies
        // made with "with" skip this constructor and keep the source's colour.
        IconMultipliedColor = Color.White;
    }
}
