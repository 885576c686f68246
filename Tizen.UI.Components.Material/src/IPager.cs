namespace Tizen.UI.Components.Material;

/// <summary>
/// Specifies what the <see cref="IPager"/> needs to provide.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public interface IPager
{
    /// <summary>
    /// Gets currently displayed page.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    int CurrentPage { get; }

    /// <summary>
    /// Gets the number of pages that can be displayed.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    int PageCount { get; }

    /// <summary>
    /// Gets or sets a <see cref="PageAdapter"/> for page object.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    PageAdapter? PageAdapter { get; set; }

    /// <summary>
    /// Gets the page object at the specified index.
    /// </summary>
    /// <param name="index">the index of page</param>
    /// <since_tizen> 12 </since_tizen>
    View? this[int index] { get; }

    /// <summary>
    /// Show a specific page to the <see cref="IPager"/>.
    /// </summary>
    /// <param name="pageIndex">the index of the page</param>
    /// <param name="animation">indicates whether to use page animation</param>
    /// <since_tizen> 12 </since_tizen>
    Task ShowPage(int pageIndex, bool animation);
}
