using System.Collections;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// The adapter for Grouped items
/// </summary>
public class GroupItemTemplateAdapter : ItemTemplateAdapter, IGroupedAdapter
{
    /// <summary>
    /// Replaced on every SetItemsSource; null until the first call, and most members below
    /// dereference it without a check.
    /// </summary>
    private GroupItemSource _groupItemSource;
    private ViewTemplate _groupHeaderTemplate;
    private ViewTemplate _groupFooterTemplate;
    private ViewTemplate _groupBodyTemplate;
    private ViewTemplate _invisibleDividerTemplate;

    /// <summary>
    /// Create a Adapter for Grouped items
    /// </summary>
    public GroupItemTemplateAdapter()
    {
    }

    /// <summary>
    /// True value specifies that the group header is always displayed at the top.
    /// </summary>
    public bool IsStickyHeader { get; set; }

    /// <summary>
    /// The template for Group header.
    /// </summary>
    public ViewTemplate GroupHeaderTemplate
    {
        get => _groupHeaderTemplate;
        set
        {
            _groupHeaderTemplate = value;
            // Keeps the source's header flag in step with the template, so assigning null later
            // removes header slots from the position mapping.
            if (_groupItemSource != null)
            {
                _groupItemSource.HasGroupHeader = value is not null;
            }
        }
    }

    /// <summary>
    /// The template for Group footer.
    /// </summary>
    public ViewTemplate GroupFooterTemplate
    {
        get => _groupFooterTemplate;
        set
        {
            _groupFooterTemplate = value;
            if (_groupItemSource != null)
            {
                _groupItemSource.HasGroupFooter = value is not null;
            }
        }
    }

    /// <summary>
    /// The template for Group body if not header or footer.
    /// </summary>
    public ViewTemplate GroupBodyTemplate
    {
        get => _groupBodyTemplate;
        set => _groupBodyTemplate = value;
    }

    /// <summary>
    /// Gets the group count.
    /// </summary>
    public int GroupCount
    {
        get
        {
            if (_groupItemSource == null)
            {
                return 0;
            }

            return _groupItemSource.GroupCount;
        }
    }

    /// <summary>
    /// Only reports whether a body template is set; nothing in this class inserts body rows into
    /// the item positions.
    /// </summary>
    public bool HasGroupBody => _groupBodyTemplate is not null;

    /// <summary>
    /// Created on first use and then reused, so every invisible divider shares one template and one
    /// view type.
    /// </summary>
    private ViewTemplate InvisibleDividerTemplate =>
        _invisibleDividerTemplate ?? (_invisibleDividerTemplate = new ViewTemplate(typeof(InvisibleDivider)));

    /// <summary>
    /// Set the item source
    /// </summary>
    /// <param name="items">The collection of model objects.</param>
    public override void SetItemsSource(IEnumerable items)
    {
        // A new group source is built each time, so it always picks up the current header and
        // footer templates. The replaced one stops following the old groups.
        _groupItemSource?.Detach();
        _groupItemSource = new GroupItemSource(items)
        {
            HasGroupHeader = GroupHeaderTemplate is not null,
            HasGroupFooter = GroupFooterTemplate is not null
        };
        base.SetItemsSource(_groupItemSource);
    }

    /// <summary>
    /// Gets the type of the item.
    /// </summary>
    /// <param name="position">Position of the item.</param>
    /// <returns>The item type.</returns>
    public override int GetItemViewType(int position)
    {
        ViewTemplate template = null;
        if (IsDividerPosition(position))
        {
            // With dividers on, positions alternate item and divider: position 5 maps to source
            // index 2, and the divider sits between indices 2 and 3.
            var adjustPosition = AdjustDividerPosition(position);
            // A divider next to a header (index -1) or footer (index -2) gets a zero-sized view
            // instead of a visible divider.
            if (_groupItemSource.GetGroupAndIndex(adjustPosition).Item2 < 0)
            {
                template = InvisibleDividerTemplate;
            }
            else if (_groupItemSource.GetGroupAndIndex(adjustPosition + 1).Item2 < 0)
            {
                template = InvisibleDividerTemplate;
            }
            else
            {
                template = DividerTemplate;
            }

            if (template is ViewTemplateSelector templateSelector)
            {
                // The selector receives the model item at the divider's adjusted position, so it
                // can choose per neighbouring item.
                template = templateSelector.SelectTemplate(GetItem(position), RecyclerView);
            }
        }
        else
        {
            var adjustPosition = AdjustDividerPosition(position);
            var (group, index) = _groupItemSource.GetGroupAndIndex(adjustPosition);
            // Index -1 marks a group header and -2 a footer; other values are child indices inside
            // the group.
            if (index == -1)
            {
                template = GroupHeaderTemplate;
            }
            else if (index == -2)
            {
                template = GroupFooterTemplate;
            }
            else
            {
                template = ItemTemplate;
            }

            if (template is ViewTemplateSelector templateSelector)
            {
                template = templateSelector.SelectTemplate(GetItem(position), RecyclerView);
            }
        }

        if (template is not null)
        {
            // The view type is the template's hash code; caching it lets OnCreateViewHolder map
            // the type back to the template.
            AddToTemplateCache(template.GetHashCode(), template);
        }

        // A null template (for example a header slot with no header template) yields type 0, which
        // has no cache entry and makes a plain empty View.
        return template?.GetHashCode() ?? 0;
    }

