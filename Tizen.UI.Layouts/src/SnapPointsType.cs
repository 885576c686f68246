namespace Tizen.UI.Layouts
{
    /// <summary>
    /// How a scrollable view snaps to its items when scrolling ends.
    /// </summary>
    public enum SnapPointsType
    {
        None,
        /// <summary>
        /// Always stops on an item.
        /// </summary>
        Mandatory,
        /// <summary>
        /// Always stops on an item, moving at most one item per gesture.
        /// </summary>
        MandatorySingle,
        /// <summary>
        /// Stops on an item only when it ends close to one.
        /// </summary>
        Optional,
        /// <summary>
        /// Stops on a page.
        /// </summary>
        Page,
    }
}
