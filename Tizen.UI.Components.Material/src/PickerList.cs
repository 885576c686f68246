/*
 * Scrollable list of picker items that keeps the picker's center list in step and reports the
 * centered item back to the picker. UpdateListItems builds item data from the picker's range, step
 * and DisplayedValues and feeds both adapters. ScrollToValue turns a value into a list position,
 * but only after the first relayout. Drag, fling, tap and scroll-finish events move this list and
 * make the same movement on the center list. AfterScrolling then folds the position back into the
 * first loop copy, and PickerValueUpdate passes the centered value to the picker. Touch and a
 * short timer fade the rows between a scrolling opacity and a resting opacity.
 */
using Tizen.UI;
using Tizen.UI.Components;
using Tizen.UI.Components.Animations;
using Tizen.UI.Components.Recycler;

namespace Tizen.UI.Components.Material;

internal class PickerList : PickerListBase
{
    /// <summary>
    /// False until OnRelayout. Before then, ScrollToValue only stores the animation flag, and
    /// OnRelayout performs the first scroll.
    /// </summary>
    private bool _onRelayoutCalled;
    private bool _scrollWithAnimation;
    /// <summary>
    /// Set when a touch-up arrives while the dimming animation is still playing, so
    /// OnAnimationFinished plays the fade-back afterwards.
    /// </summary>
    private bool _IsItemOpacityChangeAnimationQueued;
    /// <summary>
    /// Vertical drag distance summed since DragStarted, handed to the base class when a fling's
    /// snap is computed.
    /// </summary>
    private int _moveDistance;
    private readonly Timer _scrollFinishTimer;
    private PickerCenterList _pickerCenterList;
    private ClosedRange<int> _range;
    private Animation _animation;
    private readonly TapGestureDetector _tapGestureDetector = new TapGestureDetector();
    /// <summary>
    /// Font size override that is set only during UpdateItemFontSize.
    /// </summary>
    private float? _fitFontSize;

    private static readonly AlphaFunction _linear = new AlphaFunction(BuiltinAlphaFunctions.Linear);

    private const float c_itemFontSize = 60f;
    private const int c_delayForScrollFinished = 100;
    private const int c_itemOpacityChangeAnimationDuration = 200;
    private const float c_itemOpacityDuringScrolling = 0.4f;
    private const float c_itemDefaultOpacity = 0.2f;

    public PickerList(Picker picker) : base(picker)
    {
        base.Relayout += OnRelayout;
        base.ScrollFinished += OnScrollFinished;
        base.ScrollCanceled += OnScrollCanceled;
        base.Dragging += OnDragging;
        base.DragStarted += OnDragStarted;
        base.DragFinished += OnDragFinished;
        _tapGestureDetector.Detected += OnTapGestureDetected;
        // Both touch handlers are subscribed; PickerOnTouchEvent sets Handled to true whatever the
        // tap detector returned.
        base.TouchEvent += (s, e) => { e.Handled = _tapGestureDetector.HandleEvent(s as View, e.Touch); };
        base.TouchEvent += PickerOnTouchEvent;

        // OnTick returns false, so each Start fires only once, 100 ms later.
        _scrollFinishTimer = new Timer(c_delayForScrollFinished);
        _scrollFinishTimer.TickHandler += OnTick;

        _animation = new Animation();
        _animation.EndAction = AnimationEndAction.Stop;
        _animation.Finished += OnAnimationFinished;

        Focusable = true;
    }

    public void ScrollToValue(int value, bool animation = false)
    {
        // Need to call ScrollTo manually in init, because the list is not show right index of initialized.
        if (!_onRelayoutCalled)
        {
            _scrollWithAnimation = animation;
            return;
        }

        // The center row is one below the first fully visible item, so the value's index is
        // shifted up one. For example, Step 1, range 1..12, value 5: position 4 becomes 3, and
        // item 4 (value 5) sits in the center. StartValue wraps to the last item of the first
        // copy. A non-looping list starts with a blank item, so no shift is needed.
        int position;
        if (Picker.Step == 1)
        {
            position = value - Picker.Range.StartValue;
            if (IsLooping)
            {
                if (position == 0)
                {
                    position = (Adapter.ItemCount / c_itemMultiplyForLoop) - 1;
                }
                else
                {
                    position -= 1;
                }
            }
        }
        else
        {
            // With Step greater than 1, callers pass a row index rather than a value, and the wrap
            // and shift apply whether or not the list loops.
            position = value;
            if (position == 0)
            {
                position = (Adapter.ItemCount / c_itemMultiplyForLoop) - 1;
            }
            else
            {
                position -= 1;
            }
        }

        // An animation requested before the first relayout is honored here once, then cleared.
        ScrollTo(position, ScrollToPosition.Start, _scrollWithAnimation ? true : animation);
        _scrollWithAnimation = false;
        _pickerCenterList.ManualScrollToPosition(position, animation);
    }

