/*
 * When IsLooping is on, repeats the list six times and maps each position back into the original
 * with a modulo over BaseItemCount.
 */
using System.Collections;

namespace Tizen.UI.Components.Recycler;

internal class LoopedItemAdapter : ItemTemplateAdapter, ILoopedAdapter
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

            return ItemsSource == null ? 0 : base.ItemCount * 6;
        }
    }

    public int BaseItemCount => base.ItemCount;
    public IList ItemsSource => base.ItemsSource as IList;

    protected override object GetItem(int position)
    {
        // Example: with 5 base positions, position 17 maps to 2.
        return base.GetItem(position % BaseItemCount);
    }
}
