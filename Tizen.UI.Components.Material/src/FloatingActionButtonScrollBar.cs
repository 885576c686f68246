/*
 * Extends a scroll bar with a floating icon button held in a grid that fills the bar. The button
 * is placed by an origin (bottom start, center or end) and by a margin built from an offset plus
 * an extra vertical amount. Scroll updates record the vertical position, and the bar's fade-in and
 * fade-out hooks run separate opacity animations on the button; fade-in adds its animation only
 * once that position is above zero. Clicks on the button are forwarded to the
 * FloatingActionButtonClicked action.
 */
using System;
using Tizen.UI;
using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;
using Animation = Tizen.UI.Animation;

namespace Tizen.UI.Components.Material;

public class FloatingActionButtonScrollBar : ScrollBar
{
    private IconButton _floatingActionButton;
    private float _position;
    private readonly Animation _iconFadeInAnimation = new();
    private readonly Animation _iconFadeOutAnimation = new();
    private FloatingOrigin _floatingOrigin = FloatingOrigin.BottomEnd;
    /// <summary>
    /// The default offset is read from the current UI variables when the bar is constructed, so
    /// later changes to those variables do not reach an existing bar.
    /// </summary>
    private Point _floatingOffset = UIVariables.Current.ScaffoldFloatingOffset;
    /// <summary>
    /// This amount is added only to the bottom margin, on top of the offset's Y;
    /// SetExtraFloatingOffsetY changes it.
    /// </summary>
    private float _extraOffsetY = 0f;
    private Grid _grid;

    public IconButton FloatingIcon
    {
        get => _floatingActionButton;
    }

    public Action FloatingActionButtonClicked { get; set; }

    public FloatingActionButtonScrollBar() : this(ScrollBarVariables.Default) { }

    public FloatingActionButtonScrollBar(ScrollBarVariables varables) : this(varables, IconButtonVariables.FAB) { }

    public FloatingActionButtonScrollBar(ScrollBarVariables variables, IconButtonVariables iconVariables) : base(variables)
    {
        var grid = new Grid
        {
            WidthResizePolicy = ResizePolicy.FillToParent,
            HeightResizePolicy = ResizePolicy.FillToParent,
        };
        // The grid must be stored before the button is assigned, because the FloatingActionButton
        // setter removes the previous button from this grid.
        _grid = grid;
        base.Add(grid);

        // Assigning through the property, not the field, also adds the button to the grid and
        // applies the current origin and offset.
        FloatingActionButton = new IconButton(iconVariables);
        // The action is read when the click happens, so FloatingActionButtonClicked can be
        // assigned or replaced after construction.
        _floatingActionButton.Clicked += (s, e) =>
        {
            FloatingActionButtonClicked?.Invoke();
        };
    }

    public IconButton FloatingActionButton
    {
        get => _floatingActionButton;
        protected set
        {
            // Reassigning the same button returns early, so it is not removed and re-added.
            if (_floatingActionButton == value)
            {
                return;
            }

            _grid.Remove(FloatingActionButton);
            _floatingActionButton = value;
            // Setting null removes the current button and skips the origin and offset updates.
            if (value != null)
            {
                _grid.Add(_floatingActionButton);
                SetFloatingActionButtonOrigin();
                SetFloatingOffset();
            }
        }
    }

    public FloatingOrigin FloatingOrigin
    {
        get => _floatingOrigin; set
        {
            if (_floatingOrigin == value)
            {
                return;
            }

            _floatingOrigin = value;
            SetFloatingActionButtonOrigin();
        }
    }

    public Point FloatingOffset
    {
        get => _floatingOffset;
        set
        {
            _floatingOffset = value;
            SetFloatingOffset();
        }
    }

    public override void UpdateScrollPosition(Point position)
    {
        // Only the vertical position is kept; FadeIn uses it to decide whether the button should
        // fade in.
        _position = position.Y;
        base.UpdateScrollPosition(position);
    }

    public void HideIcon()
    {
        // Both animations are stopped and cleared so that a fade still running cannot later
        // override the opacity set directly below.
        _iconFadeInAnimation.Stop();
        _iconFadeInAnimation.Clear();
        _iconFadeOutAnimation.Stop();
        _iconFadeOutAnimation.Clear();
        _floatingActionButton.Opacity = 0;
    }

    public void ShowIcon()
    {
        _iconFadeInAnimation.Stop();
        _iconFadeInAnimation.Clear();
        _iconFadeOutAnimation.Stop();
        _iconFadeOutAnimation.Clear();
        _floatingActionButton.Opacity = 1;
    }

    protected override void FadeIn()
    {
        // The opposite animation is stopped first so that the two fades do not act on the button's
        // opacity at the same time.
        _iconFadeOutAnimation.Stop();
        _iconFadeInAnimation.Clear();
        // At the top (position 0 or less) no animation is added, so Play runs on an empty
        // animation and the button keeps its current opacity.
        if (_floatingActionButton != null && _position > 0)
        {
            _iconFadeInAnimation.Animate(_floatingActionButton).OpacityTo(1f, 100);
        }
        _iconFadeInAnimation.Play();
        base.FadeIn();
    }

    protected override void FadeOut()
    {
        _iconFadeInAnimation.Stop();
        _iconFadeOutAnimation.Clear();
        if (_floatingActionButton != null)
        {
            // Fade-out runs for 255 and fade-in for 100, in the same duration units.
            _iconFadeOutAnimation.Animate(_floatingActionButton).OpacityTo(0f, 255);
        }
        _iconFadeOutAnimation.Play();
        base.FadeOut();
    }

    protected virtual float GetFloatingOffsetY()
    {
        return _floatingOffset.Y;
    }

    public void SetExtraFloatingOffsetY(float extra)
    {
        _extraOffsetY = extra;
        SetFloatingOffset();
    }

    /// <summary>
    /// Left and right margins both take the offset's X, top is 0, and bottom is Y plus the extra
    /// amount; for example, offset (16, 44) with extra 20 gives margin (16, 0, 16, 64). RaiseToTop
    /// keeps the button drawn above the grid's other children.
    /// </summary>
    protected void SetFloatingOffset()
    {
        if (_floatingActionButton != null)
        {
            _floatingActionButton.RaiseToTop();
            _floatingActionButton.Margin(_floatingOffset.X, 0, _floatingOffset.X, _floatingOffset.Y + _extraOffsetY);
        }
    }

    private void SetFloatingActionButtonOrigin()
    {
        if (_floatingActionButton == null)
            return;

        // A FloatingOrigin value not handled here leaves the button's alignment as it was.
        switch (_floatingOrigin)
        {
            case FloatingOrigin.BottomStart:
                _floatingActionButton.VerticalLayoutAlignment(LayoutAlignment.End);
                _floatingActionButton.HorizontalLayoutAlignment(LayoutAlignment.Start);
                break;

            case FloatingOrigin.BottomCenter:
                _floatingActionButton.VerticalLayoutAlignment(LayoutAlignment.End);
                _floatingActionButton.HorizontalLayoutAlignment(LayoutAlignment.Center);
                break;

            case FloatingOrigin.BottomEnd:
                _floatingActionButton.VerticalLayoutAlignment(LayoutAlignment.End);
                _floatingActionButton.HorizontalLayoutAlignment(LayoutAlignment.End);
                break;
        }
    }
}