    public void UpdateListItems(bool isForcedUpdate = false)
    {
        bool calledUpdate = false;
        List<PickerListItemData> listData = new List<PickerListItemData>();

        // A 0..0 range counts as not yet set: the first call only records the picker's range,
        // builds the items, and leaves scrolling to OnRelayout.
        if (_range.StartValue == 0 && _range.EndValue == 0)
        {
            //Init
            _range = Picker.Range;
        }
        else if (isForcedUpdate || _range.StartValue != Picker.Range.StartValue || _range.EndValue != Picker.Range.EndValue)
        {
            //Updated
            _range = Picker.Range;
            calledUpdate = true;
        }
        else
        {
            // Range unchanged and no forced update, so nothing is rebuilt.
            return;
        }

        // For example, range 0..10 with Step 5 yields items 0, 5 and 10.
        for (int i = _range.StartValue; i <= _range.EndValue; i += Picker.Step)
        {
            string itemText;

            // DisplayedValues is indexed by the value's offset from StartValue, not by item
            // position; offsets past the end of the list fall back to the number.
            if (Picker.DisplayedValues != null && i - _range.StartValue < Picker.DisplayedValues.Count)
            {
                // Convert i to corresponding value in the DisplayedValue list using offset from Range.StartValue
                itemText = Picker.DisplayedValues[i - _range.StartValue];
            }
            else
            {
                itemText = $"{i}";
            }

            listData.Add(new PickerListItemData
            {
                Text = itemText,
                TextColor = Picker.PickerVariables.ItemTextColor,
                FontSize = _fitFontSize ?? c_itemFontSize,
                Opacity = c_itemDefaultOpacity,
                FontFamily = Picker.PickerVariables.ItemFontFamily,
            });
        }

        // Two or fewer items cannot loop, so a blank item is added at each end to let a real value
        // sit in the center row.
        if (listData.Count <= 2)
        {
            IsLooping = false;
            Picker.PickerCenterList.IsLooping = false;
            // Add empty items after 2 count.
            listData.Insert(0, new PickerListItemData { Text = " " });
            listData.Add(new PickerListItemData { Text = " " });
        }
        else
        {
            IsLooping = true;
            Picker.PickerCenterList.IsLooping = true;
        }

        (Adapter as PickerListAdapter).SetItemsSource(listData);

        // The center list shows the same texts at full opacity with the center font.
        List<PickerListItemData> centerListData = listData.Select(item => new PickerListItemData
        {
            Text = item.Text,
            TextColor = item.TextColor,
            FontSize = item.FontSize,
            Opacity = 1f,
            FontFamily = Picker.PickerVariables.CenterItemFontFamily,
        }).ToList();

        (Picker.PickerCenterList.Adapter as PickerListAdapter).SetItemsSource(centerListData);

        // Only a real update re-lays out both lists and scrolls back to the current value; on
        // init, OnRelayout does this.
        if (calledUpdate)
        {
            LayoutManager.OnLayoutChildren();
            Picker.PickerCenterList.LayoutManager.OnLayoutChildren();

            // For example, range 0..59 with Step 5 and value 15 gives row 3.
            if (Picker.Step > 1)
            {
                // Programmatic behavior : Centers list by calculating row value and step.
                ScrollToValue((Picker.Value - Picker.Range.StartValue) / Picker.Step);
            }
            else
            {
                // Centers list to current value
                ScrollToValue(Picker.Value);
            }
        }
    }

