/*
 * Adapter for picker lists that reports no items when there is no source and maps every position
 * into the source by modulo, so each loop copy repeats the same items.
 */
using System.Collections;
using Tizen.UI.Components.Recycler;

namespace Tizen.UI.Components.Material;

internal class PickerListAdapter : LoopedItemAdapter
{
    public override int ItemCount => ItemsSource == null ? 0 : base.ItemCount;
    public IList ItemsSource => base.ItemsSource;

    protected override object GetItem(int position)
    {
        return base.GetItem(position % ItemsSource.Count);
    }
}
