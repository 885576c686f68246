namespace Tizen.UI.Layouts
{
    /// <summary>
    /// A layout that stacks its children in one direction.
    /// </summary>
    public interface IStackLayout : ILayout
    {
        /// <summary>
        /// Gets the space between two children.
        /// </summary>
        float Spacing { get; }

        /// <summary>
        /// Gets how the children as a whole are aligned along the stack direction.
        /// </summary>
        LayoutAlignment ItemAlignment { get; }

        Thickness Padding { get; }
    }
}
