/*
 * When IsLooping is on, presents the grouped list six times over. Every position-based query is
 * wrapped back into the single copy with a modulo over BaseItemCount before the base class applies
 * divider and group adjustment.
 */
using System.Collections;

namespace Tizen.UI.Components.Recycler;

internal class LoopedGroupItemAdapter : GroupItemTemplateAdapter, ILoopedAdapter
{
    public bool IsLooping { get; set; }

    public override int ItemCount
    {
        get
        {
            if (!IsLooping)
            {
                return base.ItemCount;
            }

            // Example: 7 base positions give 42 looped positions, and position 30 wraps to 2.
            return ItemsSource == null ? 0 : base.ItemCount * 6;
        }
    }

    public int BaseItemCount => base.ItemCount;
    public IList ItemsSource => base.ItemsSource as IList;

    protected override object GetItem(int position)
    {
        return base.GetItem(position % BaseItemCount);
    }

    public override int GetItemViewType(int position)
    {
        return base.GetItemViewType(position % BaseItemCount);
    }

    public override bool IsSticky(int position)
    {
        return base.IsSticky(position % BaseItemCount);
    }

    public override (int group, int index) GetGroupAndIndex(int position)
    {
        return base.GetGroupAndIndex(position % BaseItemCount);
    }
}
