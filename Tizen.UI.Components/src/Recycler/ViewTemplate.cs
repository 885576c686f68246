namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Makes the views of one kind of item. Each template is its own view type: adapters use its
/// hash code as the type key.
/// </summary>
public class ViewTemplate
{
    private readonly Type _viewType;

    /// <summary>
    /// The type must be a View with a parameterless constructor.
    /// </summary>
    public ViewTemplate(Type viewType)
    {
        _viewType = viewType ?? throw new ArgumentNullException(nameof(viewType));
    }

    protected ViewTemplate()
    {
    }

    public virtual View CreateContent()
    {
        return (View)Activator.CreateInstance(_viewType);
    }
}