    public void UpdateItemFontSize(float fontSize)
    {
        // The override lives only for this forced rebuild, so later rebuilds use 60 again.
        _fitFontSize = fontSize;
        UpdateListItems(true);
        _fitFontSize = null;
    }

    protected override Point VelocityToMovement(Point velocity)
    {
        // Hands the summed drag distance to the base snap calculation and lets the center list
        // follow the same fling.
        SetMoveDistance(_moveDistance);
        _pickerCenterList.ManualScrollToPoint(velocity, _moveDistance);
        return base.VelocityToMovement(velocity);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _scrollFinishTimer.Dispose();
        }
        base.Dispose(disposing);
    }

    private void PickerOnTouchEvent(object s, TouchEventArgs e)
    {
        // Stop scroll finished timer to prevent adjuesting position before scrolling in touch event.
        if (_scrollFinishTimer.IsRunning)
        {
            _scrollFinishTimer.Stop();
        }

        if (e.Touch[0].State == TouchState.Down)
        {
            // We decide on movement
            Parent.DisallowInterceptTouchEvent = true;
        }

        // Fades run only while no scroll animation is active; the center row is one below the
        // first fully visible item.
        if (InnerScroller.IsScrollAnimationStarted == false)
        {
            var centerListItem = (PickerListItemView)GetViewHolderForPosition(FirstCompletelyVisibleItemPosition() + 1).ItemView;
            // Touch-down dims the rows to the scrolling opacity; touch-up returns them to the
            // default opacity, or queues that if the dimming is still playing.
            if (e.Touch[0].State == TouchState.Down && centerListItem.Opacity != c_itemOpacityDuringScrolling)
            {
                HandleListItemAnimation(true, c_itemOpacityChangeAnimationDuration);
            }
            else if (e.Touch[0].State == TouchState.Up && centerListItem.Opacity == c_itemOpacityDuringScrolling)
            {
                if (_animation.State == AnimationState.Playing)
                {
                    _IsItemOpacityChangeAnimationQueued = true;
                }
                else
                {
                    HandleListItemAnimation(false, c_itemOpacityChangeAnimationDuration);
                }
            }
        }
        e.Handled = true;
    }

    /// <summary>
    /// One Animation instance is reused; stopping and clearing it drops any fade still in progress.
    /// </summary>
    private Animation GetEmptyAnimation()
    {
        _animation?.Stop();
        _animation?.Clear();
        return _animation;
    }

    private void OnAnimationFinished(object sender, EventArgs e)
    {
        if (_IsItemOpacityChangeAnimationQueued)
        {
            _IsItemOpacityChangeAnimationQueued = false;
            HandleListItemAnimation(false, c_itemOpacityChangeAnimationDuration);
        }
    }

    private void HandleListItemAnimation(bool scrollStarted, int duration = 200)
    {
        var animation = GetEmptyAnimation();
        foreach (PickerListItemView row in InnerScroller.Children)
        {
            if (scrollStarted)
            {
                animation.Animate(row).OpacityTo(c_itemOpacityDuringScrolling, duration, _linear);
            }
            else
            {
                animation.Animate(row).OpacityTo(c_itemDefaultOpacity, duration, _linear);
            }
        }
        // The data opacity is set too, so rows bound later take the same opacity through
        // PickerListItemView's binding.
        foreach (PickerListItemData data in _adapter.ItemsSource)
        {
            if (scrollStarted)
            {
                data.Opacity = c_itemOpacityDuringScrolling;
            }
            else
            {
                data.Opacity = c_itemDefaultOpacity;
            }
        }
        animation.Play();
    }

    private int GetCenterItemValue()
    {
        // FirstCompletelyVisibleItemPosition() is current index, plus 1 to adjust index calculation.
        PickerListItemView centerItemView = (PickerListItemView)GetViewHolderForPosition(FirstCompletelyVisibleItemPosition() + 1).ItemView;

        // Items are either numbers or DisplayedValues entries, mapped back by offset from
        // StartValue.
        if (int.TryParse(centerItemView.Text, out int currentValue))
        {
            return currentValue;
        }
        // If ItemTextAutoConversion is disabled, convert to index via picker's displayed values.
        else if (Picker.DisplayedValues != null)
        {
            return Picker.Range.StartValue + Picker.DisplayedValues.IndexOf(centerItemView.Text);
        }
        else
        {
            throw new InvalidOperationException("Unexpected operation detected! " + centerItemView.Text + " is not convertible to integer. and DisplayedValue is null");
        }
    }

    private void OnRelayout(object sender, EventArgs e)
    {
        // The center list reference is assigned only here, so handlers that use _pickerCenterList
        // depend on a relayout having happened.
        _pickerCenterList = Picker.PickerCenterList;
        _pickerCenterList.IsLooping = IsLooping;
        _onRelayoutCalled = true;

        if (Picker.Step > 1)
        {
            ScrollToValue((Picker.Value - Picker.Range.StartValue) / Picker.Step);
        }
        else
        {
            ScrollToValue(Picker.Value);
        }
    }

    private bool OnTick()
    {
        if (IsDisposed)
        {
            // Returning false also stops the timer, so opacity is reset once per scroll finish.
            return false;
        }

        HandleListItemAnimation(false, c_itemOpacityChangeAnimationDuration);
        return false;
    }

    private void OnTapGestureDetected(object sender, TapGestureDetectedEventArgs e)
    {
        if (InnerScroller.IsScrollAnimationStarted)
        {
            return;
        }

        // The picker shows three rows of ItemHeight: a tap on the top row scrolls back one item,
        // the bottom row scrolls forward one, and the middle row enters edit mode, but only when
        // the list loops.
        if (e.Gesture.Position.Y < Picker.ItemHeight)
        {
            SetScrollByTap(true);
            _pickerCenterList.ScrollByTap(true);
            ScrollBy(0f, -Picker.ItemHeight, true);
            _pickerCenterList.ManualScrollBy(-Picker.ItemHeight, true);
        }
        else if (e.Gesture.Position.Y >= Picker.ItemHeight && e.Gesture.Position.Y <= Picker.ItemHeight * 2)
        {
            if (IsLooping)
            {
                Picker.EditMode = true;
                Picker.PickerInputField.SelectWholeText();
            }
            else
            {
                return;
            }
            HandleListItemAnimation(false, c_itemOpacityChangeAnimationDuration);
        }
        else if (e.Gesture.Position.Y > Picker.ItemHeight * 2)
        {
            SetScrollByTap(true);
            _pickerCenterList.ScrollByTap(true);
            ScrollBy(0f, Picker.ItemHeight, true);
            _pickerCenterList.ManualScrollBy(Picker.ItemHeight, true);
        }
        else
        {
            throw new InvalidOperationException("Unexpected operation detected! " + e.Gesture.Position.Y + " is not out of picker geometry area. but Tap gesture detected.");
        }
    }

    private void OnDragging(object sender, DragEventArgs e)
    {
        // Each displacement is truncated to whole pixels before being summed and mirrored on the
        // center list.
        _moveDistance += (int)e.Displacement.Y;
        _pickerCenterList.ManualScrollBy((int)(e.Displacement.Y), false);
    }

    private void OnDragStarted(object sender, EventArgs e)
    {
        _moveDistance = 0;
    }

    private void OnDragFinished(object sender, EventArgs e)
    {
        // A non-looping list updates the value when the drag ends; a looping one waits for
        // ScrollFinished.
        if (!IsLooping)
        {
            PickerValueUpdate();
        }
    }

    private void OnScrollFinished(object sender, EventArgs e)
    {
        AfterScrolling();
        PickerValueUpdate();
        _scrollFinishTimer.Stop();
        // Restarting makes the fade-back happen 100 ms after the latest finish, not the first.
        _scrollFinishTimer.Start();
    }

    private void OnScrollCanceled(object sender, EventArgs e)
    {
        AfterScrolling();
    }

    protected override void PickerValueUpdate()
    {
        int centerValue = GetCenterItemValue();
        if (Picker.Value != centerValue)
        {
            Picker.PickerValueChanged(centerValue);
        }
    }

    private void AfterScrolling()
    {
        // Folding into the first copy, then aligning the center list to the same index, keeps both
        // lists showing the same row.
        AdjustScrollForLoop();
        _pickerCenterList.ManualScrollToPosition(FirstCompletelyVisibleItemPosition());
        SetScrollByTap(false);
        _pickerCenterList.ScrollByTap(false);
    }
}
