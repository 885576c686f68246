namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines a Stack that lays out its children in a row, from left to right.
    /// </summary>
    public class HStack : StackBase
    {
        private HStackLayoutManager _layoutManager;

        /// <summary>
        /// Return a LayoutManager for HStack.
        /// </summary>
        protected override ILayoutManager LayoutManager => _layoutManager ?? (_layoutManager = new HStackLayoutManager(this));
    }
}