    /// <summary>
    /// Gets a value indicating whether the type of the position is sticky.
    /// </summary>
    /// <param name="position">The position.</param>
    /// <returns>True If this is sticky.</returns>
    public override bool IsSticky(int position)
    {
        if (!IsStickyHeader)
        {
            return false;
        }

        if (IsDividerPosition(position))
        {
            return false;
        }

        var adjustPosition = AdjustDividerPosition(position);
        // Only header rows can stick; items, footers and dividers never do.
        var (_, index) = _groupItemSource.GetGroupAndIndex(adjustPosition);

        if (index == -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Get the GroupItem.
    /// </summary>
    /// <param name="group">The depth of the group. Start with 0.</param>
    /// <returns>The object of the GroupItem.</returns>
    public virtual object GetGroupItem(int group)
    {
        return _groupItemSource.GetGroupItem(group);
    }

    /// <summary>
    /// Get the depth of the group and the index in the group at the specified position. If it is GroupHeader or GroupFooter, -1 or -2 is returned.
    /// </summary>
    /// <param name="position">The position.</param>
    /// <returns>The depth of the group and the index in the group</returns>
    public virtual (int group, int index) GetGroupAndIndex(int position)
    {
        return _groupItemSource.GetGroupAndIndex(AdjustDividerPosition(position));
    }

    /// <summary>
    /// Get the number of children for the specified group. If there is no specific depth, it will be 0.
    /// </summary>
    /// <param name="group">The depth of the group. Start with 0.</param>
    /// <returns>The number of children.</returns>
    public virtual int GetChildrenCount(int group)
    {
        return _groupItemSource.GetChildrenCount(group);
    }

    /// <summary>
    /// Gets the type of the group body. If there is no specific depth, it will be -1.
    /// </summary>
    /// <param name="group">The depth of the group. Start with 0.</param>
    /// <returns>The type of the GroupItem.</returns>
    public virtual int GetBodyType(int group)
    {
        // Groups outside the valid range return -1, not the 0 used when no template is set.
        if (group < 0 || group >= GroupCount)
        {
            return -1;
        }

        var template = GroupBodyTemplate;
        if (template is ViewTemplateSelector templateSelector)
        {
            template = templateSelector.SelectTemplate(GetGroupItem(group), RecyclerView);
        }

        if (template is not null)
        {
            AddToTemplateCache(template.GetHashCode(), template);
        }

        return template?.GetHashCode() ?? 0;
    }

    /// <summary>
    /// Create a ViewHolder for group.
    /// </summary>
    /// <param name="type">The child type.</param>
    /// <returns>The ViewHolder for group.</returns>
    public virtual ViewHolder CreateBody(int type)
    {
        return CreateViewHolder(type);
    }

    /// <summary>
    /// Binds the child holder.
    /// </summary>
    /// <param name="holder">The ViewHolder for group.</param>
    /// <param name="group">Position of group.</param>
    public virtual void BindBodyHolder(ViewHolder holder, int group)
    {
        // A body holder is bound to the group object itself, not to one of its children.
        holder.BindingContext = GetGroupItem(group);
    }

    /// <summary>
    /// Zero desired size keeps the slot in the position sequence without taking visible space.
    /// </summary>
    private class InvisibleDivider : View
    {
        public InvisibleDivider()
        {
            DesiredHeight = 0;
            DesiredWidth = 0;
        }
    }
}
