using Tizen.UI.Constraints;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// One realized item of a <see cref="RecyclerView"/>: its view, the position and data it shows,
/// and the frame the layout manager gave it.
/// </summary>
public class ViewHolder
{
    public View ItemView { get; set; }

    /// <summary>
    /// The view type the holder was created for; a pooled holder is reused only for this type.
    /// </summary>
    public int ItemViewType { get; set; }

    public int Position { get; set; }

    private object _bindingContext;

    /// <summary>
    /// The data the item shows; an item view that is an <see cref="IBindableView"/> gets it too.
    /// </summary>
    public object BindingContext
    {
        get => _bindingContext;
        set
        {
            _bindingContext = value;
            if (ItemView is IBindableView bindable)
            {
                bindable.BindingContext = value;
            }
        }
    }

    /// <summary>
    /// The space taken by the item, including the offsets of the item decorations.
    /// </summary>
    public Rect Frame { get; set; }

    /// <summary>
    /// The difference between the bounds the view took and the rectangle it was given, such as
    /// its margin.
    /// </summary>
    public Thickness BoundsModifier { get; set; }

    /// <summary>
    /// A seized holder is kept out of recycling and layout.
    /// </summary>
    public bool IsSeized { get; set; }

    public bool IsDivider { get; set; }

    /// <summary>
    /// The number of grid spans the item takes.
    /// </summary>
    public uint ItemSpanSize { get; set; } = 1;

    public float ItemWidth => Frame.Width;

    public float ItemHeight => Frame.Height;
}
