/*
 * Maps a list of model objects to recycler positions, creating each item view from a ViewTemplate
 * and binding the model as its BindingContext. When HasDivider is set, divider rows are
 * interleaved, with items at even positions and dividers at odd ones, and AdjustDividerPosition
 * maps both back to a source index. GetItemViewType resolves the template, through a
 * ViewTemplateSelector when one is set, and caches it under its hash code. OnCreateViewHolder
 * reads that cache, so a view type must be asked for before its holders are created. Changes
 * raised by an observable source list are forwarded as collection-changed notifications.
 */
using System.Collections;
using System.Collections.Specialized;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Recycler;

public class ItemTemplateAdapter : Adapter, IDividerProvider
{
    /// <summary>
    /// View type to template, filled by GetItemViewType and read by OnCreateViewHolder.
    /// </summary>
    private readonly Dictionary<int, ViewTemplate> _viewTypeTemplateTable = new Dictionary<int, ViewTemplate>();
    private IList _itemsSource;
    private INotifyCollectionChanged _observableCollection;
    private ViewTemplate _dividerTemplate;

    public ItemTemplateAdapter()
    {
    }

    public override int ItemCount
    {
        get
        {
            if (_itemsSource == null)
            {
                return 0;
            }

            // With dividers, n items take 2n - 1 positions. For example, 3 items give 5 positions,
            // with items at 0, 2 and 4 and dividers at 1 and 3. An empty list gives 0, not -1.
            return _itemsSource.Count + (HasDivider && _itemsSource.Count > 0 ? _itemsSource.Count - 1 : 0);
        }
    }

    /// <summary>
    /// The collection of model objects.
    /// </summary>
    public IEnumerable ItemsSource
    {
        get => _itemsSource;
        set => SetItemsSource(value);
    }

    public bool HasDivider { get; set; }

    /// <summary>
    /// The template for item view.
    /// </summary>
    public ViewTemplate ItemTemplate { get; set; }

    public ViewTemplate DividerTemplate
    {
        // Created on first read when none was set, with DefaultDivider as the fallback.
        get => _dividerTemplate ?? (_dividerTemplate = new ViewTemplate(typeof(DefaultDivider)));
        set => _dividerTemplate = value;
    }

    public virtual void SetItemsSource(IEnumerable items)
    {
        var oldItemsSource = _itemsSource;
        if (_observableCollection != null)
        {
            _observableCollection.CollectionChanged -= OnCollectionChanged;
            _observableCollection = null;
        }

        switch (items)
        {
            case IList list:
                // The list object itself is kept, so later changes to it show through ItemCount
                // and GetItem.
                _itemsSource = list;
                if (list is INotifyCollectionChanged observableCollection)
                {
                    _observableCollection = observableCollection;
                    // The previous observable list was unsubscribed above, so a source set twice
                    // keeps a single handler.
                    _observableCollection.CollectionChanged += OnCollectionChanged;
                }

                break;
            case IEnumerable<object> objects:
                // Generic sequences, and other enumerables below, are copied into a new list, so
                // later changes to them are not seen.
                _itemsSource = new List<object>(objects);
                break;
            default:
                {
                    // A null source clears the list and sends a Reset.
                    _itemsSource = null;
                    if (items is not null)
                    {
                        _itemsSource = new List<object>();
                        foreach (var item in items)
                        {
                            _itemsSource.Add(item);
                        }
                    }

                    break;
                }
        }

        // Reset is sent only when the stored list changes. Setting the same IList again sends
        // nothing, while copied sources are always new lists and always send one.
        if (_itemsSource != oldItemsSource)
            SendNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    /// <summary>
    /// Gets the type of the item.
    /// </summary>
    /// <param name="position">Position of the item.</param>
    /// <returns>The item type.</returns>
    public override int GetItemViewType(int position)
    {
        if (position < 0 || position >= ItemCount)
        {
            return -1;
        }

        var template = ItemTemplate;
        if (IsDividerPosition(position))
        {
            template = DividerTemplate;
        }

        if (template is ViewTemplateSelector viewTemplateSelector)
        {
            // A selector picks a template per item; at a divider position, GetItem returns the
            // item before the divider.
            template = viewTemplateSelector.SelectTemplate(GetItem(position), RecyclerView);
        }

        if (template is not null)
        {
            AddToTemplateCache(template.GetHashCode(), template);
        }

        // The template's hash code serves as the view type; no template gives 0.
        return template?.GetHashCode() ?? 0;
    }

    /// <summary>
    /// Binds the item view holder.
    /// </summary>
    /// <param name="holder">The view holder.</param>
    /// <param name="position">Position of Item.</param>
    public override void OnBindViewHolder(ViewHolder holder, int position)
    {
        var item = GetItem(position);
        // BindingContext is assigned only when it differs, so rebinding the same item to the same
        // holder does nothing.
        if (holder.BindingContext != item)
        {
            holder.BindingContext = GetItem(position);
        }
    }

    /// <summary>
    /// Create the ViewHolder.
    /// </summary>
    /// <param name="viewType">The view type.</param>
    /// <returns>The ViewHolder for this viewType.</returns>
    public override ViewHolder OnCreateViewHolder(int viewType)
    {
        var template = GetViewTemplate(viewType);
        // A view type missing from the cache produces a plain empty View.
        var content = template?.CreateContent() ?? new View();

        var itemHolder = new ViewHolder
        {
            ItemView = content,
            ItemViewType = viewType,
        };

        return itemHolder;
    }

    public int GetSourceIndexFromPosition(int position)
    {
        return AdjustDividerPosition(position);
    }

    public virtual bool IsDividerPosition(int position)
    {
        // When dividers are on, every odd position is a divider.
        return HasDivider && position % 2 == 1;
    }

    public override object GetItemOnPosition(int position)
    {
        return GetItem(position);
    }

    protected virtual object GetItem(int position)
    {
        // Divider positions resolve to the preceding item: position 3 gives index 1.
        return _itemsSource[AdjustDividerPosition(position)];
    }

    protected void AddToTemplateCache(int viewType, ViewTemplate template)
    {
        _viewTypeTemplateTable[viewType] = template;
    }

    protected ViewTemplate GetViewTemplate(int viewType)
    {
        if (_viewTypeTemplateTable.ContainsKey(viewType))
        {
            return _viewTypeTemplateTable[viewType];
        }

        return null;
    }

    protected virtual int AdjustDividerPosition(int position)
    {
        if (!HasDivider)
        {
            return position;
        }

        // Integer halving maps item position 4 to index 2 and divider position 5 to index 2.
        return position / 2;
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Source changes are passed on unchanged, so their indices are source indices, not
        // positions that count dividers.
        SendNotifyCollectionChanged(e);
    }

    private class DefaultDivider : Grid
    {
        public DefaultDivider()
        {
            RowDefinitions.Add(GridLength.Star);
            ColumnDefinitions.Add(GridLength.Star);
            // At least 22 by 22, with a gray inner view inset by a margin of 10.
            this.MinimumHeight(22);
            this.MinimumWidth(22);
            Children.Add(new View()
            {
                BackgroundColor = Color.FromRgb(200, 199, 204),
            }.Margin(10));
        }
    }
}
