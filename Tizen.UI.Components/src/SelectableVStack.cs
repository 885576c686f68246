namespace Tizen.UI.Components;

using Tizen.UI.Layouts;

/// <summary>
/// A selectable box that contains child views in a vertical stacking layout.
/// This class provides the functionality of both a selectable container and a VStack implementation for managing child views.
/// </summary>
public class SelectableVStack : SelectableBox
{
    private VStack _vStack;


    /// <summary>
    /// Initializes a new instance of the <see cref="SelectableVStack"/> class.
    /// </summary>
    public SelectableVStack()
    {
        _vStack = new VStack();
        // The stack becomes the content, so every child, spacing and padding operation on this box
        // acts on the stack.
        Body = _vStack;
    }


    /// <summary>
    /// Gets or sets the space between each item.
    /// </summary>
    public float Spacing
    {
        get => _vStack.Spacing;
        set => _vStack.Spacing = value;
    }


    /// <summary>
    /// Gets or sets the alignment of the items.
    /// </summary>
    public LayoutAlignment ItemAlignment
    {
        get => _vStack.ItemAlignment;
        set => _vStack.ItemAlignment = value;
    }


    /// <summary>
    /// Gets or sets the padding around the content of the layout.
    /// </summary>
    public override Thickness Padding
    {
        // This is the stack's padding, so the inset lies between the stack and its children.
        get => _vStack.Padding;
        set => _vStack.Padding = value;
    }


    /// <summary>
    /// Gets the inner list of child views that used by the layout.
    /// </summary>
    protected override IList<View> InnerList => _vStack.Children;
}
