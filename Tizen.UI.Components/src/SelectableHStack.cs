namespace Tizen.UI.Components;

using Tizen.UI.Layouts;

/// <summary>
/// A selectable box that contains child views in a horizontal stacking layout.
/// This class provides the functionality of both a selectable container and a HStack implementation for managing child views.
/// </summary>
public class SelectableHStack : SelectableBox
{
    private HStack _hStack;


    /// <summary>
    /// Initializes a new instance of the <see cref="SelectableHStack"/> class.
    /// </summary>
    public SelectableHStack()
    {
        _hStack = new HStack();
        // The stack becomes the content, so every child, spacing and padding operation on this box
        // acts on the stack.
        Body = _hStack;
    }


    /// <summary>
    /// Gets or sets the space between each item.
    /// </summary>
    public float Spacing
    {
        get => _hStack.Spacing;
        set => _hStack.Spacing = value;
    }


    /// <summary>
    /// Gets or sets the alignment of the items.
    /// </summary>
    public LayoutAlignment ItemAlignment
    {
        get => _hStack.ItemAlignment;
        set => _hStack.ItemAlignment = value;
    }


    /// <summary>
    /// Gets or sets the padding around the content of the layout.
    /// </summary>
    public override Thickness Padding
    {
        // This is the stack's padding, so the inset lies between the stack and its children.
        get => _hStack.Padding;
        set => _hStack.Padding = value;
    }

    /// <summary>
    /// Gets the inner list of child views that used by the layout.
    /// </summary>
    protected override IList<View> InnerList => _hStack.Children;
}
