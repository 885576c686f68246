/*
 * Adds a looping flag to AdapterView. Changing IsLooping makes sure an adapter exists and passes
 * the flag on when that adapter implements ILoopedAdapter. The default adapter is a
 * LoopedItemAdapter built with the current flag and item template.
 */
using Tizen.UI.Components.Recycler;

namespace Tizen.UI.Components.Material;

public abstract class LoopedAdapterView : AdapterView
{
    bool _isLooping;

    public bool IsLooping
    {
        get => _isLooping;
        set
        {
            if (_isLooping == value)
            {
                return;
            }

            _isLooping = value;
            UpdateIsLooped();
        }
    }

    protected override void EnsureAdapter()
    {
        if (Adapter != null)
        {
            return;
        }

        Adapter = new LoopedItemAdapter()
        {
            IsLooping = IsLooping,
            ItemTemplate = ItemTemplate,
        };
        RecyclerView.Adapter = Adapter;
    }

    void UpdateIsLooped()
    {
        EnsureAdapter();
        if (Adapter is ILoopedAdapter loopedAdapter)
        {
            loopedAdapter.IsLooping = IsLooping;
        }
    }
}
