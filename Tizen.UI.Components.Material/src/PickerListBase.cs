/*
 * Base recycler view for the picker's lists: a vertical linear layout over a looping adapter of
 * PickerListItemView rows. VelocityToMovement turns a fling into a scroll distance that is clamped
 * and snapped to item boundaries, and GetDurationAndAlpha picks its animation. Subclasses feed in
 * the drag distance and tap state through SetMoveDistance and SetScrollByTap, and override
 * PickerValueUpdate.
 */
using Tizen.UI;
using Tizen.UI.Components.Recycler;

namespace Tizen.UI.Components.Material;

internal class PickerListBase : RecyclerView
{
    /// <summary>
    /// The code treats ItemCount / 6 as the length of one copy of the items in a looping list.
    /// </summary>
    protected const int c_itemMultiplyForLoop = 6;

    private const int c_maxScrollItemCount = 20;
    private const int c_scrollMovementMultiply = 50;

    private const int c_scrollByTapAnimationDuration = 250;
    private const int c_maxScrollAnimationDuration = 2500;
    private const float c_scrollDurationMultiply = 0.5f;

    private static readonly AlphaFunction _tapScrollAlpha = new AlphaFunction(BuiltinAlphaFunctions.EaseIn);
    protected static readonly AlphaFunction _easeOut = new AlphaFunction(BuiltinAlphaFunctions.EaseOut);

    private const float c_smallDragMoveThreshold = 0.05f;

    private bool _scrollByTap;
    private int _moveDistance;
    private float _lastWidth;
    private float _lastHeight;
    private readonly float _maxScrollDistance;

    protected Picker Picker { get; }
    protected PickerListAdapter _adapter;

    public bool IsLooping { get => _adapter.IsLooping; set
        {
            if(_adapter.IsLooping == value)
            {
                return;
            }
            _adapter.IsLooping = value;
        } }

    public PickerListAdapter PickerAdapter => _adapter;

    public PickerListBase(Picker picker)
    {
        Picker = picker;
        ClippingMode = ClippingMode.ClipToBoundingBox;
        InnerScroller.ClippingMode = ClippingMode.Disabled;
        Relayout += OnRelayout;
        _adapter = new PickerListAdapter() { ItemTemplate = new ViewTemplate(typeof(PickerListItemView)) };
        Adapter = _adapter;
        _adapter.IsLooping = true;
        LayoutManager = new LinearLayoutManager { IsHorizontal = false };

        // A fling may move at most 20 item heights.
        _maxScrollDistance = Picker.ItemHeight * c_maxScrollItemCount;
        _moveDistance = 0;
        _scrollByTap = false;
    }

    protected void SetMoveDistance(int moveDistance)
    {
        _moveDistance = moveDistance;
    }

    protected void SetScrollByTap(bool scrollByTap)
    {
        _scrollByTap = scrollByTap;
    }

    protected void AdjustScrollForLoop()
    {
        if (IsLooping)
        {
            int index = FirstCompletelyVisibleItemPosition();
            // Folds the first visible index into the first copy. For example, 12 items with
            // ItemCount 72 turns index 50 into 2.
            index %= Adapter.ItemCount / c_itemMultiplyForLoop;
            ScrollTo(index, ScrollToPosition.Start);
        }
    }

    protected virtual void PickerValueUpdate()
    {
    }


    protected override Point VelocityToMovement(Point velocity)
    {
        // For example, velocity.Y 2 gives a movement of 100, before clamping to plus or minus 20
        // item heights.
        float movement = MathF.Round(velocity.Y * c_scrollMovementMultiply);

        movement = Math.Clamp(movement, -_maxScrollDistance, _maxScrollDistance);

        if (velocity.Y > c_smallDragMoveThreshold || velocity.Y < -c_smallDragMoveThreshold)
        {
            AdjustScrollForLoop();
            //Move to estimated position when scroll movement is big enough.
            float positionAdjustment = (InnerScroller.Y - movement) % Picker.ItemHeight;

            movement += positionAdjustment;
        }

        else
        {
            //Estimated position is near start position of current position.
            //So that estimated position is decided by movedistnace.

            float positionAdjustment = (InnerScroller.Y - movement) % Picker.ItemHeight;
            // For a slow release, the drag distance decides the snap. After a drag of at least one
            // item, a remainder up to half an item is subtracted, and a larger one replaces the
            // movement with the rest of that item. A shorter downward drag adds a full item, and
            // other cases only align to the boundary.
            float remainDistance = _moveDistance % Picker.ItemHeight;

            if (_moveDistance > 0)
            {
                if (_moveDistance >= Picker.ItemHeight)
                {
                    if (remainDistance <= Picker.ItemHeight / 2)
                    {
                        movement -= remainDistance;
                    }
                    else
                    {
                        movement = Picker.ItemHeight - remainDistance;
                    }

                }
                else
                {
                    movement += Picker.ItemHeight + positionAdjustment;
                }
            }
            else if (_moveDistance <= -(Picker.ItemHeight))
            {
                if (remainDistance >= -(Picker.ItemHeight / 2))
                {
                    movement -= remainDistance;
                }
                else
                {
                    movement = -(Picker.ItemHeight + remainDistance);
                }
            }
            else
            {
                movement += positionAdjustment;
            }
        }
        // No movement means no scroll will finish, so the value is pushed here instead.
        if (movement == 0)
        {
            PickerValueUpdate();
        }

        return new Point(0f, movement);
    }

    protected override (int duration, AlphaFunction alpha) GetDurationAndAlpha(Point movement)
    {
        if (_scrollByTap)
        {
            return (c_scrollByTapAnimationDuration, _tapScrollAlpha);
        }
        // For example, a movement of 300 takes 600 ms; no animation takes longer than 2500 ms.
        return ((int)Math.Min(MathF.Abs(movement.Y) / c_scrollDurationMultiply, c_maxScrollAnimationDuration), _easeOut);
    }

    private void OnRelayout(object sender, EventArgs e)
    {
        // Position and scroller width are reset only when the size actually changed.
        if (_lastWidth == Width && _lastHeight == Height)
        {
            return;
        }
        _lastWidth = Width;
        _lastHeight = Height;
        X = 0;
        Y = 0;

        InnerScroller.Width = Width;
    }
}
