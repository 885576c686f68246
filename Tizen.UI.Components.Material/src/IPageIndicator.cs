namespace Tizen.UI.Components.Material;

/// <summary>
/// Specifies what the <see cref="IPageIndicator"/> needs to provide.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public interface IPageIndicator
{
    /// <summary>
    /// Gets currently displayed page.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    int CurrentPage { get; set; }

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
    /// Add a specific page to the <see cref="IPageIndicator"/>.
    /// </summary>
    /// <param name="pageIndex">the index of the page</param>
    /// <since_tizen> 12 </since_tizen>
    void AddPage(int pageIndex);

    /// <summary>
    /// Remove a specific page to the <see cref="IPageIndicator"/>.
    /// </summary>
    /// <param name="pageIndex">the index of the page</param>
    /// <since_tizen> 12 </since_tizen>
    void RemovePage(int pageIndex);
}
