namespace Tizen.UI.Components.Recycler;

/// <summary>
/// A template that picks another template for each item.
/// </summary>
public abstract class ViewTemplateSelector : ViewTemplate
{
    protected ViewTemplateSelector()
    {
    }

    public abstract ViewTemplate SelectTemplate(object item, RecyclerView container);

    public override View CreateContent()
    {
        throw new InvalidOperationException("A template selector makes no content; use the template it selects.");
    }
}
