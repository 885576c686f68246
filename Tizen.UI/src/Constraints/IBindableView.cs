namespace Tizen.UI.Constraints
{
    /// <summary>
    /// A view that shows a data object; a recycler item view gets its holder's data through it.
    /// </summary>
    public interface IBindableView
    {
        object BindingContext { get; set; }
    }
}
