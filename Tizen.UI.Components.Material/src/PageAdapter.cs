namespace Tizen.UI.Components.Material;

/// <summary>
/// Connects an <see cref="IPager"/> with an <see cref="IPageIndicator"/>: the pager reports its
/// pages and page changes here, and the indicator follows them.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public class PageAdapter
{
    private readonly List<View> _pages = new();
    private IPager? _pager;
    private IPageIndicator? _pageIndicator;

    /// <summary>
    /// Gets or sets the pager that reports to this adapter. The pager sets it when the adapter is
    /// attached to it, and the pages it already holds are taken over.
    /// </summary>
    public IPager? Pager
    {
        get => _pager;
        set
        {
            _pager = value;
            _pages.Clear();
            for (int i = 0; i < (_pager?.PageCount ?? 0); i++)
            {
                _pages.Add(_pager![i]!);
            }
            SyncIndicator();
        }
    }

    /// <summary>
    /// Gets or sets the indicator that shows the pages and the current page of the pager.
    /// </summary>
    public IPageIndicator? PageIndicator
    {
        get => _pageIndicator;
        set
        {
            _pageIndicator = value;
            SyncIndicator();
        }
    }

    /// <summary>
    /// Called by the pager when the current page changes.
    /// </summary>
    public virtual void OnPageChanged(int page)
    {
        if (_pageIndicator is not null)
        {
            _pageIndicator.CurrentPage = page;
        }
    }

    /// <summary>
    /// Called by the pager after a page is added at the index.
    /// </summary>
    public virtual void AddPage(View child, int index)
    {
        index = Math.Clamp(index, 0, _pages.Count);
        _pages.Insert(index, child);
        _pageIndicator?.AddPage(index);
    }

    /// <summary>
    /// Called by the pager after a page is removed.
    /// </summary>
    public virtual void RemovePage(View child)
    {
        int index = _pages.IndexOf(child);
        if (index < 0)
        {
            return;
        }
        _pages.RemoveAt(index);
        _pageIndicator?.RemovePage(index);
    }

    /// <summary>
    /// Gives the indicator one page for each page of the pager and the pager's current page.
    /// </summary>
    private void SyncIndicator()
    {
        if (_pageIndicator is null)
        {
            return;
        }
        while (_pageIndicator.PageCount > 0)
        {
            _pageIndicator.RemovePage(_pageIndicator.PageCount - 1);
        }
        for (int i = 0; i < _pages.Count; i++)
        {
            _pageIndicator.AddPage(i);
        }
        if (_pager is not null && _pager.CurrentPage >= 0)
        {
            _pageIndicator.CurrentPage = _pager.CurrentPage;
        }
    }
}
